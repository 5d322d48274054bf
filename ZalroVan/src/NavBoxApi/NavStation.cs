/*
 * Forwards each NavStation call to HttpOperations and does no work of its own. Every method
 * chooses the HTTP verb, the operation path, an optional request body and any named argument
 * pairs, then returns the task it gets back unchanged. The Client set in the constructor is passed
 * to every call. Three send shapes are used: typed SendAsync<T> for a deserialized result, untyped
 * SendAsync, which returns a plain HttpOperationResponse with no body type, and
 * SendForStreamAsync, which takes no body and returns a Stream. Nothing is cached or validated
 * here, so null or empty arguments reach HttpOperations as they are.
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
    /// publications, vessel data and Dorvino voyages on the NavBox. Each operation is sent as
    /// api/NavStation/{operation}: see HttpOperations.
    /// </summary>
    public partial class NavStation : IServiceOperations<NavBoxInternalApiClient>, INavStation
    {
        public NavStation(NavBoxInternalApiClient client)
        {
            // Rejecting a null client here makes a missing client fail at construction instead of
            // at the first request; the private setter keeps the client fixed afterwards.
            Client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Gets a reference to the NavBoxInternalApiClient
        /// </summary>
        public NavBoxInternalApiClient Client { get; private set; }

        /// <summary>
        /// GET with a null body and fileType as the only pair; the reply is deserialized into a
        /// list of file info entries for that type.
        /// </summary>
        public Task<HttpOperationResponse<IList<NavBoxServiceHostingTelrovelFileInfo>>> ListFilesWithHttpMessagesAsync(string fileType, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingTelrovelFileInfo>>(Client, "GET", "api/NavStation/ListFiles", null, customHeaders, cancellationToken, ("fileType", fileType));
        }

        /// <summary>
        /// Uses the stream send, so the file content comes back as a Stream and is not
        /// deserialized; fileType and fileName select the file, the same pair that SaveFile and
        /// DeleteFile take.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> LoadFileWithHttpMessagesAsync(string fileType, string fileName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendForStreamAsync(Client, "GET", "api/NavStation/LoadFile", customHeaders, cancellationToken, ("fileType", fileType), ("fileName", fileName));
        }

        /// <summary>
        /// The raw bytes are the POST body, while fileType and fileName travel as named pairs; the
        /// reply is read only as object.
        /// </summary>
        public Task<HttpOperationResponse<object>> SaveFileWithHttpMessagesAsync(string fileType, string fileName, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/SaveFile", data, customHeaders, cancellationToken, ("fileType", fileType), ("fileName", fileName));
        }

        /// <summary>
        /// DELETE keyed by the same two names as SaveFile; the untyped send returns a response with
        /// no body value.
        /// </summary>
        public Task<HttpOperationResponse> DeleteFileWithHttpMessagesAsync(string fileType, string fileName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync(Client, "DELETE", "api/NavStation/DeleteFile", null, customHeaders, cancellationToken, ("fileType", fileType), ("fileName", fileName));
        }

        /// <summary>
        /// Takes no arguments; the configuration comes back as one string, not as a parsed model,
        /// so the caller must interpret it.
        /// </summary>
        public Task<HttpOperationResponse<string>> ReadConfigurationWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<string>(Client, "GET", "api/NavStation/ReadConfiguration", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Works like SaveFile but without a fileType pair: only fileName accompanies the byte
        /// body.
        /// </summary>
        public Task<HttpOperationResponse<object>> SaveStatusReportWithHttpMessagesAsync(string fileName, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/SaveStatusReport", data, customHeaders, cancellationToken, ("fileName", fileName));
        }

        /// <summary>
        /// Stream result with no arguments, so the schema content is returned unparsed.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetPPSchemaWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendForStreamAsync(Client, "GET", "api/NavStation/GetPPSchema", customHeaders, cancellationToken);
        }

        /// <summary>
        /// A POST with neither a body nor pairs, so the request itself carries no data; the reply
        /// is read only as object.
        /// </summary>
        public Task<HttpOperationResponse<object>> SyncDatabaseWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/SyncDatabase", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<NavBoxServiceHostingVesselIDInfo>>> GetConnectedVesselsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingVesselIDInfo>>(Client, "GET", "api/NavStation/GetConnectedVessels", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// AcceptRouteFromOtherVessel and DeclineRouteFromOtherVessel act on a received route
        /// through an int routeId.
        /// </summary>
        public Task<HttpOperationResponse<IList<NavBoxServiceHostingReceivedRouteInfo>>> ListRoutesFromOtherVesselsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingReceivedRouteInfo>>(Client, "GET", "api/NavStation/ListRoutesFromOtherVessels", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The vessel ID list is the POST body, and the route file is named by the fileType and
        /// fileName pairs; the IDs are int?, so a null entry is passed on unchanged.
        /// </summary>
        public Task<HttpOperationResponse<object>> SendRouteToVesselsWithHttpMessagesAsync(string fileType, string fileName, IList<int?> vesselIDs, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/SendRouteToVessels", vesselIDs, customHeaders, cancellationToken, ("fileType", fileType), ("fileName", fileName));
        }

        /// <summary>
        /// routeId is boxed into the pair; Accept reads a typed object response, while Decline uses
        /// the untyped send.
        /// </summary>
        public Task<HttpOperationResponse<object>> AcceptRouteFromOtherVesselWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/AcceptRouteFromOtherVessel", null, customHeaders, cancellationToken, ("routeId", routeId));
        }

        public Task<HttpOperationResponse> DeclineRouteFromOtherVesselWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync(Client, "POST", "api/NavStation/DeclineRouteFromOtherVessel", null, customHeaders, cancellationToken, ("routeId", routeId));
        }

        /// <summary>
        /// Returns one response model rather than a list; DeleteWeatherDatabase takes a single
        /// database name as a string.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsGetWeatherDatabasesResponse>> GetWeatherDatabasesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsGetWeatherDatabasesResponse>(Client, "GET", "api/NavStation/GetWeatherDatabases", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// DELETE with the database name as its only pair; an empty or unknown name is passed on
        /// unchecked.
        /// </summary>
        public Task<HttpOperationResponse> DeleteWeatherDatabaseWithHttpMessagesAsync(string database, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync(Client, "DELETE", "api/NavStation/DeleteWeatherDatabase", null, customHeaders, cancellationToken, ("database", database));
        }

        /// <summary>
        /// Looks a port up by name with GET; SetPortInfo sends the same model type back as a body.
        /// </summary>
        public Task<HttpOperationResponse<NavBoxServiceHostingPortInfo>> GetPortInfoWithHttpMessagesAsync(string name, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<NavBoxServiceHostingPortInfo>(Client, "GET", "api/NavStation/GetPortInfo", null, customHeaders, cancellationToken, ("name", name));
        }

        /// <summary>
        /// The whole port info object is the POST body, and no name pair is sent, unlike
        /// GetPortInfo and ErasePort.
        /// </summary>
        public Task<HttpOperationResponse<object>> SetPortInfoWithHttpMessagesAsync(NavBoxServiceHostingPortInfo info, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/SetPortInfo", info, customHeaders, cancellationToken);
        }

        /// <summary>
        /// DELETE keyed by name, the same string key that GetPortInfo uses.
        /// </summary>
        public Task<HttpOperationResponse> ErasePortWithHttpMessagesAsync(string name, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync(Client, "DELETE", "api/NavStation/ErasePort", null, customHeaders, cancellationToken, ("name", name));
        }

        /// <summary>
        /// Returns matching names only, as strings, which is the key type GetPortInfo and ErasePort
        /// take.
        /// </summary>
        public Task<HttpOperationResponse<IList<string>>> FindPortsByNameWithHttpMessagesAsync(string portName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<string>>(Client, "GET", "api/NavStation/FindPortsByName", null, customHeaders, cancellationToken, ("portName", portName));
        }

        /// <summary>
        /// hostname and version form the key checked here and registered by RegisterENPViewer; the
        /// result is a bool?, so callers must handle null.
        /// </summary>
        public Task<HttpOperationResponse<bool?>> IsENPViewerRegisteredWithHttpMessagesAsync(string hostname, string version, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<bool?>(Client, "GET", "api/NavStation/IsENPViewerRegistered", null, customHeaders, cancellationToken, ("hostname", hostname), ("version", version));
        }

        /// <summary>
        /// POST with no body: hostname, version and machineData all go as named pairs, so
        /// machineData is sent the same way as the short values.
        /// </summary>
        public Task<HttpOperationResponse<object>> RegisterENPViewerWithHttpMessagesAsync(string hostname, string version, string machineData, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<object>(Client, "POST", "api/NavStation/RegisterENPViewer", null, customHeaders, cancellationToken, ("hostname", hostname), ("version", version), ("machineData", machineData));
        }

        public Task<HttpOperationResponse<bool?>> IsAENPSDKEnabledWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<bool?>(Client, "GET", "api/NavStation/IsAENPSDKEnabled", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The vessel name comes back as a plain string, while GetVesselStaticData and
        /// GetVesselData return structured models.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetVesselNameWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<string>(Client, "GET", "api/NavStation/GetVesselName", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<NavBoxServiceHostingPublication>>> GetPublicationsListWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingPublication>>(Client, "GET", "api/NavStation/GetPublicationsList", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Same result type as GetPublicationsList, narrowed by the searchText pair.
        /// </summary>
        public Task<HttpOperationResponse<IList<NavBoxServiceHostingPublication>>> FindInPublicationsWithHttpMessagesAsync(string searchText, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingPublication>>(Client, "GET", "api/NavStation/FindInPublications", null, customHeaders, cancellationToken, ("searchText", searchText));
        }

        public Task<HttpOperationResponse<NavBoxServiceHostingVesselStaticData>> GetVesselStaticDataWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<NavBoxServiceHostingVesselStaticData>(Client, "GET", "api/NavStation/GetVesselStaticData", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<APIInternalModelsGetVesselDataResponse>> GetVesselDataWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsGetVesselDataResponse>(Client, "GET", "api/NavStation/GetVesselData", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The waypoint list is the POST body; each entry uses the snake_case JSON names of
        /// DorvinoDataContractWaypoint, such as great_circle, unlike the camelCase names of the
        /// simulation points.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsDorvinoSimulateResponse>> DorvinoSimulateWithHttpMessagesAsync(IList<DorvinoDataContractWaypoint> waypoints, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsDorvinoSimulateResponse>(Client, "POST", "api/NavStation/DorvinoSimulate", waypoints, customHeaders, cancellationToken);
        }

        /// <summary>
        /// Voyage identifiers come back as strings, the same type that DorvinoGetVoyage and
        /// DorvinoDeleteVoyage take as voyageId.
        /// </summary>
        public Task<HttpOperationResponse<IList<string>>> DorvinoGetVoyageListWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<string>>(Client, "GET", "api/NavStation/DorvinoGetVoyageList", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The voyage is returned as a single string and is not deserialized into a model.
        /// </summary>
        public Task<HttpOperationResponse<string>> DorvinoGetVoyageWithHttpMessagesAsync(string voyageId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<string>(Client, "GET", "api/NavStation/DorvinoGetVoyage", null, customHeaders, cancellationToken, ("voyageId", voyageId));
        }

        public Task<HttpOperationResponse> DorvinoDeleteVoyageWithHttpMessagesAsync(string voyageId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync(Client, "DELETE", "api/NavStation/DorvinoDeleteVoyage", null, customHeaders, cancellationToken, ("voyageId", voyageId));
        }

        /// <summary>
        /// Takes no voyageId; which voyage counts as newest is decided on the other side, and the
        /// reply is a response model.
        /// </summary>
        public Task<HttpOperationResponse<APIInternalModelsDorvinoGetNewestVoyageResponse>> DorvinoGetNewestVoyageWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<APIInternalModelsDorvinoGetNewestVoyageResponse>(Client, "GET", "api/NavStation/DorvinoGetNewestVoyage", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The NVI model is the POST body; its route points use the leg point type with a nested
        /// position and a greatCircle flag, not the flat waypoints sent to DorvinoSimulate. The
        /// reply is a plain string.
        /// </summary>
        public Task<HttpOperationResponse<string>> DorvinoSendNVIWithHttpMessagesAsync(DorvinoDataContractNVI nvi, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<string>(Client, "POST", "api/NavStation/DorvinoSendNVI", nvi, customHeaders, cancellationToken);
        }
    }
}
