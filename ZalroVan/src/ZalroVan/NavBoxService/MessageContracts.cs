namespace ZalroVan.NavBoxService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListFiles", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class ListFilesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public FileType fType;

        public ListFilesRequest() {
        }

        public ListFilesRequest(FileType fType) {
            this.fType = fType;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListFilesResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class ListFilesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result ListFilesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public TelrovelFileInfo[] files;

        public ListFilesResponse() {
        }

        public ListFilesResponse(Result ListFilesResult, TelrovelFileInfo[] files) {
            this.ListFilesResult = ListFilesResult;
            this.files = files;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadFile", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class LoadFileRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public FileType fType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string fileName;

        public LoadFileRequest() {
        }

        public LoadFileRequest(FileType fType, string fileName) {
            this.fType = fType;
            this.fileName = fileName;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadFileResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class LoadFileResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result LoadFileResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public byte[] data;

        public LoadFileResponse() {
        }

        public LoadFileResponse(Result LoadFileResult, byte[] data) {
            this.LoadFileResult = LoadFileResult;
            this.data = data;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadConfiguration", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class ReadConfigurationRequest {

        public ReadConfigurationRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReadConfigurationResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class ReadConfigurationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result ReadConfigurationResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string xml;

        public ReadConfigurationResponse() {
        }

        public ReadConfigurationResponse(Result ReadConfigurationResult, string xml) {
            this.ReadConfigurationResult = ReadConfigurationResult;
            this.xml = xml;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPPSchema", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetPPSchemaRequest {

        public GetPPSchemaRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPPSchemaResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetPPSchemaResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetPPSchemaResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public byte[] data;

        public GetPPSchemaResponse() {
        }

        public GetPPSchemaResponse(Result GetPPSchemaResult, byte[] data) {
            this.GetPPSchemaResult = GetPPSchemaResult;
            this.data = data;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConnectedVessels", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetConnectedVesselsRequest {

        public GetConnectedVesselsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConnectedVesselsResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetConnectedVesselsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetConnectedVesselsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public VesselIDInfo[] connectedVessels;

        public GetConnectedVesselsResponse() {
        }

        public GetConnectedVesselsResponse(Result GetConnectedVesselsResult, VesselIDInfo[] connectedVessels) {
            this.GetConnectedVesselsResult = GetConnectedVesselsResult;
            this.connectedVessels = connectedVessels;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListRoutesFromOtherVessels", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class ListRoutesFromOtherVesselsRequest {

        public ListRoutesFromOtherVesselsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListRoutesFromOtherVesselsResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class ListRoutesFromOtherVesselsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result ListRoutesFromOtherVesselsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public ReceivedRouteInfo[] receivedRoutes;

        public ListRoutesFromOtherVesselsResponse() {
        }

        public ListRoutesFromOtherVesselsResponse(Result ListRoutesFromOtherVesselsResult, ReceivedRouteInfo[] receivedRoutes) {
            this.ListRoutesFromOtherVesselsResult = ListRoutesFromOtherVesselsResult;
            this.receivedRoutes = receivedRoutes;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWeatherDatabases", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetWeatherDatabasesRequest {

        public GetWeatherDatabasesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWeatherDatabasesResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetWeatherDatabasesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetWeatherDatabasesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string[] databases;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public string pathToWeatherData;

        public GetWeatherDatabasesResponse() {
        }

        public GetWeatherDatabasesResponse(Result GetWeatherDatabasesResult, string[] databases, string pathToWeatherData) {
            this.GetWeatherDatabasesResult = GetWeatherDatabasesResult;
            this.databases = databases;
            this.pathToWeatherData = pathToWeatherData;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetVesselDetails", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetVesselDetailsRequest {

        public NavTrackerGetVesselDetailsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetVesselDetailsResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetVesselDetailsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetVesselDetailsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public VesselDetailOffline v;

        public NavTrackerGetVesselDetailsResponse() {
        }

        public NavTrackerGetVesselDetailsResponse(Result NavTrackerGetVesselDetailsResult, VesselDetailOffline v) {
            this.NavTrackerGetVesselDetailsResult = NavTrackerGetVesselDetailsResult;
            this.v = v;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetRoutes", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetRoutesRequest {

        public NavTrackerGetRoutesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetRoutesResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetRoutesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetRoutesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public Route[] routes;

        public NavTrackerGetRoutesResponse() {
        }

        public NavTrackerGetRoutesResponse(Result NavTrackerGetRoutesResult, Route[] routes) {
            this.NavTrackerGetRoutesResult = NavTrackerGetRoutesResult;
            this.routes = routes;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSaveRoute", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSaveRouteRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Route route;

        public NavTrackerSaveRouteRequest() {
        }

        public NavTrackerSaveRouteRequest(Route route) {
            this.route = route;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSaveRouteResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSaveRouteResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerSaveRouteResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public int[] routeIds;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public int updateResult;

        public NavTrackerSaveRouteResponse() {
        }

        public NavTrackerSaveRouteResponse(Result NavTrackerSaveRouteResult, int[] routeIds, int updateResult) {
            this.NavTrackerSaveRouteResult = NavTrackerSaveRouteResult;
            this.routeIds = routeIds;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerDeleteRoute", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerDeleteRouteRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public int routeId;

        public NavTrackerDeleteRouteRequest() {
        }

        public NavTrackerDeleteRouteRequest(int routeId) {
            this.routeId = routeId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerDeleteRouteResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerDeleteRouteResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerDeleteRouteResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public int updateResult;

        public NavTrackerDeleteRouteResponse() {
        }

        public NavTrackerDeleteRouteResponse(Result NavTrackerDeleteRouteResult, int updateResult) {
            this.NavTrackerDeleteRouteResult = NavTrackerDeleteRouteResult;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerImportRoutes", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerImportRoutesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string fileName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public byte[] data;

        public NavTrackerImportRoutesRequest() {
        }

        public NavTrackerImportRoutesRequest(string fileName, byte[] data) {
            this.fileName = fileName;
            this.data = data;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerImportRoutesResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerImportRoutesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerImportRoutesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string errMsg;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public int[] importedRouteIds;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=3)]
        public int updateResult;

        public NavTrackerImportRoutesResponse() {
        }

        public NavTrackerImportRoutesResponse(Result NavTrackerImportRoutesResult, string errMsg, int[] importedRouteIds, int updateResult) {
            this.NavTrackerImportRoutesResult = NavTrackerImportRoutesResult;
            this.errMsg = errMsg;
            this.importedRouteIds = importedRouteIds;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetRoutesLicensingData", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetRoutesLicensingDataRequest {

        public NavTrackerGetRoutesLicensingDataRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetRoutesLicensingDataResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetRoutesLicensingDataResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetRoutesLicensingDataResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public RouteLicensingData[] rlic;

        public NavTrackerGetRoutesLicensingDataResponse() {
        }

        public NavTrackerGetRoutesLicensingDataResponse(Result NavTrackerGetRoutesLicensingDataResult, RouteLicensingData[] rlic) {
            this.NavTrackerGetRoutesLicensingDataResult = NavTrackerGetRoutesLicensingDataResult;
            this.rlic = rlic;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSetRouteLicensingData", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSetRouteLicensingDataRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public RouteLicensingData routeLicensingData;

        public NavTrackerSetRouteLicensingDataRequest() {
        }

        public NavTrackerSetRouteLicensingDataRequest(RouteLicensingData routeLicensingData) {
            this.routeLicensingData = routeLicensingData;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSetRouteLicensingDataResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSetRouteLicensingDataResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerSetRouteLicensingDataResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public int updateResult;

        public NavTrackerSetRouteLicensingDataResponse() {
        }

        public NavTrackerSetRouteLicensingDataResponse(Result NavTrackerSetRouteLicensingDataResult, int updateResult) {
            this.NavTrackerSetRouteLicensingDataResult = NavTrackerSetRouteLicensingDataResult;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetOrders", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetOrdersRequest {

        public NavTrackerGetOrdersRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetOrdersResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetOrdersResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public Order[] orders;

        public NavTrackerGetOrdersResponse() {
        }

        public NavTrackerGetOrdersResponse(Result NavTrackerGetOrdersResult, Order[] orders) {
            this.NavTrackerGetOrdersResult = NavTrackerGetOrdersResult;
            this.orders = orders;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerOrderChartLicensesForRoutes", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerOrderChartLicensesForRoutesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public int[] routeIds;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public LicenseOrderingInfo[] orderingInfos;

        public NavTrackerOrderChartLicensesForRoutesRequest() {
        }

        public NavTrackerOrderChartLicensesForRoutesRequest(int[] routeIds, LicenseOrderingInfo[] orderingInfos) {
            this.routeIds = routeIds;
            this.orderingInfos = orderingInfos;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerOrderChartLicensesForRoutesResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerOrderChartLicensesForRoutesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerOrderChartLicensesForRoutesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public System.Nullable<LicensesOrderingStatus> status;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public int orderId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=3)]
        public int updateResult;

        public NavTrackerOrderChartLicensesForRoutesResponse() {
        }

        public NavTrackerOrderChartLicensesForRoutesResponse(Result NavTrackerOrderChartLicensesForRoutesResult, System.Nullable<LicensesOrderingStatus> status, int orderId, int updateResult) {
            this.NavTrackerOrderChartLicensesForRoutesResult = NavTrackerOrderChartLicensesForRoutesResult;
            this.status = status;
            this.orderId = orderId;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetChartCatalog", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetChartCatalogRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string calalogueName;

        public NavTrackerGetChartCatalogRequest() {
        }

        public NavTrackerGetChartCatalogRequest(string calalogueName) {
            this.calalogueName = calalogueName;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetChartCatalogResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetChartCatalogResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetChartCatalogResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public byte[] catalogueData;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public byte[] versionData;

        public NavTrackerGetChartCatalogResponse() {
        }

        public NavTrackerGetChartCatalogResponse(Result NavTrackerGetChartCatalogResult, byte[] catalogueData, byte[] versionData) {
            this.NavTrackerGetChartCatalogResult = NavTrackerGetChartCatalogResult;
            this.catalogueData = catalogueData;
            this.versionData = versionData;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSetOperationalArea", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSetOperationalAreaRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string quadString;

        public NavTrackerSetOperationalAreaRequest() {
        }

        public NavTrackerSetOperationalAreaRequest(string quadString) {
            this.quadString = quadString;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSetOperationalAreaResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSetOperationalAreaResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerSetOperationalAreaResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public bool isOperationalAreaDraft;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public int updateResult;

        public NavTrackerSetOperationalAreaResponse() {
        }

        public NavTrackerSetOperationalAreaResponse(Result NavTrackerSetOperationalAreaResult, bool isOperationalAreaDraft, int updateResult) {
            this.NavTrackerSetOperationalAreaResult = NavTrackerSetOperationalAreaResult;
            this.isOperationalAreaDraft = isOperationalAreaDraft;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetLastDataUpdateTimestamp", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetLastDataUpdateTimestampRequest {

        public NavTrackerGetLastDataUpdateTimestampRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetLastDataUpdateTimestampResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetLastDataUpdateTimestampResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetLastDataUpdateTimestampResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public System.DateTime time;

        public NavTrackerGetLastDataUpdateTimestampResponse() {
        }

        public NavTrackerGetLastDataUpdateTimestampResponse(Result NavTrackerGetLastDataUpdateTimestampResult, System.DateTime time) {
            this.NavTrackerGetLastDataUpdateTimestampResult = NavTrackerGetLastDataUpdateTimestampResult;
            this.time = time;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerCheckEnabled", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerCheckEnabledRequest {

        public NavTrackerCheckEnabledRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerCheckEnabledResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerCheckEnabledResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerCheckEnabledResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public bool isEnabled;

        public NavTrackerCheckEnabledResponse() {
        }

        public NavTrackerCheckEnabledResponse(Result NavTrackerCheckEnabledResult, bool isEnabled) {
            this.NavTrackerCheckEnabledResult = NavTrackerCheckEnabledResult;
            this.isEnabled = isEnabled;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetPaperPortfolio", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetPaperPortfolioRequest {

        public NavTrackerGetPaperPortfolioRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetPaperPortfolioResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetPaperPortfolioResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetPaperPortfolioResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public EditedPaperPortfolioItem[] paperPortfolio;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public bool isPaperPortfolioDraft;

        public NavTrackerGetPaperPortfolioResponse() {
        }

        public NavTrackerGetPaperPortfolioResponse(Result NavTrackerGetPaperPortfolioResult, EditedPaperPortfolioItem[] paperPortfolio, bool isPaperPortfolioDraft) {
            this.NavTrackerGetPaperPortfolioResult = NavTrackerGetPaperPortfolioResult;
            this.paperPortfolio = paperPortfolio;
            this.isPaperPortfolioDraft = isPaperPortfolioDraft;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSavePaperProductsPortfolio", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSavePaperProductsPortfolioRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public EditedPaperPortfolioItem[] paperPortfolio;

        public NavTrackerSavePaperProductsPortfolioRequest() {
        }

        public NavTrackerSavePaperProductsPortfolioRequest(EditedPaperPortfolioItem[] paperPortfolio) {
            this.paperPortfolio = paperPortfolio;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSavePaperProductsPortfolioResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSavePaperProductsPortfolioResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerSavePaperProductsPortfolioResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public int updateResult;

        public NavTrackerSavePaperProductsPortfolioResponse() {
        }

        public NavTrackerSavePaperProductsPortfolioResponse(Result NavTrackerSavePaperProductsPortfolioResult, int updateResult) {
            this.NavTrackerSavePaperProductsPortfolioResult = NavTrackerSavePaperProductsPortfolioResult;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetPaperCorrections", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetPaperCorrectionsRequest {

        public NavTrackerGetPaperCorrectionsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetPaperCorrectionsResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetPaperCorrectionsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetPaperCorrectionsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public PaperProductCorrectionInfos[] paperCorrectionInfos;

        public NavTrackerGetPaperCorrectionsResponse() {
        }

        public NavTrackerGetPaperCorrectionsResponse(Result NavTrackerGetPaperCorrectionsResult, PaperProductCorrectionInfos[] paperCorrectionInfos) {
            this.NavTrackerGetPaperCorrectionsResult = NavTrackerGetPaperCorrectionsResult;
            this.paperCorrectionInfos = paperCorrectionInfos;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetPaperProductCorrectionFiles", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetPaperProductCorrectionFilesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string productId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public PaperProductType productType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public System.DateTime editionDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=3)]
        public int nmYear;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=4)]
        public int nmNumber;

        public NavTrackerGetPaperProductCorrectionFilesRequest() {
        }

        public NavTrackerGetPaperProductCorrectionFilesRequest(string productId, PaperProductType productType, System.DateTime editionDate, int nmYear, int nmNumber) {
            this.productId = productId;
            this.productType = productType;
            this.editionDate = editionDate;
            this.nmYear = nmYear;
            this.nmNumber = nmNumber;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetPaperProductCorrectionFilesResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetPaperProductCorrectionFilesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetPaperProductCorrectionFilesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public PaperProductCorrectionFile[] correctionFiles;

        public NavTrackerGetPaperProductCorrectionFilesResponse() {
        }

        public NavTrackerGetPaperProductCorrectionFilesResponse(Result NavTrackerGetPaperProductCorrectionFilesResult, PaperProductCorrectionFile[] correctionFiles) {
            this.NavTrackerGetPaperProductCorrectionFilesResult = NavTrackerGetPaperProductCorrectionFilesResult;
            this.correctionFiles = correctionFiles;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSetPaperCorrectionState", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSetPaperCorrectionStateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string productId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public PaperProductType productType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public System.DateTime editionDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=3)]
        public int nmYear;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=4)]
        public int nmNumber;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=5)]
        public bool isApplied;

        public NavTrackerSetPaperCorrectionStateRequest() {
        }

        public NavTrackerSetPaperCorrectionStateRequest(string productId, PaperProductType productType, System.DateTime editionDate, int nmYear, int nmNumber, bool isApplied) {
            this.productId = productId;
            this.productType = productType;
            this.editionDate = editionDate;
            this.nmYear = nmYear;
            this.nmNumber = nmNumber;
            this.isApplied = isApplied;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerSetPaperCorrectionStateResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerSetPaperCorrectionStateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerSetPaperCorrectionStateResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public int updateResult;

        public NavTrackerSetPaperCorrectionStateResponse() {
        }

        public NavTrackerSetPaperCorrectionStateResponse(Result NavTrackerSetPaperCorrectionStateResult, int updateResult) {
            this.NavTrackerSetPaperCorrectionStateResult = NavTrackerSetPaperCorrectionStateResult;
            this.updateResult = updateResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetWeeklyNtmFile", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetWeeklyNtmFileRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public int year;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public int week;

        public NavTrackerGetWeeklyNtmFileRequest() {
        }

        public NavTrackerGetWeeklyNtmFileRequest(int year, int week) {
            this.year = year;
            this.week = week;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetWeeklyNtmFileResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetWeeklyNtmFileResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetWeeklyNtmFileResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public byte[] data;

        public NavTrackerGetWeeklyNtmFileResponse() {
        }

        public NavTrackerGetWeeklyNtmFileResponse(Result NavTrackerGetWeeklyNtmFileResult, byte[] data) {
            this.NavTrackerGetWeeklyNtmFileResult = NavTrackerGetWeeklyNtmFileResult;
            this.data = data;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetMode", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetModeRequest {

        public NavTrackerGetModeRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="NavTrackerGetModeResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class NavTrackerGetModeResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result NavTrackerGetModeResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public NavTrackerMode mode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public System.DateTime dateset;

        public NavTrackerGetModeResponse() {
        }

        public NavTrackerGetModeResponse(Result NavTrackerGetModeResult, NavTrackerMode mode, System.DateTime dateset) {
            this.NavTrackerGetModeResult = NavTrackerGetModeResult;
            this.mode = mode;
            this.dateset = dateset;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPortInfo", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetPortInfoRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string name;

        public GetPortInfoRequest() {
        }

        public GetPortInfoRequest(string name) {
            this.name = name;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPortInfoResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetPortInfoResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetPortInfoResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public PortInfo info;

        public GetPortInfoResponse() {
        }

        public GetPortInfoResponse(Result GetPortInfoResult, PortInfo info) {
            this.GetPortInfoResult = GetPortInfoResult;
            this.info = info;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindPort", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class FindPortRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string sql_request;

        public FindPortRequest() {
        }

        public FindPortRequest(string sql_request) {
            this.sql_request = sql_request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindPortResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class FindPortResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result FindPortResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string[] port_names;

        public FindPortResponse() {
        }

        public FindPortResponse(Result FindPortResult, string[] port_names) {
            this.FindPortResult = FindPortResult;
            this.port_names = port_names;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsENPViewerRegistered", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class IsENPViewerRegisteredRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string hostname;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string version;

        public IsENPViewerRegisteredRequest() {
        }

        public IsENPViewerRegisteredRequest(string hostname, string version) {
            this.hostname = hostname;
            this.version = version;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsENPViewerRegisteredResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class IsENPViewerRegisteredResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result IsENPViewerRegisteredResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public bool isRegistered;

        public IsENPViewerRegisteredResponse() {
        }

        public IsENPViewerRegisteredResponse(Result IsENPViewerRegisteredResult, bool isRegistered) {
            this.IsENPViewerRegisteredResult = IsENPViewerRegisteredResult;
            this.isRegistered = isRegistered;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsAENPSDKEnabled", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class IsAENPSDKEnabledRequest {

        public IsAENPSDKEnabledRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsAENPSDKEnabledResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class IsAENPSDKEnabledResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result IsAENPSDKEnabledResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public bool isEnabled;

        public IsAENPSDKEnabledResponse() {
        }

        public IsAENPSDKEnabledResponse(Result IsAENPSDKEnabledResult, bool isEnabled) {
            this.IsAENPSDKEnabledResult = IsAENPSDKEnabledResult;
            this.isEnabled = isEnabled;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselName", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetVesselNameRequest {

        public GetVesselNameRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselNameResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetVesselNameResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetVesselNameResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string vesselName;

        public GetVesselNameResponse() {
        }

        public GetVesselNameResponse(Result GetVesselNameResult, string vesselName) {
            this.GetVesselNameResult = GetVesselNameResult;
            this.vesselName = vesselName;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPublicationsList", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetPublicationsListRequest {

        public GetPublicationsListRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPublicationsListResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetPublicationsListResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetPublicationsListResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public Publication[] list;

        public GetPublicationsListResponse() {
        }

        public GetPublicationsListResponse(Result GetPublicationsListResult, Publication[] list) {
            this.GetPublicationsListResult = GetPublicationsListResult;
            this.list = list;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindInPublications", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class FindInPublicationsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string search_text;

        public FindInPublicationsRequest() {
        }

        public FindInPublicationsRequest(string search_text) {
            this.search_text = search_text;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindInPublicationsResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class FindInPublicationsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result FindInPublicationsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public Publication[] list;

        public FindInPublicationsResponse() {
        }

        public FindInPublicationsResponse(Result FindInPublicationsResult, Publication[] list) {
            this.FindInPublicationsResult = FindInPublicationsResult;
            this.list = list;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselStaticData", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetVesselStaticDataRequest {

        public GetVesselStaticDataRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselStaticDataResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetVesselStaticDataResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetVesselStaticDataResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public VesselStaticData d;

        public GetVesselStaticDataResponse() {
        }

        public GetVesselStaticDataResponse(Result GetVesselStaticDataResult, VesselStaticData d) {
            this.GetVesselStaticDataResult = GetVesselStaticDataResult;
            this.d = d;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoSimulate", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoSimulateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Waypoint[] wpt;

        public DorvinoSimulateRequest() {
        }

        public DorvinoSimulateRequest(Waypoint[] wpt) {
            this.wpt = wpt;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoSimulateResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoSimulateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result DorvinoSimulateResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public SimulationPoint[] sim;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public string errorMessage;

        public DorvinoSimulateResponse() {
        }

        public DorvinoSimulateResponse(Result DorvinoSimulateResult, SimulationPoint[] sim, string errorMessage) {
            this.DorvinoSimulateResult = DorvinoSimulateResult;
            this.sim = sim;
            this.errorMessage = errorMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselData", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetVesselDataRequest {

        public GetVesselDataRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselDataResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetVesselDataResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result GetVesselDataResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public VesselData vd;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public string errorMessage;

        public GetVesselDataResponse() {
        }

        public GetVesselDataResponse(Result GetVesselDataResult, VesselData vd, string errorMessage) {
            this.GetVesselDataResult = GetVesselDataResult;
            this.vd = vd;
            this.errorMessage = errorMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoGetVoyageList", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoGetVoyageListRequest {

        public DorvinoGetVoyageListRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoGetVoyageListResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoGetVoyageListResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public Result DorvinoGetVoyageListResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string[] voyageList;

        public DorvinoGetVoyageListResponse() {
        }

        public DorvinoGetVoyageListResponse(Result DorvinoGetVoyageListResult, string[] voyageList) {
            this.DorvinoGetVoyageListResult = DorvinoGetVoyageListResult;
            this.voyageList = voyageList;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoGetVoyage", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoGetVoyageRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public string voyageId;

        public DorvinoGetVoyageRequest() {
        }

        public DorvinoGetVoyageRequest(string voyageId) {
            this.voyageId = voyageId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoGetNewestVoyage", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoGetNewestVoyageRequest {

        public DorvinoGetNewestVoyageRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoSendNVI", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoSendNVIRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public NVI nvi;

        public DorvinoSendNVIRequest() {
        }

        public DorvinoSendNVIRequest(NVI nvi) {
            this.nvi = nvi;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommunicationInfo", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetCommunicationInfoRequest {

        public GetCommunicationInfoRequest() {
        }
    }

}
