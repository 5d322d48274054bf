using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    /// <summary>
    /// Extension methods for NavTrackerApiClient.
    /// </summary>
    public static partial class NavTrackerApiClientExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='objectId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void UpdateLayerDataObjectPermissions(this INavTrackerApiClient operations, int objectId, PermissionsOnDataObject body = default(PermissionsOnDataObject))
            {
                // The async call is started on the thread pool with TaskScheduler.Default, so its
                // continuations never capture the caller's synchronization context. Blocking on it
                // from a UI thread therefore cannot deadlock the way a direct .Result on the async
                // method could. Unwrap turns the Task<Task> from StartNew into the inner task, and
                // GetAwaiter().GetResult() rethrows the original exception rather than an
                // AggregateException. No cancellation token can be passed, so this call waits
                // until the request completes or fails.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateLayerDataObjectPermissionsAsync(objectId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }
    
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='objectId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task UpdateLayerDataObjectPermissionsAsync(this INavTrackerApiClient operations, int objectId, PermissionsOnDataObject body = default(PermissionsOnDataObject), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passing null for custom headers sends only the client's default headers. The
                // response is awaited but not kept, so only a failure surfaces to the caller.
                await operations.UpdateLayerDataObjectPermissionsWithHttpMessagesAsync(objectId, body, null, cancellationToken).ConfigureAwait(false);
            }
    
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static void GetCheckConnection(this INavTrackerApiClient operations)
            {
                // Same blocking pattern as UpdateLayerDataObjectPermissions; the call only returns
                // or throws, so reaching the next statement means the connection check succeeded.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetCheckConnectionAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }
    
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task GetCheckConnectionAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The response carries no body; success is signalled by this await completing
                // without an exception.
                await operations.GetCheckConnectionWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false);
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            /// <param name='vesselStatus'>
            /// </param>
            public static IList<VesselBaseDataViewModel> GetFleet(this INavTrackerApiClient operations, int? customerId = default(int?), string vesselStatus = default(string))
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetFleetAsync(customerId, vesselStatus), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }
    
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            /// <param name='vesselStatus'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<VesselBaseDataViewModel>> GetFleetAsync(this INavTrackerApiClient operations, int? customerId = default(int?), string vesselStatus = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The HTTP response is disposed when the block exits; the deserialized Body is a
                // separate object and stays usable after disposal. Null customerId and
                // vesselStatus are passed through unchanged.
                using (var _result = await operations.GetFleetWithHttpMessagesAsync(customerId, vesselStatus, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void LogData(this INavTrackerApiClient operations, LoggingInfoViewModel body = default(LoggingInfoViewModel))
            {
                // Same blocking pattern as UpdateLayerDataObjectPermissions; a null body is the
                // default and is handed on as is.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).LogDataAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }
    
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task LogDataAsync(this INavTrackerApiClient operations, LoggingInfoViewModel body = default(LoggingInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                await operations.LogDataWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false);
            }
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<NavBoxDetailsViewModel> GetVesselNavBoxes(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselNavBoxesAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }
    
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<NavBoxDetailsViewModel>> GetVesselNavBoxesAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetVesselNavBoxesWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
        /// <summary>
        /// Blocking counterpart of GetVesselNavSyncNavBoxInfoAsync. Both ends of the date range are
        /// optional and are passed on as null when omitted.
        /// </summary>
        public static NavSyncNavBoxInfoViewModel GetVesselNavSyncNavBoxInfo(this INavTrackerApiClient operations, int vesselId, DateTime? fromParameter = default(DateTime?), DateTime? to = default(DateTime?))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselNavSyncNavBoxInfoAsync(vesselId, fromParameter, to), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='fromParameter'>
        /// </param>
        /// <param name='to'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<NavSyncNavBoxInfoViewModel> GetVesselNavSyncNavBoxInfoAsync(this INavTrackerApiClient operations, int vesselId, DateTime? fromParameter = default(DateTime?), DateTime? to = default(DateTime?), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetVesselNavSyncNavBoxInfoWithHttpMessagesAsync(vesselId, fromParameter, to, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Blocking counterpart of GetVesselNavBoxNavSyncReportAsync; it returns the rewound
        /// in-memory copy of the report, not the network stream.
        /// </summary>
        public static System.IO.Stream GetVesselNavBoxNavSyncReport(this INavTrackerApiClient operations, int vesselId, string body = default(string))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselNavBoxNavSyncReportAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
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
        public static async System.Threading.Tasks.Task<System.IO.Stream> GetVesselNavBoxNavSyncReportAsync(this INavTrackerApiClient operations, int vesselId, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            // The report is copied into a MemoryStream because disposing the HTTP response below
            // also disposes its body stream; returning _result.Body directly would hand callers a
            // closed stream. The caller owns the returned MemoryStream and must dispose it.
            System.IO.Stream stream = new System.IO.MemoryStream();
            using (var _result = await operations.GetVesselNavBoxNavSyncReportWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false))
            {
                // CopyToAsync has no ConfigureAwait(false) and is not given the cancellation
                // token, so the copy resumes on the captured context and cannot be cancelled once
                // the response has arrived. The blocking wrapper still avoids a deadlock because
                // it runs this method on the thread pool.
                await _result.Body.CopyToAsync(stream);
            }
            // Rewinds to the start so the caller reads the whole report; after the copy the
            // position sits at the end and a first read would return nothing.
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            return stream;
        }
        public static WeatherSubscriptionInfoViewModel GetVesselWeatherSubscription(this INavTrackerApiClient operations, int vesselId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselWeatherSubscriptionAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<WeatherSubscriptionInfoViewModel> GetVesselWeatherSubscriptionAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetVesselWeatherSubscriptionWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Blocking counterpart of UpdateVesselWeatherSubscriptionAsync; it returns nothing, so the
        /// only signal of failure is an exception.
        /// </summary>
        public static void UpdateVesselWeatherSubscription(this INavTrackerApiClient operations, int vesselId, WeatherSubscriptionInfoViewModel body = default(WeatherSubscriptionInfoViewModel))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateVesselWeatherSubscriptionAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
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
        public static async System.Threading.Tasks.Task UpdateVesselWeatherSubscriptionAsync(this INavTrackerApiClient operations, int vesselId, WeatherSubscriptionInfoViewModel body = default(WeatherSubscriptionInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.UpdateVesselWeatherSubscriptionWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// A null body is passed through to the request unchanged rather than being replaced with a
        /// number here.
        /// </summary>
        public static void UpdateVesselDataUpdateMaxSize(this INavTrackerApiClient operations, int vesselId, int? body = default(int?))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateVesselDataUpdateMaxSizeAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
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
        public static async System.Threading.Tasks.Task UpdateVesselDataUpdateMaxSizeAsync(this INavTrackerApiClient operations, int vesselId, int? body = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.UpdateVesselDataUpdateMaxSizeWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Blocking counterpart of UpdateDataOnVesselNavBoxAsync; the command result is read from
        /// the response body before the response is disposed.
        /// </summary>
        public static UpdateNavboxCommandResultViewModel UpdateDataOnVesselNavBox(this INavTrackerApiClient operations, int vesselId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateDataOnVesselNavBoxAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<UpdateNavboxCommandResultViewModel> UpdateDataOnVesselNavBoxAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.UpdateDataOnVesselNavBoxWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        public static IList<NotificationServiceInfoViewModel> GetAvailableNotificationServicesInfo(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAvailableNotificationServicesInfoAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<NotificationServiceInfoViewModel>> GetAvailableNotificationServicesInfoAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetAvailableNotificationServicesInfoWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        public static NotificationServicesAdditionalInfoViewModel GetNotificationServicesAdditionalInfo(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetNotificationServicesAdditionalInfoAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<NotificationServicesAdditionalInfoViewModel> GetNotificationServicesAdditionalInfoAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetNotificationServicesAdditionalInfoWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Both the start time and the service list are optional; omitting them sends nulls, and
        /// this method adds no filtering of its own.
        /// </summary>
        public static LatestNotificationsViewModel GetLatestNotifications(this INavTrackerApiClient operations, DateTime? fromParameter = default(DateTime?), IList<NotificationServiceInfoViewModel> body = default(IList<NotificationServiceInfoViewModel>))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetLatestNotificationsAsync(fromParameter, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='fromParameter'>
        /// </param>
        /// <param name='body'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<LatestNotificationsViewModel> GetLatestNotificationsAsync(this INavTrackerApiClient operations, DateTime? fromParameter = default(DateTime?), IList<NotificationServiceInfoViewModel> body = default(IList<NotificationServiceInfoViewModel>), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetLatestNotificationsWithHttpMessagesAsync(fromParameter, body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Blocking counterpart of AcknowledgeNotificationsAsync; the same list type used to query
        /// notifications is sent back here.
        /// </summary>
        public static void AcknowledgeNotifications(this INavTrackerApiClient operations, IList<NotificationServiceInfoViewModel> body = default(IList<NotificationServiceInfoViewModel>))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).AcknowledgeNotificationsAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='body'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task AcknowledgeNotificationsAsync(this INavTrackerApiClient operations, IList<NotificationServiceInfoViewModel> body = default(IList<NotificationServiceInfoViewModel>), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.AcknowledgeNotificationsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Blocking counterpart of GetProductCategoriesAvailableForOrderingAsync, using the same
        /// thread-pool pattern so it can be called from the UI thread.
        /// </summary>
        public static ProductCategoriesAvailableForOrderingViewModel GetProductCategoriesAvailableForOrdering(this INavTrackerApiClient operations, int vesselId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetProductCategoriesAvailableForOrderingAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<ProductCategoriesAvailableForOrderingViewModel> GetProductCategoriesAvailableForOrderingAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetProductCategoriesAvailableForOrderingWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
        /// <summary>
        /// Blocking counterpart of GetOrdersInformationForVesselAsync; the list it returns is
        /// whatever the response body deserialized to, with no copying or filtering here.
        /// </summary>
        public static IList<OrderInformationShortViewModel> GetOrdersInformationForVessel(this INavTrackerApiClient operations, int vesselId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetOrdersInformationForVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<OrderInformationShortViewModel>> GetOrdersInformationForVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetOrdersInformationForVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
