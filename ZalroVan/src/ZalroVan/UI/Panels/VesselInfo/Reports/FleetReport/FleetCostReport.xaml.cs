using System.Collections.Generic;
using ZalroVan.PortalService;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// The fleet's costs by month, per customer and vessel, and per currency under each.
    /// </summary>
    public partial class FleetCostReport
    {
        public FleetCostReport(List<CostInfoNode2> nodes, byte[] reportData)
        {
            ReportData = reportData;
            InitializeComponent();
            DataContext = nodes;
        }
    }
}
