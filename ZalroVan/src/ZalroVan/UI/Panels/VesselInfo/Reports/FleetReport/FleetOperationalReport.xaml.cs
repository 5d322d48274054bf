using System;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport
{
    /// <summary>
    /// Speed, distance and time in each speed range of the fleet's vessels over a period; the
    /// spreadsheet is saved under the period's name.
    /// </summary>
    public partial class FleetOperationalReport
    {
        public FleetOperationalReport(FleetHistoricSpeedDistributionReportViewModel report, DateTime periodStart, DateTime periodEnd)
        {
            ReportData = report.ReportData;
            FileName = $"Fleet Operational Report {periodStart:dd-MMM-yyyy} - {periodEnd:dd-MMM-yyyy}";
            InitializeComponent();
            DataContext = report;
        }
    }
}
