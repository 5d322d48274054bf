using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// The noon report of one day of each vessel of the fleet.
    /// </summary>
    public partial class FleetNoonReport
    {
        public FleetNoonReport(FleetNoonReportViewModel report)
        {
            ReportData = report.ReportData;
            InitializeComponent();
            DataContext = report;
        }
    }
}
