/*
 * Thin facade over UserConfigurationManager.Instance for a vessel's product subscription services.
 * It lists short infos, fetches one service's full info and fetches a report. Each method passes
 * its arguments straight through, with no state or checks of its own.
 */
using System.Collections.Generic;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models.ProductsSubscriptions
{
    internal class VesselSubscriptionForProductsServicesSubModel
    {
        #region public methods

        public IList<ProductSubscriptionServiceShortInfoViewModel> GetVesselProductSubscriptionServiceInfos(int vesselId)
        {
            return UserConfigurationManager.Instance.GetVesselProductSubscriptionServiceInfos(vesselId);
        }

        public ProductSubscriptionServiceFullInfoViewModel GetVesselProductSubscriptionServiceFullInfo(int vesselId, int subscriptionServiceId)
        {
            return UserConfigurationManager.Instance.GetVesselProductSubscriptionServiceFullInfo(vesselId, subscriptionServiceId);
        }

        /// <summary>
        /// Returns the report as raw bytes. The two flags choose whether active items, passive
        /// items or both are included.
        /// </summary>
        public byte[] GetVesselProductSubscriptionReport(int vesselId, int subscriptionServiceId, bool isIncludeActiveItems, bool isIncludePassiveItems)
        {
            return UserConfigurationManager.Instance.GetVesselProductSubscriptionReport(
                vesselId, subscriptionServiceId, isIncludeActiveItems, isIncludePassiveItems);
        }

        #endregion
    }
}
