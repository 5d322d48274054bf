using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// The ADP keys of the fleet's vessels.
    /// </summary>
    public partial class FleetAdpAenpReport
    {
        public FleetAdpAenpReport(FleetAdpAenpReportViewModel report)
        {
            ReportData = report.ReportData;
            InitializeComponent();
            DataContext = report;
        }
    }
}
