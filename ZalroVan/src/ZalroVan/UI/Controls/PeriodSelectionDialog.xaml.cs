/*
 * Shows a modal dialog for choosing a reporting period: the last 24 hours, last week, last month,
 * or a custom pair of dates. The constructor picks a default choice, hides options when asked to,
 * and limits both date pickers to the same earliest date. Pressing OK checks the custom dates,
 * works out PeriodStart and PeriodEnd, and then sets DialogResult. Callers should read the two
 * properties only after ShowDialog returns true.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Interaction logic for PeriodSelectionDialog.xaml
    /// </summary>
    public partial class PeriodSelectionDialog: Window
    {
        public PeriodSelectionDialog(string title = null, bool isHideYesterday = false, bool isHideLastWeek = false,
            DateTime? displayDateStart = null)
        {
            InitializeComponent();

            // Making the main window the owner keeps this dialog in front of it.
            Owner = Application.Current.MainWindow;

            Title = title;

            Last24HoursRadioButton.IsChecked = true;

            if (isHideYesterday)
            {
                Last24HoursRadioButton.Visibility = Visibility.Collapsed;
                LastWeekRadioButton.IsChecked = true;
            }

            // This check runs after isHideYesterday, so when both flags are true the selection
            // ends on Last month.
            if (isHideLastWeek)
            {
                Last24HoursRadioButton.Visibility = Visibility.Collapsed;
                LastWeekRadioButton.Visibility = Visibility.Collapsed;
                LastMonthRadioButton.IsChecked = true;
            }

            // A null start leaves both pickers with no lower limit.
            FromDateControl.DisplayDateStart = ToDateControl.DisplayDateStart = displayDateStart;
        }

        public DateTime PeriodStart { get; private set; }

        public DateTime PeriodEnd { get; private set; }

        protected virtual void OKButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Returning without setting DialogResult keeps the dialog open so the user can correct
            // the dates.
            if (CustomDatesRadioButton.IsChecked == true && (!FromDateControl.SelectedDate.HasValue ||
                                                             !ToDateControl.SelectedDate.HasValue))
            {
                MessageBoxEx.ShowDialog("Please select dates for custom report", "Error",
                    MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                return;
            }

            // Both dates are known to have values at this point, and equal dates pass, giving a
            // single-day period.
            if (CustomDatesRadioButton.IsChecked == true && ToDateControl.SelectedDate < FromDateControl.SelectedDate)
            {
                MessageBoxEx.ShowDialog("Invalid period for custom report", "Error",
                    MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                return;
            }

            // This is the end time for every preset choice; only the custom branch below replaces
            // it.
            PeriodEnd = DateTime.UtcNow;
            if (Last24HoursRadioButton.IsChecked == true)
            {
                PeriodStart = DateTime.UtcNow.AddHours(-24);
            }
            else if (LastWeekRadioButton.IsChecked == true)
            {
                PeriodStart = DateTime.UtcNow.AddDays(-7);
                // The start is cut back to midnight, so day 15 at 10:30 becomes day 8 at 00:00.
                PeriodStart = new DateTime(PeriodStart.Year, PeriodStart.Month, PeriodStart.Day);
            }
            else if (LastMonthRadioButton.IsChecked == true)
            {
                // AddMonths clamps the day to the length of the target month, so the 31st moves to
                // the 30th of a 30-day month.
                PeriodStart = DateTime.UtcNow.AddMonths(-1);
                PeriodStart = new DateTime(PeriodStart.Year, PeriodStart.Month, PeriodStart.Day);
            }
            else
            {
                // A custom period runs from the start of the From day to 23:59:59 on the To day,
                // so the whole last day is included.
                PeriodStart = new DateTime(FromDateControl.SelectedDate.Value.Year,
                    FromDateControl.SelectedDate.Value.Month, FromDateControl.SelectedDate.Value.Day);
                PeriodEnd = new DateTime(ToDateControl.SelectedDate.Value.Year, ToDateControl.SelectedDate.Value.Month,
                    ToDateControl.SelectedDate.Value.Day, 23, 59, 59);
            }

            // Setting DialogResult closes the window and makes ShowDialog return this value.
            DialogResult = true;
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button held down, which this handler's event
            // guarantees.
            DragMove();
        }
    }
}
