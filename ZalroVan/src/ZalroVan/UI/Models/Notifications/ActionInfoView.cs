/*
 * Presents one notification action as a bindable item. Id and IsCanceled read through to the
 * wrapped ActionFullInfo, and setting IsCanceled writes back into it. Subclasses supply Name.
 * Selection flags raise PropertyChanged only when the value really changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;

namespace ZalroVan.UI.Models.Notifications
{
	internal abstract class ActionInfoView : INotifyPropertyChanged
	{
		private readonly ActionFullInfo _actionFullInfo;

		private bool _isSelected;
		private bool _isInSelection;

		public abstract string Name { get; protected set; }
		public event PropertyChangedEventHandler PropertyChanged;

		protected ActionInfoView(ActionFullInfo actionFullInfo)
		{
			this._actionFullInfo = actionFullInfo;
		}

		public int Id
		{
			get
			{
				return _actionFullInfo.Id;
			}
		}

		/// <summary>
		/// Unlike the selection flags, this raises no change notification, so a bound view only
		/// sees the value present when it reads it.
		/// </summary>
		public bool IsExpanded { get; set; }

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				if (_isSelected != value)
				{
					_isSelected = value;
					RaisePropertyChanged("IsSelected");
				}
			}
		}

		public bool IsInSelection
		{
			get
			{
				return this._isInSelection;
			}
			set
			{
				if (this._isInSelection != value)
				{
					this._isInSelection = value;
					// Leaving the selection scope also deselects the item through the IsSelected
					// setter, so the IsSelected notification fires before the IsInSelection one.
					if (!this._isInSelection &&
						_isSelected)
					{
						IsSelected = false;
					}
					RaisePropertyChanged("IsInSelection");
				}
			}
		}

		public bool IsCanceled
		{
			get
			{
				return this._actionFullInfo.IsCanceled;
			}
			set
			{
				if (this._actionFullInfo.IsCanceled != value)
				{
					// The flag is stored on the wrapped info rather than in this view, so it
					// shares that object's state.
					_actionFullInfo.IsCanceled = value;
					RaisePropertyChanged("IsCanceled");
				}
			}
		}

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the handler into a local keeps an unsubscribe between the null check and the
			// call from causing a null invocation.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
