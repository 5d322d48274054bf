using Microsoft.Rest;
using NavBoxApi.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Extension methods for NavTracker.
    /// </summary>
    public static class NavTrackerExtensions
    {
            /// <summary>
            /// Get vessel details orientational endpoint. This data is here for informational use.
            /// 
            /// </summary>
            /// <remarks>
            /// Data is provided in INavTrackerConfigurationData json structure (C#) with all
            /// fields which are optional missing partially or completely.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static NavBoxApi.Models.NavTrackerOfflineTransportVesselDetailOffline GetVesselDetails(this INavTracker operations)
            {
                // Blocks the calling thread until the request completes. GetAwaiter().GetResult()
                // rethrows the original exception rather than wrapping it in an
                // AggregateException. All the synchronous wrappers below follow this same pattern.
                return operations.GetVesselDetailsAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get vessel details orientational endpoint. This data is here for informational use.
            /// 
            /// </summary>
            /// <remarks>
            /// Data is provided in INavTrackerConfigurationData json structure (C#) with all
            /// fields which are optional missing partially or completely.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<NavBoxApi.Models.NavTrackerOfflineTransportVesselDetailOffline> GetVesselDetailsAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Disposing the HTTP operation response releases the underlying request and
                // response messages. This is safe only because Body has already been deserialized
                // into an object and no longer depends on the response stream.
                using (var _result = await operations.GetVesselDetailsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // Body may be null when the service returns an empty payload. Callers should
                    // check for null before reading fields.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets list of routes stored in defined route collection
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxApi.Models.NavBoxPortalServiceRoute> GetRoutes(this INavTracker operations)
            {
                // The synchronous wrapper blocks the caller. Calling it on a thread with a
                // single-threaded synchronization context is safe only because the async path uses
                // ConfigureAwait(false).
                return operations.GetRoutesAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets list of routes stored in defined route collection
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxApi.Models.NavBoxPortalServiceRoute>> GetRoutesAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passing null for custom headers sends only the headers that the client itself
                // sets.
                using (var _result = await operations.GetRoutesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // The list may be null or empty. An empty collection and a missing body are
                    // distinct outcomes.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Save route Orientational endpoint. Do not implement it. It always fails and needs to be
            /// implemented by NavTracker due to computation of some properties of routes
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='route'>
            /// E.g. {0170F11C-FE5B-484B-B4B5-C181BD376F41} route
            /// </param>
            public static NavBoxApi.Models.APIInternalModelsSaveRouteResult SaveRoute(this INavTracker operations, NavBoxPortalServiceRoute route)
            {
                // Blocks the caller until the save call returns or throws.
                return operations.SaveRouteAsync(route).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Save route Orientational endpoint. Do not implement it. It always fails and needs to be
            /// implemented by NavTracker due to computation of some properties of routes
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='route'>
            /// E.g. {0170F11C-FE5B-484B-B4B5-C181BD376F41} route
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<NavBoxApi.Models.APIInternalModelsSaveRouteResult> SaveRouteAsync(this INavTracker operations, NavBoxPortalServiceRoute route, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The route object is serialized as the request body. Its contents are sent
                // exactly as the caller built them.
                using (var _result = await operations.SaveRouteWithHttpMessagesAsync(route, null, cancellationToken).ConfigureAwait(false))
                {
                    // The result carries both the route IDs and an integration status code.
                    // Callers should read UpdateResult as well as the IDs.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Import route(s) file (file.vg). The call returns an array of route IDs of routes
            /// present in the file. In case the route is already in the collection the result will
            /// contain the existing route IDs. The collection will not contain any duplicities.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileName'>
            /// The single file name in the given archive
            /// </param>
            /// <param name='data'>
            /// The transformation archive file with new routes and the route version. You can upload
            /// multiple routes at once. This file needs to be uploaded in the same format as it is
            /// provided by the license center (vg file)
            /// </param>
            public static APIInternalModelsImportRoutesResult ImportRoutes(this INavTracker operations, string fileName, byte[] data)
            {
                // Blocks the caller while the whole byte array is uploaded, so large files hold
                // the thread for the full transfer.
                return operations.ImportRoutesAsync(fileName, data).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Import route(s) file (file.vg). The call returns an array of route IDs of routes
            /// present in the file. In case the route is already in the collection the result will
            /// contain the existing route IDs. The collection will not contain any duplicities.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='fileName'>
            /// The single file name in the given archive
            /// </param>
            /// <param name='data'>
            /// The transformation archive file with new routes and the route version. You can upload
            /// multiple routes at once. This file needs to be uploaded in the same format as it is
            /// provided by the license center (vg file)
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<APIInternalModelsImportRoutesResult> ImportRoutesAsync(this INavTracker operations, string fileName, byte[] data, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The fileName names the single file inside the uploaded archive. The data must
                // stay unmodified until the call completes.
                using (var _result = await operations.ImportRoutesWithHttpMessagesAsync(fileName, data, null, cancellationToken).ConfigureAwait(false))
                {
                    // ImportedRouteIds can contain IDs of routes that already existed, so a
                    // non-empty result does not mean new routes were added.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Deletes route with defined identifier
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// E.g. 123
            /// </param>
            public static int? DeleteRoute(this INavTracker operations, int routeId)
            {
                // Blocks until the delete request returns.
                return operations.DeleteRouteAsync(routeId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Deletes route with defined identifier
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeId'>
            /// E.g. 123
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<int?> DeleteRouteAsync(this INavTracker operations, int routeId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The nullable int return is the raw service status body. It is null when the
                // service returns no content.
                using (var _result = await operations.DeleteRouteWithHttpMessagesAsync(routeId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Returns all routes licensing data. Every generic customer has only one licensing data
            /// item. Also there dmight be additional renewable products defined in the list.
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxApi.Models.NavBoxPortalServiceRouteLicensingData> GetRoutesLicensingData(this INavTracker operations)
            {
                // Blocks until the licensing data list is returned.
                return operations.GetRoutesLicensingDataAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Returns all routes licensing data. Every generic customer has only one licensing data
            /// item. Also there dmight be additional renewable products defined in the list.
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxApi.Models.NavBoxPortalServiceRouteLicensingData>> GetRoutesLicensingDataAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetRoutesLicensingDataWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // The list can hold more than one licensing item because additional renewable
                    // products may be listed alongside the main one.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Set routes licensing data. Data holds both navbox and additional licenses which can
            /// help to renew generic customer license
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeLicensingData'>
            /// Orientational endpoint. Do not implement it! Return error! It is implemented by
            /// NavTracker.
            /// </param>
            public static int? SetRoutesLicensingData(this INavTracker operations, NavBoxPortalServiceRouteLicensingData routeLicensingData)
            {
                // Blocks until the call returns or throws.
                return operations.SetRoutesLicensingDataAsync(routeLicensingData).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Set routes licensing data. Data holds both navbox and additional licenses which can
            /// help to renew generic customer license
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeLicensingData'>
            /// Orientational endpoint. Do not implement it! Return error! It is implemented by
            /// NavTracker.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<int?> SetRoutesLicensingDataAsync(this INavTracker operations, NavBoxPortalServiceRouteLicensingData routeLicensingData, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The licensing data object is serialized as the request body.
                using (var _result = await operations.SetRoutesLicensingDataWithHttpMessagesAsync(routeLicensingData, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets Reference to all orders which need some action from customer (unlocking). Use
            /// this call to get routes which need to be unlocked and when (how long the customer has)
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxApi.Models.NavBoxPortalServiceOrder> GetOrders(this INavTracker operations)
            {
                // Blocks until the orders list is returned.
                return operations.GetOrdersAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets Reference to all orders which need some action from customer (unlocking). Use
            /// this call to get routes which need to be unlocked and when (how long the customer has)
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxApi.Models.NavBoxPortalServiceOrder>> GetOrdersAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetOrdersWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // This returns only orders that still need a customer action, so an empty list
                    // means nothing is pending.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Order licenses for the given routes. The operation either renews valid licenses and
            /// updates the order file or returns an array of new products which need to be ordered
            /// for given routes. In the second case this call has to be repeated to renew the
            /// licenses.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='request'>
            /// Contains lists of route identifiers to be ordered or renewed and also information
            /// which product should be ordered together with the particular route.
            /// </param>
            public static APIInternalModelsOrderChartLicensesForRouteResponse OrderChartLicensesForRoutes(this INavTracker operations, APIInternalModelsOrderChartLicensesForRouteRequest request)
            {
                // Blocks the caller. The call may need to be repeated after the new products are
                // ordered.
                return operations.OrderChartLicensesForRoutesAsync(request).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Order licenses for the given routes. The operation either renews valid licenses and
            /// updates the order file or returns an array of new products which need to be ordered
            /// for given routes. In the second case this call has to be repeated to renew the
            /// licenses.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='request'>
            /// Contains lists of route identifiers to be ordered or renewed and also information
            /// which product should be ordered together with the particular route.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<APIInternalModelsOrderChartLicensesForRouteResponse> OrderChartLicensesForRoutesAsync(this INavTracker operations, APIInternalModelsOrderChartLicensesForRouteRequest request, CancellationToken cancellationToken = default(CancellationToken))
            {
                // When the response reports products to order, repeat the call with OrderingInfos
                // filled in to complete the renewal.
                using (var _result = await operations.OrderChartLicensesForRoutesWithHttpMessagesAsync(request, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get product catalog from the portal (ProductProviderService). This feature is
            /// disabled in the license portal for now however it is planned to be enabled in the
            /// near future and therefore we would like to get a permanent implements.
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='calalogName'>
            /// Defines what file should be retrieved
            /// </param>
            public static Stream GetProductCatalog(this INavTracker operations, string calalogName)
            {
                // The returned stream is owned by the caller and must be disposed to release the
                // HTTP connection.
                return operations.GetProductCatalogAsync(calalogName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get product catalog from the portal (ProductProviderService). This feature is
            /// disabled in the license portal for now however it is planned to be enabled in the
            /// near future and therefore we would like to get a permanent implements.
            /// 
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='calalogName'>
            /// Defines what file should be retrieved
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<Stream> GetProductCatalogAsync(this INavTracker operations, string calalogName, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Unlike the other wrappers, this result is not wrapped in a using block.
                // Disposing the response would close the stream returned as Body.
                var _result = await operations.GetProductCatalogWithHttpMessagesAsync(calalogName, null, cancellationToken).ConfigureAwait(false);
                // Only the request message is disposed here. The response, and with it the body
                // stream, stays open for the caller.
                _result.Request.Dispose();
                // The caller must dispose this stream. Until it does, the underlying response
                // stays alive.
                return _result.Body;
            }

            /// <summary>
            /// Set the new operational area. The new operation area has to be the same or its parents
            /// has to be one of the operation areas which is owned by the customer.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='quadString'>
            /// E.g. &quot;01330200100111&quot;
            /// </param>
            public static NavBoxApi.Models.APIInternalModelsSetOperationalAreaResult SetOperationalArea(this INavTracker operations, string quadString)
            {
                // Blocks until the operational area change returns.
                return operations.SetOperationalAreaAsync(quadString).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Set the new operational area. The new operation area has to be the same or its parents
            /// has to be one of the operation areas which is owned by the customer.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='quadString'>
            /// E.g. &quot;01330200100111&quot;
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<APIInternalModelsSetOperationalAreaResult> SetOperationalAreaAsync(this INavTracker operations, string quadString, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The quadString is sent unchanged. The service requires it to match, or descend
                // from, an area the customer already owns.
                using (var _result = await operations.SetOperationalAreaWithHttpMessagesAsync(quadString, null, cancellationToken).ConfigureAwait(false))
                {
                    // Check IsOperationalAreaDraft, because a successful call may still leave the
                    // area unreflected on the server.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Returns last update time of local data
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static System.DateTime? GetLastDataUpdateTimestamp(this INavTracker operations)
            {
                // Blocks until the timestamp is returned.
                return operations.GetLastDataUpdateTimestampAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Returns last update time of local data
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<System.DateTime?> GetLastDataUpdateTimestampAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetLastDataUpdateTimestampWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // A null value means the service returned no timestamp.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Check if the service is enabled in admin tool
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static bool? CheckEnabled(this INavTracker operations)
            {
                // Blocks until the enablement check returns.
                return operations.CheckEnabledAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Check if the service is enabled in admin tool
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<bool?> CheckEnabledAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.CheckEnabledWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // The return is a nullable bool, so null is distinct from false. Callers must
                    // decide how to treat a missing answer.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get full list of products from paper portfolio from local database
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static NavBoxApi.Models.APIInternalModelsGetPaperPortfolioResult GetPaperPortfolio(this INavTracker operations)
            {
                // Blocks until the portfolio is returned.
                return operations.GetPaperPortfolioAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get full list of products from paper portfolio from local database
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<APIInternalModelsGetPaperPortfolioResult> GetPaperPortfolioAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetPaperPortfolioWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // Check IsPaperPortfolioDraft to tell unsynced edits apart from the synced
                    // portfolio.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Save the edited paper portfolio. You can define if you want to save the data as final
            /// or save it as a draft (not sending it to portal yet - unsynced data)
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static int? SavePaperPortfolio(this INavTracker operations, IList<NavBoxApi.Models.NavBoxPortalServiceEditedPaperPortfolioItem> paperPortfolio)
            {
                // Blocks until the save returns.
                return operations.SavePaperPortfolioAsync(paperPortfolio).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Save the edited paper portfolio. You can define if you want to save the data as final
            /// or save it as a draft (not sending it to portal yet - unsynced data)
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<int?> SavePaperPortfolioAsync(this INavTracker operations, IList<NavBoxPortalServiceEditedPaperPortfolioItem> paperPortfolio, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The list is serialized as the request body. Whether it is saved as a draft or
                // final is carried by the items themselves, since there is no separate argument.
                using (var _result = await operations.SavePaperPortfolioWithHttpMessagesAsync(paperPortfolio, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets paper products corrections
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxApi.Models.NavTrackerOfflineTransportPaperProductCorrectionInfos> GetPaperCorrections(this INavTracker operations)
            {
                // Blocks until the corrections list is returned.
                return operations.GetPaperCorrectionsAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets paper products corrections
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavTrackerOfflineTransportPaperProductCorrectionInfos>> GetPaperCorrectionsAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetPaperCorrectionsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // The list may be null or empty.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets corrections for paper product
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='productId'>
            /// E.g. &quot;GB3157&quot;
            /// </param>
            /// <param name='productType'>
            /// E.g. &quot;ENC&quot;
            /// </param>
            /// <param name='editionDate'>
            /// E.g. &quot;2017-10-13T06:30:00.000Z&quot;
            /// </param>
            /// <param name='nmYear'>
            /// Year of Notice to mariners E.g. 2017
            /// </param>
            /// <param name='nmNumber'>
            /// Number of Notice to mariners E.g. 36
            /// </param>
            public static IList<NavBoxApi.Models.NavBoxPortalServicePaperProductCorrectionFile> GetPaperProductCorrectionFiles(this INavTracker operations, string productId, string productType, System.DateTime editionDate, int nmYear, int nmNumber)
            {
                // Blocks until the correction files are returned.
                return operations.GetPaperProductCorrectionFilesAsync(productId, productType, editionDate, nmYear, nmNumber).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets corrections for paper product
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='productId'>
            /// E.g. &quot;GB3157&quot;
            /// </param>
            /// <param name='productType'>
            /// E.g. &quot;ENC&quot;
            /// </param>
            /// <param name='editionDate'>
            /// E.g. &quot;2017-10-13T06:30:00.000Z&quot;
            /// </param>
            /// <param name='nmYear'>
            /// Year of Notice to mariners E.g. 2017
            /// </param>
            /// <param name='nmNumber'>
            /// Number of Notice to mariners E.g. 36
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxApi.Models.NavBoxPortalServicePaperProductCorrectionFile>> GetPaperProductCorrectionFilesAsync(this INavTracker operations, string productId, string productType, System.DateTime editionDate, int nmYear, int nmNumber, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Product ID, product type, edition date and the Notice to Mariners year and
                // number together identify one correction.
                using (var _result = await operations.GetPaperProductCorrectionFilesWithHttpMessagesAsync(productId, productType, editionDate, nmYear, nmNumber, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Applies or unapplies the Notice to mariners for the given paper product. The server
            /// keeps track of this info and send back excludedBordersInformation for EncCells
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='productId'>
            /// E.g. &quot;GB3157&quot;
            /// </param>
            /// <param name='productType'>
            /// E.g. &quot;ENC&quot;
            /// </param>
            /// <param name='editionDate'>
            /// E.g. &quot;2017-10-13T06:30:00.000Z&quot;
            /// </param>
            /// <param name='nmYear'>
            /// Year of Notice to mariners E.g. 2017
            /// </param>
            /// <param name='nmNumber'>
            /// Number of Notice to mariners E.g. 36
            /// </param>
            /// <param name='isApplied'>
            /// True: applies the correction. False: unapplies the correction
            /// </param>
            public static int? SetPaperCorrectionState(this INavTracker operations, string productId, string productType, System.DateTime editionDate, int nmYear, int nmNumber, bool isApplied)
            {
                // Blocks until the state change returns.
                return operations.SetPaperCorrectionStateAsync(productId, productType, editionDate, nmYear, nmNumber, isApplied).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Applies or unapplies the Notice to mariners for the given paper product. The server
            /// keeps track of this info and send back excludedBordersInformation for EncCells
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='productId'>
            /// E.g. &quot;GB3157&quot;
            /// </param>
            /// <param name='productType'>
            /// E.g. &quot;ENC&quot;
            /// </param>
            /// <param name='editionDate'>
            /// E.g. &quot;2017-10-13T06:30:00.000Z&quot;
            /// </param>
            /// <param name='nmYear'>
            /// Year of Notice to mariners E.g. 2017
            /// </param>
            /// <param name='nmNumber'>
            /// Number of Notice to mariners E.g. 36
            /// </param>
            /// <param name='isApplied'>
            /// True: applies the correction. False: unapplies the correction
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<int?> SetPaperCorrectionStateAsync(this INavTracker operations, string productId, string productType, System.DateTime editionDate, int nmYear, int nmNumber, bool isApplied, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Sending isApplied as false reverts a previously applied correction. The same key
                // fields as the lookup must be used.
                using (var _result = await operations.SetPaperCorrectionStateWithHttpMessagesAsync(productId, productType, editionDate, nmYear, nmNumber, isApplied, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Download file with ntm weekly summary
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='year'>
            /// E.g. 2017
            /// </param>
            /// <param name='week'>
            /// E.g. 52
            /// </param>
            public static Stream GetWeeklyNtmFile(this INavTracker operations, int year, int week)
            {
                // Blocks until the download starts. The caller owns the returned stream.
                return operations.GetWeeklyNtmFileAsync(year, week).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Download file with ntm weekly summary
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='year'>
            /// E.g. 2017
            /// </param>
            /// <param name='week'>
            /// E.g. 52
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<Stream> GetWeeklyNtmFileAsync(this INavTracker operations, int year, int week, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Like the product catalog call, this result is left undisposed so the body stream
                // stays readable.
                var _result = await operations.GetWeeklyNtmFileWithHttpMessagesAsync(year, week, null, cancellationToken).ConfigureAwait(false);
                // Only the request is disposed. The response stream stays open for the caller to
                // read and then dispose.
                _result.Request.Dispose();
                // The caller must dispose this stream to free the connection.
                return _result.Body;
            }

            /// <summary>
            /// Get the navbox display mode
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static NavBoxApi.Models.APIInternalModelsGetNavTrackerModeResult GetMode(this INavTracker operations)
            {
                // Blocks until the mode is returned.
                return operations.GetModeAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get the navbox display mode
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<APIInternalModelsGetNavTrackerModeResult> GetModeAsync(this INavTracker operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                using (var _result = await operations.GetModeWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // The mode arrives as free text, so compare it as a string rather than as an
                    // enum.
                    return _result.Body;
                }
            }
    }
}
