/*
 * Declares the contract for an offline transport that is set up through initialization and raises
 * events when it connects, loses its connection or has new data. Once set up, it serves vessel,
 * route, licensing, ordering, paper correction and notice data, and it also takes log entries.
 * Many write operations report their outcome as a SetOpAreaResult. Several queries return extra
 * values, such as a currency or an error message, through out parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using static ZalroVan.Auxiliary.Logger;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.PortalService;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// Outcome of initialization. Succeeded is the first member and so has the value 0, which means
    /// a default-initialized variable of this type reads as Succeeded.
    /// </summary>
    enum OfflineTransportInitializationResult
    {
        Succeeded,

        HasInvalidState,

        FailedToFindTransport,

        FailedToFindPathToTransport,

        Failed
    }
    
    /// <summary>
    /// Extends INotifyPropertyChanged, so each implementer also exposes the PropertyChanged event
    /// alongside the three events below.
    /// </summary>
    interface IOfflineTransport: INotifyPropertyChanged
    {
        #region events

        event EventHandler Connected;

        event EventHandler ConnectionLost;

        event EventHandler<EventArgs> NewDataAvailable;

        #endregion

        #region public methods

        /// <summary>
        /// Besides the result, hands back the application mode and a settings timestamp through out
        /// parameters; the mode is nullable, so it can be absent.
        /// </summary>
        OfflineTransportInitializationResult Initialize(out ApplicationMode? mode, out DateTime settingsTimeStamp);

        void Uninitialize();

        /// <summary>
        /// The supplied callback receives an initialization result as its argument.
        /// </summary>
        void WaitForInitialization(Action<OfflineTransportInitializationResult> postInitializationAction);

        #endregion

        TransportStatusInfo StatusInfo { get; }



        VesselDetail2 GetVesselDetails();

        PortfolioGroupInfo[] GetVesselPortfolio();

        void GetChartCatalogStreams(string catalogName, out Stream catalogStream, out Stream versionStream);
        
        List<IRoute> GetRoutes();

        byte[] GetRouteExportData(int routeId, out string fileName);

        /// <summary>
        /// routeIds is optional and defaults to null when omitted.
        /// </summary>
        SetOpAreaResult SaveRoute(IRoute route, List<int> routeIds = null);

        SetOpAreaResult DeleteRoute(int routeId);

        /// <summary>
        /// Returns a string and, through out parameters, the ids of the imported routes and the
        /// update result.
        /// </summary>
        string ImportRoutes(string fileName, byte[] data, out List<int> importedRouteIds, out SetOpAreaResult updateResult);

        List<RouteLicensingData> GetRoutesLicensingData();

        SetOpAreaResult SetRouteLicensingData(RouteLicensingData routeLicensingData);

        List<CellOnRoute> GetRouteQuotation(int routeId, out string currency);

        /// <summary>
        /// This method and the next take the same parameters, and both report failure text through
        /// errorMessage.
        /// </summary>
        List<CellOnRoute> GetCellsForRoutes(List<int> routeIds, EncDatabase databaseId, int corridorWidth, out string errorMessage);

        List<CellOnRoute> GetCellsForRoutesForVessel(List<int> routeIds, EncDatabase databaseId, int corridorWidth, out string errorMessage);

        /// <summary>
        /// Overloads the parameterless GetRoutesLicensingData: it takes an array of route ids and
        /// returns an array of RouteLicensingData2 rather than a list of RouteLicensingData.
        /// </summary>
        RouteLicensingData2[] GetRoutesLicensingData(int[] routeIds);




        ProductsResultViewModel GetProductsForRoutes(List<int> routeIds, int corridorWidth, GroupInfoViewModel[] groupsInfo, bool getProductsForVessel);

        IList<GroupInfoViewModel> GetRouteQuotation3(int routeId, out string currency);

        SetOpAreaResult SetRouteLicensingData2(RouteLicensingData2 routeLicensingData);

        OrderDetail GetOrderDetails(int orderId);

        List<OrderInfo> GetOrdersInfo();

        CellOnRoute GetQuotationForCell(CellOnRoute cell, out string currency);




        ProductCategoriesAvailableForOrderingViewModel GetProductCategoriesAvailableForOrdering();

        /// <summary>
        /// The return value is nullable; the order id and chart update status come back through out
        /// parameters.
        /// </summary>
        LicensesOrderingStatusEnum? RegisterOrderForRoutes(IList<GroupInfoViewModel> groups, string qcOpArea, int[] routeIds, out int orderId, out ModificationResultEnum chartUpdateStatus);

        GroupInfoViewModel[] GetQuotationForProducts(ProductKeyViewModel[] productKeys, out string currency);

        List<OrderInformationShortViewModel> GetOrdersInformation();

        OrderInformationFullViewModel GetOrderInformation(int orderId);




        List<EditedPaperPortfolioItem> GetPaperPortfolio();

        SetOpAreaResult SavePaperProductsPortfolio(List<EditedPaperPortfolioItem> paperPortfolio);

        /// <summary>
        /// editionDate is nullable here, while the correction file and correction state methods
        /// below require one.
        /// </summary>
        List<CorrectionInfo> GetPaperCorrections(string productId, PaperProductTypeEnum productType, DateTime? editionDate);

        List<PaperProductWithCorrections> GetPaperCorrectionsForVessel(PaperProductTypeEnum productType, bool isNotAppliedOnly);

        PaperProductCorrectionFile[] GetPaperProductCorrectionFiles(string productId, PaperProductTypeEnum productType, DateTime editionDate, int nmYear, int nmNumber);

        SetOpAreaResult SetPaperCorrectionState(string productId, PaperProductTypeEnum productType, DateTime editionDate, int nmYear, int nmNumber, bool isApplied);




        byte[] GetWeeklyNtMReport(int year, int week);

        ModificationResultEnum SetOperationalArea(string quadString);


        /// <summary>
        /// stackTrace is optional and defaults to null.
        /// </summary>
        void Log(LoggingType errorType, string source, string message, string stackTrace = null);
    }
}
