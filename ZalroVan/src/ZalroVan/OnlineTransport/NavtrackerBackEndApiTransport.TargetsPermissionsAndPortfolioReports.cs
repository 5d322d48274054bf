/*
 * Forwards vessel, target, permission, subscription and report requests to a remote NavTracker API
 * for the surrounding transport class. Each public method builds a fresh client from the class's
 * shared API address, token provider and HTTP handler, and runs exactly one call through ApiCall.
 * The client is disposed when its using block exits. Query methods hand back the response's Data
 * payload as is. The two passage plan state methods share one private helper and reduce the
 * response to a success flag, and the report methods copy a returned stream into a byte array.
 */
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.Rest;

namespace ZalroVan.OnlineTransport
{
    partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        /// <summary>
        /// Selects the plan by the literal filter "active" rather than by a plan id, so the result
        /// is the route of whichever plan the server reports as active for the vessel.
        /// </summary>
        public SpecificPassagePlanRouteInfoViewModel GetVesselActivePassagePlanRouteInfo( Int32 vesselId )
        {
            // The client lives only for this call; Data is read before the using block disposes
            // it.
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The lambda receives the constructed client, and ApiCall runs it and returns the
                // wrapped response whose Data is read below.
                var routeInfoResponse = client.ApiCall(apiClient => apiClient.GetSpecificPassagePlanRouteInfoByVessel(vesselId,
                                                                                                                      "active"));
                return routeInfoResponse.Data;
            }
        }

        /// <summary>
        /// Activate and deactivate differ only in the Boolean they pass, so any change to how the
        /// state is sent belongs in the shared helper.
        /// </summary>
        public Boolean ActivatePassagePlanForVessel(Int32 vesselId, Int32 passagePlanId)
        {
            return UpdatePassagePlanIsActiveStateInternal(vesselId, passagePlanId, true);
        }
        
        public Boolean DeactivatePassagePlanForVessel(Int32 vesselId, Int32 passagePlanId)
        {
            return UpdatePassagePlanIsActiveStateInternal(vesselId, passagePlanId, false);
        }

        /// <summary>
        /// Sends a state update whose Flags dictionary holds a single entry, keyed by the class's
        /// active-state flag name and set to value. For example, ActivatePassagePlanForVessel(12,
        /// 40) sends that flag as true for plan 40 on vessel 12.
        /// </summary>
        private Boolean UpdatePassagePlanIsActiveStateInternal(Int32 vesselId, Int32 passagePlanId, Boolean value)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = client.ApiCall(apiClient => apiClient.UpdatePassagePlanState(vesselId, passagePlanId,
                                                                      new StateUpdateCommand
                                                                          {
                                                                              Flags = new Dictionary<string, Boolean?>
                                                                                          {
                                                                                              {_passagePlanActiveStateFlagName, value}
                                                                                          }
                                                                          }));
                // Only a Success status yields true; every other status yields false, and any
                // response data is ignored.
                return response.Status == ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// The time window is passed to the server unchanged; this method does not check that from
        /// precedes to.
        /// </summary>
        public IList<TargetViewModel> GetAllTargetsByVessel(Int32 vesselId, DateTime from, DateTime to)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var targetsResponse = client.ApiCall(apiClient => apiClient.GetAllTargetsByVessel(vesselId,
                                                                                                  from, to));
                return targetsResponse.Data;
            }
        }

        /// <summary>
        /// One target is chosen by its mmsi number and read from the given vessel's data over the
        /// from–to window; the points come back exactly as the server orders them.
        /// </summary>
        public IList<TrackPoint> GetTargetTrack(Int32 vesselId, Int32 mmsi, DateTime from, DateTime to)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var targetsResponse = client.ApiCall(apiClient => apiClient.GetTargetTrack(vesselId, mmsi, from, to));
                return targetsResponse.Data;
            }
        }

        /// <summary>
        /// Unlike GetAllTargetsByVessel, no vessel id or time window is sent, so the result is
        /// whatever set the server returns for this call's credentials.
        /// </summary>
        public IList<TargetViewModel> GetAllTargets()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var targetsResponse = client.ApiCall(apiClient => apiClient.GetAllTargets());
                return targetsResponse.Data;
            }
        }

        /// <summary>
        /// Takes no user id, unlike GetUserCustomerPermissions, so the request carries only the
        /// token credentials attached to the client.
        /// </summary>
        public FleetPermissionsViewModel GetUserPermissionsOnFleet()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var permissionsResponse = client.ApiCall(apiClient => apiClient.GetUserPermissionsOnFleet());
                return permissionsResponse.Data;
            }
        }

        /// <summary>
        /// Permissions for a single vessel come back as a plain list of strings rather than a view
        /// model.
        /// </summary>
        public IList<String> GetPermissionsOnVessel(Int32 vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var permissionsResponse = client.ApiCall(apiClient => apiClient.GetPermissionsOnVessel(vesselId));
                return permissionsResponse.Data;
            }
        }

        /// <summary>
        /// The user is named explicitly by userId here instead of being left to the credentials.
        /// </summary>
        public IList<CustomerPermissionViewModel> GetUserCustomerPermissions(Int32 userId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var permissionsResponse = client.ApiCall(apiClient => apiClient.GetUserCustomerPermissions(userId));
                return permissionsResponse.Data;
            }
        }

        /// <summary>
        /// Returns short info entries; GetVesselProductSubscriptionServiceFullInfo fetches the
        /// detailed view of one of them by its id.
        /// </summary>
        public IList<ProductSubscriptionServiceShortInfoViewModel> GetAvailableProductSubscriptionServicesByVessel(Int32 vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var subscriptionsResponse = client.ApiCall(apiClient => apiClient.GetAvailableProductSubscriptionServicesByVessel(vesselId));
                return subscriptionsResponse.Data;
            }
        }

        /// <summary>
        /// Both ids are required; the pair picks one subscription service on one vessel.
        /// </summary>
        public ProductSubscriptionServiceFullInfoViewModel GetVesselProductSubscriptionServiceFullInfo(Int32 vesselId, Int32 subscriptionServiceId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var fullInfoResponse = client.ApiCall(apiClient => apiClient.GetVesselProductSubscriptionServiceFullInfo(vesselId, subscriptionServiceId));
                return fullInfoResponse.Data;
            }
        }

        /// <summary>
        /// The API returns a stream, which is copied into memory inside the using block while the
        /// client still exists.
        /// </summary>
        public Byte[] GetVesselProductSubscriptionReport(Int32 vesselId, Int32 subscriptionId, Boolean isIncludeActiveItems, Boolean isIncludePassiveItems)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var reportResponse = client.ApiCall(apiClient => apiClient.GetVesselProductSubscriptionReport(vesselId, subscriptionId, isIncludeActiveItems, isIncludePassiveItems));
                // The null-conditional access covers both a null response and a null payload, so
                // either case returns null instead of throwing.
                var reportData = reportResponse?.Data != null ? StreamHelper.StreamToByteArray(reportResponse.Data) : null;
                return reportData;
            }
        }

        /// <summary>
        /// Note the argument order: the API call takes the two include flags before the groups
        /// list, unlike this method's own signature.
        /// </summary>
        public Byte[] GetVesselPortfolioReport(Int32 vesselId, List<GroupInfoViewModel> groups, Boolean isIncludeValid, Boolean isIncludeCancelled)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var reportResponse = client.ApiCall(apiClient => apiClient.GetVesselPortfolioReport(vesselId, isIncludeValid, isIncludeCancelled, groups));
                // A missing response or stream gives null, the same as in the other report
                // methods.
                var reportData = reportResponse?.Data != null ? StreamHelper.StreamToByteArray(reportResponse.Data) : null;
                return reportData;
            }
        }

        /// <summary>
        /// The product type enum is sent as its underlying int value.
        /// </summary>
        public Byte[] GetVesselPaperProductPortfolioReport(Int32 vesselId, PaperProductTypeEnum productType)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var reportResponse = client.ApiCall(apiClient => apiClient.GetVesselPaperProductPortfolioReport(vesselId, (int)productType));
                var reportData = reportResponse?.Data != null ? StreamHelper.StreamToByteArray(reportResponse.Data) : null;
                return reportData;
            }
        }

        /// <summary>
        /// The year and week default to null, and a null is passed through to the API as is rather
        /// than being replaced by a default here.
        /// </summary>
        public Byte[] GetVesselPaperProductCorrectionReport(Int32 vesselId, PaperProductTypeEnum productType, Int32? year = null, Int32? week = null)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var reportResponse = client.ApiCall(apiClient => apiClient.GetVesselPaperProductCorrectionReport(vesselId, (int)productType, year, week));
                var reportData = reportResponse?.Data != null ? StreamHelper.StreamToByteArray(reportResponse.Data) : null;
                return reportData;
            }
        }

        /// <summary>
        /// Needs only the vessel id; no product type, period or filter is sent for this correction
        /// report.
        /// </summary>
        public Byte[] GetVesselPaperChartTPInForceCorrectionReport(Int32 vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var reportResponse = client.ApiCall(apiClient => apiClient.GetVesselPaperChartTPInForceCorrectionReport(vesselId));
                // The stream is converted while the client is still open, and the method returns
                // null when nothing came back.
                var reportData = reportResponse?.Data != null ? StreamHelper.StreamToByteArray(reportResponse.Data) : null;
                return reportData;
            }
        }
    }
}
