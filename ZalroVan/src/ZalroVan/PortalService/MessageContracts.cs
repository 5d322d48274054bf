namespace ZalroVan.PortalService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjectCategories", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectCategoriesRequest {

        public GetUserObjectCategoriesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjectCategoriesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectCategoriesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int GetUserObjectCategoriesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public UserObjectCategory[] categories;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public uint topLevelPermissions;

        public GetUserObjectCategoriesResponse() {
        }

        public GetUserObjectCategoriesResponse(int GetUserObjectCategoriesResult, UserObjectCategory[] categories, uint topLevelPermissions) {
            this.GetUserObjectCategoriesResult = GetUserObjectCategoriesResult;
            this.categories = categories;
            this.topLevelPermissions = topLevelPermissions;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjects", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectsRequest {

        public GetUserObjectsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjectsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int GetUserObjectsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public UserObject[] userObjects;

        public GetUserObjectsResponse() {
        }

        public GetUserObjectsResponse(int GetUserObjectsResult, UserObject[] userObjects) {
            this.GetUserObjectsResult = GetUserObjectsResult;
            this.userObjects = userObjects;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObject", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int userObjectId;

        public GetUserObjectRequest() {
        }

        public GetUserObjectRequest(int userObjectId) {
            this.userObjectId = userObjectId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjectResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int GetUserObjectResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public UserObject userObject;

        public GetUserObjectResponse() {
        }

        public GetUserObjectResponse(int GetUserObjectResult, UserObject userObject) {
            this.GetUserObjectResult = GetUserObjectResult;
            this.userObject = userObject;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserObject", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserObjectRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserObject userObject;

        public UpdateUserObjectRequest() {
        }

        public UpdateUserObjectRequest(UserObject userObject) {
            this.userObject = userObject;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserObjectResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserObjectResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int UpdateUserObjectResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int id;

        public UpdateUserObjectResponse() {
        }

        public UpdateUserObjectResponse(int UpdateUserObjectResult, int id) {
            this.UpdateUserObjectResult = UpdateUserObjectResult;
            this.id = id;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjectPermissions", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectPermissionsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int objectId;

        public GetUserObjectPermissionsRequest() {
        }

        public GetUserObjectPermissionsRequest(int objectId) {
            this.objectId = objectId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserObjectPermissionsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserObjectPermissionsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int GetUserObjectPermissionsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public uint currentUserPermissions;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public UserObjectPermissionsInfo[] permissionsInfos;

        public GetUserObjectPermissionsResponse() {
        }

        public GetUserObjectPermissionsResponse(int GetUserObjectPermissionsResult, uint currentUserPermissions, UserObjectPermissionsInfo[] permissionsInfos) {
            this.GetUserObjectPermissionsResult = GetUserObjectPermissionsResult;
            this.currentUserPermissions = currentUserPermissions;
            this.permissionsInfos = permissionsInfos;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterOrder2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RegisterOrder2Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LicenseOrderingInfo2 licenseOrderingInfo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string qcOpArea;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int[] routeIds;

        public RegisterOrder2Request() {
        }

        public RegisterOrder2Request(int vesselId, LicenseOrderingInfo2 licenseOrderingInfo, string qcOpArea, int[] routeIds) {
            this.vesselId = vesselId;
            this.licenseOrderingInfo = licenseOrderingInfo;
            this.qcOpArea = qcOpArea;
            this.routeIds = routeIds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterOrder2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RegisterOrder2Response {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicensesOrderingStatus RegisterOrder2Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int orderId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int updateResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string message;

        public RegisterOrder2Response() {
        }

        public RegisterOrder2Response(LicensesOrderingStatus RegisterOrder2Result, int orderId, int updateResult, string message) {
            this.RegisterOrder2Result = RegisterOrder2Result;
            this.orderId = orderId;
            this.updateResult = updateResult;
            this.message = message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderChartLicensesForRoutes2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class OrderChartLicensesForRoutes2Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int[] routeIDs;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LicenseOrderingInfo[] licenseOrderingInfos;

        public OrderChartLicensesForRoutes2Request() {
        }

        public OrderChartLicensesForRoutes2Request(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos) {
            this.routeIDs = routeIDs;
            this.licenseOrderingInfos = licenseOrderingInfos;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderChartLicensesForRoutes2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class OrderChartLicensesForRoutes2Response {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicensesOrderingStatus OrderChartLicensesForRoutes2Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int orderId;

        public OrderChartLicensesForRoutes2Response() {
        }

        public OrderChartLicensesForRoutes2Response(LicensesOrderingStatus OrderChartLicensesForRoutes2Result, int orderId) {
            this.OrderChartLicensesForRoutes2Result = OrderChartLicensesForRoutes2Result;
            this.orderId = orderId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderChartLicensesForRoutes3", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class OrderChartLicensesForRoutes3Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int[] routeIDs;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LicenseOrderingInfo[] licenseOrderingInfos;

        public OrderChartLicensesForRoutes3Request() {
        }

        public OrderChartLicensesForRoutes3Request(int[] routeIDs, LicenseOrderingInfo[] licenseOrderingInfos) {
            this.routeIDs = routeIDs;
            this.licenseOrderingInfos = licenseOrderingInfos;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderChartLicensesForRoutes3Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class OrderChartLicensesForRoutes3Response {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicensesOrderingStatus OrderChartLicensesForRoutes3Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int orderId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int updateResult;

        public OrderChartLicensesForRoutes3Response() {
        }

        public OrderChartLicensesForRoutes3Response(LicensesOrderingStatus OrderChartLicensesForRoutes3Result, int orderId, int updateResult) {
            this.OrderChartLicensesForRoutes3Result = OrderChartLicensesForRoutes3Result;
            this.orderId = orderId;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderChartLicensesForRoutes4", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class OrderChartLicensesForRoutes4Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int[] routeIDs;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int vesselId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public LicenseOrderingInfo[] licenseOrderingInfos;

        public OrderChartLicensesForRoutes4Request() {
        }

        public OrderChartLicensesForRoutes4Request(int[] routeIDs, int vesselId, LicenseOrderingInfo[] licenseOrderingInfos) {
            this.routeIDs = routeIDs;
            this.vesselId = vesselId;
            this.licenseOrderingInfos = licenseOrderingInfos;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderChartLicensesForRoutes4Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class OrderChartLicensesForRoutes4Response {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicensesOrderingStatus OrderChartLicensesForRoutes4Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int orderId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int updateResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string message;

        public OrderChartLicensesForRoutes4Response() {
        }

        public OrderChartLicensesForRoutes4Response(LicensesOrderingStatus OrderChartLicensesForRoutes4Result, int orderId, int updateResult, string message) {
            this.OrderChartLicensesForRoutes4Result = OrderChartLicensesForRoutes4Result;
            this.orderId = orderId;
            this.updateResult = updateResult;
            this.message = message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ApproveOrder", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ApproveOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int orderID;

        public ApproveOrderRequest() {
        }

        public ApproveOrderRequest(int orderID) {
            this.orderID = orderID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ApproveOrder2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ApproveOrder2Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int orderID;

        public ApproveOrder2Request() {
        }

        public ApproveOrder2Request(int orderID) {
            this.orderID = orderID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RejectOrder", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RejectOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int orderID;

        public RejectOrderRequest() {
        }

        public RejectOrderRequest(int orderID) {
            this.orderID = orderID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdateStatusOverview", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUpdateStatusOverviewRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int customerId;

        public GetUpdateStatusOverviewRequest() {
        }

        public GetUpdateStatusOverviewRequest(int customerId) {
            this.customerId = customerId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionAndProductOverview", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSubscriptionAndProductOverviewRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int customerId;

        public GetSubscriptionAndProductOverviewRequest() {
        }

        public GetSubscriptionAndProductOverviewRequest(int customerId) {
            this.customerId = customerId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAdpEnpOverview", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetAdpEnpOverviewRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int customerId;

        public GetAdpEnpOverviewRequest() {
        }

        public GetAdpEnpOverviewRequest(int customerId) {
            this.customerId = customerId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCostOverview", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCostOverviewRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int customerId;

        public GetCostOverviewRequest() {
        }

        public GetCostOverviewRequest(int customerId) {
            this.customerId = customerId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCostOverview2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCostOverview2Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int customerId;

        public GetCostOverview2Request() {
        }

        public GetCostOverview2Request(int customerId) {
            this.customerId = customerId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCostOverview3", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCostOverview3Request {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int customerId;

        public GetCostOverview3Request() {
        }

        public GetCostOverview3Request(int customerId) {
            this.customerId = customerId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTooLongTrackLegsInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTooLongTrackLegsInfoRequest {

        public GetTooLongTrackLegsInfoRequest() {
        }
    }

}
