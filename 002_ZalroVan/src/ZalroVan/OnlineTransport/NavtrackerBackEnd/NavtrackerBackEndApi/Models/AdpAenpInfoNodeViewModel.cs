namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Node of the fleet ADP/AENP report.
    /// </summary>
    public class AdpAenpInfoNodeViewModel : InfoNodeBaseViewModel
    {
        /// <summary>Initializes a new instance of the AdpAenpInfoNodeViewModel class.</summary>
        public AdpAenpInfoNodeViewModel() { }

        /// <summary>Initializes a new instance of the AdpAenpInfoNodeViewModel class.</summary>
        public AdpAenpInfoNodeViewModel(int? type = default(int?), string name = default(string), IList<object> subNodes = default(IList<object>))
            : base(type, name, subNodes)
        {
        }
    }
}
