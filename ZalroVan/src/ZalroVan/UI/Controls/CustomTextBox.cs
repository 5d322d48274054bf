using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ZalroVan.Auxiliary;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Text box of a form field whose DataContext is the field's <see cref="ValueModel"/>: what is
    /// typed goes to the model, the model's text is shown, leaving the box runs the model's check,
    /// and an invalid field gets a red border.
    /// </summary>
    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// Checks the field; the tag is that of the element taking the focus ("cancel" on the
        /// form's Cancel button skips the check). Returns true when it showed a message.
        /// </summary>
        public delegate bool CheckDelegate(object tag);

        private ValueModel _model;
        private bool _isShowingModel;

        public CustomTextBox()
        {
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Writes the typed text to the field's model.
        /// </summary>
        protected virtual void WriteText(ValueModel model, string text)
        {
            model.Text = text;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (_model != null && !_isShowingModel)
                WriteText(_model, Text);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            _model?.Check?.Invoke((e.NewFocus as FrameworkElement)?.Tag);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_model != null)
                _model.PropertyChanged -= OnModelPropertyChanged;
            _model = DataContext as ValueModel;
            if (_model == null)
                return;
            _model.PropertyChanged += OnModelPropertyChanged;
            ShowText();
            ShowValidity();
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValueModel.Text))
                ShowText();
            else if (e.PropertyName == nameof(ValueModel.IsValid))
                ShowValidity();
        }

        private void ShowText()
        {
            if (Text == (_model.Text ?? string.Empty))
                return;
            _isShowingModel = true;
            Text = _model.Text ?? string.Empty;
            _isShowingModel = false;
        }

        private void ShowValidity()
        {
            if (_model.IsValid)
                ClearValue(BorderBrushProperty);
            else
                BorderBrush = Brushes.Red;
        }
    }
}
