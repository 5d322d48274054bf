namespace ZalroVan.NavBoxService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class NavBoxClient : System.ServiceModel.ClientBase<INavBox>, INavBox {
        
        public NavBoxClient() {
        }
        
        public NavBoxClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NavBoxClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NavBoxClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NavBoxClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListFilesResponse ZalroVan.NavBoxService.INavBox.ListFiles(ListFilesRequest request) {
            return base.Channel.ListFiles(request);
        }
        
        public Result ListFiles(FileType fType, out TelrovelFileInfo[] files) {
            ListFilesRequest inValue = new ListFilesRequest();
            inValue.fType = fType;
            ListFilesResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).ListFiles(inValue);
            files = retVal.files;
            return retVal.ListFilesResult;
        }
        
        public System.Threading.Tasks.Task<ListFilesResponse> ListFilesAsync(ListFilesRequest request) {
            return base.Channel.ListFilesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoadFileResponse ZalroVan.NavBoxService.INavBox.LoadFile(LoadFileRequest request) {
            return base.Channel.LoadFile(request);
        }
        
        public Result LoadFile(FileType fType, string fileName, out byte[] data) {
            LoadFileRequest inValue = new LoadFileRequest();
            inValue.fType = fType;
            inValue.fileName = fileName;
            LoadFileResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).LoadFile(inValue);
            data = retVal.data;
            return retVal.LoadFileResult;
        }
        
        public System.Threading.Tasks.Task<LoadFileResponse> LoadFileAsync(LoadFileRequest request) {
            return base.Channel.LoadFileAsync(request);
        }
        
        public Result SaveFile(FileType fType, string fileName, byte[] data) {
            return base.Channel.SaveFile(fType, fileName, data);
        }
        
        public System.Threading.Tasks.Task<Result> SaveFileAsync(FileType fType, string fileName, byte[] data) {
            return base.Channel.SaveFileAsync(fType, fileName, data);
        }
        
        public Result DeleteFile(FileType fType, string fileName) {
            return base.Channel.DeleteFile(fType, fileName);
        }
        
        public System.Threading.Tasks.Task<Result> DeleteFileAsync(FileType fType, string fileName) {
            return base.Channel.DeleteFileAsync(fType, fileName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadConfigurationResponse ZalroVan.NavBoxService.INavBox.ReadConfiguration(ReadConfigurationRequest request) {
            return base.Channel.ReadConfiguration(request);
        }
        
        public Result ReadConfiguration(out string xml) {
            ReadConfigurationRequest inValue = new ReadConfigurationRequest();
            ReadConfigurationResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).ReadConfiguration(inValue);
            xml = retVal.xml;
            return retVal.ReadConfigurationResult;
        }
        
        public System.Threading.Tasks.Task<ReadConfigurationResponse> ReadConfigurationAsync(ReadConfigurationRequest request) {
            return base.Channel.ReadConfigurationAsync(request);
        }
        
        public Result SaveStatusReport(string fileName, byte[] data) {
            return base.Channel.SaveStatusReport(fileName, data);
        }
        
        public System.Threading.Tasks.Task<Result> SaveStatusReportAsync(string fileName, byte[] data) {
            return base.Channel.SaveStatusReportAsync(fileName, data);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPPSchemaResponse ZalroVan.NavBoxService.INavBox.GetPPSchema(GetPPSchemaRequest request) {
            return base.Channel.GetPPSchema(request);
        }
        
        public Result GetPPSchema(out byte[] data) {
            GetPPSchemaRequest inValue = new GetPPSchemaRequest();
            GetPPSchemaResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetPPSchema(inValue);
            data = retVal.data;
            return retVal.GetPPSchemaResult;
        }
        
        public System.Threading.Tasks.Task<GetPPSchemaResponse> GetPPSchemaAsync(GetPPSchemaRequest request) {
            return base.Channel.GetPPSchemaAsync(request);
        }
        
        public Result SyncDatabase() {
            return base.Channel.SyncDatabase();
        }
        
        public System.Threading.Tasks.Task<Result> SyncDatabaseAsync() {
            return base.Channel.SyncDatabaseAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConnectedVesselsResponse ZalroVan.NavBoxService.INavBox.GetConnectedVessels(GetConnectedVesselsRequest request) {
            return base.Channel.GetConnectedVessels(request);
        }
        
        public Result GetConnectedVessels(out VesselIDInfo[] connectedVessels) {
            GetConnectedVesselsRequest inValue = new GetConnectedVesselsRequest();
            GetConnectedVesselsResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetConnectedVessels(inValue);
            connectedVessels = retVal.connectedVessels;
            return retVal.GetConnectedVesselsResult;
        }
        
        public System.Threading.Tasks.Task<GetConnectedVesselsResponse> GetConnectedVesselsAsync(GetConnectedVesselsRequest request) {
            return base.Channel.GetConnectedVesselsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListRoutesFromOtherVesselsResponse ZalroVan.NavBoxService.INavBox.ListRoutesFromOtherVessels(ListRoutesFromOtherVesselsRequest request) {
            return base.Channel.ListRoutesFromOtherVessels(request);
        }
        
        public Result ListRoutesFromOtherVessels(out ReceivedRouteInfo[] receivedRoutes) {
            ListRoutesFromOtherVesselsRequest inValue = new ListRoutesFromOtherVesselsRequest();
            ListRoutesFromOtherVesselsResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).ListRoutesFromOtherVessels(inValue);
            receivedRoutes = retVal.receivedRoutes;
            return retVal.ListRoutesFromOtherVesselsResult;
        }
        
        public System.Threading.Tasks.Task<ListRoutesFromOtherVesselsResponse> ListRoutesFromOtherVesselsAsync(ListRoutesFromOtherVesselsRequest request) {
            return base.Channel.ListRoutesFromOtherVesselsAsync(request);
        }
        
        public Result AcceptRouteFromOtherVessel(int routeId) {
            return base.Channel.AcceptRouteFromOtherVessel(routeId);
        }
        
        public System.Threading.Tasks.Task<Result> AcceptRouteFromOtherVesselAsync(int routeId) {
            return base.Channel.AcceptRouteFromOtherVesselAsync(routeId);
        }
        
        public Result DeclineRouteFromOtherVessel(int routeId) {
            return base.Channel.DeclineRouteFromOtherVessel(routeId);
        }
        
        public System.Threading.Tasks.Task<Result> DeclineRouteFromOtherVesselAsync(int routeId) {
            return base.Channel.DeclineRouteFromOtherVesselAsync(routeId);
        }
        
        public Result SendRouteToVessels(int[] vesselIDs, FileType fType, string fileName) {
            return base.Channel.SendRouteToVessels(vesselIDs, fType, fileName);
        }
        
        public System.Threading.Tasks.Task<Result> SendRouteToVesselsAsync(int[] vesselIDs, FileType fType, string fileName) {
            return base.Channel.SendRouteToVesselsAsync(vesselIDs, fType, fileName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWeatherDatabasesResponse ZalroVan.NavBoxService.INavBox.GetWeatherDatabases(GetWeatherDatabasesRequest request) {
            return base.Channel.GetWeatherDatabases(request);
        }
        
        public Result GetWeatherDatabases(out string[] databases, out string pathToWeatherData) {
            GetWeatherDatabasesRequest inValue = new GetWeatherDatabasesRequest();
            GetWeatherDatabasesResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetWeatherDatabases(inValue);
            databases = retVal.databases;
            pathToWeatherData = retVal.pathToWeatherData;
            return retVal.GetWeatherDatabasesResult;
        }
        
        public System.Threading.Tasks.Task<GetWeatherDatabasesResponse> GetWeatherDatabasesAsync(GetWeatherDatabasesRequest request) {
            return base.Channel.GetWeatherDatabasesAsync(request);
        }
        
        public Result DeleteWeatherDatabase(string database) {
            return base.Channel.DeleteWeatherDatabase(database);
        }
        
        public System.Threading.Tasks.Task<Result> DeleteWeatherDatabaseAsync(string database) {
            return base.Channel.DeleteWeatherDatabaseAsync(database);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetVesselDetailsResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetVesselDetails(NavTrackerGetVesselDetailsRequest request) {
            return base.Channel.NavTrackerGetVesselDetails(request);
        }
        
        public Result NavTrackerGetVesselDetails(out VesselDetailOffline v) {
            NavTrackerGetVesselDetailsRequest inValue = new NavTrackerGetVesselDetailsRequest();
            NavTrackerGetVesselDetailsResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetVesselDetails(inValue);
            v = retVal.v;
            return retVal.NavTrackerGetVesselDetailsResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetVesselDetailsResponse> NavTrackerGetVesselDetailsAsync(NavTrackerGetVesselDetailsRequest request) {
            return base.Channel.NavTrackerGetVesselDetailsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetRoutesResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetRoutes(NavTrackerGetRoutesRequest request) {
            return base.Channel.NavTrackerGetRoutes(request);
        }
        
        public Result NavTrackerGetRoutes(out Route[] routes) {
            NavTrackerGetRoutesRequest inValue = new NavTrackerGetRoutesRequest();
            NavTrackerGetRoutesResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetRoutes(inValue);
            routes = retVal.routes;
            return retVal.NavTrackerGetRoutesResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetRoutesResponse> NavTrackerGetRoutesAsync(NavTrackerGetRoutesRequest request) {
            return base.Channel.NavTrackerGetRoutesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerSaveRouteResponse ZalroVan.NavBoxService.INavBox.NavTrackerSaveRoute(NavTrackerSaveRouteRequest request) {
            return base.Channel.NavTrackerSaveRoute(request);
        }
        
        public Result NavTrackerSaveRoute(Route route, out int[] routeIds, out int updateResult) {
            NavTrackerSaveRouteRequest inValue = new NavTrackerSaveRouteRequest();
            inValue.route = route;
            NavTrackerSaveRouteResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerSaveRoute(inValue);
            routeIds = retVal.routeIds;
            updateResult = retVal.updateResult;
            return retVal.NavTrackerSaveRouteResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerSaveRouteResponse> NavTrackerSaveRouteAsync(NavTrackerSaveRouteRequest request) {
            return base.Channel.NavTrackerSaveRouteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerDeleteRouteResponse ZalroVan.NavBoxService.INavBox.NavTrackerDeleteRoute(NavTrackerDeleteRouteRequest request) {
            return base.Channel.NavTrackerDeleteRoute(request);
        }
        
        public Result NavTrackerDeleteRoute(int routeId, out int updateResult) {
            NavTrackerDeleteRouteRequest inValue = new NavTrackerDeleteRouteRequest();
            inValue.routeId = routeId;
            NavTrackerDeleteRouteResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerDeleteRoute(inValue);
            updateResult = retVal.updateResult;
            return retVal.NavTrackerDeleteRouteResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerDeleteRouteResponse> NavTrackerDeleteRouteAsync(NavTrackerDeleteRouteRequest request) {
            return base.Channel.NavTrackerDeleteRouteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerImportRoutesResponse ZalroVan.NavBoxService.INavBox.NavTrackerImportRoutes(NavTrackerImportRoutesRequest request) {
            return base.Channel.NavTrackerImportRoutes(request);
        }
        
        public Result NavTrackerImportRoutes(string fileName, byte[] data, out string errMsg, out int[] importedRouteIds, out int updateResult) {
            NavTrackerImportRoutesRequest inValue = new NavTrackerImportRoutesRequest();
            inValue.fileName = fileName;
            inValue.data = data;
            NavTrackerImportRoutesResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerImportRoutes(inValue);
            errMsg = retVal.errMsg;
            importedRouteIds = retVal.importedRouteIds;
            updateResult = retVal.updateResult;
            return retVal.NavTrackerImportRoutesResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerImportRoutesResponse> NavTrackerImportRoutesAsync(NavTrackerImportRoutesRequest request) {
            return base.Channel.NavTrackerImportRoutesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetRoutesLicensingDataResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetRoutesLicensingData(NavTrackerGetRoutesLicensingDataRequest request) {
            return base.Channel.NavTrackerGetRoutesLicensingData(request);
        }
        
        public Result NavTrackerGetRoutesLicensingData(out RouteLicensingData[] rlic) {
            NavTrackerGetRoutesLicensingDataRequest inValue = new NavTrackerGetRoutesLicensingDataRequest();
            NavTrackerGetRoutesLicensingDataResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetRoutesLicensingData(inValue);
            rlic = retVal.rlic;
            return retVal.NavTrackerGetRoutesLicensingDataResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetRoutesLicensingDataResponse> NavTrackerGetRoutesLicensingDataAsync(NavTrackerGetRoutesLicensingDataRequest request) {
            return base.Channel.NavTrackerGetRoutesLicensingDataAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerSetRouteLicensingDataResponse ZalroVan.NavBoxService.INavBox.NavTrackerSetRouteLicensingData(NavTrackerSetRouteLicensingDataRequest request) {
            return base.Channel.NavTrackerSetRouteLicensingData(request);
        }
        
        public Result NavTrackerSetRouteLicensingData(RouteLicensingData routeLicensingData, out int updateResult) {
            NavTrackerSetRouteLicensingDataRequest inValue = new NavTrackerSetRouteLicensingDataRequest();
            inValue.routeLicensingData = routeLicensingData;
            NavTrackerSetRouteLicensingDataResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerSetRouteLicensingData(inValue);
            updateResult = retVal.updateResult;
            return retVal.NavTrackerSetRouteLicensingDataResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerSetRouteLicensingDataResponse> NavTrackerSetRouteLicensingDataAsync(NavTrackerSetRouteLicensingDataRequest request) {
            return base.Channel.NavTrackerSetRouteLicensingDataAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetOrdersResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetOrders(NavTrackerGetOrdersRequest request) {
            return base.Channel.NavTrackerGetOrders(request);
        }
        
        public Result NavTrackerGetOrders(out Order[] orders) {
            NavTrackerGetOrdersRequest inValue = new NavTrackerGetOrdersRequest();
            NavTrackerGetOrdersResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetOrders(inValue);
            orders = retVal.orders;
            return retVal.NavTrackerGetOrdersResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetOrdersResponse> NavTrackerGetOrdersAsync(NavTrackerGetOrdersRequest request) {
            return base.Channel.NavTrackerGetOrdersAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerOrderChartLicensesForRoutesResponse ZalroVan.NavBoxService.INavBox.NavTrackerOrderChartLicensesForRoutes(NavTrackerOrderChartLicensesForRoutesRequest request) {
            return base.Channel.NavTrackerOrderChartLicensesForRoutes(request);
        }
        
        public Result NavTrackerOrderChartLicensesForRoutes(int[] routeIds, LicenseOrderingInfo[] orderingInfos, out System.Nullable<LicensesOrderingStatus> status, out int orderId, out int updateResult) {
            NavTrackerOrderChartLicensesForRoutesRequest inValue = new NavTrackerOrderChartLicensesForRoutesRequest();
            inValue.routeIds = routeIds;
            inValue.orderingInfos = orderingInfos;
            NavTrackerOrderChartLicensesForRoutesResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerOrderChartLicensesForRoutes(inValue);
            status = retVal.status;
            orderId = retVal.orderId;
            updateResult = retVal.updateResult;
            return retVal.NavTrackerOrderChartLicensesForRoutesResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerOrderChartLicensesForRoutesResponse> NavTrackerOrderChartLicensesForRoutesAsync(NavTrackerOrderChartLicensesForRoutesRequest request) {
            return base.Channel.NavTrackerOrderChartLicensesForRoutesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetChartCatalogResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetChartCatalog(NavTrackerGetChartCatalogRequest request) {
            return base.Channel.NavTrackerGetChartCatalog(request);
        }
        
        public Result NavTrackerGetChartCatalog(string calalogueName, out byte[] catalogueData, out byte[] versionData) {
            NavTrackerGetChartCatalogRequest inValue = new NavTrackerGetChartCatalogRequest();
            inValue.calalogueName = calalogueName;
            NavTrackerGetChartCatalogResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetChartCatalog(inValue);
            catalogueData = retVal.catalogueData;
            versionData = retVal.versionData;
            return retVal.NavTrackerGetChartCatalogResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetChartCatalogResponse> NavTrackerGetChartCatalogAsync(NavTrackerGetChartCatalogRequest request) {
            return base.Channel.NavTrackerGetChartCatalogAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerSetOperationalAreaResponse ZalroVan.NavBoxService.INavBox.NavTrackerSetOperationalArea(NavTrackerSetOperationalAreaRequest request) {
            return base.Channel.NavTrackerSetOperationalArea(request);
        }
        
        public Result NavTrackerSetOperationalArea(string quadString, out bool isOperationalAreaDraft, out int updateResult) {
            NavTrackerSetOperationalAreaRequest inValue = new NavTrackerSetOperationalAreaRequest();
            inValue.quadString = quadString;
            NavTrackerSetOperationalAreaResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerSetOperationalArea(inValue);
            isOperationalAreaDraft = retVal.isOperationalAreaDraft;
            updateResult = retVal.updateResult;
            return retVal.NavTrackerSetOperationalAreaResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerSetOperationalAreaResponse> NavTrackerSetOperationalAreaAsync(NavTrackerSetOperationalAreaRequest request) {
            return base.Channel.NavTrackerSetOperationalAreaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetLastDataUpdateTimestampResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetLastDataUpdateTimestamp(NavTrackerGetLastDataUpdateTimestampRequest request) {
            return base.Channel.NavTrackerGetLastDataUpdateTimestamp(request);
        }
        
        public Result NavTrackerGetLastDataUpdateTimestamp(out System.DateTime time) {
            NavTrackerGetLastDataUpdateTimestampRequest inValue = new NavTrackerGetLastDataUpdateTimestampRequest();
            NavTrackerGetLastDataUpdateTimestampResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetLastDataUpdateTimestamp(inValue);
            time = retVal.time;
            return retVal.NavTrackerGetLastDataUpdateTimestampResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetLastDataUpdateTimestampResponse> NavTrackerGetLastDataUpdateTimestampAsync(NavTrackerGetLastDataUpdateTimestampRequest request) {
            return base.Channel.NavTrackerGetLastDataUpdateTimestampAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerCheckEnabledResponse ZalroVan.NavBoxService.INavBox.NavTrackerCheckEnabled(NavTrackerCheckEnabledRequest request) {
            return base.Channel.NavTrackerCheckEnabled(request);
        }
        
        public Result NavTrackerCheckEnabled(out bool isEnabled) {
            NavTrackerCheckEnabledRequest inValue = new NavTrackerCheckEnabledRequest();
            NavTrackerCheckEnabledResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerCheckEnabled(inValue);
            isEnabled = retVal.isEnabled;
            return retVal.NavTrackerCheckEnabledResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerCheckEnabledResponse> NavTrackerCheckEnabledAsync(NavTrackerCheckEnabledRequest request) {
            return base.Channel.NavTrackerCheckEnabledAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetPaperPortfolioResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetPaperPortfolio(NavTrackerGetPaperPortfolioRequest request) {
            return base.Channel.NavTrackerGetPaperPortfolio(request);
        }
        
        public Result NavTrackerGetPaperPortfolio(out EditedPaperPortfolioItem[] paperPortfolio, out bool isPaperPortfolioDraft) {
            NavTrackerGetPaperPortfolioRequest inValue = new NavTrackerGetPaperPortfolioRequest();
            NavTrackerGetPaperPortfolioResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetPaperPortfolio(inValue);
            paperPortfolio = retVal.paperPortfolio;
            isPaperPortfolioDraft = retVal.isPaperPortfolioDraft;
            return retVal.NavTrackerGetPaperPortfolioResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetPaperPortfolioResponse> NavTrackerGetPaperPortfolioAsync(NavTrackerGetPaperPortfolioRequest request) {
            return base.Channel.NavTrackerGetPaperPortfolioAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerSavePaperProductsPortfolioResponse ZalroVan.NavBoxService.INavBox.NavTrackerSavePaperProductsPortfolio(NavTrackerSavePaperProductsPortfolioRequest request) {
            return base.Channel.NavTrackerSavePaperProductsPortfolio(request);
        }
        
        public Result NavTrackerSavePaperProductsPortfolio(EditedPaperPortfolioItem[] paperPortfolio, out int updateResult) {
            NavTrackerSavePaperProductsPortfolioRequest inValue = new NavTrackerSavePaperProductsPortfolioRequest();
            inValue.paperPortfolio = paperPortfolio;
            NavTrackerSavePaperProductsPortfolioResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerSavePaperProductsPortfolio(inValue);
            updateResult = retVal.updateResult;
            return retVal.NavTrackerSavePaperProductsPortfolioResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerSavePaperProductsPortfolioResponse> NavTrackerSavePaperProductsPortfolioAsync(NavTrackerSavePaperProductsPortfolioRequest request) {
            return base.Channel.NavTrackerSavePaperProductsPortfolioAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetPaperCorrectionsResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetPaperCorrections(NavTrackerGetPaperCorrectionsRequest request) {
            return base.Channel.NavTrackerGetPaperCorrections(request);
        }
        
        public Result NavTrackerGetPaperCorrections(out PaperProductCorrectionInfos[] paperCorrectionInfos) {
            NavTrackerGetPaperCorrectionsRequest inValue = new NavTrackerGetPaperCorrectionsRequest();
            NavTrackerGetPaperCorrectionsResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetPaperCorrections(inValue);
            paperCorrectionInfos = retVal.paperCorrectionInfos;
            return retVal.NavTrackerGetPaperCorrectionsResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetPaperCorrectionsResponse> NavTrackerGetPaperCorrectionsAsync(NavTrackerGetPaperCorrectionsRequest request) {
            return base.Channel.NavTrackerGetPaperCorrectionsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetPaperProductCorrectionFilesResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetPaperProductCorrectionFiles(NavTrackerGetPaperProductCorrectionFilesRequest request) {
            return base.Channel.NavTrackerGetPaperProductCorrectionFiles(request);
        }
        
        public Result NavTrackerGetPaperProductCorrectionFiles(string productId, PaperProductType productType, System.DateTime editionDate, int nmYear, int nmNumber, out PaperProductCorrectionFile[] correctionFiles) {
            NavTrackerGetPaperProductCorrectionFilesRequest inValue = new NavTrackerGetPaperProductCorrectionFilesRequest();
            inValue.productId = productId;
            inValue.productType = productType;
            inValue.editionDate = editionDate;
            inValue.nmYear = nmYear;
            inValue.nmNumber = nmNumber;
            NavTrackerGetPaperProductCorrectionFilesResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetPaperProductCorrectionFiles(inValue);
            correctionFiles = retVal.correctionFiles;
            return retVal.NavTrackerGetPaperProductCorrectionFilesResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetPaperProductCorrectionFilesResponse> NavTrackerGetPaperProductCorrectionFilesAsync(NavTrackerGetPaperProductCorrectionFilesRequest request) {
            return base.Channel.NavTrackerGetPaperProductCorrectionFilesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerSetPaperCorrectionStateResponse ZalroVan.NavBoxService.INavBox.NavTrackerSetPaperCorrectionState(NavTrackerSetPaperCorrectionStateRequest request) {
            return base.Channel.NavTrackerSetPaperCorrectionState(request);
        }
        
        public Result NavTrackerSetPaperCorrectionState(string productId, PaperProductType productType, System.DateTime editionDate, int nmYear, int nmNumber, bool isApplied, out int updateResult) {
            NavTrackerSetPaperCorrectionStateRequest inValue = new NavTrackerSetPaperCorrectionStateRequest();
            inValue.productId = productId;
            inValue.productType = productType;
            inValue.editionDate = editionDate;
            inValue.nmYear = nmYear;
            inValue.nmNumber = nmNumber;
            inValue.isApplied = isApplied;
            NavTrackerSetPaperCorrectionStateResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerSetPaperCorrectionState(inValue);
            updateResult = retVal.updateResult;
            return retVal.NavTrackerSetPaperCorrectionStateResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerSetPaperCorrectionStateResponse> NavTrackerSetPaperCorrectionStateAsync(NavTrackerSetPaperCorrectionStateRequest request) {
            return base.Channel.NavTrackerSetPaperCorrectionStateAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetWeeklyNtmFileResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetWeeklyNtmFile(NavTrackerGetWeeklyNtmFileRequest request) {
            return base.Channel.NavTrackerGetWeeklyNtmFile(request);
        }
        
        public Result NavTrackerGetWeeklyNtmFile(int year, int week, out byte[] data) {
            NavTrackerGetWeeklyNtmFileRequest inValue = new NavTrackerGetWeeklyNtmFileRequest();
            inValue.year = year;
            inValue.week = week;
            NavTrackerGetWeeklyNtmFileResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetWeeklyNtmFile(inValue);
            data = retVal.data;
            return retVal.NavTrackerGetWeeklyNtmFileResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetWeeklyNtmFileResponse> NavTrackerGetWeeklyNtmFileAsync(NavTrackerGetWeeklyNtmFileRequest request) {
            return base.Channel.NavTrackerGetWeeklyNtmFileAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NavTrackerGetModeResponse ZalroVan.NavBoxService.INavBox.NavTrackerGetMode(NavTrackerGetModeRequest request) {
            return base.Channel.NavTrackerGetMode(request);
        }
        
        public Result NavTrackerGetMode(out NavTrackerMode mode, out System.DateTime dateset) {
            NavTrackerGetModeRequest inValue = new NavTrackerGetModeRequest();
            NavTrackerGetModeResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).NavTrackerGetMode(inValue);
            mode = retVal.mode;
            dateset = retVal.dateset;
            return retVal.NavTrackerGetModeResult;
        }
        
        public System.Threading.Tasks.Task<NavTrackerGetModeResponse> NavTrackerGetModeAsync(NavTrackerGetModeRequest request) {
            return base.Channel.NavTrackerGetModeAsync(request);
        }
        
        public Result SetPortInfo(PortInfo info) {
            return base.Channel.SetPortInfo(info);
        }
        
        public System.Threading.Tasks.Task<Result> SetPortInfoAsync(PortInfo info) {
            return base.Channel.SetPortInfoAsync(info);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPortInfoResponse ZalroVan.NavBoxService.INavBox.GetPortInfo(GetPortInfoRequest request) {
            return base.Channel.GetPortInfo(request);
        }
        
        public Result GetPortInfo(string name, out PortInfo info) {
            GetPortInfoRequest inValue = new GetPortInfoRequest();
            inValue.name = name;
            GetPortInfoResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetPortInfo(inValue);
            info = retVal.info;
            return retVal.GetPortInfoResult;
        }
        
        public System.Threading.Tasks.Task<GetPortInfoResponse> GetPortInfoAsync(GetPortInfoRequest request) {
            return base.Channel.GetPortInfoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindPortResponse ZalroVan.NavBoxService.INavBox.FindPort(FindPortRequest request) {
            return base.Channel.FindPort(request);
        }
        
        public Result FindPort(string sql_request, out string[] port_names) {
            FindPortRequest inValue = new FindPortRequest();
            inValue.sql_request = sql_request;
            FindPortResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).FindPort(inValue);
            port_names = retVal.port_names;
            return retVal.FindPortResult;
        }
        
        public System.Threading.Tasks.Task<FindPortResponse> FindPortAsync(FindPortRequest request) {
            return base.Channel.FindPortAsync(request);
        }
        
        public Result Log(LoggingType errorType, string source, string message, string appName, string appVersion, string exception) {
            return base.Channel.Log(errorType, source, message, appName, appVersion, exception);
        }
        
        public System.Threading.Tasks.Task<Result> LogAsync(LoggingType errorType, string source, string message, string appName, string appVersion, string exception) {
            return base.Channel.LogAsync(errorType, source, message, appName, appVersion, exception);
        }
        
        public Result ErasePort(string name) {
            return base.Channel.ErasePort(name);
        }
        
        public System.Threading.Tasks.Task<Result> ErasePortAsync(string name) {
            return base.Channel.ErasePortAsync(name);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsENPViewerRegisteredResponse ZalroVan.NavBoxService.INavBox.IsENPViewerRegistered(IsENPViewerRegisteredRequest request) {
            return base.Channel.IsENPViewerRegistered(request);
        }
        
        public Result IsENPViewerRegistered(string hostname, string version, out bool isRegistered) {
            IsENPViewerRegisteredRequest inValue = new IsENPViewerRegisteredRequest();
            inValue.hostname = hostname;
            inValue.version = version;
            IsENPViewerRegisteredResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).IsENPViewerRegistered(inValue);
            isRegistered = retVal.isRegistered;
            return retVal.IsENPViewerRegisteredResult;
        }
        
        public System.Threading.Tasks.Task<IsENPViewerRegisteredResponse> IsENPViewerRegisteredAsync(IsENPViewerRegisteredRequest request) {
            return base.Channel.IsENPViewerRegisteredAsync(request);
        }
        
        public Result RegisterENPViewer(string hostname, string version, string machineData) {
            return base.Channel.RegisterENPViewer(hostname, version, machineData);
        }
        
        public System.Threading.Tasks.Task<Result> RegisterENPViewerAsync(string hostname, string version, string machineData) {
            return base.Channel.RegisterENPViewerAsync(hostname, version, machineData);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsAENPSDKEnabledResponse ZalroVan.NavBoxService.INavBox.IsAENPSDKEnabled(IsAENPSDKEnabledRequest request) {
            return base.Channel.IsAENPSDKEnabled(request);
        }
        
        public Result IsAENPSDKEnabled(out bool isEnabled) {
            IsAENPSDKEnabledRequest inValue = new IsAENPSDKEnabledRequest();
            IsAENPSDKEnabledResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).IsAENPSDKEnabled(inValue);
            isEnabled = retVal.isEnabled;
            return retVal.IsAENPSDKEnabledResult;
        }
        
        public System.Threading.Tasks.Task<IsAENPSDKEnabledResponse> IsAENPSDKEnabledAsync(IsAENPSDKEnabledRequest request) {
            return base.Channel.IsAENPSDKEnabledAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVesselNameResponse ZalroVan.NavBoxService.INavBox.GetVesselName(GetVesselNameRequest request) {
            return base.Channel.GetVesselName(request);
        }
        
        public Result GetVesselName(out string vesselName) {
            GetVesselNameRequest inValue = new GetVesselNameRequest();
            GetVesselNameResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetVesselName(inValue);
            vesselName = retVal.vesselName;
            return retVal.GetVesselNameResult;
        }
        
        public System.Threading.Tasks.Task<GetVesselNameResponse> GetVesselNameAsync(GetVesselNameRequest request) {
            return base.Channel.GetVesselNameAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPublicationsListResponse ZalroVan.NavBoxService.INavBox.GetPublicationsList(GetPublicationsListRequest request) {
            return base.Channel.GetPublicationsList(request);
        }
        
        public Result GetPublicationsList(out Publication[] list) {
            GetPublicationsListRequest inValue = new GetPublicationsListRequest();
            GetPublicationsListResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetPublicationsList(inValue);
            list = retVal.list;
            return retVal.GetPublicationsListResult;
        }
        
        public System.Threading.Tasks.Task<GetPublicationsListResponse> GetPublicationsListAsync(GetPublicationsListRequest request) {
            return base.Channel.GetPublicationsListAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindInPublicationsResponse ZalroVan.NavBoxService.INavBox.FindInPublications(FindInPublicationsRequest request) {
            return base.Channel.FindInPublications(request);
        }
        
        public Result FindInPublications(string search_text, out Publication[] list) {
            FindInPublicationsRequest inValue = new FindInPublicationsRequest();
            inValue.search_text = search_text;
            FindInPublicationsResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).FindInPublications(inValue);
            list = retVal.list;
            return retVal.FindInPublicationsResult;
        }
        
        public System.Threading.Tasks.Task<FindInPublicationsResponse> FindInPublicationsAsync(FindInPublicationsRequest request) {
            return base.Channel.FindInPublicationsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVesselStaticDataResponse ZalroVan.NavBoxService.INavBox.GetVesselStaticData(GetVesselStaticDataRequest request) {
            return base.Channel.GetVesselStaticData(request);
        }
        
        public Result GetVesselStaticData(out VesselStaticData d) {
            GetVesselStaticDataRequest inValue = new GetVesselStaticDataRequest();
            GetVesselStaticDataResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetVesselStaticData(inValue);
            d = retVal.d;
            return retVal.GetVesselStaticDataResult;
        }
        
        public System.Threading.Tasks.Task<GetVesselStaticDataResponse> GetVesselStaticDataAsync(GetVesselStaticDataRequest request) {
            return base.Channel.GetVesselStaticDataAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DorvinoSimulateResponse ZalroVan.NavBoxService.INavBox.DorvinoSimulate(DorvinoSimulateRequest request) {
            return base.Channel.DorvinoSimulate(request);
        }
        
        public Result DorvinoSimulate(Waypoint[] wpt, out SimulationPoint[] sim, out string errorMessage) {
            DorvinoSimulateRequest inValue = new DorvinoSimulateRequest();
            inValue.wpt = wpt;
            DorvinoSimulateResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).DorvinoSimulate(inValue);
            sim = retVal.sim;
            errorMessage = retVal.errorMessage;
            return retVal.DorvinoSimulateResult;
        }
        
        public System.Threading.Tasks.Task<DorvinoSimulateResponse> DorvinoSimulateAsync(DorvinoSimulateRequest request) {
            return base.Channel.DorvinoSimulateAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVesselDataResponse ZalroVan.NavBoxService.INavBox.GetVesselData(GetVesselDataRequest request) {
            return base.Channel.GetVesselData(request);
        }
        
        public Result GetVesselData(out VesselData vd, out string errorMessage) {
            GetVesselDataRequest inValue = new GetVesselDataRequest();
            GetVesselDataResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetVesselData(inValue);
            vd = retVal.vd;
            errorMessage = retVal.errorMessage;
            return retVal.GetVesselDataResult;
        }
        
        public System.Threading.Tasks.Task<GetVesselDataResponse> GetVesselDataAsync(GetVesselDataRequest request) {
            return base.Channel.GetVesselDataAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DorvinoGetVoyageListResponse ZalroVan.NavBoxService.INavBox.DorvinoGetVoyageList(DorvinoGetVoyageListRequest request) {
            return base.Channel.DorvinoGetVoyageList(request);
        }
        
        public Result DorvinoGetVoyageList(out string[] voyageList) {
            DorvinoGetVoyageListRequest inValue = new DorvinoGetVoyageListRequest();
            DorvinoGetVoyageListResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).DorvinoGetVoyageList(inValue);
            voyageList = retVal.voyageList;
            return retVal.DorvinoGetVoyageListResult;
        }
        
        public System.Threading.Tasks.Task<DorvinoGetVoyageListResponse> DorvinoGetVoyageListAsync(DorvinoGetVoyageListRequest request) {
            return base.Channel.DorvinoGetVoyageListAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DorvinoGetVoyageResponse ZalroVan.NavBoxService.INavBox.DorvinoGetVoyage(DorvinoGetVoyageRequest request) {
            return base.Channel.DorvinoGetVoyage(request);
        }
        
        public Result DorvinoGetVoyage(string voyageId, out string vouageJson) {
            DorvinoGetVoyageRequest inValue = new DorvinoGetVoyageRequest();
            inValue.voyageId = voyageId;
            DorvinoGetVoyageResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).DorvinoGetVoyage(inValue);
            vouageJson = retVal.vouageJson;
            return retVal.DorvinoGetVoyageResult;
        }
        
        public System.Threading.Tasks.Task<DorvinoGetVoyageResponse> DorvinoGetVoyageAsync(DorvinoGetVoyageRequest request) {
            return base.Channel.DorvinoGetVoyageAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DorvinoGetNewestVoyageResponse ZalroVan.NavBoxService.INavBox.DorvinoGetNewestVoyage(DorvinoGetNewestVoyageRequest request) {
            return base.Channel.DorvinoGetNewestVoyage(request);
        }
        
        public Result DorvinoGetNewestVoyage(out string voyageId, out string vouageJson) {
            DorvinoGetNewestVoyageRequest inValue = new DorvinoGetNewestVoyageRequest();
            DorvinoGetNewestVoyageResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).DorvinoGetNewestVoyage(inValue);
            voyageId = retVal.voyageId;
            vouageJson = retVal.vouageJson;
            return retVal.DorvinoGetNewestVoyageResult;
        }
        
        public System.Threading.Tasks.Task<DorvinoGetNewestVoyageResponse> DorvinoGetNewestVoyageAsync(DorvinoGetNewestVoyageRequest request) {
            return base.Channel.DorvinoGetNewestVoyageAsync(request);
        }
        
        public Result DorvinoDelVoyage(string voyageId) {
            return base.Channel.DorvinoDelVoyage(voyageId);
        }
        
        public System.Threading.Tasks.Task<Result> DorvinoDelVoyageAsync(string voyageId) {
            return base.Channel.DorvinoDelVoyageAsync(voyageId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DorvinoSendNVIResponse ZalroVan.NavBoxService.INavBox.DorvinoSendNVI(DorvinoSendNVIRequest request) {
            return base.Channel.DorvinoSendNVI(request);
        }
        
        public Result DorvinoSendNVI(NVI nvi, out string errorMessage) {
            DorvinoSendNVIRequest inValue = new DorvinoSendNVIRequest();
            inValue.nvi = nvi;
            DorvinoSendNVIResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).DorvinoSendNVI(inValue);
            errorMessage = retVal.errorMessage;
            return retVal.DorvinoSendNVIResult;
        }
        
        public System.Threading.Tasks.Task<DorvinoSendNVIResponse> DorvinoSendNVIAsync(DorvinoSendNVIRequest request) {
            return base.Channel.DorvinoSendNVIAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCommunicationInfoResponse ZalroVan.NavBoxService.INavBox.GetCommunicationInfo(GetCommunicationInfoRequest request) {
            return base.Channel.GetCommunicationInfo(request);
        }
        
        public Result GetCommunicationInfo(out string info) {
            GetCommunicationInfoRequest inValue = new GetCommunicationInfoRequest();
            GetCommunicationInfoResponse retVal = ((ZalroVan.NavBoxService.INavBox)(this)).GetCommunicationInfo(inValue);
            info = retVal.info;
            return retVal.GetCommunicationInfoResult;
        }
        
        public System.Threading.Tasks.Task<GetCommunicationInfoResponse> GetCommunicationInfoAsync(GetCommunicationInfoRequest request) {
            return base.Channel.GetCommunicationInfoAsync(request);
        }
    }
}
