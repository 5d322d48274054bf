namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// A vessel noon report: its rows, the speed ranges and extra fields shown with them, and the
    /// report file.
    /// </summary>
    public class NoonReportDataViewModel
    {
        /// <summary>Initializes a new instance of the NoonReportDataViewModel class.</summary>
        public NoonReportDataViewModel() { }

        /// <summary>Initializes a new instance of the NoonReportDataViewModel class.</summary>
        public NoonReportDataViewModel(IList<SpeedRangeItemViewModel> speedRangeItems = default(IList<SpeedRangeItemViewModel>), IList<NoonReportItemViewModel> reportItems = default(IList<NoonReportItemViewModel>), IList<AdditionalFieldViewModel> additionalFields = default(IList<AdditionalFieldViewModel>), byte[] reportData = default(byte[]))
        {
            SpeedRangeItems = speedRangeItems;
            ReportItems = reportItems;
            AdditionalFields = additionalFields;
            ReportData = reportData;
        }

        [JsonProperty(PropertyName = "speedRangeItems")]
        public IList<SpeedRangeItemViewModel> SpeedRangeItems { get; set; }

        [JsonProperty(PropertyName = "reportItems")]
        public IList<NoonReportItemViewModel> ReportItems { get; set; }

        [JsonProperty(PropertyName = "additionalFields")]
        public IList<AdditionalFieldViewModel> AdditionalFields { get; set; }

        [JsonProperty(PropertyName = "reportData")]
        public byte[] ReportData { get; set; }
    }
}
