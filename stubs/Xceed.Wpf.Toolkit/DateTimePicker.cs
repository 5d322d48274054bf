// Stand-in for the Extended WPF Toolkit's DateTimePicker: a date picker and an HH:mm time box that
// edit one DateTime? Value.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class DateTimePicker : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(DateTime?), typeof(DateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (o, e) => ((DateTimePicker)o).ShowValue()));

        private readonly DatePicker _datePicker = new DatePicker();
        private readonly TextBox _timeBox = new TextBox { Width = 50, Margin = new Thickness(4, 0, 0, 0) };
        private bool _isShowing;

        public DateTimePicker()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_datePicker);
            panel.Children.Add(_timeBox);
            Content = panel;

            _datePicker.SelectedDateChanged += (s, e) => ReadValue();
            _timeBox.LostFocus += (s, e) => ReadValue();
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void ShowValue()
        {
            _isShowing = true;
            _datePicker.SelectedDate = Value?.Date;
            _timeBox.Text = Value?.ToString("HH:mm", CultureInfo.InvariantCulture) ?? string.Empty;
            _isShowing = false;
        }

        private void ReadValue()
        {
            if (_isShowing)
                return;

            if (_datePicker.SelectedDate == null)
            {
                Value = null;
                return;
            }

            TimeSpan time;
            if (!TimeSpan.TryParseExact(_timeBox.Text, @"hh\:mm", CultureInfo.InvariantCulture, out time))
                time = Value?.TimeOfDay ?? TimeSpan.Zero;

            Value = _datePicker.SelectedDate.Value.Date + time;
        }
    }
}
