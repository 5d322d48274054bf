/*
 * Wraps each back-end operation in a one-line method that passes the operation name, whether it
 * carries a body, the body and its named query values to one of two private SendAsync overloads.
 * The non-generic overload picks the HTTP verb from the name, builds the URL from BaseUri and the
 * non-null query values formatted by QueryValue, adds custom headers and the JSON body, and lets
 * the credentials sign the request. It then sends it through the base class's HttpClient and turns
 * any status other than 200 or 204 into an exception built by Failure. The generic overload reuses
 * that path, then requires 200 and reads the answer as a stream, a stream with a file name, or
 * JSON parsed with DeserializationSettings. Both constructors call Initialize, which sets BaseUri,
 * both JSON settings and the credentials that every send reads.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Rest;
    using Microsoft.Rest.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    /// <summary>
    /// Client of the NavTracker back end. Operation Op is at BaseUri + "api/Op": GET for a Get
    /// operation without a body, DELETE for a Delete operation, POST otherwise. The parameters
    /// other than the body go in the query string, the body goes as JSON, and each request is
    /// signed by the credentials when there are any.
    /// </summary>
    public class NavTrackerApiClient : ServiceClient<NavTrackerApiClient>, INavTrackerApiClient
    {
        /// <summary>
        /// The base URI of the service.
        /// </summary>
        public Uri BaseUri { get; set; }

        /// <summary>
        /// Gets json serialization settings.
        /// </summary>
        public JsonSerializerSettings SerializationSettings { get; private set; }

        /// <summary>
        /// Gets json deserialization settings.
        /// </summary>
        public JsonSerializerSettings DeserializationSettings { get; private set; }

        /// <summary>
        /// Credentials that sign each request; null for the operations that need no sign-in.
        /// </summary>
        public ServiceClientCredentials Credentials { get; private set; }

        /// <summary>
        /// Initializes a new instance of the NavTrackerApiClient class. The root handler is not
        /// disposed with the client, so one handler can serve many clients.
        /// </summary>
        public NavTrackerApiClient(Uri baseUri, ServiceClientCredentials credentials, HttpClientHandler rootHandler, params DelegatingHandler[] handlers)
            : base(rootHandler, handlers)
        {
            // Runs after the base constructor has built HttpClient over rootHandler and the
            // delegating handlers, so the credentials set up here are attached to a client whose
            // pipeline already exists.
            Initialize(baseUri, credentials);
        }

        /// <summary>
        /// Initializes a new instance of the NavTrackerApiClient class. The credentials may be
        /// null for the operations that need no sign-in.
        /// </summary>
        public NavTrackerApiClient(Uri baseUri, ServiceClientCredentials credentials, params DelegatingHandler[] handlers)
            : base(handlers)
        {
            // Same setup as the other constructor, except that the base class supplies the root
            // handler itself.
            Initialize(baseUri, credentials);
        }

        /// <summary>
        /// Sent as POST because the name starts with neither Get nor Delete. The list is written as
        /// a JSON array and no query string is added. A null list sends no content at all.
        /// </summary>
        public Task<HttpOperationResponse> AcknowledgeNotificationsWithHttpMessagesAsync(IList<NotificationServiceInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("AcknowledgeNotifications", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// Sent as POST to api/AddCrewPictureInfo with the picture info as the JSON body. With
        /// vesselId 7 the query is vesselId=7, because an int is written through IFormattable in
        /// invariant culture.
        /// </summary>
        public Task<HttpOperationResponse> AddCrewPictureInfoWithHttpMessagesAsync(int vesselId, VesselCrewPictureInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("AddCrewPictureInfo", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// vesselId is always in the query because a boxed int is never null. Only the body varies,
        /// and a null list means a POST with no content.
        /// </summary>
        public Task<HttpOperationResponse> AddDummyPointsWithHttpMessagesAsync(int vesselId, IList<TrackLegInfoWithDummyPointsViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("AddDummyPoints", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// The password parameters travel only in the JSON body; userId is the sole query value.
        /// </summary>
        public Task<HttpOperationResponse> ChangeUserPasswordWithHttpMessagesAsync(int userId, ChangeUserPasswordParameters body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("ChangeUserPassword", true, body, customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// Returns the stored object parsed from JSON. A 204 answer passes the inner status check
        /// but is rejected by the generic send, which accepts only 200.
        /// </summary>
        public Task<HttpOperationResponse<DataLayerObjectInfoViewModel>> CreateLayerDataObjectWithHttpMessagesAsync(int layerId, DataLayerObjectInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<DataLayerObjectInfoViewModel>("CreateLayerDataObject", true, body, customHeaders, cancellationToken, ("layerId", layerId));

        /// <summary>
        /// The new user's id comes back as a JSON number read into int?. An answer that is not
        /// valid JSON makes the call throw SerializationException after the response has been
        /// disposed.
        /// </summary>
        public Task<HttpOperationResponse<int?>> CreateUserWithHttpMessagesAsync(CreateUserRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<int?>("CreateUser", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// DELETE is chosen by the Delete prefix alone. hasBody is false, so no content is
        /// attached, and objectId is the only query value.
        /// </summary>
        public Task<HttpOperationResponse> DeleteLayerDataObjectWithHttpMessagesAsync(int objectId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("DeleteLayerDataObject", false, null, customHeaders, cancellationToken, ("objectId", objectId));

        /// <summary>
        /// Sends DELETE api/DeleteRoute?routeId=N. Success is 200 or 204, and nothing is read from
        /// the answer.
        /// </summary>
        public Task<HttpOperationResponse> DeleteRouteWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("DeleteRoute", false, null, customHeaders, cancellationToken, ("routeId", routeId));

        /// <summary>
        /// DELETE with userId in the query. A failing status throws HttpOperationException carrying
        /// the answer's text.
        /// </summary>
        public Task<HttpOperationResponse> DeleteUserWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("DeleteUser", false, null, customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// Both ids go into the query in the listed order, so ids 3 and 9 give
        /// vesselId=3&amp;pictureId=9.
        /// </summary>
        public Task<HttpOperationResponse> DeleteVesselCrewImageWithHttpMessagesAsync(int vesselId, int pictureId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("DeleteVesselCrewImage", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("pictureId", pictureId));

        /// <summary>
        /// DELETE with vesselId only. As with every non-generic operation, the caller gets the raw
        /// request and response and should dispose them.
        /// </summary>
        public Task<HttpOperationResponse> DeleteVesselImageWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("DeleteVesselImage", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Nothing is sent in the body, but the name does not start with Get, so this is a POST
        /// with no content and userName in the query. The name is percent-escaped: a space becomes
        /// %20 and an @ becomes %40. A null userName is dropped and gives a URL with no query.
        /// </summary>
        public Task<HttpOperationResponse> ForgotPasswordWithHttpMessagesAsync(string userName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("ForgotPassword", false, null, customHeaders, cancellationToken, ("userName", userName));

        /// <summary>
        /// GET with vesselId. The report info is parsed from JSON into its view model.
        /// </summary>
        public Task<HttpOperationResponse<AdditionalNoonReportInfoViewModel>> GetAdditionalNoonReportInfoWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<AdditionalNoonReportInfoViewModel>("GetAdditionalNoonReportInfo", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// T is a Tuple of Stream and string, so the answer body is returned unread as a stream,
        /// paired with the Content-Disposition file name. The name is null when the header is
        /// missing. The caller releases the stream by disposing the response.
        /// </summary>
        public Task<HttpOperationResponse<Tuple<Stream, string>>> GetAdditionalReportWithHttpMessagesAsync(int vesselId, int reportId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Tuple<Stream, string>>("GetAdditionalReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("reportId", reportId));

        /// <summary>
        /// GET listing passage plans as summaries. Members in the JSON that the summary type lacks
        /// are skipped, because Json.NET ignores unknown members by default.
        /// </summary>
        public Task<HttpOperationResponse<IList<PassagePlanMetaInfoViewModel>>> GetAllPassagePlansByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<PassagePlanMetaInfoViewModel>>("GetAllPassagePlansByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Parsed into the summary type, so any extra route data in the answer, such as waypoints
        /// held by RouteFullInfoViewModel, is not kept.
        /// </summary>
        public Task<HttpOperationResponse<IList<RouteMetaInfoViewModel>>> GetAllRoutesByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<RouteMetaInfoViewModel>>("GetAllRoutesByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// GET with an empty query array, so the URL is api/GetAllTargets with no question mark.
        /// </summary>
        public Task<HttpOperationResponse<IList<TargetViewModel>>> GetAllTargetsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<TargetViewModel>>("GetAllTargets", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// The C# parameter fromParameter is sent as from. Each bound is dropped when null, so
        /// passing only to gives vesselId=N&amp;to=.... A DateTime is written by QueryValue as UTC
        /// round-trip text and then escaped, so its colons appear as %3A.
        /// </summary>
        public Task<HttpOperationResponse<IList<TargetViewModel>>> GetAllTargetsByVesselWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<TargetViewModel>>("GetAllTargetsByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to));

        /// <summary>
        /// Two int ids, both always sent. The approvers come back as a JSON array of user
        /// summaries.
        /// </summary>
        public Task<HttpOperationResponse<IList<UserBaseViewModel>>> GetApproversForOrderWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<UserBaseViewModel>>("GetApproversForOrder", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("orderId", orderId));

        /// <summary>
        /// GET with vesselId. Each returned entry describes one report that GetAdditionalReport can
        /// fetch by its id.
        /// </summary>
        public Task<HttpOperationResponse<IList<AdditionalReportMetaInfoViewModel>>> GetAvailableAdditionalReportsMetaInfosByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<AdditionalReportMetaInfoViewModel>>("GetAvailableAdditionalReportsMetaInfosByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Returns the notification services. The same view model type is what
        /// AcknowledgeNotifications, GetLatestNotifications and SetUserNotificationSettings send as
        /// their bodies.
        /// </summary>
        public Task<HttpOperationResponse<IList<NotificationServiceInfoViewModel>>> GetAvailableNotificationServicesInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<NotificationServiceInfoViewModel>>("GetAvailableNotificationServicesInfo", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET with vesselId. Returns subscription service summaries read from a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<ProductSubscriptionServiceShortInfoViewModel>>> GetAvailableProductSubscriptionServicesByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<ProductSubscriptionServiceShortInfoViewModel>>("GetAvailableProductSubscriptionServicesByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse<IList<RouteExportFormatInfoViewModel>>> GetAvailableRouteExportFormatsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<RouteExportFormatInfoViewModel>>("GetAvailableRouteExportFormats", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET without parameters. The weather element descriptions are parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<IList<WeatherElementInfo>>> GetAvailableWeatherDataInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<WeatherElementInfo>>("GetAvailableWeatherDataInfo", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET with no parameters and no result type. The call completes on 200 or 204 and throws
        /// HttpOperationException on any other status, so the absence of an exception is the result
        /// of the check.
        /// </summary>
        public Task<HttpOperationResponse> GetCheckConnectionWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("GetCheckConnection", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET without parameters. The countries come back as a JSON array of view models.
        /// </summary>
        public Task<HttpOperationResponse<IList<CountryInformationViewModel>>> GetCountriesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<CountryInformationViewModel>>("GetCountries", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// isMiniLogoRequested is left out when null, otherwise written as lowercase true or false,
        /// because QueryValue handles bool before the general IFormattable case. The logo comes
        /// back as a stream over the answer body.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetCustomerLogoWithHttpMessagesAsync(int customerId, bool? isMiniLogoRequested, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetCustomerLogo", false, null, customHeaders, cancellationToken, ("customerId", customerId), ("isMiniLogoRequested", isMiniLogoRequested));

        /// <summary>
        /// GET without parameters. It runs under the same credentials as every other call when they
        /// are set.
        /// </summary>
        public Task<HttpOperationResponse<IList<CustomerViewModel>>> GetCustomersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<CustomerViewModel>>("GetCustomers", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET listing the data layers. Their ids are the layerId values that GetLayerDataObjects
        /// and CreateLayerDataObject take.
        /// </summary>
        public Task<HttpOperationResponse<IList<DataLayerInfoViewModel>>> GetDataLayersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<DataLayerInfoViewModel>>("GetDataLayers", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// The answer's JSON true, false or null is read into bool?.
        /// </summary>
        public Task<HttpOperationResponse<bool?>> GetFavoriteStateForVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<bool?>("GetFavoriteStateForVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Ids are read into non-nullable ints, so a null element in the JSON array fails
        /// deserialization and surfaces as SerializationException.
        /// </summary>
        public Task<HttpOperationResponse<IList<int>>> GetFavoriteVesselIdsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<int>>("GetFavoriteVesselIds", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// Both filters are optional. With customerId null and vesselStatus set, only
        /// vesselStatus=... appears; with both null the URL is api/GetFleet with no question mark.
        /// </summary>
        public Task<HttpOperationResponse<IList<VesselBaseDataViewModel>>> GetFleetWithHttpMessagesAsync(int? customerId, string vesselStatus, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<VesselBaseDataViewModel>>("GetFleet", false, null, customHeaders, cancellationToken, ("customerId", customerId), ("vesselStatus", vesselStatus));

        /// <summary>
        /// GET with customerId. The report is parsed from JSON, not returned as a stream.
        /// </summary>
        public Task<HttpOperationResponse<FleetAdpAenpReportViewModel>> GetFleetAdpAenpReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetAdpAenpReportViewModel>("GetFleetAdpAenpReport", false, null, customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// customerId is a plain int and always present in the query.
        /// </summary>
        public Task<HttpOperationResponse<FleetCostReportViewModel>> GetFleetCostReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetCostReportViewModel>("GetFleetCostReport", false, null, customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// customerId is always sent; from and to are each added only when they have a value.
        /// </summary>
        public Task<HttpOperationResponse<FleetHistoricSpeedDistributionReportViewModel>> GetFleetHistoricSpeedDistributionReportWithHttpMessagesAsync(int customerId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetHistoricSpeedDistributionReportViewModel>("GetFleetHistoricSpeedDistributionReport", false, null, customHeaders, cancellationToken, ("customerId", customerId), ("from", fromParameter), ("to", to));

        /// <summary>
        /// reportDate is nullable. When it has a value, the boxed DateTime reaches QueryValue,
        /// which shifts a Local value to UTC and only relabels an Unspecified value as UTC, without
        /// changing its clock time.
        /// </summary>
        public Task<HttpOperationResponse<FleetNoonReportViewModel>> GetFleetNoonReportWithHttpMessagesAsync(int customerId, DateTime? reportDate, string coordinatesFormat, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetNoonReportViewModel>("GetFleetNoonReport", false, null, customHeaders, cancellationToken, ("customerId", customerId), ("reportDate", reportDate), ("coordinatesFormat", coordinatesFormat));

        /// <summary>
        /// T is Stream, so the answer is not parsed and its body is handed back as a stream.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetFleetStatusReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetFleetStatusReport", false, null, customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// GET with customerId. The report view model is parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<FleetSubscriptionsAndProductsReportViewModel>> GetFleetSubscriptionsAndProductsReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetSubscriptionsAndProductsReportViewModel>("GetFleetSubscriptionsAndProductsReport", false, null, customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// GET with customerId. A 204 answer throws here, because a typed result needs a 200
        /// answer.
        /// </summary>
        public Task<HttpOperationResponse<FleetUpdateStatusReportViewModel>> GetFleetUpdateStatusReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetUpdateStatusReportViewModel>("GetFleetUpdateStatusReport", false, null, customHeaders, cancellationToken, ("customerId", customerId));

        /// <summary>
        /// Same query shape as the fleet variant, but keyed by vesselId instead of customerId.
        /// </summary>
        public Task<HttpOperationResponse<HistoricSpeedDistributionReportViewModel>> GetHistoricSpeedDistributionReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<HistoricSpeedDistributionReportViewModel>("GetHistoricSpeedDistributionReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to));

        /// <summary>
        /// System.IO.Stream is the same type as Stream, so this also takes the raw stream path in
        /// the generic send.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetInvoiceReportWithHttpMessagesAsync(int vesselId, int invoiceId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetInvoiceReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("invoiceId", invoiceId));

        /// <summary>
        /// The name starts with Get but the call carries a body, so it is sent as POST with from in
        /// the query and the services as JSON. A null list still makes it a POST, only without
        /// content.
        /// </summary>
        public Task<HttpOperationResponse<LatestNotificationsViewModel>> GetLatestNotificationsWithHttpMessagesAsync(DateTime? fromParameter, IList<NotificationServiceInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<LatestNotificationsViewModel>("GetLatestNotifications", true, body, customHeaders, cancellationToken, ("from", fromParameter));

        /// <summary>
        /// POST because hasBody is true. The request is serialized with SerializationSettings, so
        /// members without JsonProperty names are written in camel case and null members are left
        /// out.
        /// </summary>
        public Task<HttpOperationResponse<IList<VesselLatestPositionViewModel>>> GetLatestPositionsForVesselsWithHttpMessagesAsync(LatestPositionsForVesselsRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<VesselLatestPositionViewModel>>("GetLatestPositionsForVessels", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// GET with objectId. The same view model type is sent back by CreateLayerDataObject and
        /// UpdateLayerDataObject.
        /// </summary>
        public Task<HttpOperationResponse<DataLayerObjectInfoViewModel>> GetLayerDataObjectWithHttpMessagesAsync(int objectId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<DataLayerObjectInfoViewModel>("GetLayerDataObject", false, null, customHeaders, cancellationToken, ("objectId", objectId));

        /// <summary>
        /// Returns the permissions in the shape that UpdateLayerDataObjectPermissions takes as its
        /// body.
        /// </summary>
        public Task<HttpOperationResponse<PermissionsOnDataObject>> GetLayerDataObjectPermissionsWithHttpMessagesAsync(int objectId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<PermissionsOnDataObject>("GetLayerDataObjectPermissions", false, null, customHeaders, cancellationToken, ("objectId", objectId));

        /// <summary>
        /// GET with layerId. The objects are read from a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<DataLayerObjectInfoViewModel>>> GetLayerDataObjectsWithHttpMessagesAsync(int layerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<DataLayerObjectInfoViewModel>>("GetLayerDataObjects", false, null, customHeaders, cancellationToken, ("layerId", layerId));

        /// <summary>
        /// GET without parameters. The additional info is parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<NotificationServicesAdditionalInfoViewModel>> GetNotificationServicesAdditionalInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<NotificationServicesAdditionalInfoViewModel>("GetNotificationServicesAdditionalInfo", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET with vesselId and orderId. The full order info is parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<OrderInformationFullViewModel>> GetOrderFullInformationWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<OrderInformationFullViewModel>("GetOrderFullInformation", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("orderId", orderId));

        /// <summary>
        /// GET with vesselId. Returns order summaries whose ids can be passed as orderId to the
        /// order calls.
        /// </summary>
        public Task<HttpOperationResponse<IList<OrderInformationShortViewModel>>> GetOrdersInformationForVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<OrderInformationShortViewModel>>("GetOrdersInformationForVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// All six values are always in the query because none is nullable. year and number are
        /// written in invariant culture, and editionDate becomes UTC round-trip text.
        /// </summary>
        public Task<HttpOperationResponse<IList<PaperProductCorrectionFileViewModel>>> GetPaperProductCorrectionFilesWithHttpMessagesAsync(int vesselId, int paperProductTypeId, string productId, DateTime editionDate, int year, int number, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<PaperProductCorrectionFileViewModel>>("GetPaperProductCorrectionFiles", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("paperProductTypeId", paperProductTypeId), ("productId", productId), ("editionDate", editionDate), ("year", year), ("number", number));

        /// <summary>
        /// Four query values, all always sent. editionDate goes through the same UTC conversion as
        /// every other DateTime.
        /// </summary>
        public Task<HttpOperationResponse<IList<CorrectionInfoViewModel>>> GetPaperProductCorrectionsWithHttpMessagesAsync(int vesselId, int paperProductTypeId, string productId, DateTime editionDate, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<CorrectionInfoViewModel>>("GetPaperProductCorrections", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("paperProductTypeId", paperProductTypeId), ("productId", productId), ("editionDate", editionDate));

        /// <summary>
        /// POST because of the body. isNotAppliedOnly goes into the query only when it has a value.
        /// The ids are sent as a JSON array whose null entries stay null, because
        /// NullValueHandling.Ignore only drops null object members.
        /// </summary>
        public Task<HttpOperationResponse<IList<PaperProductWithCorrectionsViewModel>>> GetPaperProductCorrectionsForVesselWithHttpMessagesAsync(int vesselId, bool? isNotAppliedOnly, IList<int?> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<PaperProductWithCorrectionsViewModel>>("GetPaperProductCorrectionsForVessel", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("isNotAppliedOnly", isNotAppliedOnly));

        /// <summary>
        /// GET with passagePlanId. The full passage plan is parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<PassagePlanFullInfoViewModel>> GetPassagePlanFullInfoWithHttpMessagesAsync(int passagePlanId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<PassagePlanFullInfoViewModel>("GetPassagePlanFullInfo", false, null, customHeaders, cancellationToken, ("passagePlanId", passagePlanId));

        /// <summary>
        /// Returns the plan's route in the full shape that includes waypoints.
        /// </summary>
        public Task<HttpOperationResponse<RouteFullInfoViewModel>> GetPassagePlanRouteWithHttpMessagesAsync(int passagePlanId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<RouteFullInfoViewModel>("GetPassagePlanRoute", false, null, customHeaders, cancellationToken, ("passagePlanId", passagePlanId));

        /// <summary>
        /// The permissions come back as plain strings in a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<string>>> GetPermissionsOnVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<string>>("GetPermissionsOnVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// fileId is a string, so QueryValue takes the default case and uses its text before it is
        /// escaped. The file comes back as an unparsed stream.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetPortDatabaseFileWithHttpMessagesAsync(string fileId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetPortDatabaseFile", false, null, customHeaders, cancellationToken, ("fileId", fileId));

        /// <summary>
        /// Same fileId query as GetPortDatabaseFile, but the answer is JSON describing the updates.
        /// </summary>
        public Task<HttpOperationResponse<PortsDatabaseUpdatesInfoViewModel>> GetPortDatabaseUpdatesWithHttpMessagesAsync(string fileId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<PortsDatabaseUpdatesInfoViewModel>("GetPortDatabaseUpdates", false, null, customHeaders, cancellationToken, ("fileId", fileId));

        /// <summary>
        /// GET with vesselId. The orderable categories are parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<ProductCategoriesAvailableForOrderingViewModel>> GetProductCategoriesAvailableForOrderingWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<ProductCategoriesAvailableForOrderingViewModel>("GetProductCategoriesAvailableForOrdering", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// vesselId is nullable here. When it is null, only the body reaches the server, sent as
        /// POST.
        /// </summary>
        public Task<HttpOperationResponse<ProductsResultViewModel>> GetProductsWithHttpMessagesAsync(int? vesselId, GetProductsRequestBase body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<ProductsResultViewModel>("GetProducts", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Sent as POST with the request in the body, and answered with a raw stream rather than
        /// JSON.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetQuotationReportWithHttpMessagesAsync(GetQuotationReportRequestBase body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetQuotationReport", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// GET without parameters. The three lists of choices are read from the databases,
        /// currencies and licensingPeriods members of the answer.
        /// </summary>
        public Task<HttpOperationResponse<QuotationToolInformationViewModel>> GetQuotationToolInformationWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<QuotationToolInformationViewModel>("GetQuotationToolInformation", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// format is sent as given, for example the Format value of an entry from
        /// GetAvailableRouteExportFormats. The exported data comes back as a stream paired with the
        /// Content-Disposition file name, with surrounding quotes trimmed.
        /// </summary>
        public Task<HttpOperationResponse<Tuple<Stream, string>>> GetRouteDataWithHttpMessagesAsync(int routeId, string format, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Tuple<Stream, string>>("GetRouteData", false, null, customHeaders, cancellationToken, ("routeId", routeId), ("format", format));

        /// <summary>
        /// GET with routeId. The route and its waypoints are parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<RouteFullInfoViewModel>> GetRouteFullInfoWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<RouteFullInfoViewModel>("GetRouteFullInfo", false, null, customHeaders, cancellationToken, ("routeId", routeId));

        /// <summary>
        /// Both ids are always sent. The returned view model is the same type that
        /// SetRouteLicensingData takes as its body.
        /// </summary>
        public Task<HttpOperationResponse<RouteLicensingDataViewModel>> GetRouteLicensingDataWithHttpMessagesAsync(int vesselId, int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<RouteLicensingDataViewModel>("GetRouteLicensingData", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("routeId", routeId));

        /// <summary>
        /// passagePlanType is a string, sent as its own text and left out when null.
        /// </summary>
        public Task<HttpOperationResponse<SpecificPassagePlanRouteInfoViewModel>> GetSpecificPassagePlanRouteInfoByVesselWithHttpMessagesAsync(int vesselId, string passagePlanType, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<SpecificPassagePlanRouteInfoViewModel>("GetSpecificPassagePlanRouteInfoByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("passagePlanType", passagePlanType));

        /// <summary>
        /// routeType is a string, sent as its own text and left out when null. The answer is a full
        /// route with waypoints.
        /// </summary>
        public Task<HttpOperationResponse<RouteFullInfoViewModel>> GetSpecificRouteByVesselWithHttpMessagesAsync(int vesselId, string routeType, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<RouteFullInfoViewModel>("GetSpecificRouteByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("routeType", routeType));

        /// <summary>
        /// Returns one vessel's speed ranges, in the shape SetSpeedRangeInfoForVessel sends.
        /// </summary>
        public Task<HttpOperationResponse<SpeedRangeInfoViewModel>> GetSpeedRangeInfoByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<SpeedRangeInfoViewModel>("GetSpeedRangeInfoByVessel", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// POST with the vessel request as JSON. Returns one speed range entry per element of the
        /// answer's array.
        /// </summary>
        public Task<HttpOperationResponse<IList<SpeedRangeInfoViewModel>>> GetSpeedRangeInfosForVesselsWithHttpMessagesAsync(SpeedRangeInfoForVesselsRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<SpeedRangeInfoViewModel>>("GetSpeedRangeInfosForVessels", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// mmsi is an int and always sent; the from and to bounds are dropped when null.
        /// </summary>
        public Task<HttpOperationResponse<IList<TrackPoint>>> GetTargetTrackWithHttpMessagesAsync(int vesselId, int mmsi, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<TrackPoint>>("GetTargetTrack", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("mmsi", mmsi), ("from", fromParameter), ("to", to));

        /// <summary>
        /// The name starts with Get but the call has a body, so the token request is sent as POST
        /// with JSON content. Credentials, when set, still sign this request like any other.
        /// </summary>
        public Task<HttpOperationResponse<TokenResponse>> GetTokenWithHttpMessagesAsync(TokenRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<TokenResponse>("GetToken", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// GET with userId; unlike GetToken, nothing is sent in a body.
        /// </summary>
        public Task<HttpOperationResponse<TokenResponse>> GetTokenForUserWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<TokenResponse>("GetTokenForUser", false, null, customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// GET without parameters. The answer is parsed into TooLongTrackLegInfoResponse.
        /// </summary>
        public Task<HttpOperationResponse<TooLongTrackLegInfoResponse>> GetTooLongTracksInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<TooLongTrackLegInfoResponse>("GetTooLongTracksInfo", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET with userId. The permissions are read from a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<CustomerPermissionViewModel>>> GetUserCustomerPermissionsWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<CustomerPermissionViewModel>>("GetUserCustomerPermissions", false, null, customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// GET with userId. The user details are parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<UserDetailsViewModel>> GetUserDetailsWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<UserDetailsViewModel>("GetUserDetails", false, null, customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// GET without parameters. Returns the settings in the shape SetUserNotificationSettings
        /// sends back.
        /// </summary>
        public Task<HttpOperationResponse<IList<NotificationServiceInfoViewModel>>> GetUserNotificationSettingsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<NotificationServiceInfoViewModel>>("GetUserNotificationSettings", false, null, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<FleetPermissionsViewModel>> GetUserPermissionsOnFleetWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<FleetPermissionsViewModel>("GetUserPermissionsOnFleet", false, null, customHeaders, cancellationToken);

        public Task<HttpOperationResponse<IList<UserBaseViewModel>>> GetUsersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<UserBaseViewModel>>("GetUsers", false, null, customHeaders, cancellationToken);

        /// <summary>
        /// GET with vesselId. The additional info is parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<VesselAdditionalInfoViewModel>> GetVesselAdditionalInfoWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<VesselAdditionalInfoViewModel>("GetVesselAdditionalInfo", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse<AdpKeysInfoViewModel>> GetVesselAdpKeysWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<AdpKeysInfoViewModel>("GetVesselAdpKeys", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Returns a list of cost years read from a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<CostYearViewModel>>> GetVesselCostsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<CostYearViewModel>>("GetVesselCosts", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse<VesselDetailsViewModel>> GetVesselDetailsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<VesselDetailsViewModel>("GetVesselDetails", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// GET with vesselId. The list of ECDIS entries is read from JSON.
        /// </summary>
        public Task<HttpOperationResponse<IList<EcdisViewModel>>> GetVesselEcdisesWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<EcdisViewModel>>("GetVesselEcdises", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Returns the edited portfolio items in the shape SetVesselPaperPortfolio sends back.
        /// </summary>
        public Task<HttpOperationResponse<IList<EditedPaperPortfolioItemViewModel>>> GetVesselEditedPaperPortfolioWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<EditedPaperPortfolioItemViewModel>>("GetVesselEditedPaperPortfolio", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Raw stream answer. from and to are omitted from the query when null.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselEncUsageReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselEncUsageReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to));

        /// <summary>
        /// The image comes back as a stream. SetVesselImage, by contrast, sends the image as a JSON
        /// base64 string.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetVesselImageWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetVesselImage", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse<IList<InvoiceInfoViewModel>>> GetVesselInvoicesWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<InvoiceInfoViewModel>>("GetVesselInvoices", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// timestamp is a non-nullable DateTime, so it is always sent as UTC round-trip text; a
        /// value with Kind Local is shifted to UTC first.
        /// </summary>
        public Task<HttpOperationResponse<Destination>> GetVesselLatestDestinationWithHttpMessagesAsync(int vesselId, DateTime timestamp, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Destination>("GetVesselLatestDestination", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("timestamp", timestamp));

        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselLicensedEncReportWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselLicensedEncReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// The string body is serialized as a JSON string literal, so the server receives the text
        /// in double quotes with inner quotes escaped. The report comes back as a stream.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselNavBoxNavSyncReportWithHttpMessagesAsync(int vesselId, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselNavBoxNavSyncReport", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// GET with vesselId. The NavBox details are read from a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<NavBoxDetailsViewModel>>> GetVesselNavBoxesWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<NavBoxDetailsViewModel>>("GetVesselNavBoxes", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// vesselId is always sent; from and to are added only when they have values.
        /// </summary>
        public Task<HttpOperationResponse<NavSyncNavBoxInfoViewModel>> GetVesselNavSyncNavBoxInfoWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<NavSyncNavBoxInfoViewModel>("GetVesselNavSyncNavBoxInfo", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to));

        /// <summary>
        /// Up to four query values, in this order: vesselId always, then from, to and
        /// coordinatesFormat, each only when not null.
        /// </summary>
        public Task<HttpOperationResponse<NoonReportDataViewModel>> GetVesselNoonReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, string coordinatesFormat, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<NoonReportDataViewModel>("GetVesselNoonReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to), ("coordinatesFormat", coordinatesFormat));

        /// <summary>
        /// The answer is parsed as JSON into a string, so it must be valid JSON such as a quoted
        /// string literal; text that does not parse throws SerializationException.
        /// </summary>
        public Task<HttpOperationResponse<string>> GetVesselOperationalAreaWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<string>("GetVesselOperationalArea", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Two ids in the query. The report comes back as a stream.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetVesselOrderReportWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetVesselOrderReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("orderId", orderId));

        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselPaperChartTPInForceCorrectionReportWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselPaperChartTPInForceCorrectionReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// GET with vesselId. The portfolio items are read from a JSON array.
        /// </summary>
        public Task<HttpOperationResponse<IList<PaperPortfolioItemModel>>> GetVesselPaperPortfolioWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<PaperPortfolioItemModel>>("GetVesselPaperPortfolio", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// year and week are nullable and left out when null; with year set and week null, the
        /// query ends with year=N.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselPaperProductCorrectionReportWithHttpMessagesAsync(int vesselId, int paperProductTypeId, int? year, int? week, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselPaperProductCorrectionReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("paperProductTypeId", paperProductTypeId), ("year", year), ("week", week));

        /// <summary>
        /// Both ints are always sent. The report comes back as a stream.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselPaperProductPortfolioReportWithHttpMessagesAsync(int vesselId, int paperProductTypeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselPaperProductPortfolioReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("paperProductTypeId", paperProductTypeId));

        /// <summary>
        /// Returns product groups in the same type that GetVesselPortfolioReport takes as its body.
        /// </summary>
        public Task<HttpOperationResponse<IList<GroupInfoViewModel>>> GetVesselPortfolioWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<GroupInfoViewModel>>("GetVesselPortfolio", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// POST because of the body. The two bool? flags are written as lowercase true or false and
        /// left out when null, while the groups travel as JSON.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselPortfolioReportWithHttpMessagesAsync(int vesselId, bool? isIncludeValid, bool? isIncludeCancelled, IList<GroupInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselPortfolioReport", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("isIncludeValid", isIncludeValid), ("isIncludeCancelled", isIncludeCancelled));

        /// <summary>
        /// Stream answer. Same query order as GetVesselNoonReport.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselPositionReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, string coordinatesFormat, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselPositionReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to), ("coordinatesFormat", coordinatesFormat));

        /// <summary>
        /// Two ints always sent, plus two bool? flags that appear only when they have a value.
        /// </summary>
        public Task<HttpOperationResponse<Stream>> GetVesselProductSubscriptionReportWithHttpMessagesAsync(int vesselId, int subscriptionServiceId, bool? isIncludeActiveItems, bool? isIncludePassiveItems, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<Stream>("GetVesselProductSubscriptionReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("subscriptionServiceId", subscriptionServiceId), ("isIncludeActiveItems", isIncludeActiveItems), ("isIncludePassiveItems", isIncludePassiveItems));

        public Task<HttpOperationResponse<ProductSubscriptionServiceFullInfoViewModel>> GetVesselProductSubscriptionServiceFullInfoWithHttpMessagesAsync(int vesselId, int subscriptionServiceId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<ProductSubscriptionServiceFullInfoViewModel>("GetVesselProductSubscriptionServiceFullInfo", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("subscriptionServiceId", subscriptionServiceId));

        /// <summary>
        /// GET with vesselId. The shipments are read from JSON; their ids are what
        /// UpdateShipmentState takes.
        /// </summary>
        public Task<HttpOperationResponse<IList<ShipmentViewModel>>> GetVesselShipmentsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<ShipmentViewModel>>("GetVesselShipments", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselSubscriptionCertificateWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselSubscriptionCertificate", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse<IList<VesselSubscriptionItem>>> GetVesselSubscriptionsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<VesselSubscriptionItem>>("GetVesselSubscriptions", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Both bounds are non-nullable here, unlike GetTargetTrack, so from and to are always in
        /// the query.
        /// </summary>
        public Task<HttpOperationResponse<IList<TrackPoint>>> GetVesselTrackWithHttpMessagesAsync(int vesselId, DateTime fromParameter, DateTime to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<TrackPoint>>("GetVesselTrack", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("from", fromParameter), ("to", to));

        /// <summary>
        /// Returns the subscription in the shape UpdateVesselWeatherSubscription sends.
        /// </summary>
        public Task<HttpOperationResponse<WeatherSubscriptionInfoViewModel>> GetVesselWeatherSubscriptionWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<WeatherSubscriptionInfoViewModel>("GetVesselWeatherSubscription", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// year and week are plain ints and always present in the query.
        /// </summary>
        public Task<HttpOperationResponse<System.IO.Stream>> GetVesselWeeklyNtMReportWithHttpMessagesAsync(int vesselId, int year, int week, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<System.IO.Stream>("GetVesselWeeklyNtMReport", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("year", year), ("week", week));

        /// <summary>
        /// POST with the weather request as JSON. The answer is parsed into WeatherResponse.
        /// </summary>
        public Task<HttpOperationResponse<WeatherResponse>> GetWeatherDataWithHttpMessagesAsync(WeatherRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<WeatherResponse>("GetWeatherData", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// POST with vesselId in the query and the import command as JSON, whose byte array
        /// Json.NET writes as a base64 string. The answer's JSON array gives one RouteImportResult
        /// per entry.
        /// </summary>
        public Task<HttpOperationResponse<IList<RouteImportResult>>> ImportRoutesWithHttpMessagesAsync(int vesselId, RouteImportCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<IList<RouteImportResult>>("ImportRoutes", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// POST with no result. Success is 200 or 204, and the answer is not read.
        /// </summary>
        public Task<HttpOperationResponse> LogDataWithHttpMessagesAsync(LoggingInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("LogData", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// POST with vesselId in the query and the ordering information as JSON. The registration
        /// status is parsed from the answer.
        /// </summary>
        public Task<HttpOperationResponse<OrderRegistrationStatus>> RegisterOrderWithHttpMessagesAsync(int vesselId, OrderingInformation body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<OrderRegistrationStatus>("RegisterOrder", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// POST with the noon report item as JSON; only success or failure is reported.
        /// </summary>
        public Task<HttpOperationResponse> SendNoonReportWithHttpMessagesAsync(int vesselId, NoonReportItemViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SendNoonReport", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// No body and neither a Get nor a Delete prefix, so this is a POST with no content and
        /// both ids in the query.
        /// </summary>
        public Task<HttpOperationResponse> SendOrderReportsToVesselMailWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SendOrderReportsToVesselMail", false, null, customHeaders, cancellationToken, ("vesselId", vesselId), ("orderId", orderId));

        /// <summary>
        /// The bool? body is serialized as JSON true or false. A null body sends no content at all,
        /// because content is attached only when the body is not null.
        /// </summary>
        public Task<HttpOperationResponse> SetFavoriteStateForVesselWithHttpMessagesAsync(int vesselId, bool? body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetFavoriteStateForVessel", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        public Task<HttpOperationResponse> SetNavTvConfigurationForVesselWithHttpMessagesAsync(int vesselId, NavTvConfigurationViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetNavTvConfigurationForVessel", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Six query values plus a bool? body. The query name here is nmNumber, not number as in
        /// GetPaperProductCorrectionFiles.
        /// </summary>
        public Task<HttpOperationResponse> SetPaperCorrectionStateWithHttpMessagesAsync(int vesselId, int paperProductTypeId, string productId, DateTime editionDate, int year, int nmNumber, bool? body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetPaperCorrectionState", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("paperProductTypeId", paperProductTypeId), ("productId", productId), ("editionDate", editionDate), ("year", year), ("nmNumber", nmNumber));

        /// <summary>
        /// POST with routeId in the query and the licensing data as JSON.
        /// </summary>
        public Task<HttpOperationResponse> SetRouteLicensingDataWithHttpMessagesAsync(int routeId, RouteLicensingDataViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetRouteLicensingData", true, body, customHeaders, cancellationToken, ("routeId", routeId));

        public Task<HttpOperationResponse> SetSpeedRangeInfoForVesselWithHttpMessagesAsync(int vesselId, SpeedRangeInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetSpeedRangeInfoForVessel", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// POST with the settings list as a JSON array and no query string.
        /// </summary>
        public Task<HttpOperationResponse> SetUserNotificationSettingsWithHttpMessagesAsync(IList<NotificationServiceInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetUserNotificationSettings", true, body, customHeaders, cancellationToken);

        /// <summary>
        /// The image bytes are serialized as a JSON base64 string, not sent as raw binary.
        /// </summary>
        public Task<HttpOperationResponse> SetVesselImageWithHttpMessagesAsync(int vesselId, byte[] body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetVesselImage", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// POST with the edited items as a JSON array.
        /// </summary>
        public Task<HttpOperationResponse> SetVesselPaperPortfolioWithHttpMessagesAsync(int vesselId, IList<EditedPaperPortfolioItemViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("SetVesselPaperPortfolio", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Both ids go into the query; the picture info travels as JSON.
        /// </summary>
        public Task<HttpOperationResponse> UpdateCrewPictureInfoWithHttpMessagesAsync(int vesselId, int pictureId, VesselCrewPictureInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateCrewPictureInfo", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("pictureId", pictureId));

        /// <summary>
        /// No body and no Get or Delete prefix, so this is a POST with no content. The command
        /// result is parsed from JSON.
        /// </summary>
        public Task<HttpOperationResponse<UpdateNavboxCommandResultViewModel>> UpdateDataOnVesselNavBoxWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<UpdateNavboxCommandResultViewModel>("UpdateDataOnVesselNavBox", false, null, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// Returns the object as stored, parsed from the JSON answer. A 204 answer throws.
        /// </summary>
        public Task<HttpOperationResponse<DataLayerObjectInfoViewModel>> UpdateLayerDataObjectWithHttpMessagesAsync(int objectId, DataLayerObjectInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<DataLayerObjectInfoViewModel>("UpdateLayerDataObject", true, body, customHeaders, cancellationToken, ("objectId", objectId));

        public Task<HttpOperationResponse> UpdateLayerDataObjectPermissionsWithHttpMessagesAsync(int objectId, PermissionsOnDataObject body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateLayerDataObjectPermissions", true, body, customHeaders, cancellationToken, ("objectId", objectId));

        /// <summary>
        /// Typed result, so only a 200 answer is accepted.
        /// </summary>
        public Task<HttpOperationResponse<UpdateOrderStateResultViewModel>> UpdateOrderStateWithHttpMessagesAsync(int vesselId, int orderId, UpdateOrderStateRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<UpdateOrderStateResultViewModel>("UpdateOrderState", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("orderId", orderId));

        /// <summary>
        /// POST with two ids in the query and the state command as JSON.
        /// </summary>
        public Task<HttpOperationResponse> UpdatePassagePlanStateWithHttpMessagesAsync(int vesselId, int passagePlanId, StateUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdatePassagePlanState", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("passagePlanId", passagePlanId));

        /// <summary>
        /// RouteUpdateResult is parsed from the JSON answer; a 204 answer is not accepted.
        /// </summary>
        public Task<HttpOperationResponse<RouteUpdateResult>> UpdateRouteWithHttpMessagesAsync(int routeId, RouteUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<RouteUpdateResult>("UpdateRoute", true, body, customHeaders, cancellationToken, ("routeId", routeId));

        public Task<HttpOperationResponse> UpdateRouteStateWithHttpMessagesAsync(int vesselId, int routeId, StateUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateRouteState", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("routeId", routeId));

        public Task<HttpOperationResponse> UpdateShipmentStateWithHttpMessagesAsync(int vesselId, int shipmentId, StateUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateShipmentState", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("shipmentId", shipmentId));

        /// <summary>
        /// POST with userId in the query and the update request as JSON.
        /// </summary>
        public Task<HttpOperationResponse> UpdateUserWithHttpMessagesAsync(int userId, UpdateUserRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateUser", true, body, customHeaders, cancellationToken, ("userId", userId));

        /// <summary>
        /// An int? body becomes a JSON number; null sends a POST with no content.
        /// </summary>
        public Task<HttpOperationResponse> UpdateVesselDataUpdateMaxSizeWithHttpMessagesAsync(int vesselId, int? body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateVesselDataUpdateMaxSize", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// The string body is sent as a quoted JSON string, and the modification result is read
        /// back as JSON.
        /// </summary>
        public Task<HttpOperationResponse<ModificationResultViewModel>> UpdateVesselOperationalAreaWithHttpMessagesAsync(int vesselId, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync<ModificationResultViewModel>("UpdateVesselOperationalArea", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        /// <summary>
        /// The PO text is sent as a quoted JSON string, and only the status is checked.
        /// </summary>
        public Task<HttpOperationResponse> UpdateVesselOrderPoWithHttpMessagesAsync(int vesselId, int orderId, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateVesselOrderPo", true, body, customHeaders, cancellationToken, ("vesselId", vesselId), ("orderId", orderId));

        /// <summary>
        /// POST with vesselId in the query and the subscription as JSON.
        /// </summary>
        public Task<HttpOperationResponse> UpdateVesselWeatherSubscriptionWithHttpMessagesAsync(int vesselId, WeatherSubscriptionInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
            => SendAsync("UpdateVesselWeatherSubscription", true, body, customHeaders, cancellationToken, ("vesselId", vesselId));

        private void Initialize(Uri baseUri, ServiceClientCredentials credentials)
        {
            // BaseUri is set first. A null baseUri throws ArgumentNullException and leaves the
            // settings and credentials unset.
            BaseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
            // Names come from the models' JsonProperty attributes, other members are written in
            // camel case; dictionary keys are kept as they are. Read-only members, nulls and
            // time zones are handled as in every AutoRest client: left out, left out, UTC.
            SerializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
                Converters = new List<JsonConverter> { new Iso8601TimeSpanConverter(), new StringEnumConverter() }
            };
            // Reading sets no camel-case strategy. JsonProperty names map the models' members, and
            // Json.NET falls back to case-insensitive matching for other names, so camel-case JSON
            // still fills PascalCase members.
            DeserializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = new List<JsonConverter> { new Iso8601TimeSpanConverter(), new StringEnumConverter() }
            };
            // Null credentials are allowed, and every send then skips the signing step.
            Credentials = credentials;
            // Runs last, after BaseUri and both JSON settings exist, so the credentials are handed
            // a client that is already set up.
            Credentials?.InitializeServiceClient(this);
        }

        /// <summary>
        /// Sends an operation that answers with a body: JSON of type T, the raw bytes for a
        /// Stream, the raw bytes and the file name of Content-Disposition for a Tuple of a Stream
        /// and a string. Only 200 is a success. A Stream body stays open until the response is
        /// disposed.
        /// </summary>
        private async Task<HttpOperationResponse<T>> SendAsync<T>(string operation, bool hasBody, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            // Delegates sending to the non-generic SendAsync, which has already thrown for any
            // status other than 200 or 204, so only those two statuses reach this point.
            var sent = await SendAsync(operation, hasBody, body, customHeaders, cancellationToken, query).ConfigureAwait(false);
            // The result shares the request and response objects. Disposing it disposes both,
            // which is also what releases a stream body.
            var result = new HttpOperationResponse<T> { Request = sent.Request, Response = sent.Response };
            // A 204 passed the inner check but carries no body to read, so it is rejected here.
            // The inner call kept neither the request JSON nor the answer text, so the exception
            // gets null request content and empty response text.
            if (sent.Response.StatusCode != HttpStatusCode.OK)
            {
                throw Failure(sent.Request, null, sent.Response, string.Empty);
            }
            // Types are compared exactly: a T that is merely assignable to Stream, or a Tuple with
            // other type arguments, takes the JSON path instead.
            if (typeof(T) == typeof(Stream) || typeof(T) == typeof(Tuple<Stream, string>))
            {
                // The stream is handed to the caller unread and is not disposed here.
                // HttpClient.SendAsync with its default completion option has already buffered the
                // whole body.
                var stream = await sent.Response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                var disposition = sent.Response.Content.Headers.ContentDisposition;
                // FileNameStar, the filename* form, wins over FileName. Trim removes the quotes
                // that FileName keeps from a quoted header value, so filename="route.rtz" yields
                // route.rtz. With no Content-Disposition header, both are null and so is the name.
                result.Body = typeof(T) == typeof(Stream) ? (T)(object)stream
                    : (T)(object)Tuple.Create(stream, (disposition?.FileNameStar ?? disposition?.FileName)?.Trim('"'));
                return result;
            }
            // Every other T, including string, is read as text and parsed as JSON, so a string
            // result needs a JSON string literal.
            var content = await sent.Response.Content.ReadAsStringAsync().ConfigureAwait(false);
            try
            {
                // Uses DeserializationSettings, so ISO dates are read as UTC and enums may arrive
                // as names through StringEnumConverter.
                result.Body = SafeJsonConvert.DeserializeObject<T>(content, DeserializationSettings);
            }
            catch (JsonException exception)
            {
                // The caller never receives result on this path, so the request and response are
                // disposed here. The raw text is kept in the exception.
                result.Dispose();
                throw new SerializationException("Unable to deserialize the response.", content, exception);
            }
            return result;
        }

        /// <summary>
        /// Sends an operation and checks that it succeeded (200 or 204); the answer is not read.
        /// </summary>
        private async Task<HttpOperationResponse> SendAsync(string operation, bool hasBody, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken, params (string Name, object Value)[] query)
        {
            // Examples: DeleteRoute gives DELETE; GetCountries with no body gives GET; GetToken
            // has a body and gives POST; ForgotPassword has neither prefix and gives POST without
            // content. The prefixes are matched case-sensitively by ordinal comparison.
            var method = operation.StartsWith("Delete", StringComparison.Ordinal) ? HttpMethod.Delete
                : operation.StartsWith("Get", StringComparison.Ordinal) && !hasBody ? HttpMethod.Get : HttpMethod.Post;
            // A slash is added only when missing, so base paths ending in svc and svc/ both lead
            // to svc/api/Op, without dropping the last segment or doubling the slash.
            var baseUrl = BaseUri.AbsoluteUri.EndsWith("/") ? BaseUri.AbsoluteUri : BaseUri.AbsoluteUri + "/";
            // Null values are dropped before formatting, so a nullable argument without a value
            // never reaches QueryValue. Names are written as given; only the values are
            // percent-escaped.
            var parameters = query.Where(parameter => parameter.Value != null)
                .Select(parameter => parameter.Name + "=" + Uri.EscapeDataString(QueryValue(parameter.Value))).ToList();
            // With vesselId 5 and to null, the URL ends in api/GetAllTargetsByVessel?vesselId=5.
            // The question mark appears only when at least one value remains.
            var url = baseUrl + "api/" + operation + (parameters.Count > 0 ? "?" + string.Join("&", parameters) : string.Empty);
            var request = new HttpRequestMessage(method, url);
            // customHeaders may be null. Each entry's list of values becomes one header on this
            // request.
            if (customHeaders != null)
            {
                foreach (var header in customHeaders)
                {
                    // Removing first makes the dictionary's values replace, rather than add to,
                    // any values the message already holds for that name. TryAddWithoutValidation
                    // skips format checks on the values.
                    request.Headers.Remove(header.Key);
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            // Stays null when nothing is sent, and is kept so a failure can report the exact JSON
            // that went out.
            string requestContent = null;
            // Both tests are needed: body-less operations pass null, and a body operation given a
            // null body sends no content at all rather than a JSON null.
            if (hasBody && body != null)
            {
                requestContent = SafeJsonConvert.SerializeObject(body, SerializationSettings);
                // StringContent with this media type sets Content-Type to application/json with
                // charset utf-8.
                request.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
            }
            // Content is attached before signing, so credentials that inspect the request see its
            // final body and headers.
            if (Credentials != null)
            {
                // Checked before signing, so a cancelled call does no signing work.
                cancellationToken.ThrowIfCancellationRequested();
                await Credentials.ProcessHttpRequestAsync(request, cancellationToken).ConfigureAwait(false);
            }
            // Checked again because signing may take time; HttpClient.SendAsync also observes the
            // token while the request is in flight.
            cancellationToken.ThrowIfCancellationRequested();
            // Sent through the base class's HttpClient, so the delegating handlers given to the
            // constructor run on this request.
            var response = await HttpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // Every other status, including other 2xx codes such as 201, counts as a failure.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                // The error text is read before Failure disposes the response, because a disposed
                // response can no longer be read.
                var responseContent = response.Content != null ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;
                throw Failure(request, requestContent, response, responseContent);
            }
            // The caller owns the returned request and response and releases them by disposing
            // this result.
            return new HttpOperationResponse { Request = request, Response = response };
        }

        /// <summary>
        /// The exception for an answer that is not a success; it carries the answer's status and
        /// text, and it releases the request and the response.
        /// </summary>
        private static HttpOperationException Failure(HttpRequestMessage request, string requestContent, HttpResponseMessage response, string responseContent)
        {
            // The status is formatted by its enum name, so a 404 gives the message Operation
            // returned an invalid status code 'NotFound'.
            var exception = new HttpOperationException(string.Format("Operation returned an invalid status code '{0}'", response.StatusCode))
            {
                Request = new HttpRequestMessageWrapper(request, requestContent),
                Response = new HttpResponseMessageWrapper(response, responseContent)
            };
            // The wrappers are built from the live messages before this point, so disposing here
            // releases the request and response while the exception stays readable.
            request.Dispose();
            response.Dispose();
            return exception;
        }

        /// <summary>
        /// A query value in invariant culture: a DateTime in UTC as ISO 8601 round-trip, a bool as
        /// true or false, an enum by its member name.
        /// </summary>
        private static string QueryValue(object value)
        {
            // Case order matters: DateTime and bool are matched before IFormattable, so neither
            // reaches the general formatter.
            switch (value)
            {
                case DateTime date:
                    // Local values are shifted to UTC. Utc and Unspecified values keep their clock
                    // time and are only labelled UTC, so the o format always ends in Z, as in
                    // yyyy-MM-ddTHH:mm:ss.fffffffZ.
                    return (date.Kind == DateTimeKind.Local ? date.ToUniversalTime() : DateTime.SpecifyKind(date, DateTimeKind.Utc)).ToString("o", CultureInfo.InvariantCulture);
                case bool flag:
                    // bool.ToString would give True or False with capitals; the query uses
                    // lowercase.
                    return flag ? "true" : "false";
                // Covers the remaining numbers and enums. An int 1234 stays 1234 with no group
                // separator, a double 1.5 keeps its dot in every culture, and an enum prints its
                // member name.
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                // Strings and any other type use their own ToString. A null never reaches here,
                // because null values are filtered out before this is called.
                default:
                    return value.ToString();
            }
        }
    }
}
