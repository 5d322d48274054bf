using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using Microsoft.Rest.Serialization;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    /// <summary>
    /// Extension methods for NavTrackerApiClient.
    /// </summary>
    public static partial class NavTrackerApiClientExtensions
    {
            /// <summary>
            /// Create new product order from request
            /// </summary>
            /// <remarks>
            /// Create order and complete it in registered state
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static OrderRegistrationStatus RegisterOrder(this INavTrackerApiClient operations, int vesselId, OrderingInformation body = default(OrderingInformation))
            {
                // Runs the async call on a thread-pool thread via TaskScheduler.Default, so it
                // never captures the WPF dispatcher context. That lets this blocking wrapper be
                // called from the UI thread without deadlocking while the await inside waits for a
                // context the UI thread is holding.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).RegisterOrderAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Create new product order from request
            /// </summary>
            /// <remarks>
            /// Create order and complete it in registered state
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<OrderRegistrationStatus> RegisterOrderAsync(this INavTrackerApiClient operations, int vesselId, OrderingInformation body = default(OrderingInformation), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) resumes on a pool thread, not the caller's context.
                // Callers of the async form must marshal back to the dispatcher before touching UI
                // objects with the result.
                using (var _result = await operations.RegisterOrderWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is already deserialized when it is read, so returning it from inside
                    // the using block is valid after the response wrapper is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get order info
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            public static OrderInformationFullViewModel GetOrderFullInformation(this INavTrackerApiClient operations, int vesselId, int orderId)
            {
                // Same pool-thread blocking pattern as RegisterOrder. It is safe to call from the
                // UI thread, but the thread is held for the full round trip.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetOrderFullInformationAsync(vesselId, orderId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get order info
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<OrderInformationFullViewModel> GetOrderFullInformationAsync(this INavTrackerApiClient operations, int vesselId, int orderId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Continuations run off the UI thread because of ConfigureAwait(false). The
                // response wrapper is disposed when the block exits.
                using (var _result = await operations.GetOrderFullInformationWithHttpMessagesAsync(vesselId, orderId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update order state
            /// </summary>
            /// <remarks>
            /// Update order state and return updated order info
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static UpdateOrderStateResultViewModel UpdateOrderState(this INavTrackerApiClient operations, int vesselId, int orderId, UpdateOrderStateRequest body = default(UpdateOrderStateRequest))
            {
                // Blocking wrapper with no cancellation. Failures from the state update surface as
                // the original exception, not an AggregateException.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateOrderStateAsync(vesselId, orderId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update order state
            /// </summary>
            /// <remarks>
            /// Update order state and return updated order info
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<UpdateOrderStateResultViewModel> UpdateOrderStateAsync(this INavTrackerApiClient operations, int vesselId, int orderId, UpdateOrderStateRequest body = default(UpdateOrderStateRequest), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The server returns the updated order info, so callers can refresh from this
                // result without making a second GetOrderFullInformation call.
                using (var _result = await operations.UpdateOrderStateWithHttpMessagesAsync(vesselId, orderId, body, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Send requested reports of specific order to vessel mail
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            public static void SendOrderReportsToVesselMail(this INavTrackerApiClient operations, int vesselId, int orderId)
            {
                // There is no return value. A completed call only means the request returned
                // without an exception being thrown here; an error from the back end surfaces as
                // an exception.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SendOrderReportsToVesselMailAsync(vesselId, orderId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Send requested reports of specific order to vessel mail
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task SendOrderReportsToVesselMailAsync(this INavTrackerApiClient operations, int vesselId, int orderId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The response is awaited but not kept, so nothing from its body reaches the
                // caller.
                await operations.SendOrderReportsToVesselMailWithHttpMessagesAsync(vesselId, orderId, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Return available products for rouges specify
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static ProductsResultViewModel GetProducts(this INavTrackerApiClient operations, int? vesselId = default(int?), GetProductsRequestBase body = default(GetProductsRequestBase))
            {
                // vesselId is nullable and optional, so this overload can be called with no vessel
                // at all. In that case no vessel id is passed on.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetProductsAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Return available products for rouges specify
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<ProductsResultViewModel> GetProductsAsync(this INavTrackerApiClient operations, int? vesselId = default(int?), GetProductsRequestBase body = default(GetProductsRequestBase), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Both arguments pass straight through, so a null vesselId or body goes on to the
                // generated request method unchanged.
                using (var _result = await operations.GetProductsWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get list of aprovers for specific order.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            public static IList<UserBaseViewModel> GetApproversForOrder(this INavTrackerApiClient operations, int vesselId, int orderId)
            {
                // Runs on the thread pool so that blocking the calling thread does not deadlock
                // against the WPF context.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetApproversForOrderAsync(vesselId, orderId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get list of aprovers for specific order.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<UserBaseViewModel>> GetApproversForOrderAsync(this INavTrackerApiClient operations, int vesselId, int orderId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The list is returned as deserialized. This method adds no filtering or ordering.
                using (var _result = await operations.GetApproversForOrderWithHttpMessagesAsync(vesselId, orderId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update PO
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void UpdateVesselOrderPo(this INavTrackerApiClient operations, int vesselId, int orderId, string body = default(string))
            {
                // body is the PO value as a plain string and defaults to null. It goes through
                // unchanged to the request method.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateVesselOrderPoAsync(vesselId, orderId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update PO
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task UpdateVesselOrderPoAsync(this INavTrackerApiClient operations, int vesselId, int orderId, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Fire-and-await with no result. An exception is the only signal that the PO
                // update did not succeed.
                await operations.UpdateVesselOrderPoWithHttpMessagesAsync(vesselId, orderId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets all vessel passage plans metainfo
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<PassagePlanMetaInfoViewModel> GetAllPassagePlansByVessel(this INavTrackerApiClient operations, int vesselId)
            {
                // Blocking wrapper for the list of plan meta info. Load full details per plan with
                // GetPassagePlanFullInfo.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAllPassagePlansByVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets all vessel passage plans metainfo
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<PassagePlanMetaInfoViewModel>> GetAllPassagePlansByVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The response is disposed after the list is taken from Body.
                using (var _result = await operations.GetAllPassagePlansByVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get full info on passage plan by input parameters
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='passagePlanId'>
            /// </param>
            public static PassagePlanFullInfoViewModel GetPassagePlanFullInfo(this INavTrackerApiClient operations, int passagePlanId)
            {
                // Keyed by plan id alone, unlike most calls here, which also take a vessel id.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetPassagePlanFullInfoAsync(passagePlanId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get full info on passage plan by input parameters
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='passagePlanId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<PassagePlanFullInfoViewModel> GetPassagePlanFullInfoAsync(this INavTrackerApiClient operations, int passagePlanId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same pattern as the other getters. Continuations resume off the UI thread.
                using (var _result = await operations.GetPassagePlanFullInfoWithHttpMessagesAsync(passagePlanId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get route from passage plan by id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='passagePlanId'>
            /// </param>
            public static RouteFullInfoViewModel GetPassagePlanRoute(this INavTrackerApiClient operations, int passagePlanId)
            {
                // Returns only the route part of the plan, keyed by plan id alone.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetPassagePlanRouteAsync(passagePlanId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get route from passage plan by id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='passagePlanId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<RouteFullInfoViewModel> GetPassagePlanRouteAsync(this INavTrackerApiClient operations, int passagePlanId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The response wrapper is disposed once the route is read from Body.
                using (var _result = await operations.GetPassagePlanRouteWithHttpMessagesAsync(passagePlanId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets specific passage plan route info by vessel
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='passagePlanType'>
            /// the types of passage plans values: all, best
            /// </param>
            public static SpecificPassagePlanRouteInfoViewModel GetSpecificPassagePlanRouteInfoByVessel(this INavTrackerApiClient operations, int vesselId, string passagePlanType)
            {
                // passagePlanType is a free string, so values outside the documented set are not
                // rejected here and reach the request method as given.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetSpecificPassagePlanRouteInfoByVesselAsync(vesselId, passagePlanType), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets specific passage plan route info by vessel
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='passagePlanType'>
            /// the types of passage plans values: all, best
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<SpecificPassagePlanRouteInfoViewModel> GetSpecificPassagePlanRouteInfoByVesselAsync(this INavTrackerApiClient operations, int vesselId, string passagePlanType, CancellationToken cancellationToken = default(CancellationToken))
            {
                // passagePlanType passes through without change or case handling.
                using (var _result = await operations.GetSpecificPassagePlanRouteInfoByVesselWithHttpMessagesAsync(vesselId, passagePlanType, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update passage plan state
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='passagePlanId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void UpdatePassagePlanState(this INavTrackerApiClient operations, int vesselId, int passagePlanId, StateUpdateCommand body = default(StateUpdateCommand))
            {
                // Blocking, non-cancellable state change. Success is signalled only by the absence
                // of an exception.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdatePassagePlanStateAsync(vesselId, passagePlanId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update passage plan state
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='passagePlanId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task UpdatePassagePlanStateAsync(this INavTrackerApiClient operations, int vesselId, int passagePlanId, StateUpdateCommand body = default(StateUpdateCommand), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The result of the state update is awaited and dropped. Re-read the plan if the
                // new state is needed.
                await operations.UpdatePassagePlanStateWithHttpMessagesAsync(vesselId, passagePlanId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets user permissions on fleet.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static FleetPermissionsViewModel GetUserPermissionsOnFleet(this INavTrackerApiClient operations)
            {
                // Takes no ids, so the permissions are those of whatever identity the client is
                // configured with.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetUserPermissionsOnFleetAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets user permissions on fleet.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<FleetPermissionsViewModel> GetUserPermissionsOnFleetAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only the cancellation token is forwarded, alongside no custom headers.
                using (var _result = await operations.GetUserPermissionsOnFleetWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets user permissions on vessel.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<string> GetPermissionsOnVessel(this INavTrackerApiClient operations, int vesselId)
            {
                // Permissions come back as plain strings. Comparisons against them are the
                // caller's responsibility.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetPermissionsOnVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets user permissions on vessel.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<string>> GetPermissionsOnVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The response is disposed after the string list is read.
                using (var _result = await operations.GetPermissionsOnVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets user customer permissions.
            /// </summary>
            /// <remarks>
            /// Returns list of user customer permissions
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='userId'>
            /// </param>
            public static IList<CustomerPermissionViewModel> GetUserCustomerPermissions(this INavTrackerApiClient operations, int userId)
            {
                // Unlike the fleet call, this takes an explicit userId, so it can query a user
                // other than the signed-in one if the back end allows it.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetUserCustomerPermissionsAsync(userId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets user customer permissions.
            /// </summary>
            /// <remarks>
            /// Returns list of user customer permissions
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='userId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<CustomerPermissionViewModel>> GetUserCustomerPermissionsAsync(this INavTrackerApiClient operations, int userId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // userId passes straight through to the request method.
                using (var _result = await operations.GetUserCustomerPermissionsWithHttpMessagesAsync(userId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets available product subscription services by vessel.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<ProductSubscriptionServiceShortInfoViewModel> GetAvailableProductSubscriptionServicesByVessel(this INavTrackerApiClient operations, int vesselId)
            {
                // Blocking wrapper. The UI thread waits for the full request while the work runs
                // on the pool.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAvailableProductSubscriptionServicesByVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets available product subscription services by vessel.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<ProductSubscriptionServiceShortInfoViewModel>> GetAvailableProductSubscriptionServicesByVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The list is returned as deserialized from the response, which is disposed on
                // exit.
                using (var _result = await operations.GetAvailableProductSubscriptionServicesByVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

    }
}
