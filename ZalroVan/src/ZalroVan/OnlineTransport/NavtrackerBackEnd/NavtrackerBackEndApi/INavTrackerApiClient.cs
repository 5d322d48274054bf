/*
 * Declares the client contract for the NavTracker back end as one asynchronous method per
 * operation. Route and query values come in as typed parameters, an optional request body follows
 * them, and every method ends with the same two optional parameters: extra request headers, each
 * name mapped to a list of values, and a cancellation token. A result typed
 * HttpOperationResponse<T> carries a Body of T, while a plain HttpOperationResponse carries none.
 * File-like results arrive as a Stream, or as a Tuple of a Stream and a string. Because the
 * interface extends IDisposable, whoever holds an implementation disposes it when done with it.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Rest;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    /// <summary>
    /// The operations of the NavTracker back end. Each sends one request and returns the response
    /// with its body read; a status that is not a success throws HttpOperationException. The
    /// NavTrackerApiClientExtensions wrap them.
    /// </summary>
    public interface INavTrackerApiClient : IDisposable
    {
        /// <summary>
        /// The body is a list of NotificationServiceInfoViewModel, the same element type that
        /// GetAvailableNotificationServicesInfo and GetUserNotificationSettings return. This method
        /// returns no body, so a call that does not throw is the only sign that it succeeded.
        /// </summary>
        Task<HttpOperationResponse> AcknowledgeNotificationsWithHttpMessagesAsync(IList<NotificationServiceInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The vessel id is a separate argument and the picture info is the body.
        /// UpdateCrewPictureInfo takes the same body type plus a pictureId, and
        /// DeleteVesselCrewImage takes that pair of ids with no body.
        /// </summary>
        Task<HttpOperationResponse> AddCrewPictureInfoWithHttpMessagesAsync(int vesselId, VesselCrewPictureInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The body is a list of TrackLegInfoWithDummyPointsViewModel sent for one vessel id, and
        /// the result has no body.
        /// </summary>
        Task<HttpOperationResponse> AddDummyPointsWithHttpMessagesAsync(int vesselId, IList<TrackLegInfoWithDummyPointsViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The user id is separate from the ChangeUserPasswordParameters body, so a maintainer can
        /// change the body model without touching how the user is addressed.
        /// </summary>
        Task<HttpOperationResponse> ChangeUserPasswordWithHttpMessagesAsync(int userId, ChangeUserPasswordParameters body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The body type and the result Body type are both DataLayerObjectInfoViewModel, so callers
        /// should use the returned Body instead of the object they sent.
        /// </summary>
        Task<HttpOperationResponse<DataLayerObjectInfoViewModel>> CreateLayerDataObjectWithHttpMessagesAsync(int layerId, DataLayerObjectInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The result is int?, so Body can be null even when the call succeeds; check HasValue
        /// before using it as an id.
        /// </summary>
        Task<HttpOperationResponse<int?>> CreateUserWithHttpMessagesAsync(CreateUserRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes only an object id and has no request or result body, like the other Delete methods
        /// in this interface.
        /// </summary>
        Task<HttpOperationResponse> DeleteLayerDataObjectWithHttpMessagesAsync(int objectId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> DeleteRouteWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a user id and returns no body; the same id type is used by UpdateUser,
        /// GetUserDetails and GetTokenForUser.
        /// </summary>
        Task<HttpOperationResponse> DeleteUserWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Needs both the vessel id and the picture id. DeleteVesselImage below takes only the
        /// vessel id.
        /// </summary>
        Task<HttpOperationResponse> DeleteVesselCrewImageWithHttpMessagesAsync(int vesselId, int pictureId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> DeleteVesselImageWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Addresses the user by a name string, not by a numeric id, and returns no body.
        /// </summary>
        Task<HttpOperationResponse> ForgotPasswordWithHttpMessagesAsync(string userName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a single AdditionalNoonReportInfoViewModel for one vessel. Compare
        /// GetVesselNoonReport, which takes a time range and a coordinates format.
        /// </summary>
        Task<HttpOperationResponse<AdditionalNoonReportInfoViewModel>> GetAdditionalNoonReportInfoWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Body is a Tuple whose Item1 is a Stream and whose Item2 is a string, the same shape
        /// GetRouteData returns. The Stream is held through the response, so read it before the
        /// response is disposed.
        /// </summary>
        Task<HttpOperationResponse<Tuple<Stream, string>>> GetAdditionalReportWithHttpMessagesAsync(int vesselId, int reportId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a list of meta info models; GetPassagePlanFullInfo and GetPassagePlanRoute take
        /// a single passagePlanId instead of a vessel id.
        /// </summary>
        Task<HttpOperationResponse<IList<PassagePlanMetaInfoViewModel>>> GetAllPassagePlansByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<RouteMetaInfoViewModel>>> GetAllRoutesByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Has no parameters besides the two trailing ones. GetAllTargetsByVessel narrows the
        /// result by vessel id and an optional time range.
        /// </summary>
        Task<HttpOperationResponse<IList<TargetViewModel>>> GetAllTargetsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// fromParameter and to are nullable, so either end of the range can be left as null when
        /// the call is made.
        /// </summary>
        Task<HttpOperationResponse<IList<TargetViewModel>>> GetAllTargetsByVesselWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Both the vessel id and the order id are needed. The result is a list of
        /// UserBaseViewModel, the same element type GetUsers returns.
        /// </summary>
        Task<HttpOperationResponse<IList<UserBaseViewModel>>> GetApproversForOrderWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<AdditionalReportMetaInfoViewModel>>> GetAvailableAdditionalReportsMetaInfosByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The returned list type is the one that AcknowledgeNotifications,
        /// SetUserNotificationSettings and GetLatestNotifications take as their body.
        /// </summary>
        Task<HttpOperationResponse<IList<NotificationServiceInfoViewModel>>> GetAvailableNotificationServicesInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<ProductSubscriptionServiceShortInfoViewModel>>> GetAvailableProductSubscriptionServicesByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns the list of RouteExportFormatInfoViewModel. GetRouteData takes its format as a
        /// plain string, so a caller has to pass that string by hand.
        /// </summary>
        Task<HttpOperationResponse<IList<RouteExportFormatInfoViewModel>>> GetAvailableRouteExportFormatsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<WeatherElementInfo>>> GetAvailableWeatherDataInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns no body and takes no arguments, so a call that completes without an exception is
        /// its whole answer.
        /// </summary>
        Task<HttpOperationResponse> GetCheckConnectionWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<CountryInformationViewModel>>> GetCountriesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// isMiniLogoRequested is a nullable bool, so a caller can leave it null. The result is a
        /// raw Stream, which the caller reads and then disposes together with the response.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetCustomerLogoWithHttpMessagesAsync(int customerId, bool? isMiniLogoRequested, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<CustomerViewModel>>> GetCustomersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<DataLayerInfoViewModel>>> GetDataLayersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Body is bool?, so a successful response can still hold null. SetFavoriteStateForVessel
        /// takes the same nullable type as its body.
        /// </summary>
        Task<HttpOperationResponse<bool?>> GetFavoriteStateForVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns plain vessel ids as IList&lt;int&gt;. GetFavoriteStateForVessel answers the same
        /// question for one vessel at a time.
        /// </summary>
        Task<HttpOperationResponse<IList<int>>> GetFavoriteVesselIdsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Both filters are optional by type: customerId is int? and vesselStatus is a string that
        /// may be null.
        /// </summary>
        Task<HttpOperationResponse<IList<VesselBaseDataViewModel>>> GetFleetWithHttpMessagesAsync(int? customerId, string vesselStatus, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The fleet report methods from here to GetFleetUpdateStatusReport take a required int
        /// customerId, unlike GetFleet, where the customer is optional.
        /// </summary>
        Task<HttpOperationResponse<FleetAdpAenpReportViewModel>> GetFleetAdpAenpReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<FleetCostReportViewModel>> GetFleetCostReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The range is nullable at both ends here and in GetHistoricSpeedDistributionReport, which
        /// takes a vessel id instead of a customer id.
        /// </summary>
        Task<HttpOperationResponse<FleetHistoricSpeedDistributionReportViewModel>> GetFleetHistoricSpeedDistributionReportWithHttpMessagesAsync(int customerId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// reportDate is nullable, while coordinatesFormat is a free string; GetVesselNoonReport
        /// and GetVesselPositionReport take the same kind of string.
        /// </summary>
        Task<HttpOperationResponse<FleetNoonReportViewModel>> GetFleetNoonReportWithHttpMessagesAsync(int customerId, DateTime? reportDate, string coordinatesFormat, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike the other fleet reports, this one returns a Stream and not a typed model.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetFleetStatusReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<FleetSubscriptionsAndProductsReportViewModel>> GetFleetSubscriptionsAndProductsReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<FleetUpdateStatusReportViewModel>> GetFleetUpdateStatusReportWithHttpMessagesAsync(int customerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<HistoricSpeedDistributionReportViewModel>> GetHistoricSpeedDistributionReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Spells the type as System.IO.Stream, which is the same type as Stream given the
        /// System.IO using; both forms appear in this interface.
        /// </summary>
        Task<HttpOperationResponse<System.IO.Stream>> GetInvoiceReportWithHttpMessagesAsync(int vesselId, int invoiceId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes both a nullable start time and a body list of NotificationServiceInfoViewModel in
        /// one call, and returns a single LatestNotificationsViewModel.
        /// </summary>
        Task<HttpOperationResponse<LatestNotificationsViewModel>> GetLatestNotificationsWithHttpMessagesAsync(DateTime? fromParameter, IList<NotificationServiceInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The vessels to ask about travel in the LatestPositionsForVesselsRequest body rather than
        /// as a list argument.
        /// </summary>
        Task<HttpOperationResponse<IList<VesselLatestPositionViewModel>>> GetLatestPositionsForVesselsWithHttpMessagesAsync(LatestPositionsForVesselsRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<DataLayerObjectInfoViewModel>> GetLayerDataObjectWithHttpMessagesAsync(int objectId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns PermissionsOnDataObject, the same type UpdateLayerDataObjectPermissions takes as
        /// its body, so a read, edit and write cycle uses one model.
        /// </summary>
        Task<HttpOperationResponse<PermissionsOnDataObject>> GetLayerDataObjectPermissionsWithHttpMessagesAsync(int objectId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a layer id and returns a list of objects, while GetLayerDataObject takes an object
        /// id and returns one object.
        /// </summary>
        Task<HttpOperationResponse<IList<DataLayerObjectInfoViewModel>>> GetLayerDataObjectsWithHttpMessagesAsync(int layerId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<NotificationServicesAdditionalInfoViewModel>> GetNotificationServicesAdditionalInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Needs the vessel id together with the order id. GetOrdersInformationForVessel gives the
        /// short models that list the orders of one vessel.
        /// </summary>
        Task<HttpOperationResponse<OrderInformationFullViewModel>> GetOrderFullInformationWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<OrderInformationShortViewModel>>> GetOrdersInformationForVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Addresses one correction file by vessel id, paper product type id, product id string,
        /// required edition date, year and number; every one of these is required.
        /// </summary>
        Task<HttpOperationResponse<IList<PaperProductCorrectionFileViewModel>>> GetPaperProductCorrectionFilesWithHttpMessagesAsync(int vesselId, int paperProductTypeId, string productId, DateTime editionDate, int year, int number, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Like GetPaperProductCorrectionFiles without year and number, so the result is a list per
        /// product edition rather than per correction.
        /// </summary>
        Task<HttpOperationResponse<IList<CorrectionInfoViewModel>>> GetPaperProductCorrectionsWithHttpMessagesAsync(int vesselId, int paperProductTypeId, string productId, DateTime editionDate, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// isNotAppliedOnly is optional, and the body is a list of nullable ints, so individual
        /// entries in that list may be null.
        /// </summary>
        Task<HttpOperationResponse<IList<PaperProductWithCorrectionsViewModel>>> GetPaperProductCorrectionsForVesselWithHttpMessagesAsync(int vesselId, bool? isNotAppliedOnly, IList<int?> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<PassagePlanFullInfoViewModel>> GetPassagePlanFullInfoWithHttpMessagesAsync(int passagePlanId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns RouteFullInfoViewModel, the same type GetRouteFullInfo and
        /// GetSpecificRouteByVessel return, so one route model serves all three.
        /// </summary>
        Task<HttpOperationResponse<RouteFullInfoViewModel>> GetPassagePlanRouteWithHttpMessagesAsync(int passagePlanId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns the permissions as plain strings, not as a typed model.
        /// </summary>
        Task<HttpOperationResponse<IList<string>>> GetPermissionsOnVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Identifies the file by a string fileId, not by an int. GetPortDatabaseUpdates takes the
        /// same kind of id.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetPortDatabaseFileWithHttpMessagesAsync(string fileId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<PortsDatabaseUpdatesInfoViewModel>> GetPortDatabaseUpdatesWithHttpMessagesAsync(string fileId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<ProductCategoriesAvailableForOrderingViewModel>> GetProductCategoriesAvailableForOrderingWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// vesselId is nullable here, unlike most vessel calls, and the request details travel in
        /// the GetProductsRequestBase body.
        /// </summary>
        Task<HttpOperationResponse<ProductsResultViewModel>> GetProductsWithHttpMessagesAsync(int? vesselId, GetProductsRequestBase body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes only a body and returns a Stream, so the report comes back as raw data for the
        /// caller to read.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetQuotationReportWithHttpMessagesAsync(GetQuotationReportRequestBase body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<QuotationToolInformationViewModel>> GetQuotationToolInformationWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The format is a free string, and the Body pairs a Stream with a string in a Tuple, just
        /// as GetAdditionalReport does.
        /// </summary>
        Task<HttpOperationResponse<Tuple<Stream, string>>> GetRouteDataWithHttpMessagesAsync(int routeId, string format, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<RouteFullInfoViewModel>> GetRouteFullInfoWithHttpMessagesAsync(int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// SetRouteLicensingData takes the same model back as its body but addresses the route only
        /// by routeId, without a vessel id.
        /// </summary>
        Task<HttpOperationResponse<RouteLicensingDataViewModel>> GetRouteLicensingDataWithHttpMessagesAsync(int vesselId, int routeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// passagePlanType is a free string, and so is routeType in GetSpecificRouteByVessel, so no
        /// enum restricts the values passed.
        /// </summary>
        Task<HttpOperationResponse<SpecificPassagePlanRouteInfoViewModel>> GetSpecificPassagePlanRouteInfoByVesselWithHttpMessagesAsync(int vesselId, string passagePlanType, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<RouteFullInfoViewModel>> GetSpecificRouteByVesselWithHttpMessagesAsync(int vesselId, string routeType, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<SpeedRangeInfoViewModel>> GetSpeedRangeInfoByVesselWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Carries the vessels in a SpeedRangeInfoForVesselsRequest body, while
        /// SetSpeedRangeInfoForVessel writes the single-vessel model.
        /// </summary>
        Task<HttpOperationResponse<IList<SpeedRangeInfoViewModel>>> GetSpeedRangeInfosForVesselsWithHttpMessagesAsync(SpeedRangeInfoForVesselsRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Needs the vessel id and an int mmsi, with a nullable range. It returns TrackPoint lists,
        /// as GetVesselTrack does.
        /// </summary>
        Task<HttpOperationResponse<IList<TrackPoint>>> GetTargetTrackWithHttpMessagesAsync(int vesselId, int mmsi, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a TokenRequest body. GetTokenForUser returns the same TokenResponse type but takes
        /// only a user id.
        /// </summary>
        Task<HttpOperationResponse<TokenResponse>> GetTokenWithHttpMessagesAsync(TokenRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<TokenResponse>> GetTokenForUserWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes no arguments besides the two trailing ones and returns a single
        /// TooLongTrackLegInfoResponse.
        /// </summary>
        Task<HttpOperationResponse<TooLongTrackLegInfoResponse>> GetTooLongTracksInfoWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<CustomerPermissionViewModel>>> GetUserCustomerPermissionsWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<UserDetailsViewModel>> GetUserDetailsWithHttpMessagesAsync(int userId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns the same list type that SetUserNotificationSettings takes as its body, so
        /// settings can be read, edited and written back.
        /// </summary>
        Task<HttpOperationResponse<IList<NotificationServiceInfoViewModel>>> GetUserNotificationSettingsWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<FleetPermissionsViewModel>> GetUserPermissionsOnFleetWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns UserBaseViewModel items; GetUserDetails returns the fuller UserDetailsViewModel
        /// for one user id.
        /// </summary>
        Task<HttpOperationResponse<IList<UserBaseViewModel>>> GetUsersWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<VesselAdditionalInfoViewModel>> GetVesselAdditionalInfoWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<AdpKeysInfoViewModel>> GetVesselAdpKeysWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<CostYearViewModel>>> GetVesselCostsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<VesselDetailsViewModel>> GetVesselDetailsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<EcdisViewModel>>> GetVesselEcdisesWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<EditedPaperPortfolioItemViewModel>>> GetVesselEditedPaperPortfolioWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The range is nullable at both ends, and the result is a raw Stream, not a typed model.
        /// </summary>
        Task<HttpOperationResponse<System.IO.Stream>> GetVesselEncUsageReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<Stream>> GetVesselImageWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<InvoiceInfoViewModel>>> GetVesselInvoicesWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// timestamp is a required DateTime here, unlike the nullable range parameters of most
        /// other vessel calls.
        /// </summary>
        Task<HttpOperationResponse<Destination>> GetVesselLatestDestinationWithHttpMessagesAsync(int vesselId, DateTime timestamp, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<System.IO.Stream>> GetVesselLicensedEncReportWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sends a string as its body and gets a Stream back, so both the request and the result
        /// are untyped.
        /// </summary>
        Task<HttpOperationResponse<System.IO.Stream>> GetVesselNavBoxNavSyncReportWithHttpMessagesAsync(int vesselId, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxDetailsViewModel>>> GetVesselNavBoxesWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns one NavSyncNavBoxInfoViewModel for a vessel and an optional range.
        /// GetVesselNavBoxes returns a list of NavBoxDetailsViewModel.
        /// </summary>
        Task<HttpOperationResponse<NavSyncNavBoxInfoViewModel>> GetVesselNavSyncNavBoxInfoWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<NoonReportDataViewModel>> GetVesselNoonReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, string coordinatesFormat, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns the area as a plain string. UpdateVesselOperationalArea takes a string body of
        /// the same kind and returns a ModificationResultViewModel.
        /// </summary>
        Task<HttpOperationResponse<string>> GetVesselOperationalAreaWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<Stream>> GetVesselOrderReportWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<System.IO.Stream>> GetVesselPaperChartTPInForceCorrectionReportWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns PaperPortfolioItemModel items, while SetVesselPaperPortfolio takes
        /// EditedPaperPortfolioItemViewModel, so a read portfolio is not written back unchanged.
        /// </summary>
        Task<HttpOperationResponse<IList<PaperPortfolioItemModel>>> GetVesselPaperPortfolioWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// year and week are nullable ints, so either can be left out. GetVesselWeeklyNtMReport
        /// requires both as ints.
        /// </summary>
        Task<HttpOperationResponse<System.IO.Stream>> GetVesselPaperProductCorrectionReportWithHttpMessagesAsync(int vesselId, int paperProductTypeId, int? year, int? week, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<System.IO.Stream>> GetVesselPaperProductPortfolioReportWithHttpMessagesAsync(int vesselId, int paperProductTypeId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<GroupInfoViewModel>>> GetVesselPortfolioWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Both flags are nullable, and the body is a list of GroupInfoViewModel, the element type
        /// GetVesselPortfolio returns.
        /// </summary>
        Task<HttpOperationResponse<System.IO.Stream>> GetVesselPortfolioReportWithHttpMessagesAsync(int vesselId, bool? isIncludeValid, bool? isIncludeCancelled, IList<GroupInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<System.IO.Stream>> GetVesselPositionReportWithHttpMessagesAsync(int vesselId, DateTime? fromParameter, DateTime? to, string coordinatesFormat, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Needs a subscriptionServiceId, and its two inclusion flags are nullable.
        /// </summary>
        Task<HttpOperationResponse<Stream>> GetVesselProductSubscriptionReportWithHttpMessagesAsync(int vesselId, int subscriptionServiceId, bool? isIncludeActiveItems, bool? isIncludePassiveItems, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<ProductSubscriptionServiceFullInfoViewModel>> GetVesselProductSubscriptionServiceFullInfoWithHttpMessagesAsync(int vesselId, int subscriptionServiceId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<ShipmentViewModel>>> GetVesselShipmentsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<System.IO.Stream>> GetVesselSubscriptionCertificateWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<VesselSubscriptionItem>>> GetVesselSubscriptionsWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike the other range methods, fromParameter and to are both required DateTime values
        /// here, so the caller must always give both ends.
        /// </summary>
        Task<HttpOperationResponse<IList<TrackPoint>>> GetVesselTrackWithHttpMessagesAsync(int vesselId, DateTime fromParameter, DateTime to, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<WeatherSubscriptionInfoViewModel>> GetVesselWeatherSubscriptionWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<System.IO.Stream>> GetVesselWeeklyNtMReportWithHttpMessagesAsync(int vesselId, int year, int week, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The request travels entirely in the WeatherRequest body, and there is no vessel id
        /// argument.
        /// </summary>
        Task<HttpOperationResponse<WeatherResponse>> GetWeatherDataWithHttpMessagesAsync(WeatherRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns one RouteImportResult per list entry as the back end reports them, and takes a
        /// RouteImportCommand body for one vessel.
        /// </summary>
        Task<HttpOperationResponse<IList<RouteImportResult>>> ImportRoutesWithHttpMessagesAsync(int vesselId, RouteImportCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes a LoggingInfoViewModel body and returns no body.
        /// </summary>
        Task<HttpOperationResponse> LogDataWithHttpMessagesAsync(LoggingInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns an OrderRegistrationStatus body, so a call that does not throw still needs that
        /// status read to know the order's outcome.
        /// </summary>
        Task<HttpOperationResponse<OrderRegistrationStatus>> RegisterOrderWithHttpMessagesAsync(int vesselId, OrderingInformation body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SendNoonReportWithHttpMessagesAsync(int vesselId, NoonReportItemViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SendOrderReportsToVesselMailWithHttpMessagesAsync(int vesselId, int orderId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The body is a bool?, which is the same nullable type GetFavoriteStateForVessel returns.
        /// </summary>
        Task<HttpOperationResponse> SetFavoriteStateForVesselWithHttpMessagesAsync(int vesselId, bool? body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SetNavTvConfigurationForVesselWithHttpMessagesAsync(int vesselId, NavTvConfigurationViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Addresses one correction by the same key as GetPaperProductCorrectionFiles, with
        /// nmNumber in place of number, and sends a nullable bool as its body.
        /// </summary>
        Task<HttpOperationResponse> SetPaperCorrectionStateWithHttpMessagesAsync(int vesselId, int paperProductTypeId, string productId, DateTime editionDate, int year, int nmNumber, bool? body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SetRouteLicensingDataWithHttpMessagesAsync(int routeId, RouteLicensingDataViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SetSpeedRangeInfoForVesselWithHttpMessagesAsync(int vesselId, SpeedRangeInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SetUserNotificationSettingsWithHttpMessagesAsync(IList<NotificationServiceInfoViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sends the image as a byte array body. GetVesselImage returns it as a Stream instead.
        /// </summary>
        Task<HttpOperationResponse> SetVesselImageWithHttpMessagesAsync(int vesselId, byte[] body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> SetVesselPaperPortfolioWithHttpMessagesAsync(int vesselId, IList<EditedPaperPortfolioItemViewModel> body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> UpdateCrewPictureInfoWithHttpMessagesAsync(int vesselId, int pictureId, VesselCrewPictureInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes only a vessel id and returns an UpdateNavboxCommandResultViewModel body.
        /// </summary>
        Task<HttpOperationResponse<UpdateNavboxCommandResultViewModel>> UpdateDataOnVesselNavBoxWithHttpMessagesAsync(int vesselId, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<DataLayerObjectInfoViewModel>> UpdateLayerDataObjectWithHttpMessagesAsync(int objectId, DataLayerObjectInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> UpdateLayerDataObjectPermissionsWithHttpMessagesAsync(int objectId, PermissionsOnDataObject body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Returns a typed result, while UpdatePassagePlanState, UpdateRouteState and
        /// UpdateShipmentState take a StateUpdateCommand body and return no body.
        /// </summary>
        Task<HttpOperationResponse<UpdateOrderStateResultViewModel>> UpdateOrderStateWithHttpMessagesAsync(int vesselId, int orderId, UpdateOrderStateRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> UpdatePassagePlanStateWithHttpMessagesAsync(int vesselId, int passagePlanId, StateUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Addresses the route by id only and returns a RouteUpdateResult body. UpdateRouteState
        /// also needs the vessel id.
        /// </summary>
        Task<HttpOperationResponse<RouteUpdateResult>> UpdateRouteWithHttpMessagesAsync(int routeId, RouteUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> UpdateRouteStateWithHttpMessagesAsync(int vesselId, int routeId, StateUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> UpdateShipmentStateWithHttpMessagesAsync(int vesselId, int shipmentId, StateUpdateCommand body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse> UpdateUserWithHttpMessagesAsync(int userId, UpdateUserRequest body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The body is an int?, so null can be sent as the size.
        /// </summary>
        Task<HttpOperationResponse> UpdateVesselDataUpdateMaxSizeWithHttpMessagesAsync(int vesselId, int? body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<ModificationResultViewModel>> UpdateVesselOperationalAreaWithHttpMessagesAsync(int vesselId, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sends the value as a plain string body for one order of one vessel, and returns no body.
        /// </summary>
        Task<HttpOperationResponse> UpdateVesselOrderPoWithHttpMessagesAsync(int vesselId, int orderId, string body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the same WeatherSubscriptionInfoViewModel that GetVesselWeatherSubscription
        /// returns, so a subscription can be read, edited and written back.
        /// </summary>
        Task<HttpOperationResponse> UpdateVesselWeatherSubscriptionWithHttpMessagesAsync(int vesselId, WeatherSubscriptionInfoViewModel body, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
