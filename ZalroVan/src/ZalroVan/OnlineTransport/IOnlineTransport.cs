/*
 * Declares the internal contract that the rest of the application uses to reach a remote back end,
 * judging by the namespaces it imports. A session is opened with Initialize, using a user name and
 * password, or with Impersonate, using only a user id. Both return an initialization result, and
 * Uninitialize ends the session. No other member takes credentials, so any session state must live
 * in the implementing object between calls. All other members are synchronous request methods
 * grouped by area: users, weather, tracks, routes, passage plans, vessel data, reports, paper
 * portfolio, orders, quotations, notifications, customers, port database and logging. They return
 * view models, raw byte arrays for file payloads, or bool or enum outcomes, with out strings for
 * messages and file names.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System;
using System.Collections.Generic;

namespace ZalroVan.OnlineTransport
{
    /// <summary>
    /// Internal, so only this assembly can see or implement it; code written against it can work
    /// with any implementation, such as a test double.
    /// </summary>
    internal interface IOnlineTransport
    {
        /// <summary>
        /// Returns a result object, not a bool, so a failed login can carry more than success or
        /// failure.
        /// </summary>
        OnlineTransportInitializationResult Initialize(string userName, string password);
        /// <summary>
        /// Takes no password, only the target user's id.
        /// </summary>
        OnlineTransportInitializationResult Impersonate(int userId);
        /// <summary>
        /// Returns void, so a caller gets no sign of whether ending the session worked.
        /// </summary>
        void Uninitialize();

        /// <summary>
        /// userId is nullable; what a null id selects depends on the implementation.
        /// </summary>
        UserDetailsViewModel GetUserDetails(int? userId);
        IList<UserBaseViewModel> GetUsers();
        bool ChangeMyPassword(string oldPassword, string newPassword);
        bool ForgotPassword(string userName);
        bool DeleteUser(int userId);
        bool UpdateUser(int userId, UpdateUserRequest request);
        /// <summary>
        /// The nullable int return lets a failure come back as null while errorMessage carries the
        /// reason; callers should check both.
        /// </summary>
        int? CreateUser(CreateUserRequest request, out string errorMessage);

        List<WeatherElementInfo> GetAvailableWeatherDataInfo();
        /// <summary>
        /// dates is an array, so one call can ask for several time steps of one element type; the
        /// non-gridded variant below has the same shape.
        /// </summary>
        List<GriddedWeatherElement> GetGriddedWeatherData(WeatherElementType type, DateTime[] dates);
        List<NonGriddedWeatherElement> GetNonGriddedWeatherData(WeatherElementType type, DateTime[] dates);

        TooLongTrackLegInfoResponse GetTooLongLegsInfo();
        /// <summary>
        /// Reports success as a bool, and message is filled through the out parameter either way,
        /// for display or logging.
        /// </summary>
        bool AddVesselTrackDummyPoints(int vesselId, TrackLegInfoWithDummyPointsViewModel[] dummyPointsViewModels, out string message);

        IList<VesselLatestPositionViewModel> GetLatestPositionsForVessels(int[] vesselIds);
        IList<TrackPoint> GetVesselTrack(int vesselId, DateTime from, DateTime to);
        Destination GetVesselLatestDestination(int vesselId, DateTime timestamp);

        IList<RouteMetaInfoViewModel> GetRoutes(int vesselId);
        RouteFullInfoViewModel GetRouteFullInfo(int routeId);
        IList<RouteExportFormatInfoViewModel> GetAvailableRouteExportFormats();
        RouteFullInfoViewModel GetVesselActiveRouteFullInfo(int vesselId);
        bool ActivateRouteForVessel(int vesselId, int routeId);
        bool DeactivateRouteForVessel(int vesselId, int routeId);
        /// <summary>
        /// The two GetRouteExportData overloads differ: this one returns the file name through an
        /// out parameter, and the next one takes the export format as a free string.
        /// </summary>
        byte[] GetRouteExportData(int routeId, out string fileName);
        byte[] GetRouteExportData(int routeId, string format);
        /// <summary>
        /// Passes the file name alongside the raw bytes; UpdateRoute below takes the same pair for
        /// one existing route.
        /// </summary>
        RoutesModificationResult ImportRoutes(int vesselId, string fileName, byte[] data);
        RoutesModificationResult UpdateRoute(int routeId, string fileName, byte[] routeData);
        bool DeleteRoute(int routeId);

        RouteLicensingDataViewModel GetRouteLicensingData(int vesselId, int routeId);
        bool SetRouteLicensingData(RouteLicensingDataViewModel routeLicensingDataViewModel);

        IList<PassagePlanMetaInfoViewModel> GetPassagePlans(int vesselId);
        PassagePlanFullInfoViewModel GetPassagePlanFullInfo(int passagePlanId);
        RouteFullInfoViewModel GetPassagePlanRouteFullInfo(int passagePlanId);
        SpecificPassagePlanRouteInfoViewModel GetVesselActivePassagePlanRouteInfo(int vesselId);
        bool ActivatePassagePlanForVessel(int vesselId, int passagePlanId);
        bool DeactivatePassagePlanForVessel(int vesselId, int passagePlanId);

        IList<SpeedRangeInfoViewModel> GetSpeedRangeInfosForVessels(int[] vesselIds);
        SpeedRangeInfoViewModel GetSpeedRangeInfoByVessel(int vesselId);
        bool SetSpeedRangeInfoForVessel(SpeedRangeInfoViewModel speedRangeInfo);

        byte[] GetVesselImage(int vesselId);
        bool SetVesselImage(int vesselId, byte[] imageBytes);
        VesselAdditionalInfoViewModel GetVesselAdditionalInfo(int vesselId);
        /// <summary>
        /// pictureId is nullable; uri and title describe the picture.
        /// </summary>
        bool SetVesselCrewImage(int vesselId, int? pictureId, string uri, string title);
        bool DeleteVesselCrewImage(int vesselId, int pictureId);
        bool SetVesselNavTvConfiguration(int vesselId, NavTvConfigurationViewModel navTvConfiguration);
        VesselDetailsViewModel GetVesselDetails(int vesselId);
        IList<VesselSubscriptionItem> GetVesselSubscriptions(int vesselId);
        string GetVesselOperationalArea(int vesselId);
        /// <summary>
        /// Unlike most setters here, returns a modification result view model rather than a bool.
        /// </summary>
        ModificationResultViewModel SetVesselOperationalArea(int vesselId, string opArea);
        IList<EcdisViewModel> GetVesselEcdises(int vesselId);
        AdpKeysInfoViewModel GetVesselAdpKeysInfo(int vesselId);
        IList<InvoiceInfoViewModel> GetVesselInvoices(int vesselId);

        IList<AdditionalReportMetaInfoViewModel> GetReportFileShortInfos(int vesselId);
        /// <summary>
        /// The out fileName pairs with the returned bytes, so the caller can save the report under
        /// the name the back end gives.
        /// </summary>
        byte[] GetReportFileDataByVessel(int vesselId, int reportId, out string fileName);
        byte[] GetInvoiceReportDataByVessel(int vesselId, int invoiceId);
        HistoricSpeedDistributionReportViewModel GetHistoricSpeedDistributionReportData(int vesselId, DateTime from, DateTime to);
        /// <summary>
        /// The coordinate format is chosen per call by the caller, not fixed by the back end; the
        /// fleet noon report and position report take the same enum.
        /// </summary>
        NoonReportDataViewModel GetNoonReportData(int vesselId, DateTime from, DateTime to, CoordinatesFormatsEnum coordinatesFormat);
        AdditionalNoonReportInfoViewModel GetAdditionalNoonReportInfo(int vesselId);

        bool SendNoonReport(int vesselId, NoonReportItemViewModel noonReportItem);
        FleetHistoricSpeedDistributionReportViewModel GetFleetOperationalReport(int customerId, DateTime periodStart, DateTime periodEnd);
        FleetNoonReportViewModel GetFleetNoonReport(int customerId, DateTime reportDate, CoordinatesFormatsEnum coordinatesFormat);
        IList<CostYearViewModel> GetVesselCosts(int vesselId);
        byte[] GetVesselEncUsageReport(int vesselId, DateTime from, DateTime to);
        byte[] GetVesselPositionReport(int vesselId, DateTime from, DateTime to, CoordinatesFormatsEnum coordinatesFormat);
        byte[] GetVesselLicensedEncReport(int vesselId);
        byte[] GetFleetStatusReport(int customerId);
        byte[] GetVesselSubscriptionCertificate(int vesselId);
        FleetUpdateStatusReportViewModel GetFleetUpdateStatusReport(int customerId);
        FleetSubscriptionsAndProductsReportViewModel GetFleetSubscriptionsAndProductsReport(int customerId);
        FleetAdpAenpReportViewModel GetFleetAdpAenpReport(int customerId);
        FleetCostReportViewModel GetFleetCostReport(int customerId);
        IList<TargetViewModel> GetAllTargetsByVessel(int vesselId, DateTime from, DateTime to);
        IList<TrackPoint> GetTargetTrack(int vesselId, int mmsi, DateTime from, DateTime to);
        IList<TargetViewModel> GetAllTargets();
        IList<DataLayerInfoViewModel> GetDataLayers();
        IList<DataLayerObjectInfoViewModel> GetAllObjects();
        DataLayerObjectInfoViewModel GetDataObject(int objectId);
        /// <summary>
        /// The out id returns the object's identifier once saved, so a caller can track an object
        /// that had no id before.
        /// </summary>
        bool UpdateDataObject(DataLayerObjectInfoViewModel dataObject, out int id);
        bool DeleteDataObject(int objectId);
        PermissionsOnDataObject GetDataObjectPermissions(int objectId);
        bool UpdateDataObjectPermissions(int objectId, PermissionsOnDataObject permissions);
        bool GetFavoriteStateForVessel(int vesselId);
        List<int> GetFavoriteVesselIds();
        bool SetFavoriteStateForVessel(int vesselId, bool isFavorite);
        IList<NotificationServiceInfoViewModel> GetUserNotificationSettings();
        bool SetUserNotificationSettings(IList<NotificationServiceInfoViewModel> settings);
        /// <summary>
        /// Both filters are nullable, so either can be left out.
        /// </summary>
        IList<VesselBaseDataViewModel> GetFleet(int? customerId, VesselStatusEnum? status);
        FleetPermissionsViewModel GetUserPermissionsOnFleet();
        IList<string> GetPermissionsOnVessel(int vesselId);
        IList<CustomerPermissionViewModel> GetUserCustomerPermissions(int userId);
        NavSyncNavBoxInfoViewModel GetVesselNavSyncNavBoxInfo(int vesselId, DateTime from, DateTime to);
        bool SetVesselDataUpdateMaxSize(int vesselId, int updateMaxSize);
        UpdateNavboxCommandResultViewModel UpdateDataOnVesselNavBox(int vesselId);
        WeatherSubscriptionInfoViewModel GetVesselWeatherSubscription(int vesselId);
        bool SetVesselWeatherSubscription(int vesselId, WeatherSubscriptionInfoViewModel info);
        /// <summary>
        /// Takes a report URL string together with the vessel id and returns the report bytes.
        /// </summary>
        byte[] GetVesselNavSyncNavBoxReport(int vesselId, string reportUrl);
        IList<ProductSubscriptionServiceShortInfoViewModel> GetAvailableProductSubscriptionServicesByVessel(int vesselId);
        ProductSubscriptionServiceFullInfoViewModel GetVesselProductSubscriptionServiceFullInfo(int vesselId, int subscriptionServiceId);
        /// <summary>
        /// The two bool flags pick whether active items, passive items, both or neither go into the
        /// report.
        /// </summary>
        byte[] GetVesselProductSubscriptionReport(int vesselId, int subscriptionId, bool isIncludeActiveItems, bool isIncludePassiveItems);
        byte[] GetVesselPortfolioReport(int vesselId, List<GroupInfoViewModel> groups, bool isIncludeValid, bool isIncludeCancelled);
        byte[] GetVesselPaperProductPortfolioReport(int vesselId, PaperProductTypeEnum productType);
        /// <summary>
        /// year and week default to null, so callers may leave them out.
        /// </summary>
        byte[] GetVesselPaperProductCorrectionReport(int vesselId, PaperProductTypeEnum productType, int? year = null, int? week = null);
        byte[] GetVesselPaperChartTPInForceCorrectionReport(int vesselId);
        /// <summary>
        /// Unlike the correction report above, year and week are required here.
        /// </summary>
        byte[] GetVesselWeeklyNtMReport(int vesselId, int year, int week);
        IList<GroupInfoViewModel> GetVesselPortfolio(int vesselId);
        IList<PaperPortfolioItemModel> GetVesselPaperPortfolio(int vesselId);
        IList<EditedPaperPortfolioItemViewModel> GetVesselEditedPaperPortfolio(int vesselId);
        bool SetVesselPaperPortfolio(int vesselId, List<EditedPaperPortfolioItemViewModel> portfolio);
        IList<CorrectionInfoViewModel> GetPaperProductCorrections(int vesselId, PaperProductTypeEnum productType, string productId, DateTime editionDate);
        IList<PaperProductWithCorrectionsViewModel> GetPaperProductCorrectionsForVessel(int vesselId, PaperProductTypeEnum productType, bool isNotAppliedOnly);
        IList<PaperProductCorrectionFileViewModel> GetPaperProductCorrectionFiles(int vesselId, PaperProductTypeEnum productType, string productId, DateTime editionDate, int year, int nmNumber);
        /// <summary>
        /// A paper correction is keyed by product type, product id, edition date, year and notice
        /// number together; the same key appears in GetPaperProductCorrectionFiles.
        /// </summary>
        bool SetPaperCorrectionState(int vesselId, PaperProductTypeEnum productType, string productId, DateTime editionDate, int year, int nmNumber, bool isApplied);
        ProductCategoriesAvailableForOrderingViewModel GetProductCategoriesAvailableForOrdering(int vesselId);
        List<OrderInformationShortViewModel> GetOrdersInformationForVessel(int vesselId);
        OrderInformationFullViewModel GetOrderFullInformation(int vesselId, int orderId);
        byte[] GetVesselOrderReport(int vesselId, int orderId);
        bool SetVesselOrderPo(int vesselId, int orderId, string po);
        /// <summary>
        /// vesselId is nullable here but required in the other product and quotation lookups.
        /// </summary>
        ProductsResultViewModel GetProductsForRoutes(int? vesselId, ProductsForRoutesRequest request);
        ProductsResultViewModel GetRouteQuotation(int routeId);
        ProductsResultViewModel GetProductsFromBasketContent(int vesselId, string basketContent);
        ProductsResultViewModel GetProductsForPolygons(int vesselId, string[] polygons, GroupInfoViewModel[] groups);
        ProductsResultViewModel GetQuotationForProducts(int vesselId, List<ProductKeyViewModel> keys);
        IList<UserBaseViewModel> GetApproversForOrder(int vesselId, int orderId);
        /// <summary>
        /// Returns a registration status type, not a bool.
        /// </summary>
        OrderRegistrationStatus RegisterOrder(int vesselId, OrderingInformation orderingInfo);
        /// <summary>
        /// ApproveOrder returns a modification result enum while RejectOrder returns a bool; both
        /// give a message through an out parameter.
        /// </summary>
        ModificationResultEnum ApproveOrder(int vesselId, int orderId, out string message);
        bool RejectOrder(int vesselId, int orderId, out string message);
        bool SendOrderReportsToVesselMail(int vesselId, int orderId);
        IList<CountryInformationViewModel> GetCountries();
        QuotationToolInformationViewModel GetQuotationToolInformation();
        GetRoutesQuotationResultViewModel GetQuotationForRouteFiles(QuotationParametersForRoutesViewModel parameters);
        GetQuotationResultViewModel GetQuotationForBasketFile(QuotationParametersForBasketFileViewModel parameters);
        GetQuotationResultViewModel GetQuotationForCsvFile(QuotationParametersForCsvFileViewModel parameters);
        /// <summary>
        /// Takes a base request type, so one method serves the several quotation report kinds.
        /// </summary>
        byte[] GetQuotationReport(QuotationReportBaseRequest baseRequest);
        IList<ShipmentViewModel> GetVesselShipments(int vesselId);

        bool MarkShipmentAsOnBoard(int vesselId, int shipmentId);

        IList<NotificationServiceInfoViewModel> GetAvailableNotificationServicesInfo();
        NotificationServicesAdditionalInfoViewModel GetNotificationServicesAdditionalInfo();
        /// <summary>
        /// The from timestamp and the service list together narrow which notifications come back.
        /// </summary>
        LatestNotificationsViewModel GetLatestNotifications(DateTime from, IList<NotificationServiceInfoViewModel> services);
        /// <summary>
        /// Takes notification service info models, the same type used for settings and service
        /// lists.
        /// </summary>
        bool AcknowledgeNotifications(IList<NotificationServiceInfoViewModel> notifications);

        IList<CustomerViewModel> GetCustomers();
        byte[] GetCustomerLogo(int customerId);

        PortsDatabaseUpdatesInfoViewModel GetPortDatabaseUpdates(string fileId);
        /// <summary>
        /// The port database is addressed by a string file id, the same key that
        /// GetPortDatabaseUpdates takes.
        /// </summary>
        byte[] GetPortsDatabaseFile(string fileId);

        /// <summary>
        /// Returns void, so a caller cannot tell whether the log data reached the back end.
        /// </summary>
        void LogData(LoggingInfoViewModel loggingInfo);
    }

    /// <summary>
    /// Success is the first member and so the zero value: a field of this type that is never
    /// assigned reads as Success.
    /// </summary>
    internal enum OnlineTransportInitializationResultEnum
    {
        Success,
        Unauthorized,
        Forbidden,
        BadRequest,
        UnknownError
    }
}
