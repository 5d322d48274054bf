/*
 * Declares the NavStation operation group as one WithHttpMessages method per call, each giving the
 * full HTTP response with a typed Body where there is one. Answers are model, list, string or bool
 * bodies, or untyped object bodies. LoadFile and GetPPSchema return Stream bodies that stay open
 * until the response is disposed. The delete, decline and erase calls return a plain
 * HttpOperationResponse with no Body.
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
    /// NavStation operations: files, routes between vessels, weather databases, ports,
    /// publications, vessel data and Dorvino voyages on the NavBox.
    /// </summary>
    public partial interface INavStation
    {
        /// <summary>
        /// Files are grouped by fileType; the other file calls take the same fileType plus a
        /// fileName.
        /// </summary>
        Task<HttpOperationResponse<IList<NavBoxServiceHostingTelrovelFileInfo>>> ListFilesWithHttpMessagesAsync(string fileType, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Stream Body: dispose the response after reading it.
        /// </summary>
        Task<HttpOperationResponse<Stream>> LoadFileWithHttpMessagesAsync(string fileType, string fileName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The whole file is passed in memory as a byte array.
        /// </summary>
        Task<HttpOperationResponse<object>> SaveFileWithHttpMessagesAsync(string fileType, string fileName, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// No Body; the answer carries only status and headers.
        /// </summary>
        Task<HttpOperationResponse> DeleteFileWithHttpMessagesAsync(string fileType, string fileName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The configuration comes back as one string, not a model.
        /// </summary>
        Task<HttpOperationResponse<string>> ReadConfigurationWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes only a fileName and bytes, with no fileType, unlike SaveFile.
        /// </summary>
        Task<HttpOperationResponse<object>> SaveStatusReportWithHttpMessagesAsync(string fileName, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Another Stream Body that the caller releases by disposing the response.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetPPSchemaWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes no arguments; the answer is an untyped object.
        /// </summary>
        Task<HttpOperationResponse<object>> SyncDatabaseWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxServiceHostingVesselIDInfo>>> GetConnectedVesselsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxServiceHostingReceivedRouteInfo>>> ListRoutesFromOtherVesselsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The route is named like a file, by fileType and fileName, and goes to several vessels at
        /// once; the IDs are nullable ints.
        /// </summary>
        Task<HttpOperationResponse<object>> SendRouteToVesselsWithHttpMessagesAsync(string fileType, string fileName, IList<int?> vesselIDs, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Received routes are addressed by an int id rather than by file name; accepting one
        /// answers with an untyped object.
        /// </summary>
        Task<HttpOperationResponse<object>> AcceptRouteFromOtherVesselWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the same kind of id as the accept call but answers with no Body.
        /// </summary>
        Task<HttpOperationResponse> DeclineRouteFromOtherVesselWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<APIInternalModelsGetWeatherDatabasesResponse>> GetWeatherDatabasesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Names the database by string; the answer has no Body.
        /// </summary>
        Task<HttpOperationResponse> DeleteWeatherDatabaseWithHttpMessagesAsync(string database, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Reads one port by name; SetPortInfo writes the same model type back.
        /// </summary>
        Task<HttpOperationResponse<NavBoxServiceHostingPortInfo>> GetPortInfoWithHttpMessagesAsync(string name, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The whole NavBoxServiceHostingPortInfo is passed, not single fields.
        /// </summary>
        Task<HttpOperationResponse<object>> SetPortInfoWithHttpMessagesAsync(NavBoxServiceHostingPortInfo info, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Erases by name, the same key GetPortInfo reads by; the answer has no Body.
        /// </summary>
        Task<HttpOperationResponse> ErasePortWithHttpMessagesAsync(string name, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns strings, not port models.
        /// </summary>
        Task<HttpOperationResponse<IList<string>>> FindPortsByNameWithHttpMessagesAsync(string portName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the same hostname and version as RegisterENPViewer, which also takes machineData.
        /// </summary>
        Task<HttpOperationResponse<bool?>> IsENPViewerRegisteredWithHttpMessagesAsync(string hostname, string version, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<object>> RegisterENPViewerWithHttpMessagesAsync(string hostname, string version, string machineData, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<bool?>> IsAENPSDKEnabledWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The name comes as a bare string, while GetVesselStaticData and GetVesselData return
        /// models.
        /// </summary>
        Task<HttpOperationResponse<string>> GetVesselNameWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxServiceHostingPublication>>> GetPublicationsListWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns the same item type as GetPublicationsList and takes a searchText.
        /// </summary>
        Task<HttpOperationResponse<IList<NavBoxServiceHostingPublication>>> FindInPublicationsWithHttpMessagesAsync(string searchText, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<NavBoxServiceHostingVesselStaticData>> GetVesselStaticDataWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<APIInternalModelsGetVesselDataResponse>> GetVesselDataWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the waypoint list as its only argument and answers with a dedicated response
        /// model.
        /// </summary>
        Task<HttpOperationResponse<APIInternalModelsDorvinoSimulateResponse>> DorvinoSimulateWithHttpMessagesAsync(IList<DorvinoDataContractWaypoint> waypoints, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The get and delete calls below key voyages by a string voyageId.
        /// </summary>
        Task<HttpOperationResponse<IList<string>>> DorvinoGetVoyageListWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The voyage comes back as one string, not a model.
        /// </summary>
        Task<HttpOperationResponse<string>> DorvinoGetVoyageWithHttpMessagesAsync(string voyageId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The answer has no Body.
        /// </summary>
        Task<HttpOperationResponse> DorvinoDeleteVoyageWithHttpMessagesAsync(string voyageId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes no id, unlike DorvinoGetVoyage, and answers with a response model.
        /// </summary>
        Task<HttpOperationResponse<APIInternalModelsDorvinoGetNewestVoyageResponse>> DorvinoGetNewestVoyageWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sends a DorvinoDataContractNVI model and gets a string back.
        /// </summary>
        Task<HttpOperationResponse<string>> DorvinoSendNVIWithHttpMessagesAsync(DorvinoDataContractNVI nvi, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
