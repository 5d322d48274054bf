using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// When each vessel of the fleet last applied a data update, and its database version.
    /// </summary>
    public partial class FleetDataUpdateReport
    {
        public FleetDataUpdateReport(FleetUpdateStatusReportViewModel report)
        {
            ReportData = report.ReportData;
            InitializeComponent();
            DataContext = report;
        }
    }
}
