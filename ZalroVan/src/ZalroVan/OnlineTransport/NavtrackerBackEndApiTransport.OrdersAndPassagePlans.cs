/*
 * Wraps the back-end API calls for vessel orders, product quotations and passage plans. Every call
 * builds a new NavTrackerApiClient from the shared address, token provider and client handler, and
 * disposes it once the call returns. Calls go through ApiCall, which returns a response wrapper.
 * Most methods hand back its Data, while some reduce the Status or a result field to a bool or
 * enum. The five product lookups differ only in the request object they pass to
 * GetProductsInternal, and approve and reject share UpdateOrderStatus.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System;
using System.Linq;
using System.Net.Http;
using Microsoft.Rest;
using System.Collections.Generic;
using ZalroVan.Auxiliary;

namespace ZalroVan.OnlineTransport
{
    partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        public ProductCategoriesAvailableForOrderingViewModel GetProductCategoriesAvailableForOrdering(int vesselId)
        {
            // A client is created per call and disposed by the using block after the result is
            // read; the shared _clientHandler is passed in rather than created here.
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Data is returned without checking Status.
                return api.ApiCall(apiClient => apiClient.GetProductCategoriesAvailableForOrdering(vesselId)).Data;
            }
        }

        public List<OrderInformationShortViewModel> GetOrdersInformationForVessel(int vesselId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The null-conditional makes missing Data give null rather than an empty list;
                // otherwise the items are copied into a new List.
                return api.ApiCall(apiClient => apiClient.GetOrdersInformationForVessel(vesselId)).Data?.ToList();
            }
        }

        public OrderInformationFullViewModel GetOrderFullInformation(int vesselId, int orderId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return api.ApiCall(apiClient => apiClient.GetOrderFullInformation(vesselId, orderId)).Data;
            }
        }

        public byte[] GetVesselOrderReport(int vesselId, int orderId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var result = api.ApiCall(apiClient => apiClient.GetVesselOrderReport(vesselId, orderId));
                // The null-conditional guards against both a null wrapper and a null stream; a
                // present stream is read into a byte array, and anything else gives null.
                return result?.Data != null ? StreamHelper.StreamToByteArray(result.Data) : null;
            }
        }

        public bool SetVesselOrderPo(int vesselId, int orderId, string po)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // True only when the wrapper's Status is Success; any response data is ignored.
                return api.ApiCall(apiClient => apiClient.UpdateVesselOrderPo(vesselId, orderId, po)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public IList<UserBaseViewModel> GetApproversForOrder(int vesselId, int orderId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return api.ApiCall(apiClient => apiClient.GetApproversForOrder(vesselId, orderId)).Data;
            }
        }

        public ProductsResultViewModel GetProductsForRoutes(int? vesselId, ProductsForRoutesRequest request)
        {
            // Passes the caller's request through unchanged, so the vessel id may be null here.
            return GetProductsInternal(vesselId, request);
        }

        public ProductsResultViewModel GetRouteQuotation(int routeId)
        {
            // No vessel is given; the single route id is wrapped in a one-element list of nullable
            // ints, so route 42 becomes a list holding 42.
            return GetProductsInternal(null, new RoutesQuotationRequest(new List<int?> { routeId }));
        }

        public ProductsResultViewModel GetProductsFromBasketContent(int vesselId, string basketContent)
        {
            // The basket content string goes into the request as given, with no parsing here.
            return GetProductsInternal(vesselId, new ProductsForBasketContentRequest(basketContent));
        }

        public ProductsResultViewModel GetProductsForPolygons(int vesselId, string[] polygons, GroupInfoViewModel[] groups)
        {
            // Polygons and groups are both handed to the rectangles request type.
            return GetProductsInternal(vesselId, new ProductsForRectanglesRequest(polygons, groups));
        }

        public ProductsResultViewModel GetQuotationForProducts(int vesselId, List<ProductKeyViewModel> keys)
        {
            // The product keys list is passed in as the quotation request.
            return GetProductsInternal(vesselId, new ProductsQuotationRequest(keys));
        }

        public OrderRegistrationStatus RegisterOrder(int vesselId, OrderingInformation orderingInfo)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Returns the registration status from Data without checking Status.
                return api.ApiCall(apiClient => apiClient.RegisterOrder(vesselId, orderingInfo)).Data;
            }
        }

        public ModificationResultEnum ApproveOrder(int vesselId, int orderId, out string message)
        {
            // The status is sent as the enum member's name, so this request carries the string
            // "Approved".
            var result = UpdateOrderStatus(vesselId, orderId,
                new UpdateOrderStateRequest { OrderStatus = OrderStatusEnum.Approved.ToString() });

            // The message is copied before Data is examined, so the out parameter is set even when
            // Data is null.
            message = result.Message;

            // Falls back to NotSet when the response has no Data.
            return result.Data?.ModificationResultValue ?? ModificationResultEnum.NotSet;
        }

        public bool RejectOrder(int vesselId, int orderId, out string message)
        {
            var result = UpdateOrderStatus(vesselId, orderId,
                new UpdateOrderStateRequest { OrderStatus = OrderStatusEnum.Rejected.ToString() });
            message = result.Message;

            // Reports true only when Data is present and its LicensesOrderingStatus is Succeeded;
            // any other licence status, or no Data, gives false.
            return result.Data != null && result.Data.LicensesOrderingStatus == LicensesOrderingStatusEnum.Succeeded;
        }

        public bool SendOrderReportsToVesselMail(int vesselId, int orderId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // As with the purchase order update, success means only that Status is Success.
                return api.ApiCall(apiClient => apiClient.SendOrderReportsToVesselMail(vesselId, orderId)).Status == ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// Returns the whole wrapper rather than just Data so that ApproveOrder and RejectOrder can
        /// read both Message and the result fields.
        /// </summary>
        private ApiResponseWrapper<UpdateOrderStateResultViewModel> UpdateOrderStatus(int vesselId, int orderId, UpdateOrderStateRequest request)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return api.ApiCall(apiClient => apiClient.UpdateOrderState(vesselId, orderId, request));
            }
        }

        /// <summary>
        /// The request is typed as object so that any of the request classes above can be wrapped
        /// in GetProductsRequestBase for the one GetProducts endpoint; a null vesselId comes only
        /// from GetRouteQuotation or from a caller of GetProductsForRoutes.
        /// </summary>
        private ProductsResultViewModel GetProductsInternal(int? vesselId, object request)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return api.ApiCall(apiClient => apiClient.GetProducts(vesselId, new GetProductsRequestBase(request))).Data;
            }
        }

        public IList<PassagePlanMetaInfoViewModel> GetPassagePlans(int vesselId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Returns the vessel's passage plan list from Data without checking Status.
                return api.ApiCall(apiClient => apiClient.GetAllPassagePlansByVessel(vesselId)).Data;
            }
        }

        public PassagePlanFullInfoViewModel GetPassagePlanFullInfo(int passagePlanId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Looked up by passage plan id alone, with no vessel id.
                return api.ApiCall(apiClient => apiClient.GetPassagePlanFullInfo(passagePlanId)).Data;
            }
        }

        public RouteFullInfoViewModel GetPassagePlanRouteFullInfo(int passagePlanId)
        {
            using (var api = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Fetches the route belonging to the passage plan, not the plan itself.
                return api.ApiCall(apiClient => apiClient.GetPassagePlanRoute(passagePlanId)).Data;
            }
        }

    }
}
