namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Node of the fleet cost report: monthly costs per currency.
    /// </summary>
    public class CostInfoNodeViewModel : InfoNodeBaseViewModel
    {
        /// <summary>Initializes a new instance of the CostInfoNodeViewModel class.</summary>
        public CostInfoNodeViewModel() { }

        /// <summary>Initializes a new instance of the CostInfoNodeViewModel class.</summary>
        public CostInfoNodeViewModel(int? type = default(int?), string name = default(string), IList<object> subNodes = default(IList<object>), IList<CostMonthInfoViewModel> costs = default(IList<CostMonthInfoViewModel>))
            : base(type, name, subNodes)
        {
            Costs = costs;
        }

        [JsonProperty(PropertyName = "costs")]
        public IList<CostMonthInfoViewModel> Costs { get; set; }

        /// <summary>
        /// Cast once and cached. Replacing SubNodes afterwards leaves a stale list.
        /// </summary>
        public List<CostInfoNodeViewModel> CastedSubNodes
        {
            get { return _castedSubNodes ?? (_castedSubNodes = GetCastedSubNodes<CostInfoNodeViewModel>()); }
        }

        private List<CostInfoNodeViewModel> _castedSubNodes;
    }
}
