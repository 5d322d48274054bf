using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.IO;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    /// <summary>
    /// Extension methods for NavTrackerApiClient.
    /// </summary>
    public static partial class NavTrackerApiClientExtensions
    {
            /// <summary>
            /// Gets the fleet subscriptions and products report.
            /// </summary>
            /// <remarks>
            /// Creates an aggregate report with the current status of all fleet vessels in terms
            /// of subscriptions and products.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            public static FleetSubscriptionsAndProductsReportViewModel GetFleetSubscriptionsAndProductsReport(this INavTrackerApiClient operations, int customerId)
            {
                // Running the async call through Task.Factory.StartNew on TaskScheduler.Default
                // moves it to a thread-pool thread. There its awaits do not resume on a caller's
                // UI synchronization context, so blocking on the result here cannot deadlock a WPF
                // dispatcher thread. The client is passed as the state argument and cast back
                // inside the lambda. Unwrap turns the Task<Task<T>> from StartNew into a Task<T>
                // that completes when the HTTP call completes. GetAwaiter().GetResult() rethrows
                // the original exception rather than wrapping it in an AggregateException as
                // .Result would. Every blocking wrapper below uses this same pattern for the same
                // reasons.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetFleetSubscriptionsAndProductsReportAsync(customerId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the fleet subscriptions and products report.
            /// </summary>
            /// <remarks>
            /// Creates an aggregate report with the current status of all fleet vessels in terms
            /// of subscriptions and products.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<FleetSubscriptionsAndProductsReportViewModel> GetFleetSubscriptionsAndProductsReportAsync(this INavTrackerApiClient operations, int customerId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The null argument sends no custom request headers. The response is disposed when
                // the using block ends, so only the deserialized Body is handed back. Any failure
                // status from the service surfaces as an exception from this await.
                using (var _result = await operations.GetFleetSubscriptionsAndProductsReportWithHttpMessagesAsync(customerId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the using block disposes the HTTP response, so the
                    // returned object no longer depends on the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the fleet noon report.
            /// </summary>
            /// <remarks>
            /// Creates an aggregate report with the current status of the fleet from the last
            /// status reported from all vessels in terms of position, consumption, glf.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            /// <param name='reportDate'>
            /// </param>
            /// <param name='coordinatesFormat'>
            /// </param>
            public static FleetNoonReportViewModel GetFleetNoonReport(this INavTrackerApiClient operations, int customerId, DateTime? reportDate = default(DateTime?), string coordinatesFormat = "Dms")
            {
                // The blocking form keeps the same defaults as the async form: no report date, and
                // "Dms" as the coordinates format. A caller that omits them gets the same request
                // either way.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetFleetNoonReportAsync(customerId, reportDate, coordinatesFormat), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the fleet noon report.
            /// </summary>
            /// <remarks>
            /// Creates an aggregate report with the current status of the fleet from the last
            /// status reported from all vessels in terms of position, consumption, glf.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            /// <param name='reportDate'>
            /// </param>
            /// <param name='coordinatesFormat'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<FleetNoonReportViewModel> GetFleetNoonReportAsync(this INavTrackerApiClient operations, int customerId, DateTime? reportDate = default(DateTime?), string coordinatesFormat = "Dms", CancellationToken cancellationToken = default(CancellationToken))
            {
                // reportDate and coordinatesFormat are forwarded unchanged, so a null date is
                // passed through as it stands and is not replaced here.
                using (var _result = await operations.GetFleetNoonReportWithHttpMessagesAsync(customerId, reportDate, coordinatesFormat, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the fleet status report.
            /// </summary>
            /// <remarks>
            /// Creates an aggregate report with the current status of the fleet from the last
            /// status reported from all vessels in terms of position, consumption, glf.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            public static Stream GetFleetStatusReport(this INavTrackerApiClient operations, int customerId)
            {
                // Returns a MemoryStream that is already rewound to position 0. The caller owns it
                // and should dispose it.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetFleetStatusReportAsync(customerId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the fleet status report.
            /// </summary>
            /// <remarks>
            /// Creates an aggregate report with the current status of the fleet from the last
            /// status reported from all vessels in terms of position, consumption, glf.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='customerId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetFleetStatusReportAsync(this INavTrackerApiClient operations, int customerId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The report is buffered into memory because the response body stream closes when
                // the response is disposed at the end of the using block. Returning _result.Body
                // directly would give the caller a stream that may already be unreadable. The
                // whole report is held in memory, so its size is bounded only by what the service
                // sends.
                Stream stream = new MemoryStream();
                // The copy must finish inside the using block. After disposal the body stream is
                // no longer readable.
                using (var _result = await operations.GetFleetStatusReportWithHttpMessagesAsync(customerId, null, cancellationToken).ConfigureAwait(false))
                {
                    // This await has no ConfigureAwait(false). When called from the blocking
                    // wrapper it runs on the thread pool, so no UI context is captured there.
                    await _result.Body.CopyToAsync(stream);
                }
                // CopyToAsync leaves the position at the end of the data. Without the rewind the
                // caller would read zero bytes. For example, after copying 4096 bytes the position
                // is 4096 until this Seek resets it to 0.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // The stream is returned as Stream, but it is always a MemoryStream, so it is
                // seekable and its Length is known.
                return stream;
            }
            /// <summary>
            /// Gets the vessel order report.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='orderId'>
            /// </param>
            public static Stream GetVesselOrderReport(this INavTrackerApiClient operations, int vesselId, int orderId)
            {
                // Returns an owned, rewound MemoryStream, just as the fleet status report does.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselOrderReportAsync(vesselId, orderId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the vessel order report.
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
            public static async Task<Stream> GetVesselOrderReportAsync(this INavTrackerApiClient operations, int vesselId, int orderId, CancellationToken cancellationToken = default(CancellationToken))
            {
                    // The order report is buffered so that it outlives the HTTP response, which is
                    // disposed when the using block ends.
                    Stream stream = new MemoryStream();
                    // The null argument sends no custom headers. vesselId and orderId are passed
                    // through without any local check.
                    using (var _result = await operations.GetVesselOrderReportWithHttpMessagesAsync(vesselId, orderId, null, cancellationToken).ConfigureAwait(false))
                    {
                        // The copy has to complete before the response is disposed, because the
                        // body stream closes with it.
                        await _result.Body.CopyToAsync(stream);
                    }
                    // The copy leaves the position at the end of the data. Rewinding to 0 lets the
                    // caller read from the start without seeking first.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    // The caller takes ownership of the MemoryStream and is responsible for
                    // disposing it.
                    return stream;
            }
            /// <summary>
            /// Generates a detailed report of a quotation
            /// </summary>
            /// <remarks>
            /// Provides a data model pertaining to directly calling an IOnlineService entity
            /// method | BasicQuotationReport. Used when viewing Quotation report (quotationId,
            /// vesselId)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Query&lt;Tuple&lt;int,int&gt;&gt;
            /// </param>
            public static Stream GetQuotationReport(this INavTrackerApiClient operations, GetQuotationReportRequestBase body = default(GetQuotationReportRequestBase))
            {
                // body may be null by default. It is forwarded as it is, and this wrapper adds no
                // validation.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetQuotationReportAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Generates a detailed report of a quotation
            /// </summary>
            /// <remarks>
            /// Provides a data model pertaining to directly calling an IOnlineService entity
            /// method | BasicQuotationReport. Used when viewing Quotation report (quotationId,
            /// vesselId)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Query&lt;Tuple&lt;int,int&gt;&gt;
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetQuotationReportAsync(this INavTrackerApiClient operations, GetQuotationReportRequestBase body = default(GetQuotationReportRequestBase), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The quotation report is buffered in memory so that it stays readable after the
                // response is disposed.
                Stream stream = new MemoryStream();
                // The request body object is passed straight through to the generated HTTP method.
                using (var _result = await operations.GetQuotationReportWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The copy must happen inside the using block, while the response content is
                    // still open.
                    await _result.Body.CopyToAsync(stream);
                }
                // The rewind is required. Otherwise the returned stream sits at its end and reads
                // return nothing.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // The returned MemoryStream is owned by the caller.
                return stream;
            }
            /// <summary>
            /// Gets a list with all routes including meta info of all routes of the vessel
            /// </summary>
            /// <remarks>
            /// This method gets a list with all routes including meta info of all routes of the
            /// vessel. Used in Navigation view. (vesselId) | Query&lt;int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<RouteMetaInfoViewModel> GetAllRoutesByVessel(this INavTrackerApiClient operations, int vesselId)
            {
                // Blocks the calling thread until the route list arrives, using the same
                // thread-pool hop as the other wrappers.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAllRoutesByVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets a list with all routes including meta info of all routes of the vessel
            /// </summary>
            /// <remarks>
            /// This method gets a list with all routes including meta info of all routes of the
            /// vessel. Used in Navigation view. (vesselId) | Query&lt;int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<RouteMetaInfoViewModel>> GetAllRoutesByVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The list is taken from Body before the response is disposed. Whether the service
                // returns an empty list or null when a vessel has no routes is passed through
                // unchanged.
                using (var _result = await operations.GetAllRoutesByVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    // The deserialized list does not depend on the disposed response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets full information about a route, including the properties and also the route
            /// legs themselves.
            /// </summary>
            /// <remarks>
            /// This method gets full information about a route, including the properties and
            /// also the route legs themselves. Used when opening a route in Navigation view ->
            /// Edit mode. (RouteId) | Query&lt;int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            public static RouteFullInfoViewModel GetRouteFullInfo(this INavTrackerApiClient operations, int routeId)
            {
                // Blocking form of GetRouteFullInfoAsync. Exceptions are rethrown unwrapped.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetRouteFullInfoAsync(routeId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets full information about a route, including the properties and also the route
            /// legs themselves.
            /// </summary>
            /// <remarks>
            /// This method gets full information about a route, including the properties and
            /// also the route legs themselves. Used when opening a route in Navigation view ->
            /// Edit mode. (RouteId) | Query&lt;int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<RouteFullInfoViewModel> GetRouteFullInfoAsync(this INavTrackerApiClient operations, int routeId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The null argument sends no custom headers. The route, including its legs, is
                // returned as deserialized.
                using (var _result = await operations.GetRouteFullInfoWithHttpMessagesAsync(routeId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before disposal.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the route licensing data (name, period, ECA checksums).
            /// </summary>
            /// <remarks>
            /// This method gets the route licensing data (name, period, ECA checksums) for the
            /// specified route and vessel. Used during route update | Query&lt;int,int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='routeId'>
            /// </param>
            public static RouteLicensingDataViewModel GetRouteLicensingData(this INavTrackerApiClient operations, int vesselId, int routeId)
            {
                // The parameter order is vesselId first, then routeId. Both are ints, so swapping
                // them still compiles and would silently query the wrong pair.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetRouteLicensingDataAsync(vesselId, routeId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the route licensing data (name, period, ECA checksums).
            /// </summary>
            /// <remarks>
            /// This method gets the route licensing data (name, period, ECA checksums) for the
            /// specified route and vessel. Used during route update | Query&lt;int,int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<RouteLicensingDataViewModel> GetRouteLicensingDataAsync(this INavTrackerApiClient operations, int vesselId, int routeId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The same vesselId, routeId order is kept when forwarding to the HTTP method.
                using (var _result = await operations.GetRouteLicensingDataWithHttpMessagesAsync(vesselId, routeId, null, cancellationToken).ConfigureAwait(false))
                {
                    // The licensing data is returned as the service sent it.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets a specific route from the vessel, out of all the routes available in the
            /// system. The search might be ambigious depending on the string used, and can
            /// return a different route version.
            /// </summary>
            /// <remarks>
            /// This method is used to return a particular route out of all routes available in
            /// the system matching the passed name. The search might be ambigious depending on
            /// the string used, and can return different route versions.
            /// Example: if we have a route named test, there may be test.2.0 and test.2.1
            /// existing as well in the system, test.2.1 being latest version. When searching
            /// for the route named test , the method will return either test.2.0 or test.2.1. To
            /// overcome this scenario the provided route type can contain the extrovert
            /// information for the dynamic route version used to search the route in the system
            /// (Exp: DynamicRouteName = "test"; ExtrovertParams = "2"). Using analogous example
            /// the route with name "test" with extrovert param "1" will return the route
            /// "test.2.1" from all the available routes. Used in Navigation view. (vesselId,
            /// routeName)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='routeType'>
            /// </param>
            public static RouteFullInfoViewModel GetSpecificRouteByVessel(this INavTrackerApiClient operations, int vesselId, string routeType)
            {
                // routeType is forwarded as it is. The version resolution described in the remarks
                // happens in the service, not in this method.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetSpecificRouteByVesselAsync(vesselId, routeType), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets a specific route from the vessel, out of all the routes available in the
            /// system. The search might be ambigious depending on the string used, and can
            /// return a different route version.
            /// </summary>
            /// <remarks>
            /// This method is used to return a particular route out of all routes available in
            /// the system matching the passed name. The search might be ambigious depending on
            /// the string used, and can return different route versions.
            /// Example: if we have a route named test, there may be test.2.0 and test.2.1
            /// existing as well in the system, test.2.1 being latest version. When searching
            /// for the route named test , the method will return either test.2.0 or test.2.1. To
            /// overcome this scenario the provided route type can contain the extrovert
            /// information for the dynamic route version used to search the route in the system
            /// (Exp: DynamicRouteName = "test"; ExtrovertParams = "2"). Using analogous example
            /// the route with name "test" with extrovert param "1" will return the route
            /// "test.2.1" from all the available routes. Used in Navigation view. (vesselId,
            /// routeName)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='routeType'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<RouteFullInfoViewModel> GetSpecificRouteByVesselAsync(this INavTrackerApiClient operations, int vesselId, string routeType, CancellationToken cancellationToken = default(CancellationToken))
            {
                // routeType may be null or empty. No check is made here, so the service decides
                // how to handle it.
                using (var _result = await operations.GetSpecificRouteByVesselWithHttpMessagesAsync(vesselId, routeType, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Updates the state of the route assigned to the vessel.
            /// </summary>
            /// <remarks>
            /// This method updates the specified route assigned to the vessel. Currently only
            /// the Active state of a route can be activated / deactivated. Used in Navigation
            /// view (vesselId, routeId, state)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void UpdateRouteState(this INavTrackerApiClient operations, int vesselId, int routeId, StateUpdateCommand body = default(StateUpdateCommand))
            {
                // The wrapper has no result, but GetResult() still blocks until the update
                // completes. It also rethrows any failure, so errors are not lost.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateRouteStateAsync(vesselId, routeId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Updates the state of the route assigned to the vessel.
            /// </summary>
            /// <remarks>
            /// This method updates the specified route assigned to the vessel. Currently only
            /// the Active state of a route can be activated / deactivated. Used in Navigation
            /// view (vesselId, routeId, state)
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task UpdateRouteStateAsync(this INavTrackerApiClient operations, int vesselId, int routeId, StateUpdateCommand body = default(StateUpdateCommand), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The await completes when the HTTP call returns. A failed status surfaces as an
                // exception from this call.
                await operations.UpdateRouteStateWithHttpMessagesAsync(vesselId, routeId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets the route binary data.
            /// </summary>
            /// <remarks>
            /// Gets the route binary data | Query&lt;int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='format'>
            /// </param>
            public static Tuple<Stream, string> GetRouteData(this INavTrackerApiClient operations, int routeId, string format)
            {
                // Returns a tuple of a rewound MemoryStream, owned by the caller, and the file
                // name that the service reported.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetRouteDataAsync(routeId, format), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Imports a route into the vessel.
            /// </summary>
            /// <remarks>
            /// This method is used to import the specified routes .zip binary data into the vessel.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static IList<RouteImportResult> ImportRoutes(this INavTrackerApiClient operations, int vesselId, RouteImportCommand body = default(RouteImportCommand))
            {
                // body defaults to null and is sent as it is.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).ImportRoutesAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Imports a route into the vessel.
            /// </summary>
            /// <remarks>
            /// This method is used to import the specified routes .zip binary data into the vessel.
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
            public static async Task<IList<RouteImportResult>> ImportRoutesAsync(this INavTrackerApiClient operations, int vesselId, RouteImportCommand body = default(RouteImportCommand), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The import results are taken from Body before the response is disposed.
                using (var _result = await operations.ImportRoutesWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false))
                {
                    // There is one RouteImportResult per entry, as returned by the service.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets the route binary data.
            /// </summary>
            /// <remarks>
            /// Gets the route binary data | Query&lt;int&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='format'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Tuple<Stream, string>> GetRouteDataAsync(this INavTrackerApiClient operations, int routeId, string format, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The route data is buffered because the response's stream closes when the
                // response is disposed.
                Stream stream = new MemoryStream();
                // fileName is declared outside the using block so that it survives the disposal of
                // the response.
                string fileName;
                // format is forwarded unchanged. GetAvailableRouteExportFormats lists the formats
                // the service offers.
                using (var _result = await operations.GetRouteDataWithHttpMessagesAsync(routeId, format, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is a tuple of the data stream (Item1) and the file name (Item2).
                    var res = _result.Body;
                    // The name is copied out before the response, and with it Body, is disposed.
                    fileName = res.Item2;
                    // The copy must finish while the response is still open.
                    await res.Item1.CopyToAsync(stream);
                }
                // The rewind is needed so that the caller reads the route data from the beginning.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // A new tuple is built because the original Body tuple holds a stream that closes
                // with the response.
                return new Tuple<Stream, string>(stream, fileName);
            }

            /// <summary>
            /// Updates all of the routes mutable properties and the route legs.
            /// </summary>
            /// <remarks>
            /// This method updates all of the routes mutable properties and the route legs.
            /// Will create a new route if certain properties have changed. Used when saving a
            /// route in Navigation view -&gt; Edit mode. | ICommand&lt;RouteViewModel,
            /// RouteUpdateResult&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static RouteUpdateResult UpdateRoute(this INavTrackerApiClient operations, int routeId, RouteUpdateCommand body = default(RouteUpdateCommand))
            {
                // Blocking form of UpdateRouteAsync. The returned RouteUpdateResult may describe a
                // different route if the service creates a new one, so the caller should not
                // assume that routeId is unchanged.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateRouteAsync(routeId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Updates all of the routes mutable properties and the route legs.
            /// </summary>
            /// <remarks>
            /// This method updates all of the routes mutable properties and the route legs.
            /// Will create a new route if certain properties have changed. Used when saving a
            /// route in Navigation view -&gt; Edit mode. | ICommand&lt;RouteViewModel,
            /// RouteUpdateResult&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<RouteUpdateResult> UpdateRouteAsync(this INavTrackerApiClient operations, int routeId, RouteUpdateCommand body = default(RouteUpdateCommand), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The null argument sends no custom headers. body is forwarded as it is.
                using (var _result = await operations.UpdateRouteWithHttpMessagesAsync(routeId, body, null, cancellationToken).ConfigureAwait(false))
                {
                    // The update result is read before disposal.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Deletes the specified route.
            /// </summary>
            /// <remarks>
            /// This method deletes the specified route. Used in Navigation view (through a
            /// route's context menu) | DeleteRouteCommand
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            public static void DeleteRoute(this INavTrackerApiClient operations, int routeId)
            {
                // Blocks until the delete completes. Failures are rethrown unwrapped.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).DeleteRouteAsync(routeId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes the specified route.
            /// </summary>
            /// <remarks>
            /// This method deletes the specified route. Used in Navigation view (through a
            /// route's context menu) | DeleteRouteCommand
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeleteRouteAsync(this INavTrackerApiClient operations, int routeId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns once the service has answered. Any failure surfaces as an exception.
                await operations.DeleteRouteWithHttpMessagesAsync(routeId, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets a list of the available route export formats in NAV-1110 FE
            /// </summary>
            /// <remarks>
            /// Gets a list of the available export formats used in -of routes in NAV-1110 FE.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<RouteExportFormatInfoViewModel> GetAvailableRouteExportFormats(this INavTrackerApiClient operations)
            {
                // Takes no arguments other than the client. The list comes back as the service
                // sent it.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAvailableRouteExportFormatsAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets a list of the available route export formats in NAV-1110 FE
            /// </summary>
            /// <remarks>
            /// Gets a list of the available export formats used in -of routes in NAV-1110 FE.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<RouteExportFormatInfoViewModel>> GetAvailableRouteExportFormatsAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only the cancellation token and no custom headers are passed.
                using (var _result = await operations.GetAvailableRouteExportFormatsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sets the route licensing data (name, period, ECA checksums).
            /// </summary>
            /// <remarks>
            /// This method sets the route licensing data (name, period, ECA checksums) for the
            /// specified route and vessel. Used during route update | Command&lt;Tuple&lt;int,
            /// int&gt;, vessel.id, routeId&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void SetRouteLicensingData(this INavTrackerApiClient operations, int routeId, RouteLicensingDataViewModel body = default(RouteLicensingDataViewModel))
            {
                // Unlike GetRouteLicensingData, this takes only routeId. Any vessel information
                // has to travel inside body.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SetRouteLicensingDataAsync(routeId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sets the route licensing data (name, period, ECA checksums).
            /// </summary>
            /// <remarks>
            /// This method sets the route licensing data (name, period, ECA checksums) for the
            /// specified route and vessel. Used during route update | Command&lt;Tuple&lt;int,
            /// int&gt;, vessel.id, routeId&gt;
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task SetRouteLicensingDataAsync(this INavTrackerApiClient operations, int routeId, RouteLicensingDataViewModel body = default(RouteLicensingDataViewModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The await completes when the HTTP call returns, and any failure is rethrown.
                await operations.SetRouteLicensingDataWithHttpMessagesAsync(routeId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets the vessel favorite state.
            /// </summary>
            /// <remarks>
            /// This method gets the favorite state for the specified vessel. If favorite,
            /// vessel appears on top of the list. Used in online tool FE Refit. Favorite state
            /// does not get updated, it creates a new VesselRefitStateEntity entry Used in on
            /// online tool FE Refit dashboard
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static bool? GetFavoriteStateForVessel(this INavTrackerApiClient operations, int vesselId)
            {
                // Returns bool?. A null result is passed through and is not turned into false
                // here.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetFavoriteStateForVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets the vessel favorite state.
            /// </summary>
            /// <remarks>
            /// This method gets the favorite state for the specified vessel. If favorite,
            /// vessel appears on top of the list. Used in online tool FE Refit. Favorite state
            /// does not get updated, it creates a new VesselRefitStateEntity entry Used in on
            /// online tool FE Refit dashboard
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> GetFavoriteStateForVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The nullable body is returned unchanged, so callers must handle null.
                using (var _result = await operations.GetFavoriteStateForVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is read before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sets the vessel favorite state.
            /// </summary>
            /// <remarks>
            /// This method sets the favorite state for the specified vessel. If favorite,
            /// vessel appears on top of the list. Used in online tool FE Refit. Favorite state
            /// does not get updated, it creates a new VesselRefitStateEntity entry Used in on
            /// online tool FE Refit dashboard
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void SetFavoriteStateForVessel(this INavTrackerApiClient operations, int vesselId, bool? body = default(bool?))
            {
                // body defaults to null, and null is sent unchanged. It is not treated as false.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SetFavoriteStateForVesselAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sets the vessel favorite state.
            /// </summary>
            /// <remarks>
            /// This method sets the favorite state for the specified vessel. If favorite,
            /// vessel appears on top of the list. Used in online tool FE Refit. Favorite state
            /// does not get updated, it creates a new VesselRefitStateEntity entry Used in on
            /// online tool FE Refit dashboard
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
            public static async Task SetFavoriteStateForVesselAsync(this INavTrackerApiClient operations, int vesselId, bool? body = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The nullable value goes straight to the service. Any error surfaces as an
                // exception from this await.
                await operations.SetFavoriteStateForVesselWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
            }
    }
}
