using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// Base of the fleet report windows: a report shown as a tree of customers and vessels, whose
    /// spreadsheet (the report's data) can be saved to a file.
    /// </summary>
    public class FleetReportWindow : Window
    {
        private byte[] _reportData;

        protected FleetReportWindow()
        {
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// The xlsx of the report; without it there is nothing to save.
        /// </summary>
        public byte[] ReportData
        {
            get { return _reportData; }
            protected set
            {
                _reportData = value;
                HasReportData = value != null && value.Length > 0;
            }
        }

        public bool HasReportData { get; private set; }

        /// <summary>
        /// The name offered when the spreadsheet is saved.
        /// </summary>
        protected string FileName { get; set; }

        protected void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        protected void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected void OnSaveToFileButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var saveDialog = new SaveFileDialog { DefaultExt = ".xlsx", Filter = ".xlsx Files (*.xlsx)|*.xlsx", FileName = FileName ?? string.Empty };
                if (saveDialog.ShowDialog() != true)
                    return;
                using (var stream = saveDialog.OpenFile())
                {
                    stream.Write(_reportData, 0, _reportData.Length);
                }

                MessageBoxEx.ShowDialog("Report has been successfully saved", "Succeeded",
                    MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None, null, null);
            }
            catch
            {
                MessageBoxEx.ShowDialog("Cannot save report to file", "Error",
                    MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
            }
        }
    }
}
