/*
 * Represents one node in the subscriptions-and-products report tree, built on
 * InfoNodeBaseViewModel. Its own data is a list of strings naming what the node has. Each IsHas…
 * flag asks the Utils.IsListContain helper whether that list contains the flag's own property
 * name, so the JSON strings must use exactly those names. CastedSubNodes offers the base class's
 * sub-nodes as nodes of this type and caches them after the first read.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.Auxiliary;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Model for Subscriptions and Products report node
    /// </summary>
    public partial class SubscriptionsAndProductsReportNodeViewModel : InfoNodeBaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SubscriptionsAndProductsReportNodeViewModel class.
        /// </summary>
        public SubscriptionsAndProductsReportNodeViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubscriptionsAndProductsReportNodeViewModel class.
        /// </summary>
        public SubscriptionsAndProductsReportNodeViewModel(int? type = default(int?), string name = default(string), IList<object> subNodes = default(IList<object>), IList<string> subscriptionsAndProductsList = default(IList<string>))
            : base(type, name, subNodes)
        {
            // Type, name and sub-nodes go to the base constructor; only the list of product names
            // is stored here.
            SubscriptionsAndProductsList = subscriptionsAndProductsList;
        }

        /// <summary>
        /// Every IsHas… flag below reads this list, so it decides what all of them return.
        /// </summary>
        [JsonProperty(PropertyName = "subscriptionsAndProductsList")]
        public IList<string> SubscriptionsAndProductsList { get; set; }

        #region =====   PUBLIC   =========================================================================

        /// <summary>
        /// Each flag passes a literal equal to its own property name. Renaming a property without
        /// changing its literal, or the reverse, breaks the match with the server strings.
        /// </summary>
        public bool IsHasEnc
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasEnc"); }
        }

        public bool IsHasPays
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasPays"); }
        }

        public bool IsHasAdp
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasAdp"); }
        }

        public bool IsHasEnp
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasEnp"); }
        }

        public bool IsHasNavStation
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasNavStation"); }
        }

        public bool IsHasWeather
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasWeather"); }
        }

        public bool IsHasRouting
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasRouting"); }
        }

        public bool IsHasNavBox
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasNavBox"); }
        }

        public bool IsHasImo
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasImo"); }
        }

        public bool IsHasWitherby
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasWitherby"); }
        }

        public bool IsHasPaperProduct
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasPaperProduct"); }
        }

        public bool IsHasNavtrace
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasNavtrace"); }
        }

        public bool IsHasNavarea
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasNavarea"); }
        }

        public bool IsHasPassagePlanning
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasPassagePlanning"); }
        }

        /// <summary>
        /// The NavboxHW and NavboxSW flags use names separate from IsHasNavBox, so each is found
        /// only under its own string.
        /// </summary>
        public bool IsHasNavboxHW
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasNavboxHW"); }
        }

        public bool IsHasNavboxSW
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasNavboxSW"); }
        }

        public bool IsHasPaperSubscription
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasPaperSubscription"); }
        }

        public bool IsHasManoeuvringAssistant
        {
            get { return IsSubscriptionsAndProductsListContainName("IsHasManoeuvringAssistant"); }
        }

        public bool IsHasEnvironmentalRegulations
        {
            // Last of the flags; adding a new one means adding a property here with its name as
            // the literal.
            get { return IsSubscriptionsAndProductsListContainName("IsHasEnvironmentalRegulations"); }
        } 

        #endregion

        #region =====   PRIVATE  =========================================================================

        /// <summary>
        /// Cache behind CastedSubNodes; it starts null and is filled on first access.
        /// </summary>
        private List<SubscriptionsAndProductsReportNodeViewModel> _castedSubNodes;

        /// <summary>
        /// Gives all the flags one check to share, so the lookup is written in one place.
        /// </summary>
        private bool IsSubscriptionsAndProductsListContainName(string name)
        {
            return Utils.IsListContain(SubscriptionsAndProductsList, name);
        }


        public List<SubscriptionsAndProductsReportNodeViewModel> CastedSubNodes
        {
            get
            {
                // The ?? operator assigns the cast list on first read and returns the stored list
                // afterwards. Later changes to the base sub-nodes therefore do not show. If the
                // cast returns null, the cast is simply repeated on the next read.
                return _castedSubNodes ??
                       (_castedSubNodes = this.GetCastedSubNodes<SubscriptionsAndProductsReportNodeViewModel>());
            }
        } 

        #endregion
    }
}
