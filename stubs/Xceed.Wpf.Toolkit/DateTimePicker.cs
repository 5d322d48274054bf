// Stand-in for the Extended WPF Toolkit's DateTimePicker: a date picker and an HH:mm time box that
// edit one DateTime? Value, kept between Minimum and Maximum when they are set.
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

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(DateTime?), typeof(DateTimePicker),
            new PropertyMetadata(null, (o, e) => ((DateTimePicker)o)._datePicker.DisplayDateStart = ((DateTime?)e.NewValue)?.Date));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(DateTime?), typeof(DateTimePicker),
            new PropertyMetadata(null, (o, e) => ((DateTimePicker)o)._datePicker.DisplayDateEnd = ((DateTime?)e.NewValue)?.Date));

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

        public DateTime? Minimum
        {
            get { return (DateTime?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public DateTime? Maximum
        {
            get { return (DateTime?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        private void ShowValue()
        {
            _isShowing = true;
            _datePicker.SelectedDate = Value?.Date;
            // The time always shows as HH:mm here, whereas the toolkit's picker formats its text
            // by its Format and FormatString properties.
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

            var value = _datePicker.SelectedDate.Value.Date + time;
            if (value < Minimum)
                value = Minimum.Value;
            if (value > Maximum)
                value = Maximum.Value;
            Value = value;
            // Shows the value as kept, when it was brought within the bounds.
            ShowValue();
        }
    }
}
