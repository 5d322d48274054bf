#pragma warning disable 1591

namespace ZalroVan.PortalService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PortalClient : System.ServiceModel.ClientBase<IPortal>, IPortal {
        
        public PortalClient() {
        }
        
        public PortalClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PortalClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PortalClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PortalClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Route GetPassagePlanRoute(int passagePlanId) {
            return base.Channel.GetPassagePlanRoute(passagePlanId);
        }
        
        public System.Threading.Tasks.Task<Route> GetPassagePlanRouteAsync(int passagePlanId) {
            return base.Channel.GetPassagePlanRouteAsync(passagePlanId);
        }
        
        public PassagePlanDetails GetPassagePlanDetails(int passagePlanId) {
            return base.Channel.GetPassagePlanDetails(passagePlanId);
        }
        
        public System.Threading.Tasks.Task<PassagePlanDetails> GetPassagePlanDetailsAsync(int passagePlanId) {
            return base.Channel.GetPassagePlanDetailsAsync(passagePlanId);
        }
        
        public RouteExportFormatInfo[] GetAvailableRouteExportFormats() {
            return base.Channel.GetAvailableRouteExportFormats();
        }
        
        public System.Threading.Tasks.Task<RouteExportFormatInfo[]> GetAvailableRouteExportFormatsAsync() {
            return base.Channel.GetAvailableRouteExportFormatsAsync();
        }
        
        public SetActivePassagePlanResult SetActivePassagePlan(int vesselId, System.Nullable<int> id) {
            return base.Channel.SetActivePassagePlan(vesselId, id);
        }
        
        public System.Threading.Tasks.Task<SetActivePassagePlanResult> SetActivePassagePlanAsync(int vesselId, System.Nullable<int> id) {
            return base.Channel.SetActivePassagePlanAsync(vesselId, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserObjectCategoriesResponse IPortal.GetUserObjectCategories(GetUserObjectCategoriesRequest request) {
            return base.Channel.GetUserObjectCategories(request);
        }
        
        public int GetUserObjectCategories(out UserObjectCategory[] categories, out uint topLevelPermissions) {
            GetUserObjectCategoriesRequest inValue = new GetUserObjectCategoriesRequest();
            GetUserObjectCategoriesResponse retVal = ((IPortal)(this)).GetUserObjectCategories(inValue);
            categories = retVal.categories;
            topLevelPermissions = retVal.topLevelPermissions;
            return retVal.GetUserObjectCategoriesResult;
        }
        
        public System.Threading.Tasks.Task<GetUserObjectCategoriesResponse> GetUserObjectCategoriesAsync(GetUserObjectCategoriesRequest request) {
            return base.Channel.GetUserObjectCategoriesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserObjectsResponse IPortal.GetUserObjects(GetUserObjectsRequest request) {
            return base.Channel.GetUserObjects(request);
        }
        
        public int GetUserObjects(out UserObject[] userObjects) {
            GetUserObjectsRequest inValue = new GetUserObjectsRequest();
            GetUserObjectsResponse retVal = ((IPortal)(this)).GetUserObjects(inValue);
            userObjects = retVal.userObjects;
            return retVal.GetUserObjectsResult;
        }
        
        public System.Threading.Tasks.Task<GetUserObjectsResponse> GetUserObjectsAsync(GetUserObjectsRequest request) {
            return base.Channel.GetUserObjectsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserObjectResponse IPortal.GetUserObject(GetUserObjectRequest request) {
            return base.Channel.GetUserObject(request);
        }
        
        public int GetUserObject(int userObjectId, out UserObject userObject) {
            GetUserObjectRequest inValue = new GetUserObjectRequest();
            inValue.userObjectId = userObjectId;
            GetUserObjectResponse retVal = ((IPortal)(this)).GetUserObject(inValue);
            userObject = retVal.userObject;
            return retVal.GetUserObjectResult;
        }
        
        public System.Threading.Tasks.Task<GetUserObjectResponse> GetUserObjectAsync(GetUserObjectRequest request) {
            return base.Channel.GetUserObjectAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateUserObjectResponse IPortal.UpdateUserObject(UpdateUserObjectRequest request) {
            return base.Channel.UpdateUserObject(request);
        }
        
        public int UpdateUserObject(UserObject userObject, out int id) {
            UpdateUserObjectRequest inValue = new UpdateUserObjectRequest();
            inValue.userObject = userObject;
            UpdateUserObjectResponse retVal = ((IPortal)(this)).UpdateUserObject(inValue);
            id = retVal.id;
            return retVal.UpdateUserObjectResult;
        }
        
        public System.Threading.Tasks.Task<UpdateUserObjectResponse> UpdateUserObjectAsync(UpdateUserObjectRequest request) {
            return base.Channel.UpdateUserObjectAsync(request);
        }
        
        public int DeleteUserObject(int id) {
            return base.Channel.DeleteUserObject(id);
        }
        
        public System.Threading.Tasks.Task<int> DeleteUserObjectAsync(int id) {
            return base.Channel.DeleteUserObjectAsync(id);
        }
        
        public int SetUserObjectPermissions(int objectId, UserObjectPermissionsInfo[] permissionsInfos) {
            return base.Channel.SetUserObjectPermissions(objectId, permissionsInfos);
        }
        
        public System.Threading.Tasks.Task<int> SetUserObjectPermissionsAsync(int objectId, UserObjectPermissionsInfo[] permissionsInfos) {
            return base.Channel.SetUserObjectPermissionsAsync(objectId, permissionsInfos);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserObjectPermissionsResponse IPortal.GetUserObjectPermissions(GetUserObjectPermissionsRequest request) {
            return base.Channel.GetUserObjectPermissions(request);
        }
        
        public int GetUserObjectPermissions(int objectId, out uint currentUserPermissions, out UserObjectPermissionsInfo[] permissionsInfos) {
            GetUserObjectPermissionsRequest inValue = new GetUserObjectPermissionsRequest();
            inValue.objectId = objectId;
            GetUserObjectPermissionsResponse retVal = ((IPortal)(this)).GetUserObjectPermissions(inValue);
            currentUserPermissions = retVal.currentUserPermissions;
            permissionsInfos = retVal.permissionsInfos;
            return retVal.GetUserObjectPermissionsResult;
        }
        
        public System.Threading.Tasks.Task<GetUserObjectPermissionsResponse> GetUserObjectPermissionsAsync(GetUserObjectPermissionsRequest request) {
            return base.Channel.GetUserObjectPermissionsAsync(request);
        }
        
        public CheckTrackAgainstUserObjectResult CheckVesselTrackAgainstUserObject(int vesselId, System.DateTime periodStart, System.DateTime periodEnd, int objectId, TrackAgainstUserObjectCheckMethods method) {
            return base.Channel.CheckVesselTrackAgainstUserObject(vesselId, periodStart, periodEnd, objectId, method);
        }
        
        public System.Threading.Tasks.Task<CheckTrackAgainstUserObjectResult> CheckVesselTrackAgainstUserObjectAsync(int vesselId, System.DateTime periodStart, System.DateTime periodEnd, int objectId, TrackAgainstUserObjectCheckMethods method) {
            return base.Channel.CheckVesselTrackAgainstUserObjectAsync(vesselId, periodStart, periodEnd, objectId, method);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterOrder2Response IPortal.RegisterOrder2(RegisterOrder2Request request) {
            return base.Channel.RegisterOrder2(request);
        }
        
        public LicensesOrderingStatus RegisterOrder2(int vesselId, LicenseOrderingInfo2 licenseOrderingInfo, string qcOpArea, int[] routeIds, out int orderId, out int updateResult, out string message) {
            RegisterOrder2Request inValue = new RegisterOrder2Request();
            inValue.vesselId = vesselId;
            inValue.licenseOrderingInfo = licenseOrderingInfo;
            inValue.qcOpArea = qcOpArea;
            inValue.routeIds = routeIds;
            RegisterOrder2Response retVal = ((IPortal)(this)).RegisterOrder2(inValue);
            orderId = retVal.orderId;
            updateResult = retVal.updateResult;
            message = retVal.message;
            return retVal.RegisterOrder2Result;
        }
        
        public System.Threading.Tasks.Task<RegisterOrder2Response> RegisterOrder2Async(RegisterOrder2Request request) {
            return base.Channel.RegisterOrder2Async(request);
        }
        
        public LicensesOrderingStatus OrderChartLicensesForRoute(int routeID, LicenseOrderingInfo[] licenseOrderingInfos) {
            return base.Channel.OrderChartLicensesForRoute(routeID, licenseOrderingInfos);
        }
        
        public System.Threading.Tasks.Task<LicensesOrderingStatus> OrderChartLicensesForRouteAsync(int routeID, LicenseOrderingInfo[] licenseOrderingInfos) {
            return base.Channel.OrderChartLicensesForRouteAsync(routeID, licenseOrderingInfos);
        }
        
        public LicensesOrderingStatus OrderChartLicensesForRoutes(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos) {
            return base.Channel.OrderChartLicensesForRoutes(routeIDs, licenseOrderingInfos);
        }
        
        public System.Threading.Tasks.Task<LicensesOrderingStatus> OrderChartLicensesForRoutesAsync(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos) {
            return base.Channel.OrderChartLicensesForRoutesAsync(routeIDs, licenseOrderingInfos);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OrderChartLicensesForRoutes2Response IPortal.OrderChartLicensesForRoutes2(OrderChartLicensesForRoutes2Request request) {
            return base.Channel.OrderChartLicensesForRoutes2(request);
        }
        
        public LicensesOrderingStatus OrderChartLicensesForRoutes2(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos, out int orderId) {
            OrderChartLicensesForRoutes2Request inValue = new OrderChartLicensesForRoutes2Request();
            inValue.routeIDs = routeIDs;
            inValue.licenseOrderingInfos = licenseOrderingInfos;
            OrderChartLicensesForRoutes2Response retVal = ((IPortal)(this)).OrderChartLicensesForRoutes2(inValue);
            orderId = retVal.orderId;
            return retVal.OrderChartLicensesForRoutes2Result;
        }
        
        public System.Threading.Tasks.Task<OrderChartLicensesForRoutes2Response> OrderChartLicensesForRoutes2Async(OrderChartLicensesForRoutes2Request request) {
            return base.Channel.OrderChartLicensesForRoutes2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OrderChartLicensesForRoutes3Response IPortal.OrderChartLicensesForRoutes3(OrderChartLicensesForRoutes3Request request) {
            return base.Channel.OrderChartLicensesForRoutes3(request);
        }
        
        public LicensesOrderingStatus OrderChartLicensesForRoutes3(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos, out int orderId, out int updateResult) {
            OrderChartLicensesForRoutes3Request inValue = new OrderChartLicensesForRoutes3Request();
            inValue.routeIDs = routeIDs;
            inValue.licenseOrderingInfos = licenseOrderingInfos;
            OrderChartLicensesForRoutes3Response retVal = ((IPortal)(this)).OrderChartLicensesForRoutes3(inValue);
            orderId = retVal.orderId;
            updateResult = retVal.updateResult;
            return retVal.OrderChartLicensesForRoutes3Result;
        }
        
        public System.Threading.Tasks.Task<OrderChartLicensesForRoutes3Response> OrderChartLicensesForRoutes3Async(OrderChartLicensesForRoutes3Request request) {
            return base.Channel.OrderChartLicensesForRoutes3Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OrderChartLicensesForRoutes4Response IPortal.OrderChartLicensesForRoutes4(OrderChartLicensesForRoutes4Request request) {
            return base.Channel.OrderChartLicensesForRoutes4(request);
        }
        
        public LicensesOrderingStatus OrderChartLicensesForRoutes4(int[] routeIDs, int vesselId, LicenseOrderingInfo[] licenseOrderingInfos, out int orderId, out int updateResult, out string message) {
            OrderChartLicensesForRoutes4Request inValue = new OrderChartLicensesForRoutes4Request();
            inValue.routeIDs = routeIDs;
            inValue.vesselId = vesselId;
            inValue.licenseOrderingInfos = licenseOrderingInfos;
            OrderChartLicensesForRoutes4Response retVal = ((IPortal)(this)).OrderChartLicensesForRoutes4(inValue);
            orderId = retVal.orderId;
            updateResult = retVal.updateResult;
            message = retVal.message;
            return retVal.OrderChartLicensesForRoutes4Result;
        }
        
        public System.Threading.Tasks.Task<OrderChartLicensesForRoutes4Response> OrderChartLicensesForRoutes4Async(OrderChartLicensesForRoutes4Request request) {
            return base.Channel.OrderChartLicensesForRoutes4Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OrderAdditionalProductsResponse IPortal.OrderAdditionalProducts(OrderAdditionalProductsRequest request) {
            return base.Channel.OrderAdditionalProducts(request);
        }
        
        public LicensesOrderingStatus OrderAdditionalProducts(int VesselID, AdditionalProduct[] AdditionalProductOrderInfo, out int orderId) {
            OrderAdditionalProductsRequest inValue = new OrderAdditionalProductsRequest();
            inValue.VesselID = VesselID;
            inValue.AdditionalProductOrderInfo = AdditionalProductOrderInfo;
            OrderAdditionalProductsResponse retVal = ((IPortal)(this)).OrderAdditionalProducts(inValue);
            orderId = retVal.orderId;
            return retVal.OrderAdditionalProductsResult;
        }
        
        public System.Threading.Tasks.Task<OrderAdditionalProductsResponse> OrderAdditionalProductsAsync(OrderAdditionalProductsRequest request) {
            return base.Channel.OrderAdditionalProductsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterNavStickResponse IPortal.RegisterNavStick(RegisterNavStickRequest request) {
            return base.Channel.RegisterNavStick(request);
        }
        
        public int RegisterNavStick(string navStickName, int imoNo, string vesselName, ECDIS[] ecdises, out string errorMessage) {
            RegisterNavStickRequest inValue = new RegisterNavStickRequest();
            inValue.navStickName = navStickName;
            inValue.imoNo = imoNo;
            inValue.vesselName = vesselName;
            inValue.ecdises = ecdises;
            RegisterNavStickResponse retVal = ((IPortal)(this)).RegisterNavStick(inValue);
            errorMessage = retVal.errorMessage;
            return retVal.RegisterNavStickResult;
        }
        
        public System.Threading.Tasks.Task<RegisterNavStickResponse> RegisterNavStickAsync(RegisterNavStickRequest request) {
            return base.Channel.RegisterNavStickAsync(request);
        }
        
        public byte[] GetPositionReportAsXlsx(int vesselID, System.DateTime from, System.DateTime to) {
            return base.Channel.GetPositionReportAsXlsx(vesselID, from, to);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetPositionReportAsXlsxAsync(int vesselID, System.DateTime from, System.DateTime to) {
            return base.Channel.GetPositionReportAsXlsxAsync(vesselID, from, to);
        }
        
        public byte[] GetRouteWaypointExcelRepot(int VesselID, int RouteID) {
            return base.Channel.GetRouteWaypointExcelRepot(VesselID, RouteID);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetRouteWaypointExcelRepotAsync(int VesselID, int RouteID) {
            return base.Channel.GetRouteWaypointExcelRepotAsync(VesselID, RouteID);
        }
        
        public bool PollVessel(int vesselID) {
            return base.Channel.PollVessel(vesselID);
        }
        
        public System.Threading.Tasks.Task<bool> PollVesselAsync(int vesselID) {
            return base.Channel.PollVesselAsync(vesselID);
        }
        
        public TrackPoint[] GetTrackPointsAfterTimestamp(int vesselID, System.DateTime fromTimestamp) {
            return base.Channel.GetTrackPointsAfterTimestamp(vesselID, fromTimestamp);
        }
        
        public System.Threading.Tasks.Task<TrackPoint[]> GetTrackPointsAfterTimestampAsync(int vesselID, System.DateTime fromTimestamp) {
            return base.Channel.GetTrackPointsAfterTimestampAsync(vesselID, fromTimestamp);
        }
        
        public byte[] GetExternalVessels(double swX, double swY, double neX, double neY, int zoomLevel) {
            return base.Channel.GetExternalVessels(swX, swY, neX, neY, zoomLevel);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetExternalVesselsAsync(double swX, double swY, double neX, double neY, int zoomLevel) {
            return base.Channel.GetExternalVesselsAsync(swX, swY, neX, neY, zoomLevel);
        }
        
        public UpdateNavboxCommandResult UpdateChartsOnVesselNavBox(int vesselId) {
            return base.Channel.UpdateChartsOnVesselNavBox(vesselId);
        }
        
        public System.Threading.Tasks.Task<UpdateNavboxCommandResult> UpdateChartsOnVesselNavBoxAsync(int vesselId) {
            return base.Channel.UpdateChartsOnVesselNavBoxAsync(vesselId);
        }
        
        public AisData[] GetAisData(int vesselId, System.DateTime time, System.TimeSpan trackLength, System.TimeSpan maxTargetAge) {
            return base.Channel.GetAisData(vesselId, time, trackLength, maxTargetAge);
        }
        
        public System.Threading.Tasks.Task<AisData[]> GetAisDataAsync(int vesselId, System.DateTime time, System.TimeSpan trackLength, System.TimeSpan maxTargetAge) {
            return base.Channel.GetAisDataAsync(vesselId, time, trackLength, maxTargetAge);
        }
        
        public string[] GetAvailableCurrencies() {
            return base.Channel.GetAvailableCurrencies();
        }
        
        public System.Threading.Tasks.Task<string[]> GetAvailableCurrenciesAsync() {
            return base.Channel.GetAvailableCurrenciesAsync();
        }
        
        public QuotationToolInformation GetQuotationToolInformation() {
            return base.Channel.GetQuotationToolInformation();
        }
        
        public System.Threading.Tasks.Task<QuotationToolInformation> GetQuotationToolInformationAsync() {
            return base.Channel.GetQuotationToolInformationAsync();
        }
        
        public PortalUser[] GetApproversForVessel(int vesselId) {
            return base.Channel.GetApproversForVessel(vesselId);
        }
        
        public System.Threading.Tasks.Task<PortalUser[]> GetApproversForVesselAsync(int vesselId) {
            return base.Channel.GetApproversForVesselAsync(vesselId);
        }
        
        public PortalUser[] GetApproversForOrder(int orderId) {
            return base.Channel.GetApproversForOrder(orderId);
        }
        
        public System.Threading.Tasks.Task<PortalUser[]> GetApproversForOrderAsync(int orderId) {
            return base.Channel.GetApproversForOrderAsync(orderId);
        }
        
        public Order[] GetOrdersForVessel(int vesselID) {
            return base.Channel.GetOrdersForVessel(vesselID);
        }
        
        public System.Threading.Tasks.Task<Order[]> GetOrdersForVesselAsync(int vesselID) {
            return base.Channel.GetOrdersForVesselAsync(vesselID);
        }
        
        public OrderInfo[] GetOrdersInfoForVessel(int vesselId) {
            return base.Channel.GetOrdersInfoForVessel(vesselId);
        }
        
        public System.Threading.Tasks.Task<OrderInfo[]> GetOrdersInfoForVesselAsync(int vesselId) {
            return base.Channel.GetOrdersInfoForVesselAsync(vesselId);
        }
        
        public OrderInformationShort[] GetOrdersInformationForVessel(int vesselId) {
            return base.Channel.GetOrdersInformationForVessel(vesselId);
        }
        
        public System.Threading.Tasks.Task<OrderInformationShort[]> GetOrdersInformationForVesselAsync(int vesselId) {
            return base.Channel.GetOrdersInformationForVesselAsync(vesselId);
        }
        
        public OrderDetail GetOrderDetails(int orderId) {
            return base.Channel.GetOrderDetails(orderId);
        }
        
        public System.Threading.Tasks.Task<OrderDetail> GetOrderDetailsAsync(int orderId) {
            return base.Channel.GetOrderDetailsAsync(orderId);
        }
        
        public OrderInformationFull GetOrderInformation(int orderId) {
            return base.Channel.GetOrderInformation(orderId);
        }
        
        public System.Threading.Tasks.Task<OrderInformationFull> GetOrderInformationAsync(int orderId) {
            return base.Channel.GetOrderInformationAsync(orderId);
        }
        
        public CellOnRoute[] GetOrderDetailsForEditing(int orderId) {
            return base.Channel.GetOrderDetailsForEditing(orderId);
        }
        
        public System.Threading.Tasks.Task<CellOnRoute[]> GetOrderDetailsForEditingAsync(int orderId) {
            return base.Channel.GetOrderDetailsForEditingAsync(orderId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ApproveOrderResponse IPortal.ApproveOrder(ApproveOrderRequest request) {
            return base.Channel.ApproveOrder(request);
        }
        
        public bool ApproveOrder(int orderID, out string message) {
            ApproveOrderRequest inValue = new ApproveOrderRequest();
            inValue.orderID = orderID;
            ApproveOrderResponse retVal = ((IPortal)(this)).ApproveOrder(inValue);
            message = retVal.message;
            return retVal.ApproveOrderResult;
        }
        
        public System.Threading.Tasks.Task<ApproveOrderResponse> ApproveOrderAsync(ApproveOrderRequest request) {
            return base.Channel.ApproveOrderAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ApproveOrder2Response IPortal.ApproveOrder2(ApproveOrder2Request request) {
            return base.Channel.ApproveOrder2(request);
        }
        
        public int ApproveOrder2(int orderID, out string message) {
            ApproveOrder2Request inValue = new ApproveOrder2Request();
            inValue.orderID = orderID;
            ApproveOrder2Response retVal = ((IPortal)(this)).ApproveOrder2(inValue);
            message = retVal.message;
            return retVal.ApproveOrder2Result;
        }
        
        public System.Threading.Tasks.Task<ApproveOrder2Response> ApproveOrder2Async(ApproveOrder2Request request) {
            return base.Channel.ApproveOrder2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RejectOrderResponse IPortal.RejectOrder(RejectOrderRequest request) {
            return base.Channel.RejectOrder(request);
        }
        
        public bool RejectOrder(int orderID, out string message) {
            RejectOrderRequest inValue = new RejectOrderRequest();
            inValue.orderID = orderID;
            RejectOrderResponse retVal = ((IPortal)(this)).RejectOrder(inValue);
            message = retVal.message;
            return retVal.RejectOrderResult;
        }
        
        public System.Threading.Tasks.Task<RejectOrderResponse> RejectOrderAsync(RejectOrderRequest request) {
            return base.Channel.RejectOrderAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUpdateStatusOverviewResponse IPortal.GetUpdateStatusOverview(GetUpdateStatusOverviewRequest request) {
            return base.Channel.GetUpdateStatusOverview(request);
        }
        
        public UpdateStatusInfoNode[] GetUpdateStatusOverview(int customerId, out byte[] pdfReport) {
            GetUpdateStatusOverviewRequest inValue = new GetUpdateStatusOverviewRequest();
            inValue.customerId = customerId;
            GetUpdateStatusOverviewResponse retVal = ((IPortal)(this)).GetUpdateStatusOverview(inValue);
            pdfReport = retVal.pdfReport;
            return retVal.GetUpdateStatusOverviewResult;
        }
        
        public System.Threading.Tasks.Task<GetUpdateStatusOverviewResponse> GetUpdateStatusOverviewAsync(GetUpdateStatusOverviewRequest request) {
            return base.Channel.GetUpdateStatusOverviewAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSubscriptionAndProductOverviewResponse IPortal.GetSubscriptionAndProductOverview(GetSubscriptionAndProductOverviewRequest request) {
            return base.Channel.GetSubscriptionAndProductOverview(request);
        }
        
        public SubscriptionAndProductInfoNode[] GetSubscriptionAndProductOverview(int customerId, out byte[] pdfReport) {
            GetSubscriptionAndProductOverviewRequest inValue = new GetSubscriptionAndProductOverviewRequest();
            inValue.customerId = customerId;
            GetSubscriptionAndProductOverviewResponse retVal = ((IPortal)(this)).GetSubscriptionAndProductOverview(inValue);
            pdfReport = retVal.pdfReport;
            return retVal.GetSubscriptionAndProductOverviewResult;
        }
        
        public System.Threading.Tasks.Task<GetSubscriptionAndProductOverviewResponse> GetSubscriptionAndProductOverviewAsync(GetSubscriptionAndProductOverviewRequest request) {
            return base.Channel.GetSubscriptionAndProductOverviewAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAdpEnpOverviewResponse IPortal.GetAdpEnpOverview(GetAdpEnpOverviewRequest request) {
            return base.Channel.GetAdpEnpOverview(request);
        }
        
        public AdpEnpInfoNode[] GetAdpEnpOverview(int customerId, out byte[] pdfReport) {
            GetAdpEnpOverviewRequest inValue = new GetAdpEnpOverviewRequest();
            inValue.customerId = customerId;
            GetAdpEnpOverviewResponse retVal = ((IPortal)(this)).GetAdpEnpOverview(inValue);
            pdfReport = retVal.pdfReport;
            return retVal.GetAdpEnpOverviewResult;
        }
        
        public System.Threading.Tasks.Task<GetAdpEnpOverviewResponse> GetAdpEnpOverviewAsync(GetAdpEnpOverviewRequest request) {
            return base.Channel.GetAdpEnpOverviewAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCostOverviewResponse IPortal.GetCostOverview(GetCostOverviewRequest request) {
            return base.Channel.GetCostOverview(request);
        }
        
        public CostInfoNode[] GetCostOverview(int customerId, out byte[] pdfReport) {
            GetCostOverviewRequest inValue = new GetCostOverviewRequest();
            inValue.customerId = customerId;
            GetCostOverviewResponse retVal = ((IPortal)(this)).GetCostOverview(inValue);
            pdfReport = retVal.pdfReport;
            return retVal.GetCostOverviewResult;
        }
        
        public System.Threading.Tasks.Task<GetCostOverviewResponse> GetCostOverviewAsync(GetCostOverviewRequest request) {
            return base.Channel.GetCostOverviewAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCostOverview2Response IPortal.GetCostOverview2(GetCostOverview2Request request) {
            return base.Channel.GetCostOverview2(request);
        }
        
        public CostInfoNode2[] GetCostOverview2(int customerId, out byte[] pdfReport) {
            GetCostOverview2Request inValue = new GetCostOverview2Request();
            inValue.customerId = customerId;
            GetCostOverview2Response retVal = ((IPortal)(this)).GetCostOverview2(inValue);
            pdfReport = retVal.pdfReport;
            return retVal.GetCostOverview2Result;
        }
        
        public System.Threading.Tasks.Task<GetCostOverview2Response> GetCostOverview2Async(GetCostOverview2Request request) {
            return base.Channel.GetCostOverview2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCostOverview3Response IPortal.GetCostOverview3(GetCostOverview3Request request) {
            return base.Channel.GetCostOverview3(request);
        }
        
        public CostInfoNode3[] GetCostOverview3(int customerId, out byte[] pdfReport) {
            GetCostOverview3Request inValue = new GetCostOverview3Request();
            inValue.customerId = customerId;
            GetCostOverview3Response retVal = ((IPortal)(this)).GetCostOverview3(inValue);
            pdfReport = retVal.pdfReport;
            return retVal.GetCostOverview3Result;
        }
        
        public System.Threading.Tasks.Task<GetCostOverview3Response> GetCostOverview3Async(GetCostOverview3Request request) {
            return base.Channel.GetCostOverview3Async(request);
        }
        
        public bool SendOrderReportsToVesselMail(int orderId) {
            return base.Channel.SendOrderReportsToVesselMail(orderId);
        }
        
        public System.Threading.Tasks.Task<bool> SendOrderReportsToVesselMailAsync(int orderId) {
            return base.Channel.SendOrderReportsToVesselMailAsync(orderId);
        }
        
        public bool SendOrderReportsToVesselMail2(int orderId) {
            return base.Channel.SendOrderReportsToVesselMail2(orderId);
        }
        
        public System.Threading.Tasks.Task<bool> SendOrderReportsToVesselMail2Async(int orderId) {
            return base.Channel.SendOrderReportsToVesselMail2Async(orderId);
        }
        
        public void SetVesselDataUpdateMaxSize(int vesselId, int updateMaxSize) {
            base.Channel.SetVesselDataUpdateMaxSize(vesselId, updateMaxSize);
        }
        
        public System.Threading.Tasks.Task SetVesselDataUpdateMaxSizeAsync(int vesselId, int updateMaxSize) {
            return base.Channel.SetVesselDataUpdateMaxSizeAsync(vesselId, updateMaxSize);
        }
        
        public PaperProductWithCorrections[] GetPaperProductCorrectionsForVessel(int vesselId, int[] productTypes, bool isNotAppliedOnly) {
            return base.Channel.GetPaperProductCorrectionsForVessel(vesselId, productTypes, isNotAppliedOnly);
        }
        
        public System.Threading.Tasks.Task<PaperProductWithCorrections[]> GetPaperProductCorrectionsForVesselAsync(int vesselId, int[] productTypes, bool isNotAppliedOnly) {
            return base.Channel.GetPaperProductCorrectionsForVesselAsync(vesselId, productTypes, isNotAppliedOnly);
        }
        
        public PaperProductCorrectionFile[] GetPaperProductCorrectionFiles(int vesselId, string productId, int productType, System.DateTime editionDate, int year, int numberOrWeek) {
            return base.Channel.GetPaperProductCorrectionFiles(vesselId, productId, productType, editionDate, year, numberOrWeek);
        }
        
        public System.Threading.Tasks.Task<PaperProductCorrectionFile[]> GetPaperProductCorrectionFilesAsync(int vesselId, string productId, int productType, System.DateTime editionDate, int year, int numberOrWeek) {
            return base.Channel.GetPaperProductCorrectionFilesAsync(vesselId, productId, productType, editionDate, year, numberOrWeek);
        }
        
        public ReportFile[] GetReportFiles(int vesselId) {
            return base.Channel.GetReportFiles(vesselId);
        }
        
        public System.Threading.Tasks.Task<ReportFile[]> GetReportFilesAsync(int vesselId) {
            return base.Channel.GetReportFilesAsync(vesselId);
        }
        
        public ReportFileShortInfo[] GetReportFileShortInfos(int vesselId) {
            return base.Channel.GetReportFileShortInfos(vesselId);
        }
        
        public System.Threading.Tasks.Task<ReportFileShortInfo[]> GetReportFileShortInfosAsync(int vesselId) {
            return base.Channel.GetReportFileShortInfosAsync(vesselId);
        }
        
        public ReportFileFullInfo GetReportFileFullInfo(int reportId) {
            return base.Channel.GetReportFileFullInfo(reportId);
        }
        
        public System.Threading.Tasks.Task<ReportFileFullInfo> GetReportFileFullInfoAsync(int reportId) {
            return base.Channel.GetReportFileFullInfoAsync(reportId);
        }
        
        public bool SetSpeedRangeInfos(int vesselId, SpeedRangeInfo[] infos, bool isActive) {
            return base.Channel.SetSpeedRangeInfos(vesselId, infos, isActive);
        }
        
        public System.Threading.Tasks.Task<bool> SetSpeedRangeInfosAsync(int vesselId, SpeedRangeInfo[] infos, bool isActive) {
            return base.Channel.SetSpeedRangeInfosAsync(vesselId, infos, isActive);
        }
        
        public int AddNoonReport(NoonReportInfo reportInfo) {
            return base.Channel.AddNoonReport(reportInfo);
        }
        
        public System.Threading.Tasks.Task<int> AddNoonReportAsync(NoonReportInfo reportInfo) {
            return base.Channel.AddNoonReportAsync(reportInfo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVesselHistoricSpeedDistributionReportResponse IPortal.GetVesselHistoricSpeedDistributionReport(GetVesselHistoricSpeedDistributionReportRequest request) {
            return base.Channel.GetVesselHistoricSpeedDistributionReport(request);
        }
        
        public VesselHistoricSpeedDistribution GetVesselHistoricSpeedDistributionReport(int vesselId, System.DateTime periodStart, System.DateTime periodEnd, out byte[] binaryData) {
            GetVesselHistoricSpeedDistributionReportRequest inValue = new GetVesselHistoricSpeedDistributionReportRequest();
            inValue.vesselId = vesselId;
            inValue.periodStart = periodStart;
            inValue.periodEnd = periodEnd;
            GetVesselHistoricSpeedDistributionReportResponse retVal = ((IPortal)(this)).GetVesselHistoricSpeedDistributionReport(inValue);
            binaryData = retVal.binaryData;
            return retVal.GetVesselHistoricSpeedDistributionReportResult;
        }
        
        public System.Threading.Tasks.Task<GetVesselHistoricSpeedDistributionReportResponse> GetVesselHistoricSpeedDistributionReportAsync(GetVesselHistoricSpeedDistributionReportRequest request) {
            return base.Channel.GetVesselHistoricSpeedDistributionReportAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFleetOperationalReportResponse IPortal.GetFleetOperationalReport(GetFleetOperationalReportRequest request) {
            return base.Channel.GetFleetOperationalReport(request);
        }
        
        public OperationalReportNode[] GetFleetOperationalReport(int customerId, System.DateTime periodStart, System.DateTime periodEnd, out byte[] binaryData) {
            GetFleetOperationalReportRequest inValue = new GetFleetOperationalReportRequest();
            inValue.customerId = customerId;
            inValue.periodStart = periodStart;
            inValue.periodEnd = periodEnd;
            GetFleetOperationalReportResponse retVal = ((IPortal)(this)).GetFleetOperationalReport(inValue);
            binaryData = retVal.binaryData;
            return retVal.GetFleetOperationalReportResult;
        }
        
        public System.Threading.Tasks.Task<GetFleetOperationalReportResponse> GetFleetOperationalReportAsync(GetFleetOperationalReportRequest request) {
            return base.Channel.GetFleetOperationalReportAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVesselNoonReportResponse IPortal.GetVesselNoonReport(GetVesselNoonReportRequest request) {
            return base.Channel.GetVesselNoonReport(request);
        }
        
        public VesselNoonReportData GetVesselNoonReport(int vesselId, System.DateTime periodStart, System.DateTime periodEnd, out byte[] binaryData) {
            GetVesselNoonReportRequest inValue = new GetVesselNoonReportRequest();
            inValue.vesselId = vesselId;
            inValue.periodStart = periodStart;
            inValue.periodEnd = periodEnd;
            GetVesselNoonReportResponse retVal = ((IPortal)(this)).GetVesselNoonReport(inValue);
            binaryData = retVal.binaryData;
            return retVal.GetVesselNoonReportResult;
        }
        
        public System.Threading.Tasks.Task<GetVesselNoonReportResponse> GetVesselNoonReportAsync(GetVesselNoonReportRequest request) {
            return base.Channel.GetVesselNoonReportAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFleetNoonReportResponse IPortal.GetFleetNoonReport(GetFleetNoonReportRequest request) {
            return base.Channel.GetFleetNoonReport(request);
        }
        
        public FleetNoonReportNode[] GetFleetNoonReport(int customerId, System.DateTime reportDate, out byte[] binaryData) {
            GetFleetNoonReportRequest inValue = new GetFleetNoonReportRequest();
            inValue.customerId = customerId;
            inValue.reportDate = reportDate;
            GetFleetNoonReportResponse retVal = ((IPortal)(this)).GetFleetNoonReport(inValue);
            binaryData = retVal.binaryData;
            return retVal.GetFleetNoonReportResult;
        }
        
        public System.Threading.Tasks.Task<GetFleetNoonReportResponse> GetFleetNoonReportAsync(GetFleetNoonReportRequest request) {
            return base.Channel.GetFleetNoonReportAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFleetNoonReport2Response IPortal.GetFleetNoonReport2(GetFleetNoonReport2Request request) {
            return base.Channel.GetFleetNoonReport2(request);
        }
        
        public FleetNoonReportNode[] GetFleetNoonReport2(int customerId, System.DateTime reportDate, out byte[] binaryData, out AdditionalField[] fields) {
            GetFleetNoonReport2Request inValue = new GetFleetNoonReport2Request();
            inValue.customerId = customerId;
            inValue.reportDate = reportDate;
            GetFleetNoonReport2Response retVal = ((IPortal)(this)).GetFleetNoonReport2(inValue);
            binaryData = retVal.binaryData;
            fields = retVal.fields;
            return retVal.GetFleetNoonReport2Result;
        }
        
        public System.Threading.Tasks.Task<GetFleetNoonReport2Response> GetFleetNoonReport2Async(GetFleetNoonReport2Request request) {
            return base.Channel.GetFleetNoonReport2Async(request);
        }
        
        public PaperProductItem[] GetVesselPaperProduct(int vesselId) {
            return base.Channel.GetVesselPaperProduct(vesselId);
        }
        
        public System.Threading.Tasks.Task<PaperProductItem[]> GetVesselPaperProductAsync(int vesselId) {
            return base.Channel.GetVesselPaperProductAsync(vesselId);
        }
        
        public AdditionalNoonReportInfo GetAdditionalNoonReportInfo(int vesselId) {
            return base.Channel.GetAdditionalNoonReportInfo(vesselId);
        }
        
        public System.Threading.Tasks.Task<AdditionalNoonReportInfo> GetAdditionalNoonReportInfoAsync(int vesselId) {
            return base.Channel.GetAdditionalNoonReportInfoAsync(vesselId);
        }
        
        public PaperPortfolioItem[] GetVesselPaperPortfolio(int vesselId) {
            return base.Channel.GetVesselPaperPortfolio(vesselId);
        }
        
        public System.Threading.Tasks.Task<PaperPortfolioItem[]> GetVesselPaperPortfolioAsync(int vesselId) {
            return base.Channel.GetVesselPaperPortfolioAsync(vesselId);
        }
        
        public EditedPaperPortfolioItem[] GetVesselEditedPaperPortfolio(int vesselId) {
            return base.Channel.GetVesselEditedPaperPortfolio(vesselId);
        }
        
        public System.Threading.Tasks.Task<EditedPaperPortfolioItem[]> GetVesselEditedPaperPortfolioAsync(int vesselId) {
            return base.Channel.GetVesselEditedPaperPortfolioAsync(vesselId);
        }
        
        public CorrectionInfo[] GetPaperProductCorrections(int vesselId, string productId, int productType) {
            return base.Channel.GetPaperProductCorrections(vesselId, productId, productType);
        }
        
        public System.Threading.Tasks.Task<CorrectionInfo[]> GetPaperProductCorrectionsAsync(int vesselId, string productId, int productType) {
            return base.Channel.GetPaperProductCorrectionsAsync(vesselId, productId, productType);
        }
        
        public CorrectionInfo[] GetPaperProductCorrections2(int vesselId, string productId, int productType, System.DateTime editionDate) {
            return base.Channel.GetPaperProductCorrections2(vesselId, productId, productType, editionDate);
        }
        
        public System.Threading.Tasks.Task<CorrectionInfo[]> GetPaperProductCorrections2Async(int vesselId, string productId, int productType, System.DateTime editionDate) {
            return base.Channel.GetPaperProductCorrections2Async(vesselId, productId, productType, editionDate);
        }
        
        public Shipment[] GetShipments(int vesselId) {
            return base.Channel.GetShipments(vesselId);
        }
        
        public System.Threading.Tasks.Task<Shipment[]> GetShipmentsAsync(int vesselId) {
            return base.Channel.GetShipmentsAsync(vesselId);
        }
        
        public bool MarkShipmentOnboard(int shipmentId) {
            return base.Channel.MarkShipmentOnboard(shipmentId);
        }
        
        public System.Threading.Tasks.Task<bool> MarkShipmentOnboardAsync(int shipmentId) {
            return base.Channel.MarkShipmentOnboardAsync(shipmentId);
        }
        
        public int SetVesselPaperPortfolio2(int vesselId, EditedPaperPortfolioItem[] portfolio) {
            return base.Channel.SetVesselPaperPortfolio2(vesselId, portfolio);
        }
        
        public System.Threading.Tasks.Task<int> SetVesselPaperPortfolio2Async(int vesselId, EditedPaperPortfolioItem[] portfolio) {
            return base.Channel.SetVesselPaperPortfolio2Async(vesselId, portfolio);
        }
        
        public bool SetPaperCorrectionState2(int vesselId, string productId, int productType, System.DateTime editionDate, int correctionYear, int correctionNumber, bool isApplied) {
            return base.Channel.SetPaperCorrectionState2(vesselId, productId, productType, editionDate, correctionYear, correctionNumber, isApplied);
        }
        
        public System.Threading.Tasks.Task<bool> SetPaperCorrectionState2Async(int vesselId, string productId, int productType, System.DateTime editionDate, int correctionYear, int correctionNumber, bool isApplied) {
            return base.Channel.SetPaperCorrectionState2Async(vesselId, productId, productType, editionDate, correctionYear, correctionNumber, isApplied);
        }
        
        public PortfolioItem[] GetVesselActivePortfolio(int vesselId) {
            return base.Channel.GetVesselActivePortfolio(vesselId);
        }
        
        public System.Threading.Tasks.Task<PortfolioItem[]> GetVesselActivePortfolioAsync(int vesselId) {
            return base.Channel.GetVesselActivePortfolioAsync(vesselId);
        }
        
        public PortfolioGroupInfo[] GetVesselPortfolio(int vesselId) {
            return base.Channel.GetVesselPortfolio(vesselId);
        }
        
        public System.Threading.Tasks.Task<PortfolioGroupInfo[]> GetVesselPortfolioAsync(int vesselId) {
            return base.Channel.GetVesselPortfolioAsync(vesselId);
        }
        
        public ProductSubscriptionServiceShortInfo[] GetVesselProductSubscriptionServiceInfos(int vesselId) {
            return base.Channel.GetVesselProductSubscriptionServiceInfos(vesselId);
        }
        
        public System.Threading.Tasks.Task<ProductSubscriptionServiceShortInfo[]> GetVesselProductSubscriptionServiceInfosAsync(int vesselId) {
            return base.Channel.GetVesselProductSubscriptionServiceInfosAsync(vesselId);
        }
        
        public ProductSubscriptionServiceFullInfo GetVesselProductSubscriptionServiceFullInfo(int vesselId, int subscriptionServiceId) {
            return base.Channel.GetVesselProductSubscriptionServiceFullInfo(vesselId, subscriptionServiceId);
        }
        
        public System.Threading.Tasks.Task<ProductSubscriptionServiceFullInfo> GetVesselProductSubscriptionServiceFullInfoAsync(int vesselId, int subscriptionServiceId) {
            return base.Channel.GetVesselProductSubscriptionServiceFullInfoAsync(vesselId, subscriptionServiceId);
        }
        
        public string GetNavToken() {
            return base.Channel.GetNavToken();
        }
        
        public System.Threading.Tasks.Task<string> GetNavTokenAsync() {
            return base.Channel.GetNavTokenAsync();
        }
        
        public Note[] GetNotes() {
            return base.Channel.GetNotes();
        }
        
        public System.Threading.Tasks.Task<Note[]> GetNotesAsync() {
            return base.Channel.GetNotesAsync();
        }
        
        public bool AddNotes(Note note) {
            return base.Channel.AddNotes(note);
        }
        
        public System.Threading.Tasks.Task<bool> AddNotesAsync(Note note) {
            return base.Channel.AddNotesAsync(note);
        }
        
        public bool UpdateNote(Note note) {
            return base.Channel.UpdateNote(note);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateNoteAsync(Note note) {
            return base.Channel.UpdateNoteAsync(note);
        }
        
        public bool DeleteNote(int id) {
            return base.Channel.DeleteNote(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteNoteAsync(int id) {
            return base.Channel.DeleteNoteAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTooLongTrackLegsInfoResponse IPortal.GetTooLongTrackLegsInfo(GetTooLongTrackLegsInfoRequest request) {
            return base.Channel.GetTooLongTrackLegsInfo(request);
        }
        
        public TooLongTrackLegInfo[] GetTooLongTrackLegsInfo(out int maxGapMinutes) {
            GetTooLongTrackLegsInfoRequest inValue = new GetTooLongTrackLegsInfoRequest();
            GetTooLongTrackLegsInfoResponse retVal = ((IPortal)(this)).GetTooLongTrackLegsInfo(inValue);
            maxGapMinutes = retVal.maxGapMinutes;
            return retVal.GetTooLongTrackLegsInfoResult;
        }
        
        public System.Threading.Tasks.Task<GetTooLongTrackLegsInfoResponse> GetTooLongTrackLegsInfoAsync(GetTooLongTrackLegsInfoRequest request) {
            return base.Channel.GetTooLongTrackLegsInfoAsync(request);
        }
        
        public void AddDummyPoints(TrackLegInfoWithDummyPoints[] infos) {
            base.Channel.AddDummyPoints(infos);
        }
        
        public System.Threading.Tasks.Task AddDummyPointsAsync(TrackLegInfoWithDummyPoints[] infos) {
            return base.Channel.AddDummyPointsAsync(infos);
        }
        
        public WeatherSubscriptionInfo GetWeatherSubscription(int vesselId) {
            return base.Channel.GetWeatherSubscription(vesselId);
        }
        
        public System.Threading.Tasks.Task<WeatherSubscriptionInfo> GetWeatherSubscriptionAsync(int vesselId) {
            return base.Channel.GetWeatherSubscriptionAsync(vesselId);
        }
        
        public bool SetWeatherSubscription(int vesselId, WeatherSubscriptionInfo info) {
            return base.Channel.SetWeatherSubscription(vesselId, info);
        }
        
        public System.Threading.Tasks.Task<bool> SetWeatherSubscriptionAsync(int vesselId, WeatherSubscriptionInfo info) {
            return base.Channel.SetWeatherSubscriptionAsync(vesselId, info);
        }
        
        public bool SetVesselImage(int vesselId, byte[] imageBytes) {
            return base.Channel.SetVesselImage(vesselId, imageBytes);
        }
        
        public System.Threading.Tasks.Task<bool> SetVesselImageAsync(int vesselId, byte[] imageBytes) {
            return base.Channel.SetVesselImageAsync(vesselId, imageBytes);
        }
        
        public bool SetVesselImage2(int vesselId, System.Nullable<int> pictureId, byte[] imageBytes, string uri, string title) {
            return base.Channel.SetVesselImage2(vesselId, pictureId, imageBytes, uri, title);
        }
        
        public System.Threading.Tasks.Task<bool> SetVesselImage2Async(int vesselId, System.Nullable<int> pictureId, byte[] imageBytes, string uri, string title) {
            return base.Channel.SetVesselImage2Async(vesselId, pictureId, imageBytes, uri, title);
        }
        
        public byte[] GetVesselImage(int vesselId) {
            return base.Channel.GetVesselImage(vesselId);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetVesselImageAsync(int vesselId) {
            return base.Channel.GetVesselImageAsync(vesselId);
        }
        
        public VesselPictureInfo[] GetVesselImages(int vesselId) {
            return base.Channel.GetVesselImages(vesselId);
        }
        
        public System.Threading.Tasks.Task<VesselPictureInfo[]> GetVesselImagesAsync(int vesselId) {
            return base.Channel.GetVesselImagesAsync(vesselId);
        }
        
        public bool DeleteVesselImage(int vesselId, int pictureId) {
            return base.Channel.DeleteVesselImage(vesselId, pictureId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteVesselImageAsync(int vesselId, int pictureId) {
            return base.Channel.DeleteVesselImageAsync(vesselId, pictureId);
        }
        
        public bool SetVesselFavoriteState(int vesselId, bool isFavorite) {
            return base.Channel.SetVesselFavoriteState(vesselId, isFavorite);
        }
        
        public System.Threading.Tasks.Task<bool> SetVesselFavoriteStateAsync(int vesselId, bool isFavorite) {
            return base.Channel.SetVesselFavoriteStateAsync(vesselId, isFavorite);
        }
        
        public VesselAdditionalInfo GetVesselAdditionalInfo(int vesselId) {
            return base.Channel.GetVesselAdditionalInfo(vesselId);
        }
        
        public System.Threading.Tasks.Task<VesselAdditionalInfo> GetVesselAdditionalInfoAsync(int vesselId) {
            return base.Channel.GetVesselAdditionalInfoAsync(vesselId);
        }
        
        public bool SetVesselNavTvConfiguration(int vesselId, NavTvConfiguration configuration) {
            return base.Channel.SetVesselNavTvConfiguration(vesselId, configuration);
        }
        
        public System.Threading.Tasks.Task<bool> SetVesselNavTvConfigurationAsync(int vesselId, NavTvConfiguration configuration) {
            return base.Channel.SetVesselNavTvConfigurationAsync(vesselId, configuration);
        }
        
        public SimpfiliedWeatherElementInfo[] GetAvailableWeatherDataInfo() {
            return base.Channel.GetAvailableWeatherDataInfo();
        }
        
        public System.Threading.Tasks.Task<SimpfiliedWeatherElementInfo[]> GetAvailableWeatherDataInfoAsync() {
            return base.Channel.GetAvailableWeatherDataInfoAsync();
        }
        
        public SimplifiedWeatherElement1[] GetWeatherData(SimplifiedWeatherRequest request) {
            return base.Channel.GetWeatherData(request);
        }
        
        public System.Threading.Tasks.Task<SimplifiedWeatherElement1[]> GetWeatherDataAsync(SimplifiedWeatherRequest request) {
            return base.Channel.GetWeatherDataAsync(request);
        }
        
        public AisObject[] GetAisOverView() {
            return base.Channel.GetAisOverView();
        }
        
        public System.Threading.Tasks.Task<AisObject[]> GetAisOverViewAsync() {
            return base.Channel.GetAisOverViewAsync();
        }
        
        public PassagePlanInfo[] GetVesselPassagePlanInfos(int vesselId) {
            return base.Channel.GetVesselPassagePlanInfos(vesselId);
        }
        
        public System.Threading.Tasks.Task<PassagePlanInfo[]> GetVesselPassagePlanInfosAsync(int vesselId) {
            return base.Channel.GetVesselPassagePlanInfosAsync(vesselId);
        }
        
        public PassagePlanInfo[] GetPassagePlanInfosForVessel(int vesselId, bool includeRoutes) {
            return base.Channel.GetPassagePlanInfosForVessel(vesselId, includeRoutes);
        }
        
        public System.Threading.Tasks.Task<PassagePlanInfo[]> GetPassagePlanInfosForVesselAsync(int vesselId, bool includeRoutes) {
            return base.Channel.GetPassagePlanInfosForVesselAsync(vesselId, includeRoutes);
        }
        
        public PortalUser Login(string softwareVersion) {
            return base.Channel.Login(softwareVersion);
        }
        
        public System.Threading.Tasks.Task<PortalUser> LoginAsync(string softwareVersion) {
            return base.Channel.LoginAsync(softwareVersion);
        }
        
        public LoginResult Login2(string softwareVersion) {
            return base.Channel.Login2(softwareVersion);
        }
        
        public System.Threading.Tasks.Task<LoginResult> Login2Async(string softwareVersion) {
            return base.Channel.Login2Async(softwareVersion);
        }
        
        public Vessel[] GetFleet() {
            return base.Channel.GetFleet();
        }
        
        public System.Threading.Tasks.Task<Vessel[]> GetFleetAsync() {
            return base.Channel.GetFleetAsync();
        }
        
        public VesselDetail GetVesselDetails(int vesselID, System.DateTime from, System.DateTime to) {
            return base.Channel.GetVesselDetails(vesselID, from, to);
        }
        
        public System.Threading.Tasks.Task<VesselDetail> GetVesselDetailsAsync(int vesselID, System.DateTime from, System.DateTime to) {
            return base.Channel.GetVesselDetailsAsync(vesselID, from, to);
        }
        
        public VesselDetail2 GetVesselDetails2(int vesselId, System.DateTime from, System.DateTime to) {
            return base.Channel.GetVesselDetails2(vesselId, from, to);
        }
        
        public System.Threading.Tasks.Task<VesselDetail2> GetVesselDetails2Async(int vesselId, System.DateTime from, System.DateTime to) {
            return base.Channel.GetVesselDetails2Async(vesselId, from, to);
        }
        
        public AdditionalProduct[] GetAdditionalProducts(int vesselID) {
            return base.Channel.GetAdditionalProducts(vesselID);
        }
        
        public System.Threading.Tasks.Task<AdditionalProduct[]> GetAdditionalProductsAsync(int vesselID) {
            return base.Channel.GetAdditionalProductsAsync(vesselID);
        }
        
        public AdpKeysInfo GetAdpKeys(int vesselId) {
            return base.Channel.GetAdpKeys(vesselId);
        }
        
        public System.Threading.Tasks.Task<AdpKeysInfo> GetAdpKeysAsync(int vesselId) {
            return base.Channel.GetAdpKeysAsync(vesselId);
        }
        
        public NotificationServiceInfo[] GetAvailableNotificationServicesInfo() {
            return base.Channel.GetAvailableNotificationServicesInfo();
        }
        
        public System.Threading.Tasks.Task<NotificationServiceInfo[]> GetAvailableNotificationServicesInfoAsync() {
            return base.Channel.GetAvailableNotificationServicesInfoAsync();
        }
        
        public NotificationServiceInfo[] GetUserNotificationSettings() {
            return base.Channel.GetUserNotificationSettings();
        }
        
        public System.Threading.Tasks.Task<NotificationServiceInfo[]> GetUserNotificationSettingsAsync() {
            return base.Channel.GetUserNotificationSettingsAsync();
        }
        
        public bool SetUserNotificationSettings(NotificationServiceInfo[] settings) {
            return base.Channel.SetUserNotificationSettings(settings);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserNotificationSettingsAsync(NotificationServiceInfo[] settings) {
            return base.Channel.SetUserNotificationSettingsAsync(settings);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestNotificationsResponse IPortal.GetLatestNotifications(GetLatestNotificationsRequest request) {
            return base.Channel.GetLatestNotifications(request);
        }
        
        public NotificationServiceInfo[] GetLatestNotifications(System.DateTime from, NotificationServiceInfo[] services, out System.DateTime timestamp) {
            GetLatestNotificationsRequest inValue = new GetLatestNotificationsRequest();
            inValue.from = from;
            inValue.services = services;
            GetLatestNotificationsResponse retVal = ((IPortal)(this)).GetLatestNotifications(inValue);
            timestamp = retVal.timestamp;
            return retVal.GetLatestNotificationsResult;
        }
        
        public System.Threading.Tasks.Task<GetLatestNotificationsResponse> GetLatestNotificationsAsync(GetLatestNotificationsRequest request) {
            return base.Channel.GetLatestNotificationsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLatestNotifications2Response IPortal.GetLatestNotifications2(GetLatestNotifications2Request request) {
            return base.Channel.GetLatestNotifications2(request);
        }
        
        public NotificationServiceInfo[] GetLatestNotifications2(System.DateTime from, NotificationServiceInfo[] services, out System.DateTime timestamp) {
            GetLatestNotifications2Request inValue = new GetLatestNotifications2Request();
            inValue.from = from;
            inValue.services = services;
            GetLatestNotifications2Response retVal = ((IPortal)(this)).GetLatestNotifications2(inValue);
            timestamp = retVal.timestamp;
            return retVal.GetLatestNotifications2Result;
        }
        
        public System.Threading.Tasks.Task<GetLatestNotifications2Response> GetLatestNotifications2Async(GetLatestNotifications2Request request) {
            return base.Channel.GetLatestNotifications2Async(request);
        }
        
        public NotificationNamesInfo GetNotificationNamesInfo() {
            return base.Channel.GetNotificationNamesInfo();
        }
        
        public System.Threading.Tasks.Task<NotificationNamesInfo> GetNotificationNamesInfoAsync() {
            return base.Channel.GetNotificationNamesInfoAsync();
        }
        
        public bool SetAreas(int vesselID, string qcOpArea, string qcPAYS, StandardSubscriptionAreaGroup ssa) {
            return base.Channel.SetAreas(vesselID, qcOpArea, qcPAYS, ssa);
        }
        
        public System.Threading.Tasks.Task<bool> SetAreasAsync(int vesselID, string qcOpArea, string qcPAYS, StandardSubscriptionAreaGroup ssa) {
            return base.Channel.SetAreasAsync(vesselID, qcOpArea, qcPAYS, ssa);
        }
        
        public bool SetOperationalArea(int vesselID, string qcOpArea, string qcPAYS) {
            return base.Channel.SetOperationalArea(vesselID, qcOpArea, qcPAYS);
        }
        
        public System.Threading.Tasks.Task<bool> SetOperationalAreaAsync(int vesselID, string qcOpArea, string qcPAYS) {
            return base.Channel.SetOperationalAreaAsync(vesselID, qcOpArea, qcPAYS);
        }
        
        public int SetOperationalArea2(int vesselID, string qcOpArea) {
            return base.Channel.SetOperationalArea2(vesselID, qcOpArea);
        }
        
        public System.Threading.Tasks.Task<int> SetOperationalArea2Async(int vesselID, string qcOpArea) {
            return base.Channel.SetOperationalArea2Async(vesselID, qcOpArea);
        }
        
        public int GetEstimatedWeeklyUpdateSize(int vesselID, string opArea) {
            return base.Channel.GetEstimatedWeeklyUpdateSize(vesselID, opArea);
        }
        
        public System.Threading.Tasks.Task<int> GetEstimatedWeeklyUpdateSizeAsync(int vesselID, string opArea) {
            return base.Channel.GetEstimatedWeeklyUpdateSizeAsync(vesselID, opArea);
        }
        
        public InvoiceInfo[] GetVesselInvoices(int vesselId) {
            return base.Channel.GetVesselInvoices(vesselId);
        }
        
        public System.Threading.Tasks.Task<InvoiceInfo[]> GetVesselInvoicesAsync(int vesselId) {
            return base.Channel.GetVesselInvoicesAsync(vesselId);
        }
        
        public CostYear[] GetVesselCosts(int vesselId) {
            return base.Channel.GetVesselCosts(vesselId);
        }
        
        public System.Threading.Tasks.Task<CostYear[]> GetVesselCostsAsync(int vesselId) {
            return base.Channel.GetVesselCostsAsync(vesselId);
        }
        
        public NavSyncNavBoxInfo GetNavSyncNavBoxInfo(int vesselId, System.DateTime fromDate, System.DateTime toDate) {
            return base.Channel.GetNavSyncNavBoxInfo(vesselId, fromDate, toDate);
        }
        
        public System.Threading.Tasks.Task<NavSyncNavBoxInfo> GetNavSyncNavBoxInfoAsync(int vesselId, System.DateTime fromDate, System.DateTime toDate) {
            return base.Channel.GetNavSyncNavBoxInfoAsync(vesselId, fromDate, toDate);
        }
        
        public bool ChangeMyPassword(string newPassword, string oldPassword) {
            return base.Channel.ChangeMyPassword(newPassword, oldPassword);
        }
        
        public System.Threading.Tasks.Task<bool> ChangeMyPasswordAsync(string newPassword, string oldPassword) {
            return base.Channel.ChangeMyPasswordAsync(newPassword, oldPassword);
        }
        
        public PortalUserDetail CreateUser(PortalUser portalUser, int customerId) {
            return base.Channel.CreateUser(portalUser, customerId);
        }
        
        public System.Threading.Tasks.Task<PortalUserDetail> CreateUserAsync(PortalUser portalUser, int customerId) {
            return base.Channel.CreateUserAsync(portalUser, customerId);
        }
        
        public bool UpdateUser(PortalUserDetail portalUser) {
            return base.Channel.UpdateUser(portalUser);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateUserAsync(PortalUserDetail portalUser) {
            return base.Channel.UpdateUserAsync(portalUser);
        }
        
        public bool DeleteUser(int id) {
            return base.Channel.DeleteUser(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUserAsync(int id) {
            return base.Channel.DeleteUserAsync(id);
        }
        
        public PortalUser[] GetUsers() {
            return base.Channel.GetUsers();
        }
        
        public System.Threading.Tasks.Task<PortalUser[]> GetUsersAsync() {
            return base.Channel.GetUsersAsync();
        }
        
        public PortalUserDetail GetUserDetail(int id) {
            return base.Channel.GetUserDetail(id);
        }
        
        public System.Threading.Tasks.Task<PortalUserDetail> GetUserDetailAsync(int id) {
            return base.Channel.GetUserDetailAsync(id);
        }
        
        public int[] GetUserAvailableFunctionality(int customerId) {
            return base.Channel.GetUserAvailableFunctionality(customerId);
        }
        
        public System.Threading.Tasks.Task<int[]> GetUserAvailableFunctionalityAsync(int customerId) {
            return base.Channel.GetUserAvailableFunctionalityAsync(customerId);
        }
        
        public Customer[] GetCustomers() {
            return base.Channel.GetCustomers();
        }
        
        public System.Threading.Tasks.Task<Customer[]> GetCustomersAsync() {
            return base.Channel.GetCustomersAsync();
        }
        
        public CustomerAdditionalInfo[] GetCustomersAdditionalInfo() {
            return base.Channel.GetCustomersAdditionalInfo();
        }
        
        public System.Threading.Tasks.Task<CustomerAdditionalInfo[]> GetCustomersAdditionalInfoAsync() {
            return base.Channel.GetCustomersAdditionalInfoAsync();
        }
        
        public byte[] GetCustomerLogo(int customerID, string software) {
            return base.Channel.GetCustomerLogo(customerID, software);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetCustomerLogoAsync(int customerID, string software) {
            return base.Channel.GetCustomerLogoAsync(customerID, software);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEstimatedSSACostsResponse IPortal.GetEstimatedSSACosts(GetEstimatedSSACostsRequest request) {
            return base.Channel.GetEstimatedSSACosts(request);
        }
        
        public bool GetEstimatedSSACosts(int vesselID, StandardSubscriptionAreaGroup ssa, out Cost initialCost, out Cost yearlyCost) {
            GetEstimatedSSACostsRequest inValue = new GetEstimatedSSACostsRequest();
            inValue.vesselID = vesselID;
            inValue.ssa = ssa;
            GetEstimatedSSACostsResponse retVal = ((IPortal)(this)).GetEstimatedSSACosts(inValue);
            initialCost = retVal.initialCost;
            yearlyCost = retVal.yearlyCost;
            return retVal.GetEstimatedSSACostsResult;
        }
        
        public System.Threading.Tasks.Task<GetEstimatedSSACostsResponse> GetEstimatedSSACostsAsync(GetEstimatedSSACostsRequest request) {
            return base.Channel.GetEstimatedSSACostsAsync(request);
        }
        
        public Vessel[] GetFleetFiltered(FleetFilter filterType, int filterValue) {
            return base.Channel.GetFleetFiltered(filterType, filterValue);
        }
        
        public System.Threading.Tasks.Task<Vessel[]> GetFleetFilteredAsync(FleetFilter filterType, int filterValue) {
            return base.Channel.GetFleetFilteredAsync(filterType, filterValue);
        }
        
        public Route[] GetRoutes(int vesselID) {
            return base.Channel.GetRoutes(vesselID);
        }
        
        public System.Threading.Tasks.Task<Route[]> GetRoutesAsync(int vesselID) {
            return base.Channel.GetRoutesAsync(vesselID);
        }
        
        public Route[] GetRoutes2(int vesselId, bool isFullInfoNeeded) {
            return base.Channel.GetRoutes2(vesselId, isFullInfoNeeded);
        }
        
        public System.Threading.Tasks.Task<Route[]> GetRoutes2Async(int vesselId, bool isFullInfoNeeded) {
            return base.Channel.GetRoutes2Async(vesselId, isFullInfoNeeded);
        }
        
        public Route GetRouteFullInfo(int routeId) {
            return base.Channel.GetRouteFullInfo(routeId);
        }
        
        public System.Threading.Tasks.Task<Route> GetRouteFullInfoAsync(int routeId) {
            return base.Channel.GetRouteFullInfoAsync(routeId);
        }
        
        public ImportedRoute GetRoute(int routeID) {
            return base.Channel.GetRoute(routeID);
        }
        
        public System.Threading.Tasks.Task<ImportedRoute> GetRouteAsync(int routeID) {
            return base.Channel.GetRouteAsync(routeID);
        }
        
        public ImportedRoute GetRoute2(int routeID, string format) {
            return base.Channel.GetRoute2(routeID, format);
        }
        
        public System.Threading.Tasks.Task<ImportedRoute> GetRoute2Async(int routeID, string format) {
            return base.Channel.GetRoute2Async(routeID, format);
        }
        
        public RoutesSupplementaryInformation GetRoutesSupplementaryInformation(int vesselID) {
            return base.Channel.GetRoutesSupplementaryInformation(vesselID);
        }
        
        public System.Threading.Tasks.Task<RoutesSupplementaryInformation> GetRoutesSupplementaryInformationAsync(int vesselID) {
            return base.Channel.GetRoutesSupplementaryInformationAsync(vesselID);
        }
        
        public ECDIS[] GetEcdisInfo(int vesselID) {
            return base.Channel.GetEcdisInfo(vesselID);
        }
        
        public System.Threading.Tasks.Task<ECDIS[]> GetEcdisInfoAsync(int vesselID) {
            return base.Channel.GetEcdisInfoAsync(vesselID);
        }
        
        public RouteImportResult ImportRoutes(int vesselID, string binaryDataDescription, byte[] binaryData) {
            return base.Channel.ImportRoutes(vesselID, binaryDataDescription, binaryData);
        }
        
        public System.Threading.Tasks.Task<RouteImportResult> ImportRoutesAsync(int vesselID, string binaryDataDescription, byte[] binaryData) {
            return base.Channel.ImportRoutesAsync(vesselID, binaryDataDescription, binaryData);
        }
        
        public RouteImportResult UpdateRoute(int routeID, string binaryDataDescription, byte[] binaryData) {
            return base.Channel.UpdateRoute(routeID, binaryDataDescription, binaryData);
        }
        
        public System.Threading.Tasks.Task<RouteImportResult> UpdateRouteAsync(int routeID, string binaryDataDescription, byte[] binaryData) {
            return base.Channel.UpdateRouteAsync(routeID, binaryDataDescription, binaryData);
        }
        
        public bool DeleteRoute(int id) {
            return base.Channel.DeleteRoute(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRouteAsync(int id) {
            return base.Channel.DeleteRouteAsync(id);
        }
        
        public RouteLicensingData[] GetRoutesLicensingData(int vesselID) {
            return base.Channel.GetRoutesLicensingData(vesselID);
        }
        
        public System.Threading.Tasks.Task<RouteLicensingData[]> GetRoutesLicensingDataAsync(int vesselID) {
            return base.Channel.GetRoutesLicensingDataAsync(vesselID);
        }
        
        public RouteLicensingData[] GetRoutesLicensingData2(int vesselID) {
            return base.Channel.GetRoutesLicensingData2(vesselID);
        }
        
        public System.Threading.Tasks.Task<RouteLicensingData[]> GetRoutesLicensingData2Async(int vesselID) {
            return base.Channel.GetRoutesLicensingData2Async(vesselID);
        }
        
        public RouteLicensingData[] GetRoutesLicensingData3(int vesselID) {
            return base.Channel.GetRoutesLicensingData3(vesselID);
        }
        
        public System.Threading.Tasks.Task<RouteLicensingData[]> GetRoutesLicensingData3Async(int vesselID) {
            return base.Channel.GetRoutesLicensingData3Async(vesselID);
        }
        
        public RouteLicensingData2[] GetRoutesLicensingData4(int vesselId) {
            return base.Channel.GetRoutesLicensingData4(vesselId);
        }
        
        public System.Threading.Tasks.Task<RouteLicensingData2[]> GetRoutesLicensingData4Async(int vesselId) {
            return base.Channel.GetRoutesLicensingData4Async(vesselId);
        }
        
        public RouteLicensingData2[] GetRoutesLicensingData5(int vesselId, int[] routeIds) {
            return base.Channel.GetRoutesLicensingData5(vesselId, routeIds);
        }
        
        public System.Threading.Tasks.Task<RouteLicensingData2[]> GetRoutesLicensingData5Async(int vesselId, int[] routeIds) {
            return base.Channel.GetRoutesLicensingData5Async(vesselId, routeIds);
        }
        
        public ProductCategoriesAvailableForOrdering GetProductCategoriesAvailableForOrdering(int vesselId) {
            return base.Channel.GetProductCategoriesAvailableForOrdering(vesselId);
        }
        
        public System.Threading.Tasks.Task<ProductCategoriesAvailableForOrdering> GetProductCategoriesAvailableForOrderingAsync(int vesselId) {
            return base.Channel.GetProductCategoriesAvailableForOrderingAsync(vesselId);
        }
        
        public bool SetRouteLicensingData(RouteLicensingData data) {
            return base.Channel.SetRouteLicensingData(data);
        }
        
        public System.Threading.Tasks.Task<bool> SetRouteLicensingDataAsync(RouteLicensingData data) {
            return base.Channel.SetRouteLicensingDataAsync(data);
        }
        
        public bool SetRouteLicensingData2(RouteLicensingData data) {
            return base.Channel.SetRouteLicensingData2(data);
        }
        
        public System.Threading.Tasks.Task<bool> SetRouteLicensingData2Async(RouteLicensingData data) {
            return base.Channel.SetRouteLicensingData2Async(data);
        }
        
        public bool SetRouteLicensingData3(RouteLicensingData2 data) {
            return base.Channel.SetRouteLicensingData3(data);
        }
        
        public System.Threading.Tasks.Task<bool> SetRouteLicensingData3Async(RouteLicensingData2 data) {
            return base.Channel.SetRouteLicensingData3Async(data);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRouteQuotationResponse IPortal.GetRouteQuotation(GetRouteQuotationRequest request) {
            return base.Channel.GetRouteQuotation(request);
        }
        
        public CellOnRoute[] GetRouteQuotation(int routeID, out string currency) {
            GetRouteQuotationRequest inValue = new GetRouteQuotationRequest();
            inValue.routeID = routeID;
            GetRouteQuotationResponse retVal = ((IPortal)(this)).GetRouteQuotation(inValue);
            currency = retVal.currency;
            return retVal.GetRouteQuotationResult;
        }
        
        public System.Threading.Tasks.Task<GetRouteQuotationResponse> GetRouteQuotationAsync(GetRouteQuotationRequest request) {
            return base.Channel.GetRouteQuotationAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRouteQuotation2Response IPortal.GetRouteQuotation2(GetRouteQuotation2Request request) {
            return base.Channel.GetRouteQuotation2(request);
        }
        
        public CellOnRoute[] GetRouteQuotation2(int routeID, out string currency) {
            GetRouteQuotation2Request inValue = new GetRouteQuotation2Request();
            inValue.routeID = routeID;
            GetRouteQuotation2Response retVal = ((IPortal)(this)).GetRouteQuotation2(inValue);
            currency = retVal.currency;
            return retVal.GetRouteQuotation2Result;
        }
        
        public System.Threading.Tasks.Task<GetRouteQuotation2Response> GetRouteQuotation2Async(GetRouteQuotation2Request request) {
            return base.Channel.GetRouteQuotation2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRouteQuotation3Response IPortal.GetRouteQuotation3(GetRouteQuotation3Request request) {
            return base.Channel.GetRouteQuotation3(request);
        }
        
        public GroupInfo[] GetRouteQuotation3(int routeId, out string currency) {
            GetRouteQuotation3Request inValue = new GetRouteQuotation3Request();
            inValue.routeId = routeId;
            GetRouteQuotation3Response retVal = ((IPortal)(this)).GetRouteQuotation3(inValue);
            currency = retVal.currency;
            return retVal.GetRouteQuotation3Result;
        }
        
        public System.Threading.Tasks.Task<GetRouteQuotation3Response> GetRouteQuotation3Async(GetRouteQuotation3Request request) {
            return base.Channel.GetRouteQuotation3Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuotationForCellsResponse IPortal.GetQuotationForCells(GetQuotationForCellsRequest request) {
            return base.Channel.GetQuotationForCells(request);
        }
        
        public CellOnRoute[] GetQuotationForCells(int vesselID, string[] cellNames, out string currency) {
            GetQuotationForCellsRequest inValue = new GetQuotationForCellsRequest();
            inValue.vesselID = vesselID;
            inValue.cellNames = cellNames;
            GetQuotationForCellsResponse retVal = ((IPortal)(this)).GetQuotationForCells(inValue);
            currency = retVal.currency;
            return retVal.GetQuotationForCellsResult;
        }
        
        public System.Threading.Tasks.Task<GetQuotationForCellsResponse> GetQuotationForCellsAsync(GetQuotationForCellsRequest request) {
            return base.Channel.GetQuotationForCellsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuotationForCells2Response IPortal.GetQuotationForCells2(GetQuotationForCells2Request request) {
            return base.Channel.GetQuotationForCells2(request);
        }
        
        public CellOnRoute[] GetQuotationForCells2(int vesselID, CellOnRoute[] cells, out string currency) {
            GetQuotationForCells2Request inValue = new GetQuotationForCells2Request();
            inValue.vesselID = vesselID;
            inValue.cells = cells;
            GetQuotationForCells2Response retVal = ((IPortal)(this)).GetQuotationForCells2(inValue);
            currency = retVal.currency;
            return retVal.GetQuotationForCells2Result;
        }
        
        public System.Threading.Tasks.Task<GetQuotationForCells2Response> GetQuotationForCells2Async(GetQuotationForCells2Request request) {
            return base.Channel.GetQuotationForCells2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuotationForProductsResponse IPortal.GetQuotationForProducts(GetQuotationForProductsRequest request) {
            return base.Channel.GetQuotationForProducts(request);
        }
        
        public GroupInfo[] GetQuotationForProducts(int vesselId, ProductKey[] productKeys, out string currency) {
            GetQuotationForProductsRequest inValue = new GetQuotationForProductsRequest();
            inValue.vesselId = vesselId;
            inValue.productKeys = productKeys;
            GetQuotationForProductsResponse retVal = ((IPortal)(this)).GetQuotationForProducts(inValue);
            currency = retVal.currency;
            return retVal.GetQuotationForProductsResult;
        }
        
        public System.Threading.Tasks.Task<GetQuotationForProductsResponse> GetQuotationForProductsAsync(GetQuotationForProductsRequest request) {
            return base.Channel.GetQuotationForProductsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuotationForProducts2Response IPortal.GetQuotationForProducts2(GetQuotationForProducts2Request request) {
            return base.Channel.GetQuotationForProducts2(request);
        }
        
        public GroupInfo[] GetQuotationForProducts2(int vesselId, ProductKey[] productKeys, string traceParameter, out string currency) {
            GetQuotationForProducts2Request inValue = new GetQuotationForProducts2Request();
            inValue.vesselId = vesselId;
            inValue.productKeys = productKeys;
            inValue.traceParameter = traceParameter;
            GetQuotationForProducts2Response retVal = ((IPortal)(this)).GetQuotationForProducts2(inValue);
            currency = retVal.currency;
            return retVal.GetQuotationForProducts2Result;
        }
        
        public System.Threading.Tasks.Task<GetQuotationForProducts2Response> GetQuotationForProducts2Async(GetQuotationForProducts2Request request) {
            return base.Channel.GetQuotationForProducts2Async(request);
        }
        
        public byte[] GetQuotationForRoutesReport(GroupInfo[] groups, QuotationParametersForRoutes parameters, FileInformation[] files) {
            return base.Channel.GetQuotationForRoutesReport(groups, parameters, files);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetQuotationForRoutesReportAsync(GroupInfo[] groups, QuotationParametersForRoutes parameters, FileInformation[] files) {
            return base.Channel.GetQuotationForRoutesReportAsync(groups, parameters, files);
        }
        
        public byte[] GetQuotationReport(GroupInfo[] groups, QuotationParameters parameters) {
            return base.Channel.GetQuotationReport(groups, parameters);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetQuotationReportAsync(GroupInfo[] groups, QuotationParameters parameters) {
            return base.Channel.GetQuotationReportAsync(groups, parameters);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBasketQuotationResponse IPortal.GetBasketQuotation(GetBasketQuotationRequest request) {
            return base.Channel.GetBasketQuotation(request);
        }
        
        public CellOnRoute[] GetBasketQuotation(int vesselID, string basketContents, out string currency) {
            GetBasketQuotationRequest inValue = new GetBasketQuotationRequest();
            inValue.vesselID = vesselID;
            inValue.basketContents = basketContents;
            GetBasketQuotationResponse retVal = ((IPortal)(this)).GetBasketQuotation(inValue);
            currency = retVal.currency;
            return retVal.GetBasketQuotationResult;
        }
        
        public System.Threading.Tasks.Task<GetBasketQuotationResponse> GetBasketQuotationAsync(GetBasketQuotationRequest request) {
            return base.Channel.GetBasketQuotationAsync(request);
        }
        
        public byte[] GetBasketQuotationReport(EncDatabase databaseID, string basketContents, string wishedCurrency, int defaultLicensingPeriod) {
            return base.Channel.GetBasketQuotationReport(databaseID, basketContents, wishedCurrency, defaultLicensingPeriod);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetBasketQuotationReportAsync(EncDatabase databaseID, string basketContents, string wishedCurrency, int defaultLicensingPeriod) {
            return base.Channel.GetBasketQuotationReportAsync(databaseID, basketContents, wishedCurrency, defaultLicensingPeriod);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBasketQuotationForDatabaseResponse IPortal.GetBasketQuotationForDatabase(GetBasketQuotationForDatabaseRequest request) {
            return base.Channel.GetBasketQuotationForDatabase(request);
        }
        
        public CellOnRoute[] GetBasketQuotationForDatabase(EncDatabase databaseID, string basketContents, string wishedCurrency, out string currency) {
            GetBasketQuotationForDatabaseRequest inValue = new GetBasketQuotationForDatabaseRequest();
            inValue.databaseID = databaseID;
            inValue.basketContents = basketContents;
            inValue.wishedCurrency = wishedCurrency;
            GetBasketQuotationForDatabaseResponse retVal = ((IPortal)(this)).GetBasketQuotationForDatabase(inValue);
            currency = retVal.currency;
            return retVal.GetBasketQuotationForDatabaseResult;
        }
        
        public System.Threading.Tasks.Task<GetBasketQuotationForDatabaseResponse> GetBasketQuotationForDatabaseAsync(GetBasketQuotationForDatabaseRequest request) {
            return base.Channel.GetBasketQuotationForDatabaseAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBasketQuotationForDatabase2Response IPortal.GetBasketQuotationForDatabase2(GetBasketQuotationForDatabase2Request request) {
            return base.Channel.GetBasketQuotationForDatabase2(request);
        }
        
        public CellOnRoute[] GetBasketQuotationForDatabase2(EncDatabase databaseId, string basketContents, string wishedCurrency, out string currency) {
            GetBasketQuotationForDatabase2Request inValue = new GetBasketQuotationForDatabase2Request();
            inValue.databaseId = databaseId;
            inValue.basketContents = basketContents;
            inValue.wishedCurrency = wishedCurrency;
            GetBasketQuotationForDatabase2Response retVal = ((IPortal)(this)).GetBasketQuotationForDatabase2(inValue);
            currency = retVal.currency;
            return retVal.GetBasketQuotationForDatabase2Result;
        }
        
        public System.Threading.Tasks.Task<GetBasketQuotationForDatabase2Response> GetBasketQuotationForDatabase2Async(GetBasketQuotationForDatabase2Request request) {
            return base.Channel.GetBasketQuotationForDatabase2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCloQuotationForDatabaseResponse IPortal.GetCloQuotationForDatabase(GetCloQuotationForDatabaseRequest request) {
            return base.Channel.GetCloQuotationForDatabase(request);
        }
        
        public CellOnRoute[] GetCloQuotationForDatabase(EncDatabase databaseID, byte[] cloFileContents, string wishedCurrency, out string currency) {
            GetCloQuotationForDatabaseRequest inValue = new GetCloQuotationForDatabaseRequest();
            inValue.databaseID = databaseID;
            inValue.cloFileContents = cloFileContents;
            inValue.wishedCurrency = wishedCurrency;
            GetCloQuotationForDatabaseResponse retVal = ((IPortal)(this)).GetCloQuotationForDatabase(inValue);
            currency = retVal.currency;
            return retVal.GetCloQuotationForDatabaseResult;
        }
        
        public System.Threading.Tasks.Task<GetCloQuotationForDatabaseResponse> GetCloQuotationForDatabaseAsync(GetCloQuotationForDatabaseRequest request) {
            return base.Channel.GetCloQuotationForDatabaseAsync(request);
        }
        
        public byte[] GetCloQuotationReportForDatabase(byte[] cloFileContents, EncDatabase databaseID, int defaultLicensingPeriod, string wishedCurrency) {
            return base.Channel.GetCloQuotationReportForDatabase(cloFileContents, databaseID, defaultLicensingPeriod, wishedCurrency);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetCloQuotationReportForDatabaseAsync(byte[] cloFileContents, EncDatabase databaseID, int defaultLicensingPeriod, string wishedCurrency) {
            return base.Channel.GetCloQuotationReportForDatabaseAsync(cloFileContents, databaseID, defaultLicensingPeriod, wishedCurrency);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRouteQuotationForDatabaseResponse IPortal.GetRouteQuotationForDatabase(GetRouteQuotationForDatabaseRequest request) {
            return base.Channel.GetRouteQuotationForDatabase(request);
        }
        
        public GetRouteQuotationResult GetRouteQuotationForDatabase(string routeBinaryDataDescription, byte[] routeBinaryData, EncDatabase databaseID, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, out CellOnRoute[] cells, out string currency, out byte[] reportData, out Route route) {
            GetRouteQuotationForDatabaseRequest inValue = new GetRouteQuotationForDatabaseRequest();
            inValue.routeBinaryDataDescription = routeBinaryDataDescription;
            inValue.routeBinaryData = routeBinaryData;
            inValue.databaseID = databaseID;
            inValue.defaultLicensingPeriod = defaultLicensingPeriod;
            inValue.isPreferPays = isPreferPays;
            inValue.corridorWidth = corridorWidth;
            inValue.wishedCurrency = wishedCurrency;
            GetRouteQuotationForDatabaseResponse retVal = ((IPortal)(this)).GetRouteQuotationForDatabase(inValue);
            cells = retVal.cells;
            currency = retVal.currency;
            reportData = retVal.reportData;
            route = retVal.route;
            return retVal.GetRouteQuotationForDatabaseResult;
        }
        
        public System.Threading.Tasks.Task<GetRouteQuotationForDatabaseResponse> GetRouteQuotationForDatabaseAsync(GetRouteQuotationForDatabaseRequest request) {
            return base.Channel.GetRouteQuotationForDatabaseAsync(request);
        }
        
        public GetRoutesQuotationResult2 GetRoutesQuotation(FileInformation[] filesInfo, QuotationParametersForRoutes parameters) {
            return base.Channel.GetRoutesQuotation(filesInfo, parameters);
        }
        
        public System.Threading.Tasks.Task<GetRoutesQuotationResult2> GetRoutesQuotationAsync(FileInformation[] filesInfo, QuotationParametersForRoutes parameters) {
            return base.Channel.GetRoutesQuotationAsync(filesInfo, parameters);
        }
        
        public GetQuotationResult GetQuotationForCloFile(FileInformation fileInfo, QuotationParameters parameters) {
            return base.Channel.GetQuotationForCloFile(fileInfo, parameters);
        }
        
        public System.Threading.Tasks.Task<GetQuotationResult> GetQuotationForCloFileAsync(FileInformation fileInfo, QuotationParameters parameters) {
            return base.Channel.GetQuotationForCloFileAsync(fileInfo, parameters);
        }
        
        public GetQuotationResult GetQuotationForBasketFile(string basketContent, QuotationParameters parameters) {
            return base.Channel.GetQuotationForBasketFile(basketContent, parameters);
        }
        
        public System.Threading.Tasks.Task<GetQuotationResult> GetQuotationForBasketFileAsync(string basketContent, QuotationParameters parameters) {
            return base.Channel.GetQuotationForBasketFileAsync(basketContent, parameters);
        }
        
        public GetRoutesQuotationResult GetRoutesQuotationForDatabase(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, ProductType[] productTypes) {
            return base.Channel.GetRoutesQuotationForDatabase(filesInfo, databaseId, defaultLicensingPeriod, isPreferPays, corridorWidth, wishedCurrency, productTypes);
        }
        
        public System.Threading.Tasks.Task<GetRoutesQuotationResult> GetRoutesQuotationForDatabaseAsync(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, ProductType[] productTypes) {
            return base.Channel.GetRoutesQuotationForDatabaseAsync(filesInfo, databaseId, defaultLicensingPeriod, isPreferPays, corridorWidth, wishedCurrency, productTypes);
        }
        
        public byte[] GetRouteQuotationReportForDatabase(string routeBinaryDataDescription, byte[] routeBinaryData, EncDatabase databaseID, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames) {
            return base.Channel.GetRouteQuotationReportForDatabase(routeBinaryDataDescription, routeBinaryData, databaseID, defaultLicensingPeriod, isPreferPays, corridorWidth, wishedCurrency, excludedCellNames);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetRouteQuotationReportForDatabaseAsync(string routeBinaryDataDescription, byte[] routeBinaryData, EncDatabase databaseID, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames) {
            return base.Channel.GetRouteQuotationReportForDatabaseAsync(routeBinaryDataDescription, routeBinaryData, databaseID, defaultLicensingPeriod, isPreferPays, corridorWidth, wishedCurrency, excludedCellNames);
        }
        
        public byte[] GetMultipleRouteQuotationReportForDatabase(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames, ProductType[] productTypes) {
            return base.Channel.GetMultipleRouteQuotationReportForDatabase(filesInfo, databaseId, defaultLicensingPeriod, isPreferPays, corridorWidth, wishedCurrency, excludedCellNames, productTypes);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetMultipleRouteQuotationReportForDatabaseAsync(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames, ProductType[] productTypes) {
            return base.Channel.GetMultipleRouteQuotationReportForDatabaseAsync(filesInfo, databaseId, defaultLicensingPeriod, isPreferPays, corridorWidth, wishedCurrency, excludedCellNames, productTypes);
        }
        
        public GetCellsForRouteResult GetCellsForRoutes(int[] routeIds, EncDatabase databaseId, double corridorWidth) {
            return base.Channel.GetCellsForRoutes(routeIds, databaseId, corridorWidth);
        }
        
        public System.Threading.Tasks.Task<GetCellsForRouteResult> GetCellsForRoutesAsync(int[] routeIds, EncDatabase databaseId, double corridorWidth) {
            return base.Channel.GetCellsForRoutesAsync(routeIds, databaseId, corridorWidth);
        }
        
        public GetCellsForRouteResult2 GetCellsForRoutes2(int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper) {
            return base.Channel.GetCellsForRoutes2(routeIds, databaseId, corridorWidth, getEnc, getAdp, getEnp, getPaper);
        }
        
        public System.Threading.Tasks.Task<GetCellsForRouteResult2> GetCellsForRoutes2Async(int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper) {
            return base.Channel.GetCellsForRoutes2Async(routeIds, databaseId, corridorWidth, getEnc, getAdp, getEnp, getPaper);
        }
        
        public GetProductsForRoutesResult GetProductsForRoutes(int[] routeIds, double corridorWidth, GroupInfo[] groupsInfo, System.Nullable<int> vesselId) {
            return base.Channel.GetProductsForRoutes(routeIds, corridorWidth, groupsInfo, vesselId);
        }
        
        public System.Threading.Tasks.Task<GetProductsForRoutesResult> GetProductsForRoutesAsync(int[] routeIds, double corridorWidth, GroupInfo[] groupsInfo, System.Nullable<int> vesselId) {
            return base.Channel.GetProductsForRoutesAsync(routeIds, corridorWidth, groupsInfo, vesselId);
        }
        
        public GetCellsForRouteResult2 GetCellsForRoutesForVessel(int vesselId, int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper) {
            return base.Channel.GetCellsForRoutesForVessel(vesselId, routeIds, databaseId, corridorWidth, getEnc, getAdp, getEnp, getPaper);
        }
        
        public System.Threading.Tasks.Task<GetCellsForRouteResult2> GetCellsForRoutesForVesselAsync(int vesselId, int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper) {
            return base.Channel.GetCellsForRoutesForVesselAsync(vesselId, routeIds, databaseId, corridorWidth, getEnc, getAdp, getEnp, getPaper);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCellsFromBasketFileResponse IPortal.GetCellsFromBasketFile(GetCellsFromBasketFileRequest request) {
            return base.Channel.GetCellsFromBasketFile(request);
        }
        
        public CellOnRoute[] GetCellsFromBasketFile(int vesselId, string basketContent, out string currency) {
            GetCellsFromBasketFileRequest inValue = new GetCellsFromBasketFileRequest();
            inValue.vesselId = vesselId;
            inValue.basketContent = basketContent;
            GetCellsFromBasketFileResponse retVal = ((IPortal)(this)).GetCellsFromBasketFile(inValue);
            currency = retVal.currency;
            return retVal.GetCellsFromBasketFileResult;
        }
        
        public System.Threading.Tasks.Task<GetCellsFromBasketFileResponse> GetCellsFromBasketFileAsync(GetCellsFromBasketFileRequest request) {
            return base.Channel.GetCellsFromBasketFileAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductsFromBasketContentResponse IPortal.GetProductsFromBasketContent(GetProductsFromBasketContentRequest request) {
            return base.Channel.GetProductsFromBasketContent(request);
        }
        
        public GroupInfo[] GetProductsFromBasketContent(int vesselId, string basketContent, out string currency) {
            GetProductsFromBasketContentRequest inValue = new GetProductsFromBasketContentRequest();
            inValue.vesselId = vesselId;
            inValue.basketContent = basketContent;
            GetProductsFromBasketContentResponse retVal = ((IPortal)(this)).GetProductsFromBasketContent(inValue);
            currency = retVal.currency;
            return retVal.GetProductsFromBasketContentResult;
        }
        
        public System.Threading.Tasks.Task<GetProductsFromBasketContentResponse> GetProductsFromBasketContentAsync(GetProductsFromBasketContentRequest request) {
            return base.Channel.GetProductsFromBasketContentAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductsForPolygonResponse IPortal.GetProductsForPolygon(GetProductsForPolygonRequest request) {
            return base.Channel.GetProductsForPolygon(request);
        }
        
        public CellOnRoute[] GetProductsForPolygon(int vesselId, string[] polygons, bool enc, bool adp, bool enp, bool paper, out string currency) {
            GetProductsForPolygonRequest inValue = new GetProductsForPolygonRequest();
            inValue.vesselId = vesselId;
            inValue.polygons = polygons;
            inValue.enc = enc;
            inValue.adp = adp;
            inValue.enp = enp;
            inValue.paper = paper;
            GetProductsForPolygonResponse retVal = ((IPortal)(this)).GetProductsForPolygon(inValue);
            currency = retVal.currency;
            return retVal.GetProductsForPolygonResult;
        }
        
        public System.Threading.Tasks.Task<GetProductsForPolygonResponse> GetProductsForPolygonAsync(GetProductsForPolygonRequest request) {
            return base.Channel.GetProductsForPolygonAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProductsForPolygon2Response IPortal.GetProductsForPolygon2(GetProductsForPolygon2Request request) {
            return base.Channel.GetProductsForPolygon2(request);
        }
        
        public GroupInfo[] GetProductsForPolygon2(int vesselId, string[] polygons, GroupInfo[] groupsInfo, out string currency) {
            GetProductsForPolygon2Request inValue = new GetProductsForPolygon2Request();
            inValue.vesselId = vesselId;
            inValue.polygons = polygons;
            inValue.groupsInfo = groupsInfo;
            GetProductsForPolygon2Response retVal = ((IPortal)(this)).GetProductsForPolygon2(inValue);
            currency = retVal.currency;
            return retVal.GetProductsForPolygon2Result;
        }
        
        public System.Threading.Tasks.Task<GetProductsForPolygon2Response> GetProductsForPolygon2Async(GetProductsForPolygon2Request request) {
            return base.Channel.GetProductsForPolygon2Async(request);
        }
        
        public LicensesOrderingStatus OrderChartLicenses(int vesselID, LicenseOrderingInfo[] licenseOrderingInfos, string reference) {
            return base.Channel.OrderChartLicenses(vesselID, licenseOrderingInfos, reference);
        }
        
        public System.Threading.Tasks.Task<LicensesOrderingStatus> OrderChartLicensesAsync(int vesselID, LicenseOrderingInfo[] licenseOrderingInfos, string reference) {
            return base.Channel.OrderChartLicensesAsync(vesselID, licenseOrderingInfos, reference);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OrderProductsResponse IPortal.OrderProducts(OrderProductsRequest request) {
            return base.Channel.OrderProducts(request);
        }
        
        public LicensesOrderingStatus OrderProducts(int vesselID, LicenseOrderingInfo[] licenseOrderingInfos, out int orderId, out int updateResult, out string message) {
            OrderProductsRequest inValue = new OrderProductsRequest();
            inValue.vesselID = vesselID;
            inValue.licenseOrderingInfos = licenseOrderingInfos;
            OrderProductsResponse retVal = ((IPortal)(this)).OrderProducts(inValue);
            orderId = retVal.orderId;
            updateResult = retVal.updateResult;
            message = retVal.message;
            return retVal.OrderProductsResult;
        }
        
        public System.Threading.Tasks.Task<OrderProductsResponse> OrderProductsAsync(OrderProductsRequest request) {
            return base.Channel.OrderProductsAsync(request);
        }
        
        public CountryInformation[] GetCountries() {
            return base.Channel.GetCountries();
        }
        
        public System.Threading.Tasks.Task<CountryInformation[]> GetCountriesAsync() {
            return base.Channel.GetCountriesAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterOrderResponse IPortal.RegisterOrder(RegisterOrderRequest request) {
            return base.Channel.RegisterOrder(request);
        }
        
        public LicensesOrderingStatus RegisterOrder(int vesselId, LicenseOrderingInfo2 licenseOrderingInfo, int[] routeIds, out int orderId, out int updateResult, out string message) {
            RegisterOrderRequest inValue = new RegisterOrderRequest();
            inValue.vesselId = vesselId;
            inValue.licenseOrderingInfo = licenseOrderingInfo;
            inValue.routeIds = routeIds;
            RegisterOrderResponse retVal = ((IPortal)(this)).RegisterOrder(inValue);
            orderId = retVal.orderId;
            updateResult = retVal.updateResult;
            message = retVal.message;
            return retVal.RegisterOrderResult;
        }
        
        public System.Threading.Tasks.Task<RegisterOrderResponse> RegisterOrderAsync(RegisterOrderRequest request) {
            return base.Channel.RegisterOrderAsync(request);
        }
    }
}
