/*
 * Forwards each NavTracker call to HttpOperations with a fixed verb and path and adds no logic.
 * Each argument becomes either the request body or a named pair, and the returned task is handed
 * back unchanged. Unlike NavStation, every method here uses a typed send or the stream send, so
 * none returns a bare HttpOperationResponse. The catalog and the weekly NtM file come back as
 * streams. Several writes return int?, and single-value reads return DateTime? or bool?, so
 * callers must handle null results.
 */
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
    /// NavTracker operations: the vessel, routes, orders, catalog and paper portfolio that the
    /// NavBox keeps for the program. Each operation is sent as api/NavTracker/{operation}: see
    /// HttpOperations.
    /// </summary>
    public partial class NavTracker : IServiceOperations<NavBoxInternalApiClient>, INavTracker
    {
        public NavTracker(NavBoxInternalApiClient client)
        {
            // Rejecting a null client makes a missing client fail at construction; the private
            // setter keeps the same client for all twenty operations.
            Client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Gets a reference to the NavBoxInternalApiClient
        /// </summary>
        public NavBoxInternalApiClient Client { get; private set; }

        public Task<HttpOperationResponse<NavTrackerOfflineTransportVesselDetailOffline>> GetVesselDetailsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<NavTrackerOfflineTransportVesselDetailOffline>(Client, "GET", "api/NavTracker/GetVesselDetails", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Returns the same NavBoxPortalServiceRoute model type that SaveRoute posts back.
        /// </summary>
        public Task<HttpOperationResponse<IList<NavBoxPortalServiceRoute>>> GetRoutesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxPortalServiceRoute>>(Client, "GET", "api/NavTracker/GetRoutes", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The route model is the POST body; the reply is read as a result model rather than as the
        /// stored route.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsSaveRouteResult>> SaveRouteWithHttpMessagesAsync(NavBoxPortalServiceRoute route, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsSaveRouteResult>(Client, "POST", "api/NavTracker/SaveRoute", route, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Imports from raw file bytes in the body, with fileName as the only pair.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsImportRoutesResult>> ImportRoutesWithHttpMessagesAsync(string fileName, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsImportRoutesResult>(Client, "POST", "api/NavTracker/ImportRoutes", data, customHeaders, cancellationToken, ("fileName", fileName));
        }

        /// <summary>
        /// DELETE by routeId; unlike the NavStation deletes it uses a typed send and reads an int?
        /// from the reply.
        /// </summary>
        public Task<HttpOperationResponse<int?>> DeleteRouteWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<int?>(Client, "DELETE", "api/NavTracker/DeleteRoute", null, customHeaders, cancellationToken, ("routeId", routeId));
        }

        public Task<HttpOperationResponse<IList<NavBoxPortalServiceRouteLicensingData>>> GetRoutesLicensingDataWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxPortalServiceRouteLicensingData>>(Client, "GET", "api/NavTracker/GetRoutesLicensingData", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Posts a single licensing item as the body, although GetRoutesLicensingData returns a
        /// list of them.
        /// </summary>
        public Task<HttpOperationResponse<int?>> SetRoutesLicensingDataWithHttpMessagesAsync(NavBoxPortalServiceRouteLicensingData routeLicensingData, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<int?>(Client, "POST", "api/NavTracker/SetRoutesLicensingData", routeLicensingData, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<NavBoxPortalServiceOrder>>> GetOrdersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxPortalServiceOrder>>(Client, "GET", "api/NavTracker/GetOrders", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The request model is the POST body, and the reply is deserialized into the matching
        /// response model.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsOrderChartLicensesForRouteResponse>> OrderChartLicensesForRoutesWithHttpMessagesAsync(APIInternalModelsOrderChartLicensesForRouteRequest request, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsOrderChartLicensesForRouteResponse>(Client, "POST", "api/NavTracker/OrderChartLicensesForRoutes", request, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Stream send with one pair named calalogName; the name is a string literal, so renaming
        /// the C# parameter does not rename the pair.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetProductCatalogWithHttpMessagesAsync(string calalogName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendForStreamAsync(Client, "GET", "api/NavTracker/GetProductCatalog", customHeaders, cancellationToken, ("calalogName", calalogName));
        }

        /// <summary>
        /// POST with a null body: the whole area travels as the single quadString pair, and its
        /// length and format are not checked here.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsSetOperationalAreaResult>> SetOperationalAreaWithHttpMessagesAsync(string quadString, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsSetOperationalAreaResult>(Client, "POST", "api/NavTracker/SetOperationalArea", null, customHeaders, cancellationToken, ("quadString", quadString));
        }

        /// <summary>
        /// No arguments; the timestamp arrives as a DateTime?, so a missing value must be treated
        /// as null.
        /// </summary>
        public Task<HttpOperationResponse<DateTime?>> GetLastDataUpdateTimestampWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<DateTime?>(Client, "GET", "api/NavTracker/GetLastDataUpdateTimestamp", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// No arguments; the result is a bool?, and null is distinct from false.
        /// </summary>
        public Task<HttpOperationResponse<bool?>> CheckEnabledWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<bool?>(Client, "GET", "api/NavTracker/CheckEnabled", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<APIInternalModelsGetPaperPortfolioResult>> GetPaperPortfolioWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsGetPaperPortfolioResult>(Client, "GET", "api/NavTracker/GetPaperPortfolio", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Posts the list of edited items as the body, a different type from the result model that
        /// GetPaperPortfolio returns.
        /// </summary>
        public Task<HttpOperationResponse<int?>> SavePaperPortfolioWithHttpMessagesAsync(IList<NavBoxPortalServiceEditedPaperPortfolioItem> paperPortfolio, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<int?>(Client, "POST", "api/NavTracker/SavePaperPortfolio", paperPortfolio, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<NavTrackerOfflineTransportPaperProductCorrectionInfos>>> GetPaperCorrectionsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavTrackerOfflineTransportPaperProductCorrectionInfos>>(Client, "GET", "api/NavTracker/GetPaperCorrections", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// productId, productType, editionDate, nmYear and nmNumber identify one correction;
        /// editionDate is passed as a DateTime, and its text form is left to HttpOperations.
        /// </summary>
        public Task<HttpOperationResponse<IList<NavBoxPortalServicePaperProductCorrectionFile>>> GetPaperProductCorrectionFilesWithHttpMessagesAsync(string productId, string productType, DateTime editionDate, int nmYear, int nmNumber, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxPortalServicePaperProductCorrectionFile>>(Client, "GET", "api/NavTracker/GetPaperProductCorrectionFiles", null, customHeaders, cancellationToken, ("productId", productId), ("productType", productType), ("editionDate", editionDate), ("nmYear", nmYear), ("nmNumber", nmNumber));
        }

        public Task<HttpOperationResponse<int?>> SetPaperCorrectionStateWithHttpMessagesAsync(string productId, string productType, DateTime editionDate, int nmYear, int nmNumber, bool isApplied, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Sends the same five identifying pairs as GetPaperProductCorrectionFiles plus
            // isApplied, all as pairs with a null body; false is sent the same way as true, as a
            // boxed bool.
            return HttpOperations.SendAsync<int?>(Client, "POST", "api/NavTracker/SetPaperCorrectionState", null, customHeaders, cancellationToken, ("productId", productId), ("productType", productType), ("editionDate", editionDate), ("nmYear", nmYear), ("nmNumber", nmNumber), ("isApplied", isApplied));
        }

        public Task<HttpOperationResponse<Stream>> GetWeeklyNtmFileWithHttpMessagesAsync(int year, int week, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // year and week are plain ints passed unchecked, so for example week 0 or week 60
            // reaches HttpOperations unchanged; the file comes back as a Stream.
            return HttpOperations.SendForStreamAsync(Client, "GET", "api/NavTracker/GetWeeklyNtmFile", customHeaders, cancellationToken, ("year", year), ("week", week));
        }

        public Task<HttpOperationResponse<APIInternalModelsGetNavTrackerModeResult>> GetModeWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsGetNavTrackerModeResult>(Client, "GET", "api/NavTracker/GetMode", null, customHeaders, cancellationToken);
        }
    }
}
