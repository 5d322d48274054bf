using System;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// Asks for the day of the fleet noon report (today by default, no later).
    /// </summary>
    public partial class ChooseFleetNoonReportParameters
    {
        public ChooseFleetNoonReportParameters()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            ReportDateControl.SelectedDate = DateTime.UtcNow.Date;
            ReportDateControl.DisplayDateEnd = DateTime.UtcNow.Date;
        }

        /// <summary>
        /// The report's day.
        /// </summary>
        public DateTime PeriodStart { get; private set; }

        private void OnOkButtonClick(object sender, RoutedEventArgs e)
        {
            PeriodStart = (ReportDateControl.SelectedDate ?? DateTime.UtcNow).Date;
            DialogResult = true;
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
