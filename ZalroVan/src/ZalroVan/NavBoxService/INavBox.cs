namespace ZalroVan.NavBoxService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://NavBoxServiceHosting", ConfigurationName="NavBoxService.INavBox")]
    public interface INavBox {
    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ListFiles", ReplyAction="http://NavBoxServiceHosting/INavBox/ListFilesResponse")]
    ListFilesResponse ListFiles(ListFilesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ListFiles", ReplyAction="http://NavBoxServiceHosting/INavBox/ListFilesResponse")]
    System.Threading.Tasks.Task<ListFilesResponse> ListFilesAsync(ListFilesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/LoadFile", ReplyAction="http://NavBoxServiceHosting/INavBox/LoadFileResponse")]
    LoadFileResponse LoadFile(LoadFileRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/LoadFile", ReplyAction="http://NavBoxServiceHosting/INavBox/LoadFileResponse")]
    System.Threading.Tasks.Task<LoadFileResponse> LoadFileAsync(LoadFileRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SaveFile", ReplyAction="http://NavBoxServiceHosting/INavBox/SaveFileResponse")]
    Result SaveFile(FileType fType, string fileName, byte[] data);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SaveFile", ReplyAction="http://NavBoxServiceHosting/INavBox/SaveFileResponse")]
    System.Threading.Tasks.Task<Result> SaveFileAsync(FileType fType, string fileName, byte[] data);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DeleteFile", ReplyAction="http://NavBoxServiceHosting/INavBox/DeleteFileResponse")]
    Result DeleteFile(FileType fType, string fileName);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DeleteFile", ReplyAction="http://NavBoxServiceHosting/INavBox/DeleteFileResponse")]
    System.Threading.Tasks.Task<Result> DeleteFileAsync(FileType fType, string fileName);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ReadConfiguration", ReplyAction="http://NavBoxServiceHosting/INavBox/ReadConfigurationResponse")]
    ReadConfigurationResponse ReadConfiguration(ReadConfigurationRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ReadConfiguration", ReplyAction="http://NavBoxServiceHosting/INavBox/ReadConfigurationResponse")]
    System.Threading.Tasks.Task<ReadConfigurationResponse> ReadConfigurationAsync(ReadConfigurationRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SaveStatusReport", ReplyAction="http://NavBoxServiceHosting/INavBox/SaveStatusReportResponse")]
    Result SaveStatusReport(string fileName, byte[] data);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SaveStatusReport", ReplyAction="http://NavBoxServiceHosting/INavBox/SaveStatusReportResponse")]
    System.Threading.Tasks.Task<Result> SaveStatusReportAsync(string fileName, byte[] data);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetPPSchema", ReplyAction="http://NavBoxServiceHosting/INavBox/GetPPSchemaResponse")]
    GetPPSchemaResponse GetPPSchema(GetPPSchemaRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetPPSchema", ReplyAction="http://NavBoxServiceHosting/INavBox/GetPPSchemaResponse")]
    System.Threading.Tasks.Task<GetPPSchemaResponse> GetPPSchemaAsync(GetPPSchemaRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SyncDatabase", ReplyAction="http://NavBoxServiceHosting/INavBox/SyncDatabaseResponse")]
    Result SyncDatabase();

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SyncDatabase", ReplyAction="http://NavBoxServiceHosting/INavBox/SyncDatabaseResponse")]
    System.Threading.Tasks.Task<Result> SyncDatabaseAsync();

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetConnectedVessels", ReplyAction="http://NavBoxServiceHosting/INavBox/GetConnectedVesselsResponse")]
    GetConnectedVesselsResponse GetConnectedVessels(GetConnectedVesselsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetConnectedVessels", ReplyAction="http://NavBoxServiceHosting/INavBox/GetConnectedVesselsResponse")]
    System.Threading.Tasks.Task<GetConnectedVesselsResponse> GetConnectedVesselsAsync(GetConnectedVesselsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ListRoutesFromOtherVessels", ReplyAction="http://NavBoxServiceHosting/INavBox/ListRoutesFromOtherVesselsResponse")]
    ListRoutesFromOtherVesselsResponse ListRoutesFromOtherVessels(ListRoutesFromOtherVesselsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ListRoutesFromOtherVessels", ReplyAction="http://NavBoxServiceHosting/INavBox/ListRoutesFromOtherVesselsResponse")]
    System.Threading.Tasks.Task<ListRoutesFromOtherVesselsResponse> ListRoutesFromOtherVesselsAsync(ListRoutesFromOtherVesselsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/AcceptRouteFromOtherVessel", ReplyAction="http://NavBoxServiceHosting/INavBox/AcceptRouteFromOtherVesselResponse")]
    Result AcceptRouteFromOtherVessel(int routeId);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/AcceptRouteFromOtherVessel", ReplyAction="http://NavBoxServiceHosting/INavBox/AcceptRouteFromOtherVesselResponse")]
    System.Threading.Tasks.Task<Result> AcceptRouteFromOtherVesselAsync(int routeId);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DeclineRouteFromOtherVessel", ReplyAction="http://NavBoxServiceHosting/INavBox/DeclineRouteFromOtherVesselResponse")]
    Result DeclineRouteFromOtherVessel(int routeId);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DeclineRouteFromOtherVessel", ReplyAction="http://NavBoxServiceHosting/INavBox/DeclineRouteFromOtherVesselResponse")]
    System.Threading.Tasks.Task<Result> DeclineRouteFromOtherVesselAsync(int routeId);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SendRouteToVessels", ReplyAction="http://NavBoxServiceHosting/INavBox/SendRouteToVesselsResponse")]
    Result SendRouteToVessels(int[] vesselIDs, FileType fType, string fileName);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SendRouteToVessels", ReplyAction="http://NavBoxServiceHosting/INavBox/SendRouteToVesselsResponse")]
    System.Threading.Tasks.Task<Result> SendRouteToVesselsAsync(int[] vesselIDs, FileType fType, string fileName);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetWeatherDatabases", ReplyAction="http://NavBoxServiceHosting/INavBox/GetWeatherDatabasesResponse")]
    GetWeatherDatabasesResponse GetWeatherDatabases(GetWeatherDatabasesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetWeatherDatabases", ReplyAction="http://NavBoxServiceHosting/INavBox/GetWeatherDatabasesResponse")]
    System.Threading.Tasks.Task<GetWeatherDatabasesResponse> GetWeatherDatabasesAsync(GetWeatherDatabasesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DeleteWeatherDatabase", ReplyAction="http://NavBoxServiceHosting/INavBox/DeleteWeatherDatabaseResponse")]
    Result DeleteWeatherDatabase(string database);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DeleteWeatherDatabase", ReplyAction="http://NavBoxServiceHosting/INavBox/DeleteWeatherDatabaseResponse")]
    System.Threading.Tasks.Task<Result> DeleteWeatherDatabaseAsync(string database);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetVesselDetails", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetVesselDetailsResponse")]
    NavTrackerGetVesselDetailsResponse NavTrackerGetVesselDetails(NavTrackerGetVesselDetailsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetVesselDetails", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetVesselDetailsResponse")]
    System.Threading.Tasks.Task<NavTrackerGetVesselDetailsResponse> NavTrackerGetVesselDetailsAsync(NavTrackerGetVesselDetailsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutes", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutesResponse")]
    NavTrackerGetRoutesResponse NavTrackerGetRoutes(NavTrackerGetRoutesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutes", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutesResponse")]
    System.Threading.Tasks.Task<NavTrackerGetRoutesResponse> NavTrackerGetRoutesAsync(NavTrackerGetRoutesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSaveRoute", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSaveRouteResponse")]
    NavTrackerSaveRouteResponse NavTrackerSaveRoute(NavTrackerSaveRouteRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSaveRoute", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSaveRouteResponse")]
    System.Threading.Tasks.Task<NavTrackerSaveRouteResponse> NavTrackerSaveRouteAsync(NavTrackerSaveRouteRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerDeleteRoute", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerDeleteRouteResponse")]
    NavTrackerDeleteRouteResponse NavTrackerDeleteRoute(NavTrackerDeleteRouteRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerDeleteRoute", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerDeleteRouteResponse")]
    System.Threading.Tasks.Task<NavTrackerDeleteRouteResponse> NavTrackerDeleteRouteAsync(NavTrackerDeleteRouteRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerImportRoutes", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerImportRoutesResponse")]
    NavTrackerImportRoutesResponse NavTrackerImportRoutes(NavTrackerImportRoutesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerImportRoutes", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerImportRoutesResponse")]
    System.Threading.Tasks.Task<NavTrackerImportRoutesResponse> NavTrackerImportRoutesAsync(NavTrackerImportRoutesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutesLicensingData", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutesLicensingDataResponse")]
    NavTrackerGetRoutesLicensingDataResponse NavTrackerGetRoutesLicensingData(NavTrackerGetRoutesLicensingDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutesLicensingData", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetRoutesLicensingDataResponse")]
    System.Threading.Tasks.Task<NavTrackerGetRoutesLicensingDataResponse> NavTrackerGetRoutesLicensingDataAsync(NavTrackerGetRoutesLicensingDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSetRouteLicensingData", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSetRouteLicensingDataResponse")]
    NavTrackerSetRouteLicensingDataResponse NavTrackerSetRouteLicensingData(NavTrackerSetRouteLicensingDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSetRouteLicensingData", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSetRouteLicensingDataResponse")]
    System.Threading.Tasks.Task<NavTrackerSetRouteLicensingDataResponse> NavTrackerSetRouteLicensingDataAsync(NavTrackerSetRouteLicensingDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetOrders", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetOrdersResponse")]
    NavTrackerGetOrdersResponse NavTrackerGetOrders(NavTrackerGetOrdersRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetOrders", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetOrdersResponse")]
    System.Threading.Tasks.Task<NavTrackerGetOrdersResponse> NavTrackerGetOrdersAsync(NavTrackerGetOrdersRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerOrderChartLicensesForRoutes", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerOrderChartLicensesForRoutesResponse")]
    NavTrackerOrderChartLicensesForRoutesResponse NavTrackerOrderChartLicensesForRoutes(NavTrackerOrderChartLicensesForRoutesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerOrderChartLicensesForRoutes", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerOrderChartLicensesForRoutesResponse")]
    System.Threading.Tasks.Task<NavTrackerOrderChartLicensesForRoutesResponse> NavTrackerOrderChartLicensesForRoutesAsync(NavTrackerOrderChartLicensesForRoutesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetChartCatalog", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetChartCatalogResponse")]
    NavTrackerGetChartCatalogResponse NavTrackerGetChartCatalog(NavTrackerGetChartCatalogRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetChartCatalog", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetChartCatalogResponse")]
    System.Threading.Tasks.Task<NavTrackerGetChartCatalogResponse> NavTrackerGetChartCatalogAsync(NavTrackerGetChartCatalogRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSetOperationalArea", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSetOperationalAreaResponse")]
    NavTrackerSetOperationalAreaResponse NavTrackerSetOperationalArea(NavTrackerSetOperationalAreaRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSetOperationalArea", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSetOperationalAreaResponse")]
    System.Threading.Tasks.Task<NavTrackerSetOperationalAreaResponse> NavTrackerSetOperationalAreaAsync(NavTrackerSetOperationalAreaRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetLastDataUpdateTimestamp", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetLastDataUpdateTimestampResponse")]
    NavTrackerGetLastDataUpdateTimestampResponse NavTrackerGetLastDataUpdateTimestamp(NavTrackerGetLastDataUpdateTimestampRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetLastDataUpdateTimestamp", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetLastDataUpdateTimestampResponse")]
    System.Threading.Tasks.Task<NavTrackerGetLastDataUpdateTimestampResponse> NavTrackerGetLastDataUpdateTimestampAsync(NavTrackerGetLastDataUpdateTimestampRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerCheckEnabled", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerCheckEnabledResponse")]
    NavTrackerCheckEnabledResponse NavTrackerCheckEnabled(NavTrackerCheckEnabledRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerCheckEnabled", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerCheckEnabledResponse")]
    System.Threading.Tasks.Task<NavTrackerCheckEnabledResponse> NavTrackerCheckEnabledAsync(NavTrackerCheckEnabledRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperPortfolio", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperPortfolioResponse")]
    NavTrackerGetPaperPortfolioResponse NavTrackerGetPaperPortfolio(NavTrackerGetPaperPortfolioRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperPortfolio", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperPortfolioResponse")]
    System.Threading.Tasks.Task<NavTrackerGetPaperPortfolioResponse> NavTrackerGetPaperPortfolioAsync(NavTrackerGetPaperPortfolioRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSavePaperProductsPortfolio", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSavePaperProductsPortfolioResponse")]
    NavTrackerSavePaperProductsPortfolioResponse NavTrackerSavePaperProductsPortfolio(NavTrackerSavePaperProductsPortfolioRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSavePaperProductsPortfolio", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSavePaperProductsPortfolioResponse")]
    System.Threading.Tasks.Task<NavTrackerSavePaperProductsPortfolioResponse> NavTrackerSavePaperProductsPortfolioAsync(NavTrackerSavePaperProductsPortfolioRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperCorrections", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperCorrectionsResponse")]
    NavTrackerGetPaperCorrectionsResponse NavTrackerGetPaperCorrections(NavTrackerGetPaperCorrectionsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperCorrections", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperCorrectionsResponse")]
    System.Threading.Tasks.Task<NavTrackerGetPaperCorrectionsResponse> NavTrackerGetPaperCorrectionsAsync(NavTrackerGetPaperCorrectionsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperProductCorrectionFiles", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperProductCorrectionFilesResponse")]
    NavTrackerGetPaperProductCorrectionFilesResponse NavTrackerGetPaperProductCorrectionFiles(NavTrackerGetPaperProductCorrectionFilesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperProductCorrectionFiles", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetPaperProductCorrectionFilesResponse")]
    System.Threading.Tasks.Task<NavTrackerGetPaperProductCorrectionFilesResponse> NavTrackerGetPaperProductCorrectionFilesAsync(NavTrackerGetPaperProductCorrectionFilesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSetPaperCorrectionState", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSetPaperCorrectionStateResponse")]
    NavTrackerSetPaperCorrectionStateResponse NavTrackerSetPaperCorrectionState(NavTrackerSetPaperCorrectionStateRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerSetPaperCorrectionState", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerSetPaperCorrectionStateResponse")]
    System.Threading.Tasks.Task<NavTrackerSetPaperCorrectionStateResponse> NavTrackerSetPaperCorrectionStateAsync(NavTrackerSetPaperCorrectionStateRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetWeeklyNtmFile", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetWeeklyNtmFileResponse")]
    NavTrackerGetWeeklyNtmFileResponse NavTrackerGetWeeklyNtmFile(NavTrackerGetWeeklyNtmFileRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetWeeklyNtmFile", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetWeeklyNtmFileResponse")]
    System.Threading.Tasks.Task<NavTrackerGetWeeklyNtmFileResponse> NavTrackerGetWeeklyNtmFileAsync(NavTrackerGetWeeklyNtmFileRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetMode", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetModeResponse")]
    NavTrackerGetModeResponse NavTrackerGetMode(NavTrackerGetModeRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/NavTrackerGetMode", ReplyAction="http://NavBoxServiceHosting/INavBox/NavTrackerGetModeResponse")]
    System.Threading.Tasks.Task<NavTrackerGetModeResponse> NavTrackerGetModeAsync(NavTrackerGetModeRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SetPortInfo", ReplyAction="http://NavBoxServiceHosting/INavBox/SetPortInfoResponse")]
    Result SetPortInfo(PortInfo info);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/SetPortInfo", ReplyAction="http://NavBoxServiceHosting/INavBox/SetPortInfoResponse")]
    System.Threading.Tasks.Task<Result> SetPortInfoAsync(PortInfo info);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetPortInfo", ReplyAction="http://NavBoxServiceHosting/INavBox/GetPortInfoResponse")]
    GetPortInfoResponse GetPortInfo(GetPortInfoRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetPortInfo", ReplyAction="http://NavBoxServiceHosting/INavBox/GetPortInfoResponse")]
    System.Threading.Tasks.Task<GetPortInfoResponse> GetPortInfoAsync(GetPortInfoRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/FindPort", ReplyAction="http://NavBoxServiceHosting/INavBox/FindPortResponse")]
    FindPortResponse FindPort(FindPortRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/FindPort", ReplyAction="http://NavBoxServiceHosting/INavBox/FindPortResponse")]
    System.Threading.Tasks.Task<FindPortResponse> FindPortAsync(FindPortRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/Log", ReplyAction="http://NavBoxServiceHosting/INavBox/LogResponse")]
    Result Log(LoggingType errorType, string source, string message, string appName, string appVersion, string exception);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/Log", ReplyAction="http://NavBoxServiceHosting/INavBox/LogResponse")]
    System.Threading.Tasks.Task<Result> LogAsync(LoggingType errorType, string source, string message, string appName, string appVersion, string exception);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ErasePort", ReplyAction="http://NavBoxServiceHosting/INavBox/ErasePortResponse")]
    Result ErasePort(string name);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/ErasePort", ReplyAction="http://NavBoxServiceHosting/INavBox/ErasePortResponse")]
    System.Threading.Tasks.Task<Result> ErasePortAsync(string name);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/IsENPViewerRegistered", ReplyAction="http://NavBoxServiceHosting/INavBox/IsENPViewerRegisteredResponse")]
    IsENPViewerRegisteredResponse IsENPViewerRegistered(IsENPViewerRegisteredRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/IsENPViewerRegistered", ReplyAction="http://NavBoxServiceHosting/INavBox/IsENPViewerRegisteredResponse")]
    System.Threading.Tasks.Task<IsENPViewerRegisteredResponse> IsENPViewerRegisteredAsync(IsENPViewerRegisteredRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/RegisterENPViewer", ReplyAction="http://NavBoxServiceHosting/INavBox/RegisterENPViewerResponse")]
    Result RegisterENPViewer(string hostname, string version, string machineData);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/RegisterENPViewer", ReplyAction="http://NavBoxServiceHosting/INavBox/RegisterENPViewerResponse")]
    System.Threading.Tasks.Task<Result> RegisterENPViewerAsync(string hostname, string version, string machineData);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/IsAENPSDKEnabled", ReplyAction="http://NavBoxServiceHosting/INavBox/IsAENPSDKEnabledResponse")]
    IsAENPSDKEnabledResponse IsAENPSDKEnabled(IsAENPSDKEnabledRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/IsAENPSDKEnabled", ReplyAction="http://NavBoxServiceHosting/INavBox/IsAENPSDKEnabledResponse")]
    System.Threading.Tasks.Task<IsAENPSDKEnabledResponse> IsAENPSDKEnabledAsync(IsAENPSDKEnabledRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetVesselName", ReplyAction="http://NavBoxServiceHosting/INavBox/GetVesselNameResponse")]
    GetVesselNameResponse GetVesselName(GetVesselNameRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetVesselName", ReplyAction="http://NavBoxServiceHosting/INavBox/GetVesselNameResponse")]
    System.Threading.Tasks.Task<GetVesselNameResponse> GetVesselNameAsync(GetVesselNameRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetPublicationsList", ReplyAction="http://NavBoxServiceHosting/INavBox/GetPublicationsListResponse")]
    GetPublicationsListResponse GetPublicationsList(GetPublicationsListRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetPublicationsList", ReplyAction="http://NavBoxServiceHosting/INavBox/GetPublicationsListResponse")]
    System.Threading.Tasks.Task<GetPublicationsListResponse> GetPublicationsListAsync(GetPublicationsListRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/FindInPublications", ReplyAction="http://NavBoxServiceHosting/INavBox/FindInPublicationsResponse")]
    FindInPublicationsResponse FindInPublications(FindInPublicationsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/FindInPublications", ReplyAction="http://NavBoxServiceHosting/INavBox/FindInPublicationsResponse")]
    System.Threading.Tasks.Task<FindInPublicationsResponse> FindInPublicationsAsync(FindInPublicationsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetVesselStaticData", ReplyAction="http://NavBoxServiceHosting/INavBox/GetVesselStaticDataResponse")]
    GetVesselStaticDataResponse GetVesselStaticData(GetVesselStaticDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetVesselStaticData", ReplyAction="http://NavBoxServiceHosting/INavBox/GetVesselStaticDataResponse")]
    System.Threading.Tasks.Task<GetVesselStaticDataResponse> GetVesselStaticDataAsync(GetVesselStaticDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoSimulate", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoSimulateResponse")]
    DorvinoSimulateResponse DorvinoSimulate(DorvinoSimulateRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoSimulate", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoSimulateResponse")]
    System.Threading.Tasks.Task<DorvinoSimulateResponse> DorvinoSimulateAsync(DorvinoSimulateRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetVesselData", ReplyAction="http://NavBoxServiceHosting/INavBox/GetVesselDataResponse")]
    GetVesselDataResponse GetVesselData(GetVesselDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetVesselData", ReplyAction="http://NavBoxServiceHosting/INavBox/GetVesselDataResponse")]
    System.Threading.Tasks.Task<GetVesselDataResponse> GetVesselDataAsync(GetVesselDataRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyageList", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyageListResponse")]
    DorvinoGetVoyageListResponse DorvinoGetVoyageList(DorvinoGetVoyageListRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyageList", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyageListResponse")]
    System.Threading.Tasks.Task<DorvinoGetVoyageListResponse> DorvinoGetVoyageListAsync(DorvinoGetVoyageListRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyage", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyageResponse")]
    DorvinoGetVoyageResponse DorvinoGetVoyage(DorvinoGetVoyageRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyage", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoGetVoyageResponse")]
    System.Threading.Tasks.Task<DorvinoGetVoyageResponse> DorvinoGetVoyageAsync(DorvinoGetVoyageRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoGetNewestVoyage", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoGetNewestVoyageResponse")]
    DorvinoGetNewestVoyageResponse DorvinoGetNewestVoyage(DorvinoGetNewestVoyageRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoGetNewestVoyage", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoGetNewestVoyageResponse")]
    System.Threading.Tasks.Task<DorvinoGetNewestVoyageResponse> DorvinoGetNewestVoyageAsync(DorvinoGetNewestVoyageRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoDelVoyage", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoDelVoyageResponse")]
    Result DorvinoDelVoyage(string voyageId);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoDelVoyage", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoDelVoyageResponse")]
    System.Threading.Tasks.Task<Result> DorvinoDelVoyageAsync(string voyageId);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoSendNVI", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoSendNVIResponse")]
    DorvinoSendNVIResponse DorvinoSendNVI(DorvinoSendNVIRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/DorvinoSendNVI", ReplyAction="http://NavBoxServiceHosting/INavBox/DorvinoSendNVIResponse")]
    System.Threading.Tasks.Task<DorvinoSendNVIResponse> DorvinoSendNVIAsync(DorvinoSendNVIRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetCommunicationInfo", ReplyAction="http://NavBoxServiceHosting/INavBox/GetCommunicationInfoResponse")]
    GetCommunicationInfoResponse GetCommunicationInfo(GetCommunicationInfoRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://NavBoxServiceHosting/INavBox/GetCommunicationInfo", ReplyAction="http://NavBoxServiceHosting/INavBox/GetCommunicationInfoResponse")]
    System.Threading.Tasks.Task<GetCommunicationInfoResponse> GetCommunicationInfoAsync(GetCommunicationInfoRequest request);
    }
}
