using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// The subscriptions and products each vessel of the fleet has.
    /// </summary>
    public partial class FleetProductReport
    {
        public FleetProductReport(FleetSubscriptionsAndProductsReportViewModel report)
        {
            ReportData = report.ReportData;
            InitializeComponent();
            DataContext = report;
        }
    }
}
