/*
 * Holds one named text value for data binding, with flags for whether it is mandatory and whether
 * it currently passes validation. IsMandatory, Text and IsValid raise PropertyChanged so bound
 * views refresh. Text can be set only from the assembly or derived classes, which also assign the
 * Check delegate.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.UI.Controls;

namespace ZalroVan.Auxiliary
{
	/// <summary>
	/// Класс-обертка для модели представления
	/// </summary>
	public class ValueModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public ValueModel(string name, bool isMandatory, string value = null)
		{
			Name = name;
			IsMandatory = isMandatory;
			// A null or empty value leaves Text null and raises no notification.
			if (!string.IsNullOrEmpty(value))
			{
				Text = value;
			}
		}

		public string Name { get; set; }

		public int? Id { get; set; }

		private bool _isValid = true;
		private bool _isMandatory;
		private string _text;

        public bool IsMandatory
		{
			get { return _isMandatory; }
			set
			{
				_isMandatory = value;
				RaisePropertyChanged("IsMandatory");
			}
		}

		public string Text
		{
			get { return _text; }
			protected internal set
			{
				// Equal values are skipped to avoid redundant notifications, whereas IsMandatory
				// and IsValid notify on every set.
				if (_text != value)
				{
					_text = value;
					RaisePropertyChanged("Text");
				}
			}
		}

		public bool IsValid
		{
			get { return _isValid; }
			set
			{
				_isValid = value;
				RaisePropertyChanged("IsValid");
			}
		}

        /// <summary>
        /// Метод проверки корректности текста 
        /// </summary>
        public CustomTextBox.CheckDelegate Check { get; protected set; }
        
		/// <summary>
		/// Вывод сообщения об ошибке
		/// </summary>
		/// <param name="message">текст сообщения</param>
		public void ShowMessage(string message)
		{
			// Shows a modal error dialog titled "Error" with only an OK button.
			MessageBoxEx.ShowDialog(message, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
		}

		/// <summary>
		/// Уведомление об изменении свойства
		/// </summary>
		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The local copy keeps a concurrent unsubscribe from nulling the handler between the
			// check and the call.
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
