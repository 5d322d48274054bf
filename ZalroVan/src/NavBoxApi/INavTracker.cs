/*
 * Declares the NavTracker contract as twenty asynchronous operations. Each returns a Task of
 * HttpOperationResponse that carries the typed result. Each also takes an optional custom header
 * dictionary and a cancellation token, which default to null and to no cancellation. NavTracker
 * implements every member by forwarding the call to HttpOperations with a fixed verb and path, so
 * callers can depend on this interface alone.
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
    /// NavBox keeps for the program.
    /// </summary>
    public partial interface INavTracker
    {
        Task<HttpOperationResponse<NavTrackerOfflineTransportVesselDetailOffline>> GetVesselDetailsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxPortalServiceRoute>>> GetRoutesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// In NavTracker the route model becomes the POST body, and the reply is read as a save
        /// result model rather than as the stored route.
        /// </summary>
        Task<HttpOperationResponse<APIInternalModelsSaveRouteResult>> SaveRouteWithHttpMessagesAsync(NavBoxPortalServiceRoute route, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// NavTracker sends the file bytes as the raw body and fileName as the only named pair.
        /// </summary>
        Task<HttpOperationResponse<APIInternalModelsImportRoutesResult>> ImportRoutesWithHttpMessagesAsync(string fileName, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// A delete still yields an int?, read through a typed send, so callers must handle a null
        /// value.
        /// </summary>
        Task<HttpOperationResponse<int?>> DeleteRouteWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxPortalServiceRouteLicensingData>>> GetRoutesLicensingDataWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a single licensing item, while GetRoutesLicensingData returns a list of them.
        /// </summary>
        Task<HttpOperationResponse<int?>> SetRoutesLicensingDataWithHttpMessagesAsync(NavBoxPortalServiceRouteLicensingData routeLicensingData, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxPortalServiceOrder>>> GetOrdersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<APIInternalModelsOrderChartLicensesForRouteResponse>> OrderChartLicensesForRoutesWithHttpMessagesAsync(APIInternalModelsOrderChartLicensesForRouteRequest request, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The parameter name calalogName is also the literal pair name that NavTracker sends.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetProductCatalogWithHttpMessagesAsync(string calalogName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// quadString is the only input; NavTracker passes it as a named pair with a null body.
        /// </summary>
        Task<HttpOperationResponse<APIInternalModelsSetOperationalAreaResult>> SetOperationalAreaWithHttpMessagesAsync(string quadString, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<DateTime?>> GetLastDataUpdateTimestampWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<bool?>> CheckEnabledWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<APIInternalModelsGetPaperPortfolioResult>> GetPaperPortfolioWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a list of edited items, which is a different type from the result model returned
        /// by GetPaperPortfolio.
        /// </summary>
        Task<HttpOperationResponse<int?>> SavePaperPortfolioWithHttpMessagesAsync(IList<NavBoxPortalServiceEditedPaperPortfolioItem> paperPortfolio, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavTrackerOfflineTransportPaperProductCorrectionInfos>>> GetPaperCorrectionsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// productId, productType, editionDate, nmYear and nmNumber together identify one
        /// correction, both here and in SetPaperCorrectionState.
        /// </summary>
        Task<HttpOperationResponse<IList<NavBoxPortalServicePaperProductCorrectionFile>>> GetPaperProductCorrectionFilesWithHttpMessagesAsync(string productId, string productType, DateTime editionDate, int nmYear, int nmNumber, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Same five identifying values as GetPaperProductCorrectionFiles, plus isApplied.
        /// </summary>
        Task<HttpOperationResponse<int?>> SetPaperCorrectionStateWithHttpMessagesAsync(string productId, string productType, DateTime editionDate, int nmYear, int nmNumber, bool isApplied, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// NavTracker applies no range checks to year or week before sending them.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetWeeklyNtmFileWithHttpMessagesAsync(int year, int week, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<APIInternalModelsGetNavTrackerModeResult>> GetModeWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
