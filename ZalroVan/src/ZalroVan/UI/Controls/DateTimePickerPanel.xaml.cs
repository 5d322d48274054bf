using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// The pop-up in which a time slider's handle takes a typed date and time. Value is bound to
    /// the slider's time (two-way by default); it changes only when OK is pressed.
    /// </summary>
    public partial class DateTimePickerPanel : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(DateTime), typeof(DateTimePickerPanel),
            new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DateTimePickerPanel()
        {
            InitializeComponent();
            PickerPopup.PlacementTarget = this;
        }

        public DateTime Value
        {
            get { return (DateTime)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public void Show()
        {
            Picker.Value = Value == DateTime.MinValue ? (DateTime?)null : Value;
            PickerPopup.IsOpen = true;
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            PickerPopup.IsOpen = false;
            if (Picker.Value.HasValue)
            {
                Value = Picker.Value.Value;
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            PickerPopup.IsOpen = false;
        }
    }
}
