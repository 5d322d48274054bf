namespace ZalroVan.PortalService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PortalService.IPortal")]
    public interface IPortal {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPassagePlanRoute", ReplyAction="http://tempuri.org/IPortal/GetPassagePlanRouteResponse")]
        Route GetPassagePlanRoute(int passagePlanId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPassagePlanRoute", ReplyAction="http://tempuri.org/IPortal/GetPassagePlanRouteResponse")]
        System.Threading.Tasks.Task<Route> GetPassagePlanRouteAsync(int passagePlanId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPassagePlanDetails", ReplyAction="http://tempuri.org/IPortal/GetPassagePlanDetailsResponse")]
        PassagePlanDetails GetPassagePlanDetails(int passagePlanId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPassagePlanDetails", ReplyAction="http://tempuri.org/IPortal/GetPassagePlanDetailsResponse")]
        System.Threading.Tasks.Task<PassagePlanDetails> GetPassagePlanDetailsAsync(int passagePlanId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableRouteExportFormats", ReplyAction="http://tempuri.org/IPortal/GetAvailableRouteExportFormatsResponse")]
        RouteExportFormatInfo[] GetAvailableRouteExportFormats();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableRouteExportFormats", ReplyAction="http://tempuri.org/IPortal/GetAvailableRouteExportFormatsResponse")]
        System.Threading.Tasks.Task<RouteExportFormatInfo[]> GetAvailableRouteExportFormatsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetActivePassagePlan", ReplyAction="http://tempuri.org/IPortal/SetActivePassagePlanResponse")]
        SetActivePassagePlanResult SetActivePassagePlan(int vesselId, System.Nullable<int> id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetActivePassagePlan", ReplyAction="http://tempuri.org/IPortal/SetActivePassagePlanResponse")]
        System.Threading.Tasks.Task<SetActivePassagePlanResult> SetActivePassagePlanAsync(int vesselId, System.Nullable<int> id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObjectCategories", ReplyAction="http://tempuri.org/IPortal/GetUserObjectCategoriesResponse")]
        GetUserObjectCategoriesResponse GetUserObjectCategories(GetUserObjectCategoriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObjectCategories", ReplyAction="http://tempuri.org/IPortal/GetUserObjectCategoriesResponse")]
        System.Threading.Tasks.Task<GetUserObjectCategoriesResponse> GetUserObjectCategoriesAsync(GetUserObjectCategoriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObjects", ReplyAction="http://tempuri.org/IPortal/GetUserObjectsResponse")]
        GetUserObjectsResponse GetUserObjects(GetUserObjectsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObjects", ReplyAction="http://tempuri.org/IPortal/GetUserObjectsResponse")]
        System.Threading.Tasks.Task<GetUserObjectsResponse> GetUserObjectsAsync(GetUserObjectsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObject", ReplyAction="http://tempuri.org/IPortal/GetUserObjectResponse")]
        GetUserObjectResponse GetUserObject(GetUserObjectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObject", ReplyAction="http://tempuri.org/IPortal/GetUserObjectResponse")]
        System.Threading.Tasks.Task<GetUserObjectResponse> GetUserObjectAsync(GetUserObjectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateUserObject", ReplyAction="http://tempuri.org/IPortal/UpdateUserObjectResponse")]
        UpdateUserObjectResponse UpdateUserObject(UpdateUserObjectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateUserObject", ReplyAction="http://tempuri.org/IPortal/UpdateUserObjectResponse")]
        System.Threading.Tasks.Task<UpdateUserObjectResponse> UpdateUserObjectAsync(UpdateUserObjectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteUserObject", ReplyAction="http://tempuri.org/IPortal/DeleteUserObjectResponse")]
        int DeleteUserObject(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteUserObject", ReplyAction="http://tempuri.org/IPortal/DeleteUserObjectResponse")]
        System.Threading.Tasks.Task<int> DeleteUserObjectAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetUserObjectPermissions", ReplyAction="http://tempuri.org/IPortal/SetUserObjectPermissionsResponse")]
        int SetUserObjectPermissions(int objectId, UserObjectPermissionsInfo[] permissionsInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetUserObjectPermissions", ReplyAction="http://tempuri.org/IPortal/SetUserObjectPermissionsResponse")]
        System.Threading.Tasks.Task<int> SetUserObjectPermissionsAsync(int objectId, UserObjectPermissionsInfo[] permissionsInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObjectPermissions", ReplyAction="http://tempuri.org/IPortal/GetUserObjectPermissionsResponse")]
        GetUserObjectPermissionsResponse GetUserObjectPermissions(GetUserObjectPermissionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserObjectPermissions", ReplyAction="http://tempuri.org/IPortal/GetUserObjectPermissionsResponse")]
        System.Threading.Tasks.Task<GetUserObjectPermissionsResponse> GetUserObjectPermissionsAsync(GetUserObjectPermissionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/CheckVesselTrackAgainstUserObject", ReplyAction="http://tempuri.org/IPortal/CheckVesselTrackAgainstUserObjectResponse")]
        CheckTrackAgainstUserObjectResult CheckVesselTrackAgainstUserObject(int vesselId, System.DateTime periodStart, System.DateTime periodEnd, int objectId, TrackAgainstUserObjectCheckMethods method);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/CheckVesselTrackAgainstUserObject", ReplyAction="http://tempuri.org/IPortal/CheckVesselTrackAgainstUserObjectResponse")]
        System.Threading.Tasks.Task<CheckTrackAgainstUserObjectResult> CheckVesselTrackAgainstUserObjectAsync(int vesselId, System.DateTime periodStart, System.DateTime periodEnd, int objectId, TrackAgainstUserObjectCheckMethods method);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RegisterOrder2", ReplyAction="http://tempuri.org/IPortal/RegisterOrder2Response")]
        RegisterOrder2Response RegisterOrder2(RegisterOrder2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RegisterOrder2", ReplyAction="http://tempuri.org/IPortal/RegisterOrder2Response")]
        System.Threading.Tasks.Task<RegisterOrder2Response> RegisterOrder2Async(RegisterOrder2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoute", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRouteResponse")]
        LicensesOrderingStatus OrderChartLicensesForRoute(int routeID, LicenseOrderingInfo[] licenseOrderingInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoute", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRouteResponse")]
        System.Threading.Tasks.Task<LicensesOrderingStatus> OrderChartLicensesForRouteAsync(int routeID, LicenseOrderingInfo[] licenseOrderingInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutesResponse")]
        LicensesOrderingStatus OrderChartLicensesForRoutes(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutesResponse")]
        System.Threading.Tasks.Task<LicensesOrderingStatus> OrderChartLicensesForRoutesAsync(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes2", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutes2Response")]
        OrderChartLicensesForRoutes2Response OrderChartLicensesForRoutes2(OrderChartLicensesForRoutes2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes2", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutes2Response")]
        System.Threading.Tasks.Task<OrderChartLicensesForRoutes2Response> OrderChartLicensesForRoutes2Async(OrderChartLicensesForRoutes2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes3", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutes3Response")]
        OrderChartLicensesForRoutes3Response OrderChartLicensesForRoutes3(OrderChartLicensesForRoutes3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes3", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutes3Response")]
        System.Threading.Tasks.Task<OrderChartLicensesForRoutes3Response> OrderChartLicensesForRoutes3Async(OrderChartLicensesForRoutes3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes4", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutes4Response")]
        OrderChartLicensesForRoutes4Response OrderChartLicensesForRoutes4(OrderChartLicensesForRoutes4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicensesForRoutes4", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesForRoutes4Response")]
        System.Threading.Tasks.Task<OrderChartLicensesForRoutes4Response> OrderChartLicensesForRoutes4Async(OrderChartLicensesForRoutes4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderAdditionalProducts", ReplyAction="http://tempuri.org/IPortal/OrderAdditionalProductsResponse")]
        OrderAdditionalProductsResponse OrderAdditionalProducts(OrderAdditionalProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderAdditionalProducts", ReplyAction="http://tempuri.org/IPortal/OrderAdditionalProductsResponse")]
        System.Threading.Tasks.Task<OrderAdditionalProductsResponse> OrderAdditionalProductsAsync(OrderAdditionalProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RegisterNavStick", ReplyAction="http://tempuri.org/IPortal/RegisterNavStickResponse")]
        RegisterNavStickResponse RegisterNavStick(RegisterNavStickRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RegisterNavStick", ReplyAction="http://tempuri.org/IPortal/RegisterNavStickResponse")]
        System.Threading.Tasks.Task<RegisterNavStickResponse> RegisterNavStickAsync(RegisterNavStickRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPositionReportAsXlsx", ReplyAction="http://tempuri.org/IPortal/GetPositionReportAsXlsxResponse")]
        byte[] GetPositionReportAsXlsx(int vesselID, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPositionReportAsXlsx", ReplyAction="http://tempuri.org/IPortal/GetPositionReportAsXlsxResponse")]
        System.Threading.Tasks.Task<byte[]> GetPositionReportAsXlsxAsync(int vesselID, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteWaypointExcelRepot", ReplyAction="http://tempuri.org/IPortal/GetRouteWaypointExcelRepotResponse")]
        byte[] GetRouteWaypointExcelRepot(int VesselID, int RouteID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteWaypointExcelRepot", ReplyAction="http://tempuri.org/IPortal/GetRouteWaypointExcelRepotResponse")]
        System.Threading.Tasks.Task<byte[]> GetRouteWaypointExcelRepotAsync(int VesselID, int RouteID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/PollVessel", ReplyAction="http://tempuri.org/IPortal/PollVesselResponse")]
        bool PollVessel(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/PollVessel", ReplyAction="http://tempuri.org/IPortal/PollVesselResponse")]
        System.Threading.Tasks.Task<bool> PollVesselAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetTrackPointsAfterTimestamp", ReplyAction="http://tempuri.org/IPortal/GetTrackPointsAfterTimestampResponse")]
        TrackPoint[] GetTrackPointsAfterTimestamp(int vesselID, System.DateTime fromTimestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetTrackPointsAfterTimestamp", ReplyAction="http://tempuri.org/IPortal/GetTrackPointsAfterTimestampResponse")]
        System.Threading.Tasks.Task<TrackPoint[]> GetTrackPointsAfterTimestampAsync(int vesselID, System.DateTime fromTimestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetExternalVessels", ReplyAction="http://tempuri.org/IPortal/GetExternalVesselsResponse")]
        byte[] GetExternalVessels(double swX, double swY, double neX, double neY, int zoomLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetExternalVessels", ReplyAction="http://tempuri.org/IPortal/GetExternalVesselsResponse")]
        System.Threading.Tasks.Task<byte[]> GetExternalVesselsAsync(double swX, double swY, double neX, double neY, int zoomLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateChartsOnVesselNavBox", ReplyAction="http://tempuri.org/IPortal/UpdateChartsOnVesselNavBoxResponse")]
        UpdateNavboxCommandResult UpdateChartsOnVesselNavBox(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateChartsOnVesselNavBox", ReplyAction="http://tempuri.org/IPortal/UpdateChartsOnVesselNavBoxResponse")]
        System.Threading.Tasks.Task<UpdateNavboxCommandResult> UpdateChartsOnVesselNavBoxAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAisData", ReplyAction="http://tempuri.org/IPortal/GetAisDataResponse")]
        AisData[] GetAisData(int vesselId, System.DateTime time, System.TimeSpan trackLength, System.TimeSpan maxTargetAge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAisData", ReplyAction="http://tempuri.org/IPortal/GetAisDataResponse")]
        System.Threading.Tasks.Task<AisData[]> GetAisDataAsync(int vesselId, System.DateTime time, System.TimeSpan trackLength, System.TimeSpan maxTargetAge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableCurrencies", ReplyAction="http://tempuri.org/IPortal/GetAvailableCurrenciesResponse")]
        string[] GetAvailableCurrencies();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableCurrencies", ReplyAction="http://tempuri.org/IPortal/GetAvailableCurrenciesResponse")]
        System.Threading.Tasks.Task<string[]> GetAvailableCurrenciesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationToolInformation", ReplyAction="http://tempuri.org/IPortal/GetQuotationToolInformationResponse")]
        QuotationToolInformation GetQuotationToolInformation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationToolInformation", ReplyAction="http://tempuri.org/IPortal/GetQuotationToolInformationResponse")]
        System.Threading.Tasks.Task<QuotationToolInformation> GetQuotationToolInformationAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetApproversForVessel", ReplyAction="http://tempuri.org/IPortal/GetApproversForVesselResponse")]
        PortalUser[] GetApproversForVessel(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetApproversForVessel", ReplyAction="http://tempuri.org/IPortal/GetApproversForVesselResponse")]
        System.Threading.Tasks.Task<PortalUser[]> GetApproversForVesselAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetApproversForOrder", ReplyAction="http://tempuri.org/IPortal/GetApproversForOrderResponse")]
        PortalUser[] GetApproversForOrder(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetApproversForOrder", ReplyAction="http://tempuri.org/IPortal/GetApproversForOrderResponse")]
        System.Threading.Tasks.Task<PortalUser[]> GetApproversForOrderAsync(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrdersForVessel", ReplyAction="http://tempuri.org/IPortal/GetOrdersForVesselResponse")]
        Order[] GetOrdersForVessel(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrdersForVessel", ReplyAction="http://tempuri.org/IPortal/GetOrdersForVesselResponse")]
        System.Threading.Tasks.Task<Order[]> GetOrdersForVesselAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrdersInfoForVessel", ReplyAction="http://tempuri.org/IPortal/GetOrdersInfoForVesselResponse")]
        OrderInfo[] GetOrdersInfoForVessel(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrdersInfoForVessel", ReplyAction="http://tempuri.org/IPortal/GetOrdersInfoForVesselResponse")]
        System.Threading.Tasks.Task<OrderInfo[]> GetOrdersInfoForVesselAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrdersInformationForVessel", ReplyAction="http://tempuri.org/IPortal/GetOrdersInformationForVesselResponse")]
        OrderInformationShort[] GetOrdersInformationForVessel(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrdersInformationForVessel", ReplyAction="http://tempuri.org/IPortal/GetOrdersInformationForVesselResponse")]
        System.Threading.Tasks.Task<OrderInformationShort[]> GetOrdersInformationForVesselAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrderDetails", ReplyAction="http://tempuri.org/IPortal/GetOrderDetailsResponse")]
        OrderDetail GetOrderDetails(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrderDetails", ReplyAction="http://tempuri.org/IPortal/GetOrderDetailsResponse")]
        System.Threading.Tasks.Task<OrderDetail> GetOrderDetailsAsync(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrderInformation", ReplyAction="http://tempuri.org/IPortal/GetOrderInformationResponse")]
        OrderInformationFull GetOrderInformation(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrderInformation", ReplyAction="http://tempuri.org/IPortal/GetOrderInformationResponse")]
        System.Threading.Tasks.Task<OrderInformationFull> GetOrderInformationAsync(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrderDetailsForEditing", ReplyAction="http://tempuri.org/IPortal/GetOrderDetailsForEditingResponse")]
        CellOnRoute[] GetOrderDetailsForEditing(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetOrderDetailsForEditing", ReplyAction="http://tempuri.org/IPortal/GetOrderDetailsForEditingResponse")]
        System.Threading.Tasks.Task<CellOnRoute[]> GetOrderDetailsForEditingAsync(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ApproveOrder", ReplyAction="http://tempuri.org/IPortal/ApproveOrderResponse")]
        ApproveOrderResponse ApproveOrder(ApproveOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ApproveOrder", ReplyAction="http://tempuri.org/IPortal/ApproveOrderResponse")]
        System.Threading.Tasks.Task<ApproveOrderResponse> ApproveOrderAsync(ApproveOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ApproveOrder2", ReplyAction="http://tempuri.org/IPortal/ApproveOrder2Response")]
        ApproveOrder2Response ApproveOrder2(ApproveOrder2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ApproveOrder2", ReplyAction="http://tempuri.org/IPortal/ApproveOrder2Response")]
        System.Threading.Tasks.Task<ApproveOrder2Response> ApproveOrder2Async(ApproveOrder2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RejectOrder", ReplyAction="http://tempuri.org/IPortal/RejectOrderResponse")]
        RejectOrderResponse RejectOrder(RejectOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RejectOrder", ReplyAction="http://tempuri.org/IPortal/RejectOrderResponse")]
        System.Threading.Tasks.Task<RejectOrderResponse> RejectOrderAsync(RejectOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUpdateStatusOverview", ReplyAction="http://tempuri.org/IPortal/GetUpdateStatusOverviewResponse")]
        GetUpdateStatusOverviewResponse GetUpdateStatusOverview(GetUpdateStatusOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUpdateStatusOverview", ReplyAction="http://tempuri.org/IPortal/GetUpdateStatusOverviewResponse")]
        System.Threading.Tasks.Task<GetUpdateStatusOverviewResponse> GetUpdateStatusOverviewAsync(GetUpdateStatusOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetSubscriptionAndProductOverview", ReplyAction="http://tempuri.org/IPortal/GetSubscriptionAndProductOverviewResponse")]
        GetSubscriptionAndProductOverviewResponse GetSubscriptionAndProductOverview(GetSubscriptionAndProductOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetSubscriptionAndProductOverview", ReplyAction="http://tempuri.org/IPortal/GetSubscriptionAndProductOverviewResponse")]
        System.Threading.Tasks.Task<GetSubscriptionAndProductOverviewResponse> GetSubscriptionAndProductOverviewAsync(GetSubscriptionAndProductOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdpEnpOverview", ReplyAction="http://tempuri.org/IPortal/GetAdpEnpOverviewResponse")]
        GetAdpEnpOverviewResponse GetAdpEnpOverview(GetAdpEnpOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdpEnpOverview", ReplyAction="http://tempuri.org/IPortal/GetAdpEnpOverviewResponse")]
        System.Threading.Tasks.Task<GetAdpEnpOverviewResponse> GetAdpEnpOverviewAsync(GetAdpEnpOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCostOverview", ReplyAction="http://tempuri.org/IPortal/GetCostOverviewResponse")]
        GetCostOverviewResponse GetCostOverview(GetCostOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCostOverview", ReplyAction="http://tempuri.org/IPortal/GetCostOverviewResponse")]
        System.Threading.Tasks.Task<GetCostOverviewResponse> GetCostOverviewAsync(GetCostOverviewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCostOverview2", ReplyAction="http://tempuri.org/IPortal/GetCostOverview2Response")]
        GetCostOverview2Response GetCostOverview2(GetCostOverview2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCostOverview2", ReplyAction="http://tempuri.org/IPortal/GetCostOverview2Response")]
        System.Threading.Tasks.Task<GetCostOverview2Response> GetCostOverview2Async(GetCostOverview2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCostOverview3", ReplyAction="http://tempuri.org/IPortal/GetCostOverview3Response")]
        GetCostOverview3Response GetCostOverview3(GetCostOverview3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCostOverview3", ReplyAction="http://tempuri.org/IPortal/GetCostOverview3Response")]
        System.Threading.Tasks.Task<GetCostOverview3Response> GetCostOverview3Async(GetCostOverview3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SendOrderReportsToVesselMail", ReplyAction="http://tempuri.org/IPortal/SendOrderReportsToVesselMailResponse")]
        bool SendOrderReportsToVesselMail(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SendOrderReportsToVesselMail", ReplyAction="http://tempuri.org/IPortal/SendOrderReportsToVesselMailResponse")]
        System.Threading.Tasks.Task<bool> SendOrderReportsToVesselMailAsync(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SendOrderReportsToVesselMail2", ReplyAction="http://tempuri.org/IPortal/SendOrderReportsToVesselMail2Response")]
        bool SendOrderReportsToVesselMail2(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SendOrderReportsToVesselMail2", ReplyAction="http://tempuri.org/IPortal/SendOrderReportsToVesselMail2Response")]
        System.Threading.Tasks.Task<bool> SendOrderReportsToVesselMail2Async(int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselDataUpdateMaxSize", ReplyAction="http://tempuri.org/IPortal/SetVesselDataUpdateMaxSizeResponse")]
        void SetVesselDataUpdateMaxSize(int vesselId, int updateMaxSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselDataUpdateMaxSize", ReplyAction="http://tempuri.org/IPortal/SetVesselDataUpdateMaxSizeResponse")]
        System.Threading.Tasks.Task SetVesselDataUpdateMaxSizeAsync(int vesselId, int updateMaxSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrectionsForVessel", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrectionsForVesselResponse")]
        PaperProductWithCorrections[] GetPaperProductCorrectionsForVessel(int vesselId, int[] productTypes, bool isNotAppliedOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrectionsForVessel", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrectionsForVesselResponse")]
        System.Threading.Tasks.Task<PaperProductWithCorrections[]> GetPaperProductCorrectionsForVesselAsync(int vesselId, int[] productTypes, bool isNotAppliedOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrectionFiles", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrectionFilesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="files")]
        PaperProductCorrectionFile[] GetPaperProductCorrectionFiles(int vesselId, string productId, int productType, System.DateTime editionDate, int year, int numberOrWeek);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrectionFiles", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrectionFilesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="files")]
        System.Threading.Tasks.Task<PaperProductCorrectionFile[]> GetPaperProductCorrectionFilesAsync(int vesselId, string productId, int productType, System.DateTime editionDate, int year, int numberOrWeek);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetReportFiles", ReplyAction="http://tempuri.org/IPortal/GetReportFilesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="files")]
        ReportFile[] GetReportFiles(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetReportFiles", ReplyAction="http://tempuri.org/IPortal/GetReportFilesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="files")]
        System.Threading.Tasks.Task<ReportFile[]> GetReportFilesAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetReportFileShortInfos", ReplyAction="http://tempuri.org/IPortal/GetReportFileShortInfosResponse")]
        ReportFileShortInfo[] GetReportFileShortInfos(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetReportFileShortInfos", ReplyAction="http://tempuri.org/IPortal/GetReportFileShortInfosResponse")]
        System.Threading.Tasks.Task<ReportFileShortInfo[]> GetReportFileShortInfosAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetReportFileFullInfo", ReplyAction="http://tempuri.org/IPortal/GetReportFileFullInfoResponse")]
        ReportFileFullInfo GetReportFileFullInfo(int reportId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetReportFileFullInfo", ReplyAction="http://tempuri.org/IPortal/GetReportFileFullInfoResponse")]
        System.Threading.Tasks.Task<ReportFileFullInfo> GetReportFileFullInfoAsync(int reportId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetSpeedRangeInfos", ReplyAction="http://tempuri.org/IPortal/SetSpeedRangeInfosResponse")]
        bool SetSpeedRangeInfos(int vesselId, SpeedRangeInfo[] infos, bool isActive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetSpeedRangeInfos", ReplyAction="http://tempuri.org/IPortal/SetSpeedRangeInfosResponse")]
        System.Threading.Tasks.Task<bool> SetSpeedRangeInfosAsync(int vesselId, SpeedRangeInfo[] infos, bool isActive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/AddNoonReport", ReplyAction="http://tempuri.org/IPortal/AddNoonReportResponse")]
        int AddNoonReport(NoonReportInfo reportInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/AddNoonReport", ReplyAction="http://tempuri.org/IPortal/AddNoonReportResponse")]
        System.Threading.Tasks.Task<int> AddNoonReportAsync(NoonReportInfo reportInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselHistoricSpeedDistributionReport", ReplyAction="http://tempuri.org/IPortal/GetVesselHistoricSpeedDistributionReportResponse")]
        GetVesselHistoricSpeedDistributionReportResponse GetVesselHistoricSpeedDistributionReport(GetVesselHistoricSpeedDistributionReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselHistoricSpeedDistributionReport", ReplyAction="http://tempuri.org/IPortal/GetVesselHistoricSpeedDistributionReportResponse")]
        System.Threading.Tasks.Task<GetVesselHistoricSpeedDistributionReportResponse> GetVesselHistoricSpeedDistributionReportAsync(GetVesselHistoricSpeedDistributionReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetOperationalReport", ReplyAction="http://tempuri.org/IPortal/GetFleetOperationalReportResponse")]
        GetFleetOperationalReportResponse GetFleetOperationalReport(GetFleetOperationalReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetOperationalReport", ReplyAction="http://tempuri.org/IPortal/GetFleetOperationalReportResponse")]
        System.Threading.Tasks.Task<GetFleetOperationalReportResponse> GetFleetOperationalReportAsync(GetFleetOperationalReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselNoonReport", ReplyAction="http://tempuri.org/IPortal/GetVesselNoonReportResponse")]
        GetVesselNoonReportResponse GetVesselNoonReport(GetVesselNoonReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselNoonReport", ReplyAction="http://tempuri.org/IPortal/GetVesselNoonReportResponse")]
        System.Threading.Tasks.Task<GetVesselNoonReportResponse> GetVesselNoonReportAsync(GetVesselNoonReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetNoonReport", ReplyAction="http://tempuri.org/IPortal/GetFleetNoonReportResponse")]
        GetFleetNoonReportResponse GetFleetNoonReport(GetFleetNoonReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetNoonReport", ReplyAction="http://tempuri.org/IPortal/GetFleetNoonReportResponse")]
        System.Threading.Tasks.Task<GetFleetNoonReportResponse> GetFleetNoonReportAsync(GetFleetNoonReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetNoonReport2", ReplyAction="http://tempuri.org/IPortal/GetFleetNoonReport2Response")]
        GetFleetNoonReport2Response GetFleetNoonReport2(GetFleetNoonReport2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetNoonReport2", ReplyAction="http://tempuri.org/IPortal/GetFleetNoonReport2Response")]
        System.Threading.Tasks.Task<GetFleetNoonReport2Response> GetFleetNoonReport2Async(GetFleetNoonReport2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPaperProduct", ReplyAction="http://tempuri.org/IPortal/GetVesselPaperProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(object), Action="http://tempuri.org/IPortal/GetVesselPaperProductObjectFault", Name="anyType", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        PaperProductItem[] GetVesselPaperProduct(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPaperProduct", ReplyAction="http://tempuri.org/IPortal/GetVesselPaperProductResponse")]
        System.Threading.Tasks.Task<PaperProductItem[]> GetVesselPaperProductAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdditionalNoonReportInfo", ReplyAction="http://tempuri.org/IPortal/GetAdditionalNoonReportInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(object), Action="http://tempuri.org/IPortal/GetAdditionalNoonReportInfoObjectFault", Name="anyType", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        AdditionalNoonReportInfo GetAdditionalNoonReportInfo(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdditionalNoonReportInfo", ReplyAction="http://tempuri.org/IPortal/GetAdditionalNoonReportInfoResponse")]
        System.Threading.Tasks.Task<AdditionalNoonReportInfo> GetAdditionalNoonReportInfoAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPaperPortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselPaperPortfolioResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(object), Action="http://tempuri.org/IPortal/GetVesselPaperPortfolioObjectFault", Name="anyType", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        PaperPortfolioItem[] GetVesselPaperPortfolio(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPaperPortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselPaperPortfolioResponse")]
        System.Threading.Tasks.Task<PaperPortfolioItem[]> GetVesselPaperPortfolioAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselEditedPaperPortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselEditedPaperPortfolioResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(object), Action="http://tempuri.org/IPortal/GetVesselEditedPaperPortfolioObjectFault", Name="anyType", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        EditedPaperPortfolioItem[] GetVesselEditedPaperPortfolio(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselEditedPaperPortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselEditedPaperPortfolioResponse")]
        System.Threading.Tasks.Task<EditedPaperPortfolioItem[]> GetVesselEditedPaperPortfolioAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrections", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrectionsResponse")]
        CorrectionInfo[] GetPaperProductCorrections(int vesselId, string productId, int productType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrections", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrectionsResponse")]
        System.Threading.Tasks.Task<CorrectionInfo[]> GetPaperProductCorrectionsAsync(int vesselId, string productId, int productType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrections2", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrections2Response")]
        CorrectionInfo[] GetPaperProductCorrections2(int vesselId, string productId, int productType, System.DateTime editionDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPaperProductCorrections2", ReplyAction="http://tempuri.org/IPortal/GetPaperProductCorrections2Response")]
        System.Threading.Tasks.Task<CorrectionInfo[]> GetPaperProductCorrections2Async(int vesselId, string productId, int productType, System.DateTime editionDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetShipments", ReplyAction="http://tempuri.org/IPortal/GetShipmentsResponse")]
        Shipment[] GetShipments(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetShipments", ReplyAction="http://tempuri.org/IPortal/GetShipmentsResponse")]
        System.Threading.Tasks.Task<Shipment[]> GetShipmentsAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/MarkShipmentOnboard", ReplyAction="http://tempuri.org/IPortal/MarkShipmentOnboardResponse")]
        bool MarkShipmentOnboard(int shipmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/MarkShipmentOnboard", ReplyAction="http://tempuri.org/IPortal/MarkShipmentOnboardResponse")]
        System.Threading.Tasks.Task<bool> MarkShipmentOnboardAsync(int shipmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselPaperPortfolio2", ReplyAction="http://tempuri.org/IPortal/SetVesselPaperPortfolio2Response")]
        int SetVesselPaperPortfolio2(int vesselId, EditedPaperPortfolioItem[] portfolio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselPaperPortfolio2", ReplyAction="http://tempuri.org/IPortal/SetVesselPaperPortfolio2Response")]
        System.Threading.Tasks.Task<int> SetVesselPaperPortfolio2Async(int vesselId, EditedPaperPortfolioItem[] portfolio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetPaperCorrectionState2", ReplyAction="http://tempuri.org/IPortal/SetPaperCorrectionState2Response")]
        bool SetPaperCorrectionState2(int vesselId, string productId, int productType, System.DateTime editionDate, int correctionYear, int correctionNumber, bool isApplied);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetPaperCorrectionState2", ReplyAction="http://tempuri.org/IPortal/SetPaperCorrectionState2Response")]
        System.Threading.Tasks.Task<bool> SetPaperCorrectionState2Async(int vesselId, string productId, int productType, System.DateTime editionDate, int correctionYear, int correctionNumber, bool isApplied);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselActivePortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselActivePortfolioResponse")]
        PortfolioItem[] GetVesselActivePortfolio(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselActivePortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselActivePortfolioResponse")]
        System.Threading.Tasks.Task<PortfolioItem[]> GetVesselActivePortfolioAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselPortfolioResponse")]
        PortfolioGroupInfo[] GetVesselPortfolio(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPortfolio", ReplyAction="http://tempuri.org/IPortal/GetVesselPortfolioResponse")]
        System.Threading.Tasks.Task<PortfolioGroupInfo[]> GetVesselPortfolioAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceInfos", ReplyAction="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceInfosResponse")]
        ProductSubscriptionServiceShortInfo[] GetVesselProductSubscriptionServiceInfos(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceInfos", ReplyAction="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceInfosResponse")]
        System.Threading.Tasks.Task<ProductSubscriptionServiceShortInfo[]> GetVesselProductSubscriptionServiceInfosAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceFullInfo", ReplyAction="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceFullInfoResponse")]
        ProductSubscriptionServiceFullInfo GetVesselProductSubscriptionServiceFullInfo(int vesselId, int subscriptionServiceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceFullInfo", ReplyAction="http://tempuri.org/IPortal/GetVesselProductSubscriptionServiceFullInfoResponse")]
        System.Threading.Tasks.Task<ProductSubscriptionServiceFullInfo> GetVesselProductSubscriptionServiceFullInfoAsync(int vesselId, int subscriptionServiceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNavToken", ReplyAction="http://tempuri.org/IPortal/GetNavTokenResponse")]
        string GetNavToken();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNavToken", ReplyAction="http://tempuri.org/IPortal/GetNavTokenResponse")]
        System.Threading.Tasks.Task<string> GetNavTokenAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNotes", ReplyAction="http://tempuri.org/IPortal/GetNotesResponse")]
        Note[] GetNotes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNotes", ReplyAction="http://tempuri.org/IPortal/GetNotesResponse")]
        System.Threading.Tasks.Task<Note[]> GetNotesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/AddNotes", ReplyAction="http://tempuri.org/IPortal/AddNotesResponse")]
        bool AddNotes(Note note);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/AddNotes", ReplyAction="http://tempuri.org/IPortal/AddNotesResponse")]
        System.Threading.Tasks.Task<bool> AddNotesAsync(Note note);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateNote", ReplyAction="http://tempuri.org/IPortal/UpdateNoteResponse")]
        bool UpdateNote(Note note);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateNote", ReplyAction="http://tempuri.org/IPortal/UpdateNoteResponse")]
        System.Threading.Tasks.Task<bool> UpdateNoteAsync(Note note);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteNote", ReplyAction="http://tempuri.org/IPortal/DeleteNoteResponse")]
        bool DeleteNote(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteNote", ReplyAction="http://tempuri.org/IPortal/DeleteNoteResponse")]
        System.Threading.Tasks.Task<bool> DeleteNoteAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetTooLongTrackLegsInfo", ReplyAction="http://tempuri.org/IPortal/GetTooLongTrackLegsInfoResponse")]
        GetTooLongTrackLegsInfoResponse GetTooLongTrackLegsInfo(GetTooLongTrackLegsInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetTooLongTrackLegsInfo", ReplyAction="http://tempuri.org/IPortal/GetTooLongTrackLegsInfoResponse")]
        System.Threading.Tasks.Task<GetTooLongTrackLegsInfoResponse> GetTooLongTrackLegsInfoAsync(GetTooLongTrackLegsInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/AddDummyPoints", ReplyAction="http://tempuri.org/IPortal/AddDummyPointsResponse")]
        void AddDummyPoints(TrackLegInfoWithDummyPoints[] infos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/AddDummyPoints", ReplyAction="http://tempuri.org/IPortal/AddDummyPointsResponse")]
        System.Threading.Tasks.Task AddDummyPointsAsync(TrackLegInfoWithDummyPoints[] infos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetWeatherSubscription", ReplyAction="http://tempuri.org/IPortal/GetWeatherSubscriptionResponse")]
        WeatherSubscriptionInfo GetWeatherSubscription(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetWeatherSubscription", ReplyAction="http://tempuri.org/IPortal/GetWeatherSubscriptionResponse")]
        System.Threading.Tasks.Task<WeatherSubscriptionInfo> GetWeatherSubscriptionAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetWeatherSubscription", ReplyAction="http://tempuri.org/IPortal/SetWeatherSubscriptionResponse")]
        bool SetWeatherSubscription(int vesselId, WeatherSubscriptionInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetWeatherSubscription", ReplyAction="http://tempuri.org/IPortal/SetWeatherSubscriptionResponse")]
        System.Threading.Tasks.Task<bool> SetWeatherSubscriptionAsync(int vesselId, WeatherSubscriptionInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselImage", ReplyAction="http://tempuri.org/IPortal/SetVesselImageResponse")]
        bool SetVesselImage(int vesselId, byte[] imageBytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselImage", ReplyAction="http://tempuri.org/IPortal/SetVesselImageResponse")]
        System.Threading.Tasks.Task<bool> SetVesselImageAsync(int vesselId, byte[] imageBytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselImage2", ReplyAction="http://tempuri.org/IPortal/SetVesselImage2Response")]
        bool SetVesselImage2(int vesselId, System.Nullable<int> pictureId, byte[] imageBytes, string uri, string title);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselImage2", ReplyAction="http://tempuri.org/IPortal/SetVesselImage2Response")]
        System.Threading.Tasks.Task<bool> SetVesselImage2Async(int vesselId, System.Nullable<int> pictureId, byte[] imageBytes, string uri, string title);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselImage", ReplyAction="http://tempuri.org/IPortal/GetVesselImageResponse")]
        byte[] GetVesselImage(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselImage", ReplyAction="http://tempuri.org/IPortal/GetVesselImageResponse")]
        System.Threading.Tasks.Task<byte[]> GetVesselImageAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselImages", ReplyAction="http://tempuri.org/IPortal/GetVesselImagesResponse")]
        VesselPictureInfo[] GetVesselImages(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselImages", ReplyAction="http://tempuri.org/IPortal/GetVesselImagesResponse")]
        System.Threading.Tasks.Task<VesselPictureInfo[]> GetVesselImagesAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteVesselImage", ReplyAction="http://tempuri.org/IPortal/DeleteVesselImageResponse")]
        bool DeleteVesselImage(int vesselId, int pictureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteVesselImage", ReplyAction="http://tempuri.org/IPortal/DeleteVesselImageResponse")]
        System.Threading.Tasks.Task<bool> DeleteVesselImageAsync(int vesselId, int pictureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselFavoriteState", ReplyAction="http://tempuri.org/IPortal/SetVesselFavoriteStateResponse")]
        bool SetVesselFavoriteState(int vesselId, bool isFavorite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselFavoriteState", ReplyAction="http://tempuri.org/IPortal/SetVesselFavoriteStateResponse")]
        System.Threading.Tasks.Task<bool> SetVesselFavoriteStateAsync(int vesselId, bool isFavorite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselAdditionalInfo", ReplyAction="http://tempuri.org/IPortal/GetVesselAdditionalInfoResponse")]
        VesselAdditionalInfo GetVesselAdditionalInfo(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselAdditionalInfo", ReplyAction="http://tempuri.org/IPortal/GetVesselAdditionalInfoResponse")]
        System.Threading.Tasks.Task<VesselAdditionalInfo> GetVesselAdditionalInfoAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselNavTvConfiguration", ReplyAction="http://tempuri.org/IPortal/SetVesselNavTvConfigurationResponse")]
        bool SetVesselNavTvConfiguration(int vesselId, NavTvConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetVesselNavTvConfiguration", ReplyAction="http://tempuri.org/IPortal/SetVesselNavTvConfigurationResponse")]
        System.Threading.Tasks.Task<bool> SetVesselNavTvConfigurationAsync(int vesselId, NavTvConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableWeatherDataInfo", ReplyAction="http://tempuri.org/IPortal/GetAvailableWeatherDataInfoResponse")]
        SimpfiliedWeatherElementInfo[] GetAvailableWeatherDataInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableWeatherDataInfo", ReplyAction="http://tempuri.org/IPortal/GetAvailableWeatherDataInfoResponse")]
        System.Threading.Tasks.Task<SimpfiliedWeatherElementInfo[]> GetAvailableWeatherDataInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetWeatherData", ReplyAction="http://tempuri.org/IPortal/GetWeatherDataResponse")]
        SimplifiedWeatherElement1[] GetWeatherData(SimplifiedWeatherRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetWeatherData", ReplyAction="http://tempuri.org/IPortal/GetWeatherDataResponse")]
        System.Threading.Tasks.Task<SimplifiedWeatherElement1[]> GetWeatherDataAsync(SimplifiedWeatherRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAisOverView", ReplyAction="http://tempuri.org/IPortal/GetAisOverViewResponse")]
        AisObject[] GetAisOverView();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAisOverView", ReplyAction="http://tempuri.org/IPortal/GetAisOverViewResponse")]
        System.Threading.Tasks.Task<AisObject[]> GetAisOverViewAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPassagePlanInfos", ReplyAction="http://tempuri.org/IPortal/GetVesselPassagePlanInfosResponse")]
        PassagePlanInfo[] GetVesselPassagePlanInfos(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselPassagePlanInfos", ReplyAction="http://tempuri.org/IPortal/GetVesselPassagePlanInfosResponse")]
        System.Threading.Tasks.Task<PassagePlanInfo[]> GetVesselPassagePlanInfosAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPassagePlanInfosForVessel", ReplyAction="http://tempuri.org/IPortal/GetPassagePlanInfosForVesselResponse")]
        PassagePlanInfo[] GetPassagePlanInfosForVessel(int vesselId, bool includeRoutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetPassagePlanInfosForVessel", ReplyAction="http://tempuri.org/IPortal/GetPassagePlanInfosForVesselResponse")]
        System.Threading.Tasks.Task<PassagePlanInfo[]> GetPassagePlanInfosForVesselAsync(int vesselId, bool includeRoutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/Login", ReplyAction="http://tempuri.org/IPortal/LoginResponse")]
        PortalUser Login(string softwareVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/Login", ReplyAction="http://tempuri.org/IPortal/LoginResponse")]
        System.Threading.Tasks.Task<PortalUser> LoginAsync(string softwareVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/Login2", ReplyAction="http://tempuri.org/IPortal/Login2Response")]
        LoginResult Login2(string softwareVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/Login2", ReplyAction="http://tempuri.org/IPortal/Login2Response")]
        System.Threading.Tasks.Task<LoginResult> Login2Async(string softwareVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleet", ReplyAction="http://tempuri.org/IPortal/GetFleetResponse")]
        Vessel[] GetFleet();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleet", ReplyAction="http://tempuri.org/IPortal/GetFleetResponse")]
        System.Threading.Tasks.Task<Vessel[]> GetFleetAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselDetails", ReplyAction="http://tempuri.org/IPortal/GetVesselDetailsResponse")]
        VesselDetail GetVesselDetails(int vesselID, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselDetails", ReplyAction="http://tempuri.org/IPortal/GetVesselDetailsResponse")]
        System.Threading.Tasks.Task<VesselDetail> GetVesselDetailsAsync(int vesselID, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselDetails2", ReplyAction="http://tempuri.org/IPortal/GetVesselDetails2Response")]
        VesselDetail2 GetVesselDetails2(int vesselId, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselDetails2", ReplyAction="http://tempuri.org/IPortal/GetVesselDetails2Response")]
        System.Threading.Tasks.Task<VesselDetail2> GetVesselDetails2Async(int vesselId, System.DateTime from, System.DateTime to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdditionalProducts", ReplyAction="http://tempuri.org/IPortal/GetAdditionalProductsResponse")]
        AdditionalProduct[] GetAdditionalProducts(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdditionalProducts", ReplyAction="http://tempuri.org/IPortal/GetAdditionalProductsResponse")]
        System.Threading.Tasks.Task<AdditionalProduct[]> GetAdditionalProductsAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdpKeys", ReplyAction="http://tempuri.org/IPortal/GetAdpKeysResponse")]
        AdpKeysInfo GetAdpKeys(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAdpKeys", ReplyAction="http://tempuri.org/IPortal/GetAdpKeysResponse")]
        System.Threading.Tasks.Task<AdpKeysInfo> GetAdpKeysAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableNotificationServicesInfo", ReplyAction="http://tempuri.org/IPortal/GetAvailableNotificationServicesInfoResponse")]
        NotificationServiceInfo[] GetAvailableNotificationServicesInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetAvailableNotificationServicesInfo", ReplyAction="http://tempuri.org/IPortal/GetAvailableNotificationServicesInfoResponse")]
        System.Threading.Tasks.Task<NotificationServiceInfo[]> GetAvailableNotificationServicesInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserNotificationSettings", ReplyAction="http://tempuri.org/IPortal/GetUserNotificationSettingsResponse")]
        NotificationServiceInfo[] GetUserNotificationSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserNotificationSettings", ReplyAction="http://tempuri.org/IPortal/GetUserNotificationSettingsResponse")]
        System.Threading.Tasks.Task<NotificationServiceInfo[]> GetUserNotificationSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetUserNotificationSettings", ReplyAction="http://tempuri.org/IPortal/SetUserNotificationSettingsResponse")]
        bool SetUserNotificationSettings(NotificationServiceInfo[] settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetUserNotificationSettings", ReplyAction="http://tempuri.org/IPortal/SetUserNotificationSettingsResponse")]
        System.Threading.Tasks.Task<bool> SetUserNotificationSettingsAsync(NotificationServiceInfo[] settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetLatestNotifications", ReplyAction="http://tempuri.org/IPortal/GetLatestNotificationsResponse")]
        GetLatestNotificationsResponse GetLatestNotifications(GetLatestNotificationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetLatestNotifications", ReplyAction="http://tempuri.org/IPortal/GetLatestNotificationsResponse")]
        System.Threading.Tasks.Task<GetLatestNotificationsResponse> GetLatestNotificationsAsync(GetLatestNotificationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetLatestNotifications2", ReplyAction="http://tempuri.org/IPortal/GetLatestNotifications2Response")]
        GetLatestNotifications2Response GetLatestNotifications2(GetLatestNotifications2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetLatestNotifications2", ReplyAction="http://tempuri.org/IPortal/GetLatestNotifications2Response")]
        System.Threading.Tasks.Task<GetLatestNotifications2Response> GetLatestNotifications2Async(GetLatestNotifications2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNotificationNamesInfo", ReplyAction="http://tempuri.org/IPortal/GetNotificationNamesInfoResponse")]
        NotificationNamesInfo GetNotificationNamesInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNotificationNamesInfo", ReplyAction="http://tempuri.org/IPortal/GetNotificationNamesInfoResponse")]
        System.Threading.Tasks.Task<NotificationNamesInfo> GetNotificationNamesInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetAreas", ReplyAction="http://tempuri.org/IPortal/SetAreasResponse")]
        bool SetAreas(int vesselID, string qcOpArea, string qcPAYS, StandardSubscriptionAreaGroup ssa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetAreas", ReplyAction="http://tempuri.org/IPortal/SetAreasResponse")]
        System.Threading.Tasks.Task<bool> SetAreasAsync(int vesselID, string qcOpArea, string qcPAYS, StandardSubscriptionAreaGroup ssa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetOperationalArea", ReplyAction="http://tempuri.org/IPortal/SetOperationalAreaResponse")]
        bool SetOperationalArea(int vesselID, string qcOpArea, string qcPAYS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetOperationalArea", ReplyAction="http://tempuri.org/IPortal/SetOperationalAreaResponse")]
        System.Threading.Tasks.Task<bool> SetOperationalAreaAsync(int vesselID, string qcOpArea, string qcPAYS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetOperationalArea2", ReplyAction="http://tempuri.org/IPortal/SetOperationalArea2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(object), Action="http://tempuri.org/IPortal/SetOperationalArea2ObjectFault", Name="anyType", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        int SetOperationalArea2(int vesselID, string qcOpArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetOperationalArea2", ReplyAction="http://tempuri.org/IPortal/SetOperationalArea2Response")]
        System.Threading.Tasks.Task<int> SetOperationalArea2Async(int vesselID, string qcOpArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetEstimatedWeeklyUpdateSize", ReplyAction="http://tempuri.org/IPortal/GetEstimatedWeeklyUpdateSizeResponse")]
        int GetEstimatedWeeklyUpdateSize(int vesselID, string opArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetEstimatedWeeklyUpdateSize", ReplyAction="http://tempuri.org/IPortal/GetEstimatedWeeklyUpdateSizeResponse")]
        System.Threading.Tasks.Task<int> GetEstimatedWeeklyUpdateSizeAsync(int vesselID, string opArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselInvoices", ReplyAction="http://tempuri.org/IPortal/GetVesselInvoicesResponse")]
        InvoiceInfo[] GetVesselInvoices(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselInvoices", ReplyAction="http://tempuri.org/IPortal/GetVesselInvoicesResponse")]
        System.Threading.Tasks.Task<InvoiceInfo[]> GetVesselInvoicesAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselCosts", ReplyAction="http://tempuri.org/IPortal/GetVesselCostsResponse")]
        CostYear[] GetVesselCosts(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetVesselCosts", ReplyAction="http://tempuri.org/IPortal/GetVesselCostsResponse")]
        System.Threading.Tasks.Task<CostYear[]> GetVesselCostsAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNavSyncNavBoxInfo", ReplyAction="http://tempuri.org/IPortal/GetNavSyncNavBoxInfoResponse")]
        NavSyncNavBoxInfo GetNavSyncNavBoxInfo(int vesselId, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetNavSyncNavBoxInfo", ReplyAction="http://tempuri.org/IPortal/GetNavSyncNavBoxInfoResponse")]
        System.Threading.Tasks.Task<NavSyncNavBoxInfo> GetNavSyncNavBoxInfoAsync(int vesselId, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ChangeMyPassword", ReplyAction="http://tempuri.org/IPortal/ChangeMyPasswordResponse")]
        bool ChangeMyPassword(string newPassword, string oldPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ChangeMyPassword", ReplyAction="http://tempuri.org/IPortal/ChangeMyPasswordResponse")]
        System.Threading.Tasks.Task<bool> ChangeMyPasswordAsync(string newPassword, string oldPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/CreateUser", ReplyAction="http://tempuri.org/IPortal/CreateUserResponse")]
        PortalUserDetail CreateUser(PortalUser portalUser, int customerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/CreateUser", ReplyAction="http://tempuri.org/IPortal/CreateUserResponse")]
        System.Threading.Tasks.Task<PortalUserDetail> CreateUserAsync(PortalUser portalUser, int customerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateUser", ReplyAction="http://tempuri.org/IPortal/UpdateUserResponse")]
        bool UpdateUser(PortalUserDetail portalUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateUser", ReplyAction="http://tempuri.org/IPortal/UpdateUserResponse")]
        System.Threading.Tasks.Task<bool> UpdateUserAsync(PortalUserDetail portalUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteUser", ReplyAction="http://tempuri.org/IPortal/DeleteUserResponse")]
        bool DeleteUser(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteUser", ReplyAction="http://tempuri.org/IPortal/DeleteUserResponse")]
        System.Threading.Tasks.Task<bool> DeleteUserAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUsers", ReplyAction="http://tempuri.org/IPortal/GetUsersResponse")]
        PortalUser[] GetUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUsers", ReplyAction="http://tempuri.org/IPortal/GetUsersResponse")]
        System.Threading.Tasks.Task<PortalUser[]> GetUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserDetail", ReplyAction="http://tempuri.org/IPortal/GetUserDetailResponse")]
        PortalUserDetail GetUserDetail(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserDetail", ReplyAction="http://tempuri.org/IPortal/GetUserDetailResponse")]
        System.Threading.Tasks.Task<PortalUserDetail> GetUserDetailAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserAvailableFunctionality", ReplyAction="http://tempuri.org/IPortal/GetUserAvailableFunctionalityResponse")]
        int[] GetUserAvailableFunctionality(int customerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetUserAvailableFunctionality", ReplyAction="http://tempuri.org/IPortal/GetUserAvailableFunctionalityResponse")]
        System.Threading.Tasks.Task<int[]> GetUserAvailableFunctionalityAsync(int customerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCustomers", ReplyAction="http://tempuri.org/IPortal/GetCustomersResponse")]
        Customer[] GetCustomers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCustomers", ReplyAction="http://tempuri.org/IPortal/GetCustomersResponse")]
        System.Threading.Tasks.Task<Customer[]> GetCustomersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCustomersAdditionalInfo", ReplyAction="http://tempuri.org/IPortal/GetCustomersAdditionalInfoResponse")]
        CustomerAdditionalInfo[] GetCustomersAdditionalInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCustomersAdditionalInfo", ReplyAction="http://tempuri.org/IPortal/GetCustomersAdditionalInfoResponse")]
        System.Threading.Tasks.Task<CustomerAdditionalInfo[]> GetCustomersAdditionalInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCustomerLogo", ReplyAction="http://tempuri.org/IPortal/GetCustomerLogoResponse")]
        byte[] GetCustomerLogo(int customerID, string software);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCustomerLogo", ReplyAction="http://tempuri.org/IPortal/GetCustomerLogoResponse")]
        System.Threading.Tasks.Task<byte[]> GetCustomerLogoAsync(int customerID, string software);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetEstimatedSSACosts", ReplyAction="http://tempuri.org/IPortal/GetEstimatedSSACostsResponse")]
        GetEstimatedSSACostsResponse GetEstimatedSSACosts(GetEstimatedSSACostsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetEstimatedSSACosts", ReplyAction="http://tempuri.org/IPortal/GetEstimatedSSACostsResponse")]
        System.Threading.Tasks.Task<GetEstimatedSSACostsResponse> GetEstimatedSSACostsAsync(GetEstimatedSSACostsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetFiltered", ReplyAction="http://tempuri.org/IPortal/GetFleetFilteredResponse")]
        Vessel[] GetFleetFiltered(FleetFilter filterType, int filterValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetFleetFiltered", ReplyAction="http://tempuri.org/IPortal/GetFleetFilteredResponse")]
        System.Threading.Tasks.Task<Vessel[]> GetFleetFilteredAsync(FleetFilter filterType, int filterValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutes", ReplyAction="http://tempuri.org/IPortal/GetRoutesResponse")]
        Route[] GetRoutes(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutes", ReplyAction="http://tempuri.org/IPortal/GetRoutesResponse")]
        System.Threading.Tasks.Task<Route[]> GetRoutesAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutes2", ReplyAction="http://tempuri.org/IPortal/GetRoutes2Response")]
        Route[] GetRoutes2(int vesselId, bool isFullInfoNeeded);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutes2", ReplyAction="http://tempuri.org/IPortal/GetRoutes2Response")]
        System.Threading.Tasks.Task<Route[]> GetRoutes2Async(int vesselId, bool isFullInfoNeeded);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteFullInfo", ReplyAction="http://tempuri.org/IPortal/GetRouteFullInfoResponse")]
        Route GetRouteFullInfo(int routeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteFullInfo", ReplyAction="http://tempuri.org/IPortal/GetRouteFullInfoResponse")]
        System.Threading.Tasks.Task<Route> GetRouteFullInfoAsync(int routeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoute", ReplyAction="http://tempuri.org/IPortal/GetRouteResponse")]
        ImportedRoute GetRoute(int routeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoute", ReplyAction="http://tempuri.org/IPortal/GetRouteResponse")]
        System.Threading.Tasks.Task<ImportedRoute> GetRouteAsync(int routeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoute2", ReplyAction="http://tempuri.org/IPortal/GetRoute2Response")]
        ImportedRoute GetRoute2(int routeID, string format);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoute2", ReplyAction="http://tempuri.org/IPortal/GetRoute2Response")]
        System.Threading.Tasks.Task<ImportedRoute> GetRoute2Async(int routeID, string format);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesSupplementaryInformation", ReplyAction="http://tempuri.org/IPortal/GetRoutesSupplementaryInformationResponse")]
        RoutesSupplementaryInformation GetRoutesSupplementaryInformation(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesSupplementaryInformation", ReplyAction="http://tempuri.org/IPortal/GetRoutesSupplementaryInformationResponse")]
        System.Threading.Tasks.Task<RoutesSupplementaryInformation> GetRoutesSupplementaryInformationAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetEcdisInfo", ReplyAction="http://tempuri.org/IPortal/GetEcdisInfoResponse")]
        ECDIS[] GetEcdisInfo(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetEcdisInfo", ReplyAction="http://tempuri.org/IPortal/GetEcdisInfoResponse")]
        System.Threading.Tasks.Task<ECDIS[]> GetEcdisInfoAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ImportRoutes", ReplyAction="http://tempuri.org/IPortal/ImportRoutesResponse")]
        RouteImportResult ImportRoutes(int vesselID, string binaryDataDescription, byte[] binaryData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/ImportRoutes", ReplyAction="http://tempuri.org/IPortal/ImportRoutesResponse")]
        System.Threading.Tasks.Task<RouteImportResult> ImportRoutesAsync(int vesselID, string binaryDataDescription, byte[] binaryData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateRoute", ReplyAction="http://tempuri.org/IPortal/UpdateRouteResponse")]
        RouteImportResult UpdateRoute(int routeID, string binaryDataDescription, byte[] binaryData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/UpdateRoute", ReplyAction="http://tempuri.org/IPortal/UpdateRouteResponse")]
        System.Threading.Tasks.Task<RouteImportResult> UpdateRouteAsync(int routeID, string binaryDataDescription, byte[] binaryData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteRoute", ReplyAction="http://tempuri.org/IPortal/DeleteRouteResponse")]
        bool DeleteRoute(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/DeleteRoute", ReplyAction="http://tempuri.org/IPortal/DeleteRouteResponse")]
        System.Threading.Tasks.Task<bool> DeleteRouteAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingDataResponse")]
        RouteLicensingData[] GetRoutesLicensingData(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingDataResponse")]
        System.Threading.Tasks.Task<RouteLicensingData[]> GetRoutesLicensingDataAsync(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData2", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData2Response")]
        RouteLicensingData[] GetRoutesLicensingData2(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData2", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData2Response")]
        System.Threading.Tasks.Task<RouteLicensingData[]> GetRoutesLicensingData2Async(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData3", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData3Response")]
        RouteLicensingData[] GetRoutesLicensingData3(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData3", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData3Response")]
        System.Threading.Tasks.Task<RouteLicensingData[]> GetRoutesLicensingData3Async(int vesselID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData4", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData4Response")]
        RouteLicensingData2[] GetRoutesLicensingData4(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData4", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData4Response")]
        System.Threading.Tasks.Task<RouteLicensingData2[]> GetRoutesLicensingData4Async(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData5", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData5Response")]
        RouteLicensingData2[] GetRoutesLicensingData5(int vesselId, int[] routeIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesLicensingData5", ReplyAction="http://tempuri.org/IPortal/GetRoutesLicensingData5Response")]
        System.Threading.Tasks.Task<RouteLicensingData2[]> GetRoutesLicensingData5Async(int vesselId, int[] routeIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductCategoriesAvailableForOrdering", ReplyAction="http://tempuri.org/IPortal/GetProductCategoriesAvailableForOrderingResponse")]
        ProductCategoriesAvailableForOrdering GetProductCategoriesAvailableForOrdering(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductCategoriesAvailableForOrdering", ReplyAction="http://tempuri.org/IPortal/GetProductCategoriesAvailableForOrderingResponse")]
        System.Threading.Tasks.Task<ProductCategoriesAvailableForOrdering> GetProductCategoriesAvailableForOrderingAsync(int vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetRouteLicensingData", ReplyAction="http://tempuri.org/IPortal/SetRouteLicensingDataResponse")]
        bool SetRouteLicensingData(RouteLicensingData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetRouteLicensingData", ReplyAction="http://tempuri.org/IPortal/SetRouteLicensingDataResponse")]
        System.Threading.Tasks.Task<bool> SetRouteLicensingDataAsync(RouteLicensingData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetRouteLicensingData2", ReplyAction="http://tempuri.org/IPortal/SetRouteLicensingData2Response")]
        bool SetRouteLicensingData2(RouteLicensingData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetRouteLicensingData2", ReplyAction="http://tempuri.org/IPortal/SetRouteLicensingData2Response")]
        System.Threading.Tasks.Task<bool> SetRouteLicensingData2Async(RouteLicensingData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetRouteLicensingData3", ReplyAction="http://tempuri.org/IPortal/SetRouteLicensingData3Response")]
        bool SetRouteLicensingData3(RouteLicensingData2 data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/SetRouteLicensingData3", ReplyAction="http://tempuri.org/IPortal/SetRouteLicensingData3Response")]
        System.Threading.Tasks.Task<bool> SetRouteLicensingData3Async(RouteLicensingData2 data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotation", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotationResponse")]
        GetRouteQuotationResponse GetRouteQuotation(GetRouteQuotationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotation", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotationResponse")]
        System.Threading.Tasks.Task<GetRouteQuotationResponse> GetRouteQuotationAsync(GetRouteQuotationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotation2", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotation2Response")]
        GetRouteQuotation2Response GetRouteQuotation2(GetRouteQuotation2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotation2", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotation2Response")]
        System.Threading.Tasks.Task<GetRouteQuotation2Response> GetRouteQuotation2Async(GetRouteQuotation2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotation3", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotation3Response")]
        GetRouteQuotation3Response GetRouteQuotation3(GetRouteQuotation3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotation3", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotation3Response")]
        System.Threading.Tasks.Task<GetRouteQuotation3Response> GetRouteQuotation3Async(GetRouteQuotation3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForCells", ReplyAction="http://tempuri.org/IPortal/GetQuotationForCellsResponse")]
        GetQuotationForCellsResponse GetQuotationForCells(GetQuotationForCellsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForCells", ReplyAction="http://tempuri.org/IPortal/GetQuotationForCellsResponse")]
        System.Threading.Tasks.Task<GetQuotationForCellsResponse> GetQuotationForCellsAsync(GetQuotationForCellsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForCells2", ReplyAction="http://tempuri.org/IPortal/GetQuotationForCells2Response")]
        GetQuotationForCells2Response GetQuotationForCells2(GetQuotationForCells2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForCells2", ReplyAction="http://tempuri.org/IPortal/GetQuotationForCells2Response")]
        System.Threading.Tasks.Task<GetQuotationForCells2Response> GetQuotationForCells2Async(GetQuotationForCells2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForProducts", ReplyAction="http://tempuri.org/IPortal/GetQuotationForProductsResponse")]
        GetQuotationForProductsResponse GetQuotationForProducts(GetQuotationForProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForProducts", ReplyAction="http://tempuri.org/IPortal/GetQuotationForProductsResponse")]
        System.Threading.Tasks.Task<GetQuotationForProductsResponse> GetQuotationForProductsAsync(GetQuotationForProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForProducts2", ReplyAction="http://tempuri.org/IPortal/GetQuotationForProducts2Response")]
        GetQuotationForProducts2Response GetQuotationForProducts2(GetQuotationForProducts2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForProducts2", ReplyAction="http://tempuri.org/IPortal/GetQuotationForProducts2Response")]
        System.Threading.Tasks.Task<GetQuotationForProducts2Response> GetQuotationForProducts2Async(GetQuotationForProducts2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForRoutesReport", ReplyAction="http://tempuri.org/IPortal/GetQuotationForRoutesReportResponse")]
        byte[] GetQuotationForRoutesReport(GroupInfo[] groups, QuotationParametersForRoutes parameters, FileInformation[] files);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForRoutesReport", ReplyAction="http://tempuri.org/IPortal/GetQuotationForRoutesReportResponse")]
        System.Threading.Tasks.Task<byte[]> GetQuotationForRoutesReportAsync(GroupInfo[] groups, QuotationParametersForRoutes parameters, FileInformation[] files);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationReport", ReplyAction="http://tempuri.org/IPortal/GetQuotationReportResponse")]
        byte[] GetQuotationReport(GroupInfo[] groups, QuotationParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationReport", ReplyAction="http://tempuri.org/IPortal/GetQuotationReportResponse")]
        System.Threading.Tasks.Task<byte[]> GetQuotationReportAsync(GroupInfo[] groups, QuotationParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotation", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationResponse")]
        GetBasketQuotationResponse GetBasketQuotation(GetBasketQuotationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotation", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationResponse")]
        System.Threading.Tasks.Task<GetBasketQuotationResponse> GetBasketQuotationAsync(GetBasketQuotationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotationReport", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationReportResponse")]
        byte[] GetBasketQuotationReport(EncDatabase databaseID, string basketContents, string wishedCurrency, int defaultLicensingPeriod);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotationReport", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationReportResponse")]
        System.Threading.Tasks.Task<byte[]> GetBasketQuotationReportAsync(EncDatabase databaseID, string basketContents, string wishedCurrency, int defaultLicensingPeriod);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationForDatabaseResponse")]
        GetBasketQuotationForDatabaseResponse GetBasketQuotationForDatabase(GetBasketQuotationForDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationForDatabaseResponse")]
        System.Threading.Tasks.Task<GetBasketQuotationForDatabaseResponse> GetBasketQuotationForDatabaseAsync(GetBasketQuotationForDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotationForDatabase2", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationForDatabase2Response")]
        GetBasketQuotationForDatabase2Response GetBasketQuotationForDatabase2(GetBasketQuotationForDatabase2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetBasketQuotationForDatabase2", ReplyAction="http://tempuri.org/IPortal/GetBasketQuotationForDatabase2Response")]
        System.Threading.Tasks.Task<GetBasketQuotationForDatabase2Response> GetBasketQuotationForDatabase2Async(GetBasketQuotationForDatabase2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCloQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetCloQuotationForDatabaseResponse")]
        GetCloQuotationForDatabaseResponse GetCloQuotationForDatabase(GetCloQuotationForDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCloQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetCloQuotationForDatabaseResponse")]
        System.Threading.Tasks.Task<GetCloQuotationForDatabaseResponse> GetCloQuotationForDatabaseAsync(GetCloQuotationForDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCloQuotationReportForDatabase", ReplyAction="http://tempuri.org/IPortal/GetCloQuotationReportForDatabaseResponse")]
        byte[] GetCloQuotationReportForDatabase(byte[] cloFileContents, EncDatabase databaseID, int defaultLicensingPeriod, string wishedCurrency);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCloQuotationReportForDatabase", ReplyAction="http://tempuri.org/IPortal/GetCloQuotationReportForDatabaseResponse")]
        System.Threading.Tasks.Task<byte[]> GetCloQuotationReportForDatabaseAsync(byte[] cloFileContents, EncDatabase databaseID, int defaultLicensingPeriod, string wishedCurrency);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotationForDatabaseResponse")]
        GetRouteQuotationForDatabaseResponse GetRouteQuotationForDatabase(GetRouteQuotationForDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotationForDatabaseResponse")]
        System.Threading.Tasks.Task<GetRouteQuotationForDatabaseResponse> GetRouteQuotationForDatabaseAsync(GetRouteQuotationForDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesQuotation", ReplyAction="http://tempuri.org/IPortal/GetRoutesQuotationResponse")]
        GetRoutesQuotationResult2 GetRoutesQuotation(FileInformation[] filesInfo, QuotationParametersForRoutes parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesQuotation", ReplyAction="http://tempuri.org/IPortal/GetRoutesQuotationResponse")]
        System.Threading.Tasks.Task<GetRoutesQuotationResult2> GetRoutesQuotationAsync(FileInformation[] filesInfo, QuotationParametersForRoutes parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForCloFile", ReplyAction="http://tempuri.org/IPortal/GetQuotationForCloFileResponse")]
        GetQuotationResult GetQuotationForCloFile(FileInformation fileInfo, QuotationParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForCloFile", ReplyAction="http://tempuri.org/IPortal/GetQuotationForCloFileResponse")]
        System.Threading.Tasks.Task<GetQuotationResult> GetQuotationForCloFileAsync(FileInformation fileInfo, QuotationParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForBasketFile", ReplyAction="http://tempuri.org/IPortal/GetQuotationForBasketFileResponse")]
        GetQuotationResult GetQuotationForBasketFile(string basketContent, QuotationParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetQuotationForBasketFile", ReplyAction="http://tempuri.org/IPortal/GetQuotationForBasketFileResponse")]
        System.Threading.Tasks.Task<GetQuotationResult> GetQuotationForBasketFileAsync(string basketContent, QuotationParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetRoutesQuotationForDatabaseResponse")]
        GetRoutesQuotationResult GetRoutesQuotationForDatabase(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, ProductType[] productTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRoutesQuotationForDatabase", ReplyAction="http://tempuri.org/IPortal/GetRoutesQuotationForDatabaseResponse")]
        System.Threading.Tasks.Task<GetRoutesQuotationResult> GetRoutesQuotationForDatabaseAsync(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, ProductType[] productTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotationReportForDatabase", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotationReportForDatabaseResponse")]
        byte[] GetRouteQuotationReportForDatabase(string routeBinaryDataDescription, byte[] routeBinaryData, EncDatabase databaseID, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetRouteQuotationReportForDatabase", ReplyAction="http://tempuri.org/IPortal/GetRouteQuotationReportForDatabaseResponse")]
        System.Threading.Tasks.Task<byte[]> GetRouteQuotationReportForDatabaseAsync(string routeBinaryDataDescription, byte[] routeBinaryData, EncDatabase databaseID, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetMultipleRouteQuotationReportForDatabase", ReplyAction="http://tempuri.org/IPortal/GetMultipleRouteQuotationReportForDatabaseResponse")]
        byte[] GetMultipleRouteQuotationReportForDatabase(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames, ProductType[] productTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetMultipleRouteQuotationReportForDatabase", ReplyAction="http://tempuri.org/IPortal/GetMultipleRouteQuotationReportForDatabaseResponse")]
        System.Threading.Tasks.Task<byte[]> GetMultipleRouteQuotationReportForDatabaseAsync(RouteFileInfo[] filesInfo, EncDatabase databaseId, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency, string[] excludedCellNames, ProductType[] productTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsForRoutes", ReplyAction="http://tempuri.org/IPortal/GetCellsForRoutesResponse")]
        GetCellsForRouteResult GetCellsForRoutes(int[] routeIds, EncDatabase databaseId, double corridorWidth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsForRoutes", ReplyAction="http://tempuri.org/IPortal/GetCellsForRoutesResponse")]
        System.Threading.Tasks.Task<GetCellsForRouteResult> GetCellsForRoutesAsync(int[] routeIds, EncDatabase databaseId, double corridorWidth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsForRoutes2", ReplyAction="http://tempuri.org/IPortal/GetCellsForRoutes2Response")]
        GetCellsForRouteResult2 GetCellsForRoutes2(int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsForRoutes2", ReplyAction="http://tempuri.org/IPortal/GetCellsForRoutes2Response")]
        System.Threading.Tasks.Task<GetCellsForRouteResult2> GetCellsForRoutes2Async(int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsForRoutes", ReplyAction="http://tempuri.org/IPortal/GetProductsForRoutesResponse")]
        GetProductsForRoutesResult GetProductsForRoutes(int[] routeIds, double corridorWidth, GroupInfo[] groupsInfo, System.Nullable<int> vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsForRoutes", ReplyAction="http://tempuri.org/IPortal/GetProductsForRoutesResponse")]
        System.Threading.Tasks.Task<GetProductsForRoutesResult> GetProductsForRoutesAsync(int[] routeIds, double corridorWidth, GroupInfo[] groupsInfo, System.Nullable<int> vesselId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsForRoutesForVessel", ReplyAction="http://tempuri.org/IPortal/GetCellsForRoutesForVesselResponse")]
        GetCellsForRouteResult2 GetCellsForRoutesForVessel(int vesselId, int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsForRoutesForVessel", ReplyAction="http://tempuri.org/IPortal/GetCellsForRoutesForVesselResponse")]
        System.Threading.Tasks.Task<GetCellsForRouteResult2> GetCellsForRoutesForVesselAsync(int vesselId, int[] routeIds, EncDatabase databaseId, double corridorWidth, bool getEnc, bool getAdp, bool getEnp, bool getPaper);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsFromBasketFile", ReplyAction="http://tempuri.org/IPortal/GetCellsFromBasketFileResponse")]
        GetCellsFromBasketFileResponse GetCellsFromBasketFile(GetCellsFromBasketFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCellsFromBasketFile", ReplyAction="http://tempuri.org/IPortal/GetCellsFromBasketFileResponse")]
        System.Threading.Tasks.Task<GetCellsFromBasketFileResponse> GetCellsFromBasketFileAsync(GetCellsFromBasketFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsFromBasketContent", ReplyAction="http://tempuri.org/IPortal/GetProductsFromBasketContentResponse")]
        GetProductsFromBasketContentResponse GetProductsFromBasketContent(GetProductsFromBasketContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsFromBasketContent", ReplyAction="http://tempuri.org/IPortal/GetProductsFromBasketContentResponse")]
        System.Threading.Tasks.Task<GetProductsFromBasketContentResponse> GetProductsFromBasketContentAsync(GetProductsFromBasketContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsForPolygon", ReplyAction="http://tempuri.org/IPortal/GetProductsForPolygonResponse")]
        GetProductsForPolygonResponse GetProductsForPolygon(GetProductsForPolygonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsForPolygon", ReplyAction="http://tempuri.org/IPortal/GetProductsForPolygonResponse")]
        System.Threading.Tasks.Task<GetProductsForPolygonResponse> GetProductsForPolygonAsync(GetProductsForPolygonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsForPolygon2", ReplyAction="http://tempuri.org/IPortal/GetProductsForPolygon2Response")]
        GetProductsForPolygon2Response GetProductsForPolygon2(GetProductsForPolygon2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetProductsForPolygon2", ReplyAction="http://tempuri.org/IPortal/GetProductsForPolygon2Response")]
        System.Threading.Tasks.Task<GetProductsForPolygon2Response> GetProductsForPolygon2Async(GetProductsForPolygon2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicenses", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesResponse")]
        LicensesOrderingStatus OrderChartLicenses(int vesselID, LicenseOrderingInfo[] licenseOrderingInfos, string reference);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderChartLicenses", ReplyAction="http://tempuri.org/IPortal/OrderChartLicensesResponse")]
        System.Threading.Tasks.Task<LicensesOrderingStatus> OrderChartLicensesAsync(int vesselID, LicenseOrderingInfo[] licenseOrderingInfos, string reference);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderProducts", ReplyAction="http://tempuri.org/IPortal/OrderProductsResponse")]
        OrderProductsResponse OrderProducts(OrderProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/OrderProducts", ReplyAction="http://tempuri.org/IPortal/OrderProductsResponse")]
        System.Threading.Tasks.Task<OrderProductsResponse> OrderProductsAsync(OrderProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCountries", ReplyAction="http://tempuri.org/IPortal/GetCountriesResponse")]
        CountryInformation[] GetCountries();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/GetCountries", ReplyAction="http://tempuri.org/IPortal/GetCountriesResponse")]
        System.Threading.Tasks.Task<CountryInformation[]> GetCountriesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RegisterOrder", ReplyAction="http://tempuri.org/IPortal/RegisterOrderResponse")]
        RegisterOrderResponse RegisterOrder(RegisterOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortal/RegisterOrder", ReplyAction="http://tempuri.org/IPortal/RegisterOrderResponse")]
        System.Threading.Tasks.Task<RegisterOrderResponse> RegisterOrderAsync(RegisterOrderRequest request);
    }
}
