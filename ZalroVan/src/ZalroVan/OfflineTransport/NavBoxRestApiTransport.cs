/*
 * Connects the application to a NavBox device over an HTTPS REST API and converts its replies into
 * the portal models used for orders, quotations, paper portfolios and corrections, routes and
 * route licensing, vessel details and the chart catalogue. Every NavBox call opens a short-lived
 * client from GetNavBoxInternalApiClient. That client's host and token identity come from
 * Initialize, so Initialize (directly or through WaitForInitialization) must run before the other
 * calls. Results are cached in fields, and several methods read caches that other methods fill,
 * notably _vesselDetail, which GetVesselDetails sets. After initialization one background loop
 * polls busy state and connectivity every 3 s, and another polls the NavBox's last data update
 * timestamp every 5 s and raises NewDataAvailable when it changes. Route, order, licensing and
 * operational-area writes take the same lock as that poll and refresh the stored timestamp, so
 * their own changes are not reported back as new data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NavBox.ConfigUtil;
using NavBoxApi;
using NavBoxApi.Models;
using ZalroVan.Auxiliary;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport.NavBoxApi;
using ZalroVan.OfflineTransport.NavBoxApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using TrackPoint = ZalroVan.PortalService.TrackPoint;
using ZalroVan.UI.Controls;

namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// Offline transport backed by a NavBox on the local network. Public methods mostly wrap
    /// private Internal methods that open a client and map NavBox DTOs with nullable fields to
    /// portal models, turning missing values into type defaults. On errors they log and return null
    /// or NotSet rather than throwing.
    /// </summary>
    internal class NavBoxRestApiTransport : NavBoxTransportBase, IOfflineTransport, INotifyPropertyChanged
    {
        #region Background thread properties & methods

        /// <summary>
        /// UTC instant before which DataTimestampCheckerMethod skips its poll; MinValue means no
        /// delay. DelayDataTimestampCheck moves it forward.
        /// </summary>
        private DateTime _delayedDataTimestampCheck = DateTime.MinValue;
        /// <summary>
        /// Lock shared by the timestamp checker and the NavBox writes for orders, routes, licensing
        /// data and operational area. A write and its UpdateDataTimeStamp call therefore finish
        /// before the checker compares timestamps again.
        /// </summary>
        private readonly object _timeStampCheckerSynchronizator = new object();

        #endregion

        #region Members & properties

        /// <summary>
        /// Host name of a NavBox.
        /// </summary>
        private string NavBoxHostName { get; set; }

        /// <summary>
        /// Orders from the last successful GetOrdersInfo call; GetOrderDetails looks orders up only
        /// here.
        /// </summary>
        private List<Order> _orders = null;

        /// <summary>
        /// Cached paper portfolio, including items marked as removed with Status -1. It is served
        /// only while _paperPortfolioCacheTime equals _dataTimestamp.
        /// </summary>
        private List<EditedPaperPortfolioItem> _paperPortfolio = null;

        /// <summary>
        /// Corrections keyed by product id, product type as int and edition date. The cache is
        /// filled lazily, reloaded with every portfolio fetch, and patched in place by
        /// SetPaperCorrectionStateInternal.
        /// </summary>
        private Dictionary<Tuple<string, int, DateTime>, List<PortalService.CorrectionInfo>> _corrections = null;
        /// <summary>
        /// Value of _dataTimestamp when _paperPortfolio was loaded; null forces the next
        /// GetPaperPortfolio to fetch again.
        /// </summary>
        private DateTime? _paperPortfolioCacheTime = null;

        /// <summary>
        /// Route cache read by the quotation and licensing code. Save and import set it to null so
        /// the next reader calls GetRoutes, and delete trims it in place.
        /// </summary>
        private volatile List<IRoute> _routes = null;

        /// <summary>
        /// Licensing data by route id from the last GetRoutesLicensingData() call; it supplies the
        /// corridor width and the additional and excluded cells to GetRouteQuotation.
        /// </summary>
        private Dictionary<int, RouteLicensingData> _oldRouteLicensingData = null;

        /// <summary>
        /// Client identity set by UpdateValues and handed to the TokenProvider when it is first
        /// built.
        /// </summary>
        private string _clientHostName;
        private string _softwareName;
        private string _softwareVersion;

        /// <summary>
        /// Built on the first authenticated client and reused by every later one, so it keeps the
        /// identity values current at that moment.
        /// </summary>
        private TokenProvider _tokenProvider;

        /// <summary>
        /// Backing field for StatusInfo, written by Initialize and by the connection checker.
        /// </summary>
        private TransportStatusInfo _transportStatusInfo;
        /// <summary>
        /// Backing field for IsNavBoxBusy, refreshed every 3 s by the connection checker.
        /// GetVesselDetails and GetVesselPortfolio wait while it is true.
        /// </summary>
        private bool _isNavBoxBusy;

        /// <summary>
        /// Vessel detail from the last successful GetVesselDetails call. Quotation, licensing,
        /// paper portfolio and operational-area code read it and return null or NotSet while it is
        /// still null.
        /// </summary>
        private VesselDetail2 _vesselDetail;

        /// <summary>
        /// Stop flag for the connection checker loop and the WaitForInitialization loop; it is
        /// volatile because those loops read it on worker threads.
        /// </summary>
        private volatile bool _isStopped;

        /// <summary>
        /// Last NavBox data update timestamp seen; null until the first successful read. Any change
        /// to it invalidates the paper portfolio cache.
        /// </summary>
        private DateTime? _dataTimestamp = null;

        /// <summary>
        /// Cancels the data timestamp checker started by Initialize.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        #endregion

        #region Offline transport methods

        #region Orders

        /// <summary>
        /// Offers exactly one ENC group holding one type, whose code is the vessel's ENC database
        /// name. It goes through GetVesselDetails, so it waits while the NavBox is busy.
        /// </summary>
        public ProductCategoriesAvailableForOrderingViewModel GetProductCategoriesAvailableForOrdering()
        {
            VesselDetail2 vesselDetails = this.GetVesselDetails();
            ProductCategoriesAvailableForOrderingViewModel result = new ProductCategoriesAvailableForOrderingViewModel
            {
                AvailableGroups = new GroupInfoViewModel[]
                {
                    new GroupInfoViewModel("ENC")
                    {
                        Types = new TypeInfoViewModel[]
                        {
                            new TypeInfoViewModel(vesselDetails.ENCDatabase.ToString())
                        }
                    }
                }
            };
            return result;
        }

        /// <summary>
        /// Maps each OrderInfo to a short view model. Unlike the null-orders case, an exception
        /// here is logged and yields null.
        /// </summary>
        public List<OrderInformationShortViewModel> GetOrdersInformation()
        {
            try
            {
                var ordersInfo = this.GetOrdersInfo();
                if (ordersInfo == null)
                {
                    // Return empty array to avoid exceptions on the main side.
                    return new List<OrderInformationShortViewModel>();
                }

                return ordersInfo.Select(OfflineTransportHelper.ConstructOrderInformationShort).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches all orders from the NavBox, caches them in _orders for GetOrderDetails and
        /// projects them to OrderInfo. A failed fetch returns null and keeps the previous cache.
        /// </summary>
        public List<OrderInfo> GetOrdersInfo()
        {
            List<Order> orders = this.GetOrdersInternal();
            if (orders == null)
            {
                return null;
            }

            this._orders = orders;

            var res = new List<OrderInfo>();
            foreach (var order in orders)
            {
                // Status comes from the NavBox when present; otherwise it is derived. No processed
                // date gives 0, processed and not rejected gives 1, and processed and rejected
                // gives OrderStatus.Rejected. For example, Status null, ProcessedDate set and
                // Rejected null gives 1.
                var info = new OrderInfo()
                {
                    ID = order.ID,
                    VesselId = order.VesselID,
                    UserName = order.UserName,
                    UserId = order.UserID,
                    UserEMail = order.UserEMail,
                    ProcessedDate = order.ProcessedDate,
                    Date = order.Date,
                    ApproverUserName = order.ApproverUserName,
                    ApproverUserEMail = order.ApproverUserEMail,
                    ApproverUserId = order.ApproverUserId,
                    Status = order.Status ?? (order.ProcessedDate != null ? ((order.Rejected == null || order.Rejected == false) ? 1 : (int)OrderStatus.Rejected) : 0)
                };
                res.Add(info);
            }
            return res;
        }

        /// <summary>
        /// Needs both the cached order and fresh vessel details, and passes the vessel's ENC
        /// database name to the builder. Any missing piece or exception gives null.
        /// </summary>
        public OrderInformationFullViewModel GetOrderInformation(int orderId)
        {
            try
            {
                OrderDetail orderDetail = this.GetOrderDetails(orderId);
                VesselDetail2 vesselDetails = this.GetVesselDetails();

                if (orderDetail == null || vesselDetails == null)
                {
                    return null;
                }

                return OfflineTransportHelper.ConstructOrderInformationFull(orderDetail, vesselDetails.ENCDatabase.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, ex);
                return null;
            }
        }

        /// <summary>
        /// Looks only in the orders cached by GetOrdersInfo, so that call must have succeeded
        /// first; an unknown id gives null. The Routes and Items arrays are passed through as they
        /// are.
        /// </summary>
        public OrderDetail GetOrderDetails(int orderId)
        {
            var order = this._orders.FirstOrDefault(x => x.ID == orderId);
            if (order == null)
            {
                return null;
            }

            var result = new OrderDetail()
            {
                Date = order.Date,
                ID = order.ID,
                VesselId = order.VesselID,
                ProcessedDate = order.ProcessedDate,
                UserEMail = order.UserEMail,
                UserId = order.UserID,
                UserName = order.UserName,
                ApproverUserEMail = order.ApproverUserEMail,
                ApproverUserId = order.ApproverUserId,
                ApproverUserName = order.ApproverUserName,
                Routes = order.Routes,
                Items = order.Items
            };

            // The following is done due to the fact that it is possible that for outdated file the api could return 
            // order.Status = null and order.ProcessedDate = <DateTime.Min or any other value>.
            result.Status = order.Status ?? (order.ProcessedDate != null ? ((order.Rejected == null || order.Rejected == false) ? 1 : (int)OrderStatus.Rejected) : 0);

            return result;
        }

        /// <summary>
        /// When qcOpArea is non-empty the operational area is set first, and a NotSet result stops
        /// before any order is placed. Every failure path, exceptions included, returns null with
        /// orderId 0 and chartUpdateStatus NotSet.
        /// </summary>
        public LicensesOrderingStatusEnum? RegisterOrderForRoutes(IList<GroupInfoViewModel> groups, string qcOpArea, int[] routeIds, out int orderId, out ModificationResultEnum chartUpdateStatus)
        {
            try
            {
                if (!string.IsNullOrEmpty(qcOpArea))
                {
                    ModificationResultEnum result = this.SetOperationalArea(qcOpArea);
                    if (result == ModificationResultEnum.NotSet)
                    {
                        orderId = 0;
                        chartUpdateStatus = ModificationResultEnum.NotSet;
                        return null;
                    }
                }

                // A null from the helper means the groups gave no ordering infos, so nothing is
                // sent to the NavBox.
                var orderingInfos = OfflineTransportHelper.ConstructListOfLicenseOrderingInfo(groups);
                if (orderingInfos == null)
                {
                    orderId = 0;
                    chartUpdateStatus = ModificationResultEnum.NotSet;
                    return null;
                }

                return this.OrderChartLicensesForRoutes(routeIds, orderingInfos, out orderId, out chartUpdateStatus);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, ex);
                orderId = 0;
                chartUpdateStatus = ModificationResultEnum.NotSet;
                return null;
            }
        }

        public LicensesOrderingStatusEnum? OrderChartLicensesForRoutes(IEnumerable<int> routeIds, IEnumerable<LicenseOrderingInfo> orderingInfos, out int orderId, out ModificationResultEnum updateResult)
        {
            return this.OrderChartLicensesForRoutesInternal(routeIds, orderingInfos, out orderId, out updateResult);
        }

        #endregion Orders

        #region Quotation

        /// <summary>
        /// Builds one additional ENC cell per requested key. A cell is marked licensed when the
        /// vessel portfolio holds the same type and product code with an expiry more than 30 days
        /// ahead. currency is USD even when null is returned because _vesselDetail is not loaded
        /// yet.
        /// </summary>
        public GroupInfoViewModel[] GetQuotationForProducts(ProductKeyViewModel[] productKeys, out string currency)
        {
            currency = "USD";

            var vessel = this._vesselDetail;
            if (vessel == null)
            {
                return null;
            }

            var encDatabase = vessel.ENCDatabase;

            // Uppercased to match the type codes that GetVesselPortfolio produces.
            var databaseId = encDatabase.ToString().ToUpper();

            var encCells = new List<CellOnRoute>();

            DateTime now = DateTime.UtcNow;
            DateTime aMonthLater = now.AddDays(30);

            var vesselProducts = this.GetVesselPortfolio();
            var encProducts = vesselProducts?.FirstOrDefault(p => (string.CompareOrdinal(p.GroupCode, "ENC") == 0));

            foreach (var productKey in productKeys)
            {
                var cell = new CellOnRoute
                {
                    Name = productKey.ProductCode,
                    IsAdditional = true,
                };
                if (encProducts != null && encProducts.Types != null)
                {
                    var databaseProducts = encProducts.Types.FirstOrDefault(t => string.CompareOrdinal(t.TypeCode, productKey.ProductTypeCode) == 0);
                    var productInfo = databaseProducts?.Products.FirstOrDefault(p => string.CompareOrdinal(p.ProductCode, productKey.ProductCode) == 0);
                    if (productInfo != null)
                    {
                        // From here on the comparison uses the instant 30 days ahead. A licence
                        // expiring in 20 days therefore leaves the cell unlicensed with no expiry,
                        // while one expiring in 40 days marks it licensed with that expiry.
                        now = aMonthLater;
                        if (now < productInfo.ExpiryDate)
                        {
                            cell.Licensed = true;
                            cell.Expiry = productInfo.ExpiryDate;
                        }
                    }
                }
                encCells.Add(cell);
            }

            return OfflineTransportHelper.GetGroupViewModelsFromEncCells(encCells, databaseId, false);
        }

        /// <summary>
        /// Makes no NavBox call. It returns a new additional cell with the same name and product
        /// type and unit prices, and always reports USD.
        /// </summary>
        public CellOnRoute GetQuotationForCell(CellOnRoute cell, out string currency)
        {
            currency = "USD";

            var encCell = new CellOnRoute
            {
                Name = cell.Name,
                ProductType = cell.ProductType,

                // It doesn't matter how much the products cost, as we don't need to show price to customers, 
                //  but we need to count number of the products and that's why we,
                //  with the logic defined below, make it to 1 USD.
                Price3 = 1,
                Price6 = 1,
                Price12 = 1,
                IsAdditional = true
            };

            return encCell;
        }

        #endregion Quotation

        #region Orders (internal)

        /// <summary>
        /// Fetches orders through the authenticated client and converts each with
        /// NavBoxOrderToPortalOrder; a null reply or any exception gives null.
        /// </summary>
        private List<Order> GetOrdersInternal()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var orders = navBox.NavTracker.GetOrders();
                    if (orders == null)
                    {
                        return null;
                    }

                    return orders.Select(NavBoxOrderToPortalOrder).ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Runs under the timestamp lock, so the order request and the following timestamp refresh
        /// are not interleaved with the background checker. A reply without Status or UpdateResult
        /// counts as failure. On success the Status string is parsed by name into
        /// LicensesOrderingStatusEnum, and a missing OrderId becomes 0.
        /// </summary>
        private LicensesOrderingStatusEnum? OrderChartLicensesForRoutesInternal(IEnumerable<int> routeIds,
                                                        IEnumerable<LicenseOrderingInfo> orderingInfos,
                                                        out int orderId, out ModificationResultEnum updateResult)
        {
            try
            {
                lock (_timeStampCheckerSynchronizator)
                {
                    using (var navBox = GetNavBoxInternalApiClient())
                    {
                        var orderChartLicensesForRoutesResponse = navBox.NavTracker.OrderChartLicensesForRoutes(new APIInternalModelsOrderChartLicensesForRouteRequest
                        {
                            RouteIds = routeIds.Select(x => (int?)x).ToList(),
                            OrderingInfos = orderingInfos.Select(PortalLicenseOrderingInfoToNavBoxInfo).ToList()
                        });
                        if (orderChartLicensesForRoutesResponse == null ||
                            String.IsNullOrEmpty(orderChartLicensesForRoutesResponse.Status) ||
                            orderChartLicensesForRoutesResponse.UpdateResult == null)
                        {
                            orderId = 0;
                            updateResult = ModificationResultEnum.NotSet;
                            return null;
                        }

                        // Records the timestamp this write produced, so the checker does not raise
                        // NewDataAvailable for it.
                        this.UpdateDataTimeStamp();

                        orderId = orderChartLicensesForRoutesResponse.OrderId ?? 0;
                        updateResult = ConvertIntToModificationResult(orderChartLicensesForRoutesResponse.UpdateResult.Value);
                        return EnumHelper<LicensesOrderingStatusEnum>.GetEnumFromString(orderChartLicensesForRoutesResponse.Status);
                    }
                }
            }
            catch (Exception e)
            {
                orderId = 0;
                updateResult = ModificationResultEnum.NotSet;
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Missing ID, UserID and VesselID become 0 and a missing Date becomes DateTime.MinValue.
        /// Items and routes go through their own converters, and a null order maps to null.
        /// </summary>
        private static Order NavBoxOrderToPortalOrder(NavBoxPortalServiceOrder order)
        {
            if (order == null)
            {
                return null;
            }

            return new Order
            {
                ID = order.ID ?? 0,
                Date = order.Date ?? default(DateTime),
                Items = order.Items?.Select(NavBoxOrderItemToPortalOrderItem).ToArray(),
                ProcessedDate = order.ProcessedDate,
                Rejected = order.Rejected,
                RouteID = order.RouteID,
                Routes = order.Routes?.Select(NavBoxRouteToPortalRoute).ToArray(),
                UserEMail = order.UserEMail,
                UserID = order.UserID ?? 0,
                UserName = order.UserName,
                VesselID = order.VesselID ?? 0,
                VesselName = order.VesselName,
                ApproverUserEMail = order.ApproverUserEMail,
                ApproverUserId = order.ApproverUserId,
                ApproverUserName = order.ApproverUserName,
                Status = order.Status
            };
        }

        /// <summary>
        /// Missing LicenseDuration and Amount become 0.
        /// </summary>
        private static OrderItem NavBoxOrderItemToPortalOrderItem(NavBoxPortalServiceOrderItem orderItem)
        {
            if (orderItem == null)
            {
                return null;
            }

            return new OrderItem
            {
                Name = orderItem.Name,
                Title = orderItem.Title,
                Type = orderItem.Type,
                LicenseDuration = orderItem.LicenseDuration ?? 0,
                Amount = (decimal?)orderItem.Amount ?? 0,
                ProductType = orderItem.ProductType
            };
        }

        /// <summary>
        /// Only the ordering period and the cell name are sent; a null input maps to a null entry.
        /// </summary>
        private static NavBoxPortalServiceLicenseOrderingInfo PortalLicenseOrderingInfoToNavBoxInfo(LicenseOrderingInfo info)
        {
            if (info == null)
            {
                return null;
            }

            return new NavBoxPortalServiceLicenseOrderingInfo
            {
                OrderingPeriodInMonth = info.OrderingPeriodInMonth,
                CellName = info.CellName
            };
        }
        #endregion Orders (internal)

        #region Paper product portfolio (internal)

        /// <summary>
        /// Serves the cache when it was filled at the current data timestamp; otherwise fetches
        /// again and stamps the cache only if the fetch produced a portfolio. Either way, items
        /// with Status -1, which mark removed products, are filtered into a new list. For example,
        /// cache time T1 with _dataTimestamp now at T2 forces a new fetch.
        /// </summary>
        public List<EditedPaperPortfolioItem> GetPaperPortfolio()
        {
            try
            {
                if (this._paperPortfolioCacheTime != null)
                { // Use the cached value.
                    if (this._paperPortfolioCacheTime == this._dataTimestamp)
                    {
                        if (this._paperPortfolio != null)
                        {
                            return this._paperPortfolio.Where(i => i.Status != -1).ToList();
                        }
                    }
                }

                // Cleared before the fetch so that a failed fetch never leaves a stale stamp
                // behind.
                this._paperPortfolioCacheTime = null;

                this.GetPaperPortfolioInternal();
                if (this._paperPortfolio != null)
                {
                    this._paperPortfolioCacheTime = this._dataTimestamp;
                }
                return this._paperPortfolio?.Where(i => i.Status != -1).ToList();
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Each cached item missing from the new list is marked Status -1 and appended, so the
        /// NavBox receives removals too. Items are matched by product type, edition date and
        /// product id ignoring case. This changes both the caller's list and the cached items.
        /// </summary>
        public SetOpAreaResult SavePaperProductsPortfolio(List<EditedPaperPortfolioItem> paperPortfolio)
        {
            try
            {
                var cachedPortfolio = this._paperPortfolio;
                if (cachedPortfolio != null)
                {
                    // Mark removed items as cancelled in updated paperPortfolio.
                    foreach (var item in cachedPortfolio)
                    {
                        if (paperPortfolio.FirstOrDefault(i =>
                        {
                            return i.ProductType == item.ProductType
                                   && i.EditionDate == item.EditionDate
                                   && String.Compare(i.ProductId, item.ProductId, StringComparison.InvariantCultureIgnoreCase) == 0;
                        }) == null)
                        {
                            item.Status = -1;
                            paperPortfolio.Add(item);
                        }
                    }
                }

                return this.SavePaperProductsPortfolioInternal(paperPortfolio);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }


        /// <summary>
        /// Without an edition date there is no key, so null is returned. The lookup needs the exact
        /// product id and the numeric product type. A match returns a new list holding the same
        /// CorrectionInfo objects.
        /// </summary>
        public List<PortalService.CorrectionInfo> GetPaperCorrections(string productId,
                                            PaperProductTypeEnum productType,
                                            DateTime? editionDate)
        {
            if (editionDate == null)
            {
                return null;
            }

            // Loads the cache lazily; a failed load leaves it null, so the next call tries again.
            if (this._corrections == null)
            { // Try to get from service.
                this._corrections = this.GetCorrectionsInternal();
                if (this._corrections == null)
                {
                    return null;
                }
            }

            List<PortalService.CorrectionInfo> productCorrections = null;
            if (!this._corrections.TryGetValue(new Tuple<string, int, DateTime>(productId, (int)productType, editionDate.Value), out productCorrections))
            {
                return null;
            }

            var result = new List<PortalService.CorrectionInfo>(productCorrections);
            return result;
        }

        /// <summary>
        /// Get paper corrections for vessel.
        /// </summary>
        /// <param name="productType">Product type, e.g. Chart, WorldWideNotice, etc.</param>
        /// <param name="isNotAppliedOnly">If true, only corrections that have not been applied.</param>
        /// <returns></returns>
        public List<PaperProductWithCorrections> GetPaperCorrectionsForVessel(PaperProductTypeEnum productType, bool isNotAppliedOnly)
        {
            try
            {
                // Fetches only when no portfolio or correction load has filled the cache yet.
                if (this._corrections == null)
                {
                    this._corrections = this.GetCorrectionsInternal();
                    if (this._corrections == null)
                    {
                        return null;
                    }
                }

                // Collects every cached product of the requested type. Each correction array is
                // reversed from its stored order, and with isNotAppliedOnly only entries without a
                // DateApplied remain.
                var result = new List<PaperProductWithCorrections>();
                foreach (var productCorrection in this._corrections)
                {
                    if ((int)productType == productCorrection.Key.Item2)
                    {
                        result.Add(new PaperProductWithCorrections
                        {
                            Name = productCorrection.Key.Item1,
                            ProductType = (int)productType,
                            EditionDate = productCorrection.Key.Item3,
                            CorrectionInfo = isNotAppliedOnly
                                ? productCorrection.Value.Where(i => i.DateApplied == null).Reverse().ToArray()
                                : productCorrection.Value.Select(i => i).Reverse().ToArray()
                        });
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        public PaperProductCorrectionFile[] GetPaperProductCorrectionFiles(string productId,
                                            PaperProductTypeEnum productType,
                                            DateTime editionDate,
            int nmYear, int nmNumber)
        {
            return this.GetPaperProductCorrectionFilesInternal(productId, productType,
                                                               editionDate, nmYear, nmNumber);
        }

        public SetOpAreaResult SetPaperCorrectionState(string productId,
                                            PaperProductTypeEnum productType,
                                            DateTime editionDate,
                                            int nmYear, int nmNumber, bool isApplied)
        {
            return this.SetPaperCorrectionStateInternal(productId, productType, editionDate,
                                                        nmYear, nmNumber, isApplied);
        }

        /// <summary>
        /// Any error while fetching or buffering the weekly file is logged and yields null.
        /// </summary>
        public byte[] GetWeeklyNtMReport(int year, int week)
        {
            try
            {
                return this.GetWeeklyNtMFileInternal(year, week);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        #endregion Paper product portfolio (internal)

        #region Service functions (internal)

        /// <summary>
        /// Replaces the cache: it is cleared first, so a null reply or an exception leaves
        /// _paperPortfolio null. On success the draft flag is copied onto the cached vessel detail
        /// and the corrections are reloaded, so portfolio and corrections are fetched together.
        /// </summary>
        private List<EditedPaperPortfolioItem> GetPaperPortfolioInternal()
        {
            try
            {
                this._paperPortfolio = null;

                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.GetPaperPortfolio();
                    if (result == null)
                    {
                        return null;
                    }

                    // Requires GetVesselDetails to have loaded _vesselDetail before this call.
                    this._vesselDetail.IsPaperPortfolioDraft = result.IsPaperPortfolioDraft ?? default(bool);

                    this._paperPortfolio = result.PaperPortfolio.Select(NavBoxEditedPaperPortfolioItemToPortal).ToList();
                    this._corrections = this.GetCorrectionsInternal();

                    return this._paperPortfolio;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Sends the whole list, including items marked -1, and maps the integer reply through
        /// ConvertIntToSetOpAreaResult; a null reply is NotSet.
        /// </summary>
        private SetOpAreaResult SavePaperProductsPortfolioInternal(List<EditedPaperPortfolioItem> paperPortfolio)
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.SavePaperPortfolio(paperPortfolio.Select(PortalEditedPaperPortfolioItemToNavBox).ToArray());
                    // The next read fetches the saved portfolio.
                    this._paperPortfolioCacheTime = null;
                    return result == null ? SetOpAreaResult.NotSet : ConvertIntToSetOpAreaResult(result.Value);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }

        /// <summary>
        /// Builds a fresh dictionary from all NavBox correction records. A missing product type or
        /// edition date becomes 0 or DateTime.MinValue in the key. A record without corrections
        /// gets an empty list, and a repeated key keeps the last record.
        /// </summary>
        public Dictionary<Tuple<string, int, DateTime>, List<PortalService.CorrectionInfo>> GetCorrectionsInternal()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.GetPaperCorrections();
                    if (result == null)
                    {
                        return null;
                    }

                    var resultDict = new Dictionary<Tuple<string, int, DateTime>, List<PortalService.CorrectionInfo>>();
                    foreach (var item in result)
                    {
                        var correctionInfos = ((item.Corrections != null) && (0 < item.Corrections.Count))
                            ? item.Corrections.Select(NavBoxCorrectionInfoToPortal).ToList()
                            : new List<PortalService.CorrectionInfo>();

                        var key = new Tuple<string, int, DateTime>(item.ProductId, item.ProductType ?? default(int), item.EditionDate ?? default(DateTime));

                        resultDict[key] = correctionInfos;
                    }
                    return resultDict;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Passes the product type by enum name and converts each returned file; a null reply gives
        /// null.
        /// </summary>
        private PaperProductCorrectionFile[] GetPaperProductCorrectionFilesInternal(string productId,
            PaperProductTypeEnum productType,
            DateTime editionDate, int nmYear, int nmNumber)
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.GetPaperProductCorrectionFiles(productId, productType.ToString(), editionDate, nmYear, nmNumber);
                    if (result == null)
                    {
                        return null;
                    }

                    return result.Select(NavBoxPaperProductCorrectionFileToPortal).ToArray();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        private SetOpAreaResult SetPaperCorrectionStateInternal(string productId,
            PaperProductTypeEnum productType,
            DateTime editionDate, int nmYear, int nmNumber, bool isApplied)
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.SetPaperCorrectionState(productId, productType.ToString(), editionDate, nmYear, nmNumber, isApplied);
                    if (result == null)
                    {
                        return SetOpAreaResult.NotSet;
                    }

                    // We don't to try to get paper portfolio changes immidiately to be sure that the previous
                    //  change will be uploaded.
                    this.DelayDataTimestampCheck(TimeSpan.FromSeconds(5));

                    //Update _corrections
                    var corrections = this._corrections;
                    // The local cache changes only when the reply is at least 128 and a cache
                    // exists. A matching correction, with the same NM number and year, gets
                    // DateApplied set to now or cleared. If none matches, the whole cache is
                    // reloaded from the NavBox.
                    if ((128 <= result) && (corrections != null))
                    {
                        List<PortalService.CorrectionInfo> productCorrections = null;
                        PortalService.CorrectionInfo correction = null;
                        if (corrections.TryGetValue(new Tuple<string, int, DateTime>(productId, (int)productType, editionDate), out productCorrections))
                        {
                            correction = productCorrections.FirstOrDefault(i => i.NmNumber == nmNumber && i.Year == nmYear);
                        }

                        if (correction != null)
                        {
                            correction.DateApplied = isApplied ? DateTime.UtcNow : (DateTime?)null;
                        }
                        else
                        {
                            this._corrections = this.GetCorrectionsInternal();
                        }
                    }

                    // The reply then goes through the same conversion as other writes, whatever
                    // happened to the cache.
                    return ConvertIntToSetOpAreaResult((int)result);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }

        /// <summary>
        /// Buffers the whole NavBox stream into memory so the stream and the client can both be
        /// disposed before returning.
        /// </summary>
        private byte[] GetWeeklyNtMFileInternal(int year, int week)
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    using (var result = new MemoryStream())
                    {
                        using (var stream = navBox.NavTracker.GetWeeklyNtmFile(year, week))
                        {
                            stream.CopyTo(result);
                        }

                        return result.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Resolves a Temp folder under the user's local application data and creates it when
        /// missing, so the returned path exists.
        /// </summary>
        private string GetTempFolderPath()
        {
            var result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TELROVEL\\Navtracker\\Temp");
            if (!String.IsNullOrWhiteSpace(result) && !Directory.Exists(result))
            {
                Directory.CreateDirectory(result);
            }
            return result;
        }

        /// <summary>
        /// Null maps to null. Missing dates, flags and ints become their defaults, while the
        /// initial correction week and year are copied as they are.
        /// </summary>
        private static PortalService.EditedPaperPortfolioItem NavBoxEditedPaperPortfolioItemToPortal(NavBoxPortalServiceEditedPaperPortfolioItem item)
        {
            if (item == null)
            {
                return null;
            }

            return new PortalService.EditedPaperPortfolioItem
            {
                EditionDate = item.EditionDate ?? default(DateTime),
                Status = item.Status ?? default(int),
                InitialCorrectionWeek = item.InitialCorrectionWeek,
                InitialCorrectionYear = item.InitialCorrectionYear,
                IsCancelled = item.IsCancelled ?? default(bool),
                OnBoardTime = item.OnBoardTime ?? default(DateTime),
                PaperProductTypeId = item.PaperProductTypeId ?? default(int),
                ProductId = item.ProductId,
                ProductType = item.ProductType ?? default(int),
                ShippedOn = item.ShippedOn ?? default(DateTime),
            };
        }

        private static NavBoxPortalServiceEditedPaperPortfolioItem PortalEditedPaperPortfolioItemToNavBox(EditedPaperPortfolioItem item)
        {
            if (item == null)
            {
                return null;
            }

            return new NavBoxPortalServiceEditedPaperPortfolioItem
            {
                Status = item.Status,
                ShippedOn = item.ShippedOn,
                ProductId = item.ProductId,
                InitialCorrectionYear = item.InitialCorrectionYear,
                ProductType = item.ProductType,
                OnBoardTime = item.OnBoardTime,
                PaperProductTypeId = item.PaperProductTypeId,
                IsCancelled = item.IsCancelled,
                EditionDate = item.EditionDate,
                InitialCorrectionWeek = item.InitialCorrectionWeek
            };
        }

        /// <summary>
        /// Type is parsed from its string name, missing numbers become 0 and DateApplied stays
        /// nullable.
        /// </summary>
        private static PortalService.CorrectionInfo NavBoxCorrectionInfoToPortal(NavBoxPortalServiceCorrectionInfo info)
        {
            if (info == null)
            {
                return null;
            }

            return new PortalService.CorrectionInfo
            {
                IsCancelled = info.IsCancelled ?? default(bool),
                Type = EnumHelper<PortalService.CorrectionType>.GetEnumFromString(info.Type),
                DateApplied = info.DateApplied,
                NmNumber = info.NmNumber ?? default(int),
                PublicationWeekNumber = info.PublicationWeekNumber ?? default(int),
                PublicationYear = info.PublicationYear ?? default(int),
                Year = info.Year ?? default(int)
            };
        }

        /// <summary>
        /// The correction page type is parsed from its string name; the data is passed through.
        /// </summary>
        private static PaperProductCorrectionFile NavBoxPaperProductCorrectionFileToPortal(NavBoxPortalServicePaperProductCorrectionFile file)
        {
            return new PaperProductCorrectionFile
            {
                Data = file.Data,
                CorrectionPageType = EnumHelper<CorrectionPageType>.GetEnumFromString(file.CorrectionPageType)
            };
        }

        #endregion Service functions (internal)

        #region Routing

        /// <summary>
        /// Refreshes the route cache only on success, so a failed fetch keeps the previous routes.
        /// </summary>
        public List<IRoute> GetRoutes()
        {
            var result = this.GetRoutesInternal();
            if (result != null)
            {
                this._routes = result;
            }
            return result;
        }

        /// <summary>
        /// Uses the cached routes and loads them when missing; route id 0 or a route without
        /// waypoints gives null. The file name is the route name with invalid file-name characters
        /// removed plus .route, so A/B:1 becomes AB1.route. A name left empty becomes Route.route.
        /// </summary>
        public byte[] GetRouteExportData(int routeId, out string fileName)
        {
            try
            {
                var routes = this._routes ?? this.GetRoutes();
                // Checks _routes again because GetRoutes leaves it null when its fetch fails.
                if (routes == null || routeId == 0 || this._routes == null)
                {
                    fileName = null;
                    return null;
                }

                // Get the route.
                var route = this._routes.FirstOrDefault(r => r.ID == routeId);
                if (route == null || route.WaypointCount < 1)
                {
                    fileName = null;
                    return null;
                }

                // Get the route name without invalid characters.
                fileName = System.IO.Path.GetInvalidFileNameChars().Aggregate(route.Name, (current, invalidChar) => current.Replace(invalidChar.ToString(), ""));
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = "Route";
                }
                fileName = fileName + ".route";

                return RouteTelrovelWriter.SerializeRouteToArray(route);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                fileName = null;
                return null;
            }
        }

        public SetOpAreaResult SaveRoute(IRoute route, List<int> routeIds = null)
        {
            return this.SaveRouteInternal(route, routeIds);
        }

        public SetOpAreaResult DeleteRoute(int routeId)
        {
            return this.DeleteRouteInternal(routeId);
        }

        public string ImportRoutes(string fileName, byte[] data, out List<int> importedRouteIds, out SetOpAreaResult updateResult)
        {
            return this.ImportRoutesInternal(fileName, data, out importedRouteIds, out updateResult);
        }

        /// <summary>
        /// The filtered sequence is a lazy view over the fetched list.
        /// FillRoutesLicensingDataInternal and the final projection therefore walk the same
        /// objects, and the projection sees the states just written.
        /// </summary>
        public RouteLicensingData2[] GetRoutesLicensingData(int[] routeIds)
        {
            try
            {
                var routesLicensingDatas = this.GetRoutesLicensingDataInternal()?
                    .Where(l => routeIds.Contains(l.RouteId));
                var vessel = this._vesselDetail;
                if (vessel == null || routesLicensingDatas == null)
                {
                    return null;
                }
                this.FillRoutesLicensingDataInternal(routesLicensingDatas);

                var encDatabaseString = vessel.ENCDatabase.ToString();

                return routesLicensingDatas.Select(x => OfflineTransportHelper.ConstructRouteLicensingData2(x, encDatabaseString)).ToArray();
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Also keeps the fetched data by route id in _oldRouteLicensingData before computing
        /// states; a repeated route id keeps the last entry.
        /// </summary>
        public List<RouteLicensingData> GetRoutesLicensingData()
        {
            try
            {
                var routesLicensingDatas = this.GetRoutesLicensingDataInternal();
                if (routesLicensingDatas == null)
                {
                    return null;
                }

                var oldRouteLicensingData = new Dictionary<int, RouteLicensingData>();
                foreach (var item in routesLicensingDatas)
                {
                    oldRouteLicensingData[item.RouteId] = item;
                }
                this._oldRouteLicensingData = oldRouteLicensingData;

                this.FillRoutesLicensingDataInternal(routesLicensingDatas);
                return routesLicensingDatas;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Set <see cref="RouteLicensingData2.LicensingState"/> is ignored because the NavServer should analyze CatalogueProduct table to fill LicensingState. 
        /// </summary>
        /// <param name="routeLicensingData"></param>
        /// <returns></returns>
        public SetOpAreaResult SetRouteLicensingData2(RouteLicensingData2 routeLicensingData)
        {
            try
            {
                var data = OfflineTransportHelper.ConstructRouteLicensingData(routeLicensingData);
                return data != null ? this.SetRouteLicensingData(data) : SetOpAreaResult.NotSet;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }

        public SetOpAreaResult SetRouteLicensingData(RouteLicensingData routeLicensingData)
        {
            return this.SetRouteLicensingDataInternal(routeLicensingData);
        }

        /// <summary>
        /// Keeps only the ENC cells of the route quotation and groups them under the vessel's ENC
        /// database type code.
        /// </summary>
        public IList<GroupInfoViewModel> GetRouteQuotation3(int routeId, out string currency)
        {
            try
            {
                var quotation = this.GetRouteQuotation(routeId, out currency)?.Where(x => string.CompareOrdinal(x.ProductType, "ENC") == 0).ToList();
                var vessel = this._vesselDetail;
                if (vessel == null || quotation == null)
                {
                    return null;
                }
                var typeCode = vessel.ENCDatabase.ToString();

                return OfflineTransportHelper.GetGroupViewModelsFromEncCells(quotation, typeCode, true);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                currency = null;
                return null;
            }
        }

        /// <summary>
        /// Quotes one route: it finds the ENC products along the route within the corridor width
        /// and adds the route's extra cells from the chart catalogue. Each cell is flagged as
        /// licensed, additional or excluded, and the result is sorted by name ignoring case.
        /// currency stays null when routes or vessel details are missing and is USD otherwise.
        /// </summary>
        public List<CellOnRoute> GetRouteQuotation(int routeId, out string currency)
        {
            try
            {
                currency = null;
                List<IRoute> routes = this._routes ?? this.GetRoutes();
                VesselDetail2 vessel = this._vesselDetail;
                if (routes == null || vessel == null)
                {
                    return null;
                }

                currency = "USD";

                var route = routes.FirstOrDefault(r => r.ID == routeId);
                if (route == null)
                {
                    return null;
                }

                RouteLicensingData routeLicensingData = null;
                // Loads the licensing data on first use so the corridor width and cell lists below
                // are available.
                if (this._oldRouteLicensingData == null) // To ensure that the it has been updated.
                {
                    this.GetRoutesLicensingData();
                }
                // Without licensing data for the route, the corridor width defaults to 1.
                double corridorWidth = (this._oldRouteLicensingData == null || !this._oldRouteLicensingData.TryGetValue(routeId, out routeLicensingData)
                                          ? 1
                                          : routeLicensingData.CorridorWidth);

                string errorMessage;
                var products = NavSyncTransport.GetProductsForRoutes(new List<IRoute> { route },
                                                                     vessel.ENCDatabase, vessel.PreferPAYS, corridorWidth, out errorMessage);
                if (products == null)
                {
                    return null;
                }

                string[] additionalCells = routeLicensingData?.AdditionalCells;
                string[] excludedCells = routeLicensingData?.ExcludedCells;

                // An extra cell already among the route products is not added again; otherwise the
                // last edition the catalogue returns for it is appended.
                if ((additionalCells != null) && (0 < additionalCells.Length))
                {
                    var productCatalog = ChartCatalogManager.Instance.ChartCatalog.ProductCatalog;
                    if (productCatalog != null)
                    {
                        foreach (var additionalCell in additionalCells)
                        {
                            if (!products.Any(i => string.Compare(i.ProductKey.ProductCode, additionalCell, StringComparison.OrdinalIgnoreCase) == 0))
                            {
                                var additionalCellProduct = productCatalog.FindProductEditions("ENC", vessel.ENCDatabase.ToString(), additionalCell.Trim(' '));
                                if (additionalCellProduct != null)
                                {
                                    products.Add(additionalCellProduct.Last());
                                }
                            }
                        }
                    }
                }

                var vesselProducts = this.GetVesselPortfolio();

                var result = new List<CellOnRoute>();

                // It doesn't matter how much the products cost, as we don't need to show price to customers, 
                //  but we need to count number of the products and that's why we,
                //  with the logic defined below, make it to 1 USD.
                DateTime now = DateTime.UtcNow;
                // As in GetQuotationForProducts, the first portfolio match switches the comparison
                // to 30 days ahead, so only licences expiring later than that count as licensed.
                DateTime aMonthLater = now.AddDays(30);
                foreach (var product in products)
                {
                    var product2Type = NavSyncTransport.GetProductTypeByProductKey(product.ProductKey);
                    var productName = product.ProductKey.ProductCode;

                    var cell = new CellOnRoute
                    {
                        Name = productName,
                        ProductType = product2Type,

                        Price3 = 1,
                        Price6 = 1,
                        Price12 = 1
                    };

                    if (vesselProducts != null)
                    {
                        var productGroup = vesselProducts.FirstOrDefault(p => (string.CompareOrdinal(p.GroupCode, product.ProductKey.ProductGroupCode) == 0));
                        var databaseProducts = productGroup?.Types
                            .FirstOrDefault(t => (string.CompareOrdinal(t.TypeCode, product.ProductKey.ProductTypeCode) == 0));
                        var productInfo = databaseProducts?.Products
                            .FirstOrDefault(p => (string.CompareOrdinal(p.ProductCode, product.ProductKey.ProductCode) == 0));
                        if (productInfo != null)
                        {
                            now = aMonthLater;
                            if (now < productInfo.ExpiryDate)
                            {
                                cell.Licensed = true;
                                cell.Expiry = productInfo.ExpiryDate;
                            }
                        }
                    }

                    // The additional and excluded flags compare names ignoring case, whereas the
                    // portfolio lookup above is case-sensitive.
                    if (additionalCells != null)
                    {
                        if (additionalCells.Any(c => string.Compare(c, cell.Name, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            cell.IsAdditional = true;
                        }
                    }
                    if (excludedCells != null)
                    {
                        if (excludedCells.Any(c => string.Compare(c, cell.Name, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            cell.Excluded = true;
                        }
                    }
                    result.Add(cell);
                }
                result.Sort((cell1, cell2) => string.Compare(cell1.Name, cell2.Name, StringComparison.OrdinalIgnoreCase));

                return result;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                currency = null;
                return null;
            }
        }

        /// <summary>
        /// Needs an ENC group with exactly one type, whose code parses to an EncDatabase ignoring
        /// case; otherwise the result carries the ENC database error. With getProductsForVessel the
        /// cells also carry portfolio membership. Failures come back as an ErrorMessage, never as
        /// an exception.
        /// </summary>
        public ProductsResultViewModel GetProductsForRoutes(List<int> routeIds, int corridorWidth, GroupInfoViewModel[] groupsInfo, bool getProductsForVessel)
        {
            try
            {
                string encDatabaseString = null;
                if (groupsInfo != null && groupsInfo.Length > 0)
                {
                    var encGroup = groupsInfo.FirstOrDefault(x => string.CompareOrdinal(x.GroupCode, "ENC") == 0);
                    encDatabaseString = encGroup?.Types != null && encGroup.Types.Count == 1 ? encGroup.Types[0].TypeCode : null;
                }

                EncDatabase? encDatabaseId = null;
                if (!string.IsNullOrEmpty(encDatabaseString) && Enum.TryParse(encDatabaseString, true, out EncDatabase encDatabase))
                {
                    encDatabaseId = encDatabase;
                }

                if (!encDatabaseId.HasValue)
                {
                    return new ProductsResultViewModel
                    {
                        ErrorMessage = "Error with ENC database"
                    };
                }

                string errorMessage;
                var cells = getProductsForVessel
                    ? this.GetCellsForRoutesForVessel(routeIds, encDatabaseId.Value, corridorWidth, out errorMessage)
                    : this.GetCellsForRoutes(routeIds, encDatabaseId.Value, corridorWidth, out errorMessage);
                // Non-ENC cells are dropped. A null cells result keeps its error message, or gets
                // a generic one when the message is empty.
                var encCells = cells?.Where(x => string.CompareOrdinal(x.ProductType, "ENC") == 0).ToList();
                if (encCells == null)
                {
                    return new ProductsResultViewModel
                    {
                        ErrorMessage = string.IsNullOrEmpty(errorMessage) ? "Failed to get products" : errorMessage
                    };
                }

                // The type code string from the request is passed on, not the parsed enum's name.
                var result2 = OfflineTransportHelper.GetGroupViewModelsFromEncCells(encCells, encDatabaseString, true);

                return new ProductsResultViewModel
                {
                    Groups = result2
                };
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return new ProductsResultViewModel
                {
                    ErrorMessage = "Unexpected error"
                };
            }
        }

        /// <summary>
        /// Adds portfolio data to the route cells. A cell whose name exactly matches a product of
        /// the vessel's ENC type gets IsInPortfolio and that product's expiry, whatever the expiry
        /// is. Without a matching type the cells come back unchanged.
        /// </summary>
        public List<CellOnRoute> GetCellsForRoutesForVessel(List<int> routeIds, EncDatabase databaseId, int corridorWidth, out string errorMessage)
        {
            try
            {
                var cells = this.GetCellsForRoutes(routeIds, databaseId, corridorWidth, out errorMessage);
                if (cells == null)
                {
                    return null;
                }

                var vesselProducts = this.GetVesselPortfolio();
                if (vesselProducts != null)
                {
                    var encProducts = vesselProducts.FirstOrDefault(p => (string.CompareOrdinal(p.GroupCode, "ENC") == 0));
                    if ((encProducts != null) && (encProducts.Types != null) && (0 < encProducts.Types.Length))
                    {
                        // Uppercased because GetVesselPortfolio stores its type code in upper
                        // case.
                        var typeCode = databaseId.ToString().ToUpper();
                        var vesselEncDb = encProducts.Types
                            .FirstOrDefault(t => (string.CompareOrdinal(t.TypeCode, typeCode) == 0));
                        if (vesselEncDb == null)
                        {
                            return cells;
                        }

                        foreach (var cell in cells)
                        {
                            var productInfo = vesselEncDb.Products
                                .FirstOrDefault(p => (string.CompareOrdinal(p.ProductCode, cell.Name) == 0));
                            if (productInfo != null)
                            {
                                cell.IsInPortfolio = true;
                                cell.Expiry = productInfo.ExpiryDate;
                            }
                        }
                    }
                }

                return cells;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                errorMessage = "Unexpected error";
                return null;
            }
        }

        /// <summary>
        /// Resolves every requested id against the route cache, and one unknown id fails the whole
        /// call with a message naming it. Products are requested without PAYS preference and mapped
        /// to cells that carry only a name and a product type.
        /// </summary>
        public List<CellOnRoute> GetCellsForRoutes(List<int> routeIds, EncDatabase databaseId, int corridorWidth, out string errorMessage)
        {
            try
            {
                var routes = this._routes ?? this.GetRoutes();
                if (routes == null)
                {
                    errorMessage = "Cannot get routes";
                    return null;
                }

                var filteredRoutes = new List<IRoute>();
                foreach (var routeId in routeIds)
                {
                    var route = routes.FirstOrDefault(r => r.ID == routeId);
                    if (route == null)
                    {
                        errorMessage = $"Failed to get route {routeId}";
                        return null;
                    }
                    else
                    {
                        filteredRoutes.Add(route);
                    }
                }

                var encProductInfos = NavSyncTransport.GetProductsForRoutes(filteredRoutes, databaseId,
                                                               false, corridorWidth, out errorMessage);
                if (encProductInfos == null)
                {
                    return null;
                }

                var result = new List<CellOnRoute>();
                foreach (var encProductInfo in encProductInfos)
                {
                    var product2Type = NavSyncTransport.GetProductTypeByProductKey(encProductInfo.ProductKey);
                    var productName = encProductInfo.ProductKey.ProductCode;

                    var encCell = new CellOnRoute
                    {
                        Name = productName,
                        ProductType = product2Type
                    };

                    result.Add(encCell);
                }
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                errorMessage = "Unexpected error";
                return null;
            }
        }

        #endregion Routing

        #region Routing (internal)

        private List<IRoute> GetRoutesInternal()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.GetRoutes();
                    if (result == null)
                    {
                        return null;
                    }

                    // Each mapped route is wrapped in a FullRoute so callers get the IRoute
                    // interface.
                    return result.Select(r => (IRoute)new FullRoute(NavBoxRouteToPortalRoute(r))).ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Converts the route and saves it under the timestamp lock, then appends any route ids the
        /// reply lists to the caller's routeIds. Afterwards the route cache is dropped so the next
        /// reader loads it again. A missing UpdateResult converts as 0.
        /// </summary>
        private SetOpAreaResult SaveRouteInternal(IRoute route, List<int> routeIds = null)
        {
            try
            {
                int resultInt;
                lock (this._timeStampCheckerSynchronizator)
                {
                    using (var navBox = GetNavBoxInternalApiClient())
                    {
                        var portalRoute = RouteUtils.GetRoute(route);

                        var result = navBox.NavTracker.SaveRoute(PortalRouteToNavBoxRoute(portalRoute));
                        if (result == null)
                        {
                            return SetOpAreaResult.NotSet;
                        }

                        resultInt = result.UpdateResult ?? default(int);

                        if ((routeIds != null) && (result.RouteIds != null))
                        {
                            routeIds.AddRange(result.RouteIds.Select(x => x ?? default(int)));
                        }
                    }
                    this.UpdateDataTimeStamp();
                }

                this._routes = null;

                return ConvertIntToSetOpAreaResult(resultInt);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }

        /// <summary>
        /// Unlike save and import, delete patches the caches in place: the route leaves _routes,
        /// and its licensing data leaves _oldRouteLicensingData.
        /// </summary>
        private SetOpAreaResult DeleteRouteInternal(int routeId)
        {
            try
            {
                int? resultInt;
                lock (this._timeStampCheckerSynchronizator)
                {
                    using (var navBox = GetNavBoxInternalApiClient())
                    {
                        resultInt = navBox.NavTracker.DeleteRoute(routeId);
                        if (resultInt == null)
                        {
                            return SetOpAreaResult.NotSet;
                        }
                    }

                    var routes = this._routes;
                    if (routes != null)
                    {
                        routes.RemoveAll(r => r.ID == routeId);
                    }

                    if (this._oldRouteLicensingData != null)
                    {
                        this._oldRouteLicensingData.Remove(routeId);
                    }

                    this.UpdateDataTimeStamp();
                }

                return ConvertIntToSetOpAreaResult(resultInt.Value);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }

        /// <summary>
        /// Returns null on success and an error message otherwise. A reply with any non-blank
        /// ErrorMessage counts as failure, and a null reply gives a generic message. Null entries
        /// among the imported ids become 0.
        /// </summary>
        private string ImportRoutesInternal(string fileName, byte[] data,
            out List<int> importedRouteIds, out SetOpAreaResult updateResult, int attemptNumber = 0)
        {
            try
            {
                lock (this._timeStampCheckerSynchronizator)
                {
                    using (var navBox = this.GetNavBoxInternalApiClient())
                    {
                        var importResult = navBox.NavTracker.ImportRoutes(fileName, data);
                        if ((importResult == null) || !string.IsNullOrWhiteSpace(importResult.ErrorMessage))
                        {
                            var errorMessage = importResult?.ErrorMessage;
                            if (string.IsNullOrWhiteSpace(errorMessage))
                            {
                                errorMessage = "Unexpected NavBox error";
                            }
                            importedRouteIds = null;
                            updateResult = SetOpAreaResult.NotSet;
                            return errorMessage;
                        }

                        importedRouteIds = new List<int>();
                        updateResult = ConvertIntToSetOpAreaResult(importResult.UpdateResult ?? default(int));

                        var importedRouteIdsNullable = importResult.ImportedRouteIds?.Select(x => x ?? default(int)).ToArray();
                        if ((importedRouteIdsNullable != null) && (0 < importedRouteIdsNullable.Length))
                        {
                            importedRouteIds.AddRange(importedRouteIdsNullable);
                        }
                    }
                    this.UpdateDataTimeStamp();
                }

                this._routes = null;

                return null;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                importedRouteIds = null;
                updateResult = SetOpAreaResult.NotSet;
                return "Unexpected error";
            }
        }

        /// <summary>
        /// Computes LicensingState for each entry from the ENC products along its route. Starting
        /// from AllCellsLicensed, excluded cells are skipped and a cell licensed past now but
        /// expiring within 30 days sets HasExpiringCells. The first unlicensed or expired cell sets
        /// HasUnlicensedCells and stops. Cells expiring in 60 and 10 days plus one unlicensed cell
        /// give HasUnlicensedCells; without the unlicensed cell they give HasExpiringCells.
        /// </summary>
        private void FillRoutesLicensingDataInternal(IEnumerable<RouteLicensingData> routeLicensingDatas)
        {
            if (routeLicensingDatas == null)
            {
                return;
            }

            var routes = this._routes ?? this.GetRoutes();
            if (routes == null)
            {
                return;
            }

            var vessel = this._vesselDetail;
            if (vessel == null)
            {
                return;
            }

            var vesselProducts = this.GetVesselPortfolio();
            var encProducts = vesselProducts?.FirstOrDefault(p => (string.CompareOrdinal(p.GroupCode, "ENC") == 0));

            DateTime now = DateTime.UtcNow;
            DateTime aMonthLater = now.AddDays(30);

            foreach (var licensingData in routeLicensingDatas)
            {
                double corridorWidth = licensingData.CorridorWidth;
                var route = routes.FirstOrDefault(r => r.ID == licensingData.RouteId);
                // Entries whose route is not cached, or whose product query fails, keep the state
                // they already had.
                if (route != null)
                {
                    string errorMessage;
                    var encProductInfos = NavSyncTransport.GetProductsForRoutes(new List<IRoute> { route },
                                                                         vessel.ENCDatabase, vessel.PreferPAYS, corridorWidth, out errorMessage);
                    if (encProductInfos != null)
                    {
                        RouteLicensingState state = RouteLicensingState.AllCellsLicensed;
                        foreach (var product in encProductInfos)
                        {
                            if (licensingData.ExcludedCells != null && licensingData.ExcludedCells.Any(c => string.Compare(c, product.ProductKey.ProductCode, StringComparison.OrdinalIgnoreCase) == 0))
                            {
                                continue; // Excluded cell.
                            }

                            // Without a vessel ENC portfolio, the first non-excluded cell falls
                            // through to unlicensed.
                            if (encProducts != null && encProducts.Types != null && encProducts.Types.Length > 0)
                            {
                                var databaseProducts = encProducts.Types.FirstOrDefault(p => string.CompareOrdinal(p.TypeCode, product.ProductKey.ProductTypeCode) == 0);
                                var productInfo = databaseProducts?.Products.FirstOrDefault(p => string.Compare(p.ProductCode, product.ProductKey.ProductCode, StringComparison.OrdinalIgnoreCase) == 0);
                                if (productInfo != null)
                                {
                                    if (now < productInfo.ExpiryDate)
                                    {
                                        if (productInfo.ExpiryDate < aMonthLater)
                                        {
                                            state = RouteLicensingState.HasExpiringCells;
                                        }
                                        continue;
                                    }
                                }
                            }
                            state = RouteLicensingState.HasUnlicensedCells;
                            break;
                        }
                        licensingData.LicensingState = state;
                    }
                }
            }
        }

        /// <summary>
        /// Licensing states from the NavBox are replaced by Unknown;
        /// FillRoutesLicensingDataInternal computes them locally.
        /// </summary>
        private List<RouteLicensingData> GetRoutesLicensingDataInternal()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    var result = navBox.NavTracker.GetRoutesLicensingData();
                    return result?.Select(data => NavBoxRouteLicensingDataToPortalData(data, true)).ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Sends the data under the timestamp lock, with the state sent as Unknown by the
        /// converter's default, then refreshes the timestamp.
        /// </summary>
        private SetOpAreaResult SetRouteLicensingDataInternal(RouteLicensingData routeLicensingData)
        {
            try
            {
                int resultInt;
                lock (this._timeStampCheckerSynchronizator)
                {
                    using (var navBox = GetNavBoxInternalApiClient())
                    {
                        var result = navBox.NavTracker.SetRoutesLicensingData(PortalRouteLicensingDataToNavBoxData(routeLicensingData));
                        if (result == null)
                        {
                            return SetOpAreaResult.NotSet;
                        }

                        resultInt = result.Value;
                    }
                    this.UpdateDataTimeStamp();
                }

                return ConvertIntToSetOpAreaResult(resultInt);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return SetOpAreaResult.NotSet;
            }
        }

        #endregion Routing (internal)

        #region Mapping/cell catalogue(internal)

        public void GetChartCatalogStreams(string catalogName, out Stream catalogStream, out Stream versionStream)
        {
            this.GetChartCatalogStreamsInternal(catalogName, out catalogStream, out versionStream);
        }

        #endregion Mapping/cell catalogue(internal)

        #region Misc internal

        /// <summary>
        /// Missing numbers and flags become 0 or false; the name is copied.
        /// </summary>
        private static Route.Waypoint NavBoxWaypointToPortalWaypoint(NavBoxPortalServiceRouteWaypoint waypoint)
        {
            if (waypoint == null)
            {
                return null;
            }

            return new Route.Waypoint
            {
                DriftDirection = waypoint.DriftDirection ?? default(double),
                DriftSpeed = waypoint.DriftSpeed ?? default(double),
                GreatCircle = waypoint.GreatCircle ?? default(bool),
                Latitude = waypoint.Latitude ?? default(double),
                Longitude = waypoint.Longitude ?? default(double),
                MagneticVariation = waypoint.MagneticVariation ?? default(double),
                Name = waypoint.Name,
                PortDeviation = waypoint.PortDeviation ?? default(double),
                SpeedThroughWater = waypoint.SpeedThroughWater ?? default(double),
                StarboardDeviation = waypoint.StarboardDeviation ?? default(double),
                TurnRate = waypoint.TurnRate ?? default(double),
            };
        }

        private static NavBoxPortalServiceRouteWaypoint PortalWaypointToNavBoxWaypoint(Route.Waypoint waypoint)
        {
            if (waypoint == null)
            {
                return null;
            }

            return new NavBoxPortalServiceRouteWaypoint
            {
                DriftDirection = waypoint.DriftDirection,
                DriftSpeed = waypoint.DriftSpeed,
                GreatCircle = waypoint.GreatCircle,
                Latitude = waypoint.Latitude,
                Longitude = waypoint.Longitude,
                MagneticVariation = waypoint.MagneticVariation,
                Name = waypoint.Name,
                PortDeviation = waypoint.PortDeviation,
                SpeedThroughWater = waypoint.SpeedThroughWater,
                StarboardDeviation = waypoint.StarboardDeviation,
                TurnRate = waypoint.TurnRate,
            };
        }

        /// <summary>
        /// A missing ID becomes 0 and missing dates become DateTime.MinValue; waypoints stay null
        /// when absent.
        /// </summary>
        private static Route NavBoxRouteToPortalRoute(NavBoxPortalServiceRoute route)
        {
            if (route == null)
            {
                return null;
            }

            return new Route
            {
                ID = route.ID ?? default(int),
                CreatedBy = route.CreatedBy,
                CreatedOn = route.CreatedOn ?? default(DateTime),
                Description = route.Description,
                Name = route.Name,
                UpdatedOn = route.UpdatedOn ?? default(DateTime),
                Waypoints = route.Waypoints != null ? route.Waypoints.Select(NavBoxWaypointToPortalWaypoint).ToArray() : null,
            };
        }

        private static NavBoxPortalServiceRoute PortalRouteToNavBoxRoute(Route route)
        {
            if (route == null)
            {
                return null;
            }

            return new NavBoxPortalServiceRoute
            {
                ID = route.ID,
                CreatedBy = route.CreatedBy,
                CreatedOn = route.CreatedOn,
                Description = route.Description,
                Name = route.Name,
                UpdatedOn = route.UpdatedOn,
                Waypoints = route.Waypoints != null ? route.Waypoints.Select(PortalWaypointToNavBoxWaypoint).ToArray() : null,
            };
        }

        /// <summary>
        /// With the default ignoreStatus, which is the only way it is called here, the licensing
        /// state is always sent as Unknown, by enum name.
        /// </summary>
        private static NavBoxPortalServiceRouteLicensingData PortalRouteLicensingDataToNavBoxData(RouteLicensingData data, bool ignoreStatus = true)
        {

            if (data == null)
            {
                return null;
            }

            var status = ignoreStatus ? RouteLicensingState.Unknown : data.LicensingState;

            return new NavBoxPortalServiceRouteLicensingData
            {
                RouteId = data.RouteId,
                ExcludedCells = data.ExcludedCells,
                LicensingState = status.ToString(),
                CorridorWidth = data.CorridorWidth,
                AdditionalCells = data.AdditionalCells
            };
        }

        /// <summary>
        /// The cell arrays are copied with ToArray, so the portal object does not share collections
        /// with the reply.
        /// </summary>
        private static RouteLicensingData NavBoxRouteLicensingDataToPortalData(NavBoxPortalServiceRouteLicensingData data, bool ignoreStatus = true)
        {
            if (data == null)
            {
                return null;
            }

            return new RouteLicensingData
            {
                RouteId = data.RouteId ?? default(int),
                ExcludedCells = data.ExcludedCells != null ? data.ExcludedCells.ToArray() : null,
                LicensingState = ignoreStatus ? RouteLicensingState.Unknown : EnumHelper<RouteLicensingState>.GetEnumFromString(data.LicensingState),
                CorridorWidth = data.CorridorWidth ?? default(double),
                AdditionalCells = data.AdditionalCells != null ? data.AdditionalCells.ToArray() : null
            };
        }

        #endregion Routing

        #endregion Offline transport methods

        #region INavTrackerOfflineTransport methods
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Finds the NavBox, reading it from the NavStick when no info was given, and requires a
        /// token. It then checks the connection without auth and the NavTracker permission with
        /// auth before reading the mode. Only after that are the status set, Connected raised and
        /// both background loops started. Any exception in that later part yields Failed.
        /// </summary>
        public OfflineTransportInitializationResult Initialize(out ApplicationMode? mode, out DateTime settingsTimeStamp)
        {
            mode = null;
            settingsTimeStamp = DateTime.MinValue;

            if (this.NavBoxInfo == null)
            {
                this.NavBoxInfo = NavBoxHelper.GetNavBoxInfoFromNavStick();
            }

            if (this.NavBoxInfo == null || string.IsNullOrEmpty(this.NavBoxInfo.Token))
            {
                return OfflineTransportInitializationResult.FailedToFindPathToTransport;
            }

            // Must come before any client is created, since the host name and the token provider's
            // identity are set here.
            this.UpdateValues();

            OfflineTransportInitializationResult result = OfflineTransportInitializationResult.Failed;
            try
            {
                if (!IsConnected())
                {
                    return result;
                }

                if (!IsNavBoxCanBeUsedByNavTracker())
                {
                    return OfflineTransportInitializationResult.HasInvalidState; 
                }

                GetNavTrackerMode(out mode, out settingsTimeStamp);
                this.NavTrackerMode = mode;

                StatusInfo = new TransportStatusInfo($"Connected to NavBox {NavBoxHostName}", TransportStatusInfo.StatusTypes.Normal);
                this.Connected?.Invoke(this, EventArgs.Empty);
                this.StartNavBoxConnectionChecker(); // To check changes in StatusInfo, IsNavBoxBusy

                // Data timestamp checker has to be started after updating of the StatusInfo, IsNavBoxBusy.
                this._tokenSource = new CancellationTokenSource();
                Task.Run(() => { this.DataTimestampCheckerMethod(this._tokenSource.Token); });

                result = OfflineTransportInitializationResult.Succeeded;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Cancelling the token ends the data timestamp checker at the start of its next loop.
        /// _isStopped ends the connection checker and any WaitForInitialization loop.
        /// </summary>
        public void Uninitialize()
        {
            try
            {
                if (this._tokenSource != null)
                {
                    this._tokenSource.Cancel();
                    this._tokenSource = null;
                }
                this._isStopped = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The NavTracker mode that the NavBox sets, as the last initialization read it.
        /// </summary>
        public ApplicationMode? NavTrackerMode { get; private set; }

        /// <summary>
        /// Without NavBoxInfo, looks for the NavStick every 3 s until it is plugged in or
        /// Uninitialize is called, then initializes and hands the result to the action on a worker
        /// thread.
        /// </summary>
        public void WaitForInitialization(Action<OfflineTransportInitializationResult> postInitializationAction)
        {
            this._isStopped = false;
            Task.Run(() =>
            {
                while (this.NavBoxInfo == null && !this._isStopped)
                {
                    this.NavBoxInfo = NavBoxHelper.GetNavBoxInfoFromNavStick();
                    if (this.NavBoxInfo == null)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(3));
                    }
                }

                // Once stopped, Initialize is not called and FailedToFindPathToTransport is
                // reported instead.
                postInitializationAction(this._isStopped
                    ? OfflineTransportInitializationResult.FailedToFindPathToTransport
                    : this.Initialize(out _, out _));
            });
        }

        /// <summary>
        /// The setter raises PropertyChanged only for a real change: null to a value or back, or a
        /// different status type or text by ordinal comparison. Setting an equal status, as the
        /// connection checker does every 3 s, raises nothing.
        /// </summary>
        public TransportStatusInfo StatusInfo
        {
            get
            {
                return this._transportStatusInfo;
            }

            private set
            {
                if (this._transportStatusInfo == null && value == null)
                {
                    return;
                }

                if ((this._transportStatusInfo == null) ^ (value == null))
                {
                    this._transportStatusInfo = value;
                    this.RaisePropertyChanged();
                    return;
                }

                if (this._transportStatusInfo.StatusType == value.StatusType &&
                    string.CompareOrdinal(this._transportStatusInfo.Text, value.Text) == 0)
                {
                    return;
                }

                this._transportStatusInfo = value;

                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Uses an unauthenticated client, so it works before any token is issued; any exception
        /// means not connected.
        /// </summary>
        private bool IsConnected()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient(false))
                {
                    navBox.Common.CheckConnection();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Setting a new value posts to the UI dispatcher, which shows a modal NavBoxBusyDialog
        /// while busy and closes it once busy clears. The posted action reads the field when it
        /// runs, so quick toggles settle on the latest state. Errors, such as having no running WPF
        /// application, are ignored.
        /// </summary>
        public bool IsNavBoxBusy
        {
            get { return this._isNavBoxBusy; }
            set
            {
                if (this._isNavBoxBusy == value)
                {
                    return;
                }

                this._isNavBoxBusy = value;

                try
                {
                    Application.Current.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            if (!this._isNavBoxBusy && this._navBoxBusyDialog != null)
                            {
                                this._navBoxBusyDialog.Close();
                                this._navBoxBusyDialog = null;
                            }

                            if (this._isNavBoxBusy && this._navBoxBusyDialog == null)
                            {
                                this._navBoxBusyDialog = new NavBoxBusyDialog();
                                // ShowDialog blocks this dispatcher callback but keeps pumping
                                // messages, so a later posted callback can close the dialog.
                                this._navBoxBusyDialog.ShowDialog();
                            }
                        }));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Blocks the calling thread, polling once a second while the NavBox reports busy, then
        /// fetches and caches the vessel details.
        /// </summary>
        public VesselDetail2 GetVesselDetails()
        {
            while (this.IsNavBoxBusy)
            {
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
            return this.GetVesselDetailsInternal();
        }

        /// <summary>
        /// Also waits while busy, then builds a single ENC group from the vessel details. The group
        /// has one type, coded with the ENC database name in upper case, and one product per
        /// portfolio cell with its expiry, first use and PAYS flag.
        /// </summary>
        public PortfolioGroupInfo[] GetVesselPortfolio()
        {
            while (this.IsNavBoxBusy)
            {
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }

            try
            {
                NavTrackerOfflineTransportVesselDetailOffline navBoxVesselDetail;
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    navBoxVesselDetail = navBox.NavTracker.GetVesselDetails();

                    if (navBoxVesselDetail == null)
                    {
                        Logger.Log(Logger.LoggingType.Error, "Filed to get vessel details from NavBox. VesselDetails is null");
                        return null;
                    }
                }

                EncDatabase encDatabase = EnumHelper<EncDatabase>.GetEnumFromString(navBoxVesselDetail.ENCDatabase);
                if (encDatabase == EncDatabase.NoENC)
                {
                    // No ENC database gives an empty portfolio, not null. A null response
                    // gives null, and any exception gives an empty array without logging.
                    return new PortfolioGroupInfo[0];
                }

                var encDbString = encDatabase.ToString().ToUpper();
                var encGroup = new PortfolioGroupInfo();
                encGroup.GroupCode = "ENC";
                encGroup.Types = new PortfolioTypeInfo[]
                {
                    new PortfolioTypeInfo
                    {
                        TypeCode = encDbString,
                        Products = navBoxVesselDetail.Portfolio != null ?
                            navBoxVesselDetail.Portfolio.Select(c => new PortfolioProductInfo
                                                            {
                                                                ProductCode = c.Name,
                                                                EditionDate = null,
                                                                ExpiryDate = c.Expiry,
                                                                StartDate = c.FirstUse,
                                                                IsPays = c.PAYS
                                                            }).ToArray() :
                            new PortfolioProductInfo[0]
                    }
                };

                return new PortfolioGroupInfo[] { encGroup };
            }
            catch (Exception)
            {
                return new PortfolioGroupInfo[0];
            }
        }

        public ModificationResultEnum SetOperationalArea(string quadString)
        {
            return this.SetOperationalAreaInternal(quadString);
        }

        /// <summary>
        /// Forwards to the NavBox log without authentication and drops any failure, so logging
        /// never throws.
        /// </summary>
        public void Log(Logger.LoggingType errorType, string source, string message, string stackTrace = null)
        {
            try
            {
                this.LogInternal(errorType, source, message, stackTrace);
            }
            catch (Exception)
            {
            }
        }

        public override UpdateNavboxCommandResultEnum SendUpdateCommandToNavBox()
        {
            return this.SendUpdateCommandToNavBoxInternal();
        }

        #endregion INavTrackerOfflineTransport methods

        #region Service functions (internal)

        /// <summary>
        /// Captures the NavBox host name and this machine's identity for later clients, and records
        /// the current UTC time with the diagnostic tool.
        /// </summary>
        private void UpdateValues()
        {
            this.NavBoxHostName = this.NavBoxInfo.HostName;

            this._clientHostName = System.Net.Dns.GetHostName();
            this._softwareName = VersionManager.ApplicationName;
            this._softwareVersion = VersionManager.CurrentVersion;

            DiagnosticToolManager.LogLastTimestamp(DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Fetches vessel details, maps nullable fields to defaults and stores the result in
        /// _vesselDetail for other methods. A null reply is logged and returns null, leaving the
        /// previous cache in place.
        /// </summary>
        private VesselDetail2 GetVesselDetailsInternal()
        {
            try
            {
                NavTrackerOfflineTransportVesselDetailOffline navBoxVesselDetail;
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    navBoxVesselDetail = navBox.NavTracker.GetVesselDetails();

                    if (navBoxVesselDetail == null)
                    {
                        Logger.Log(Logger.LoggingType.Error, "Filed to get vessel details from NavBox. VesselDetails is null");
                        return null;
                    }
                }

                // A blank name becomes <Unknown vessel>. IsUsingOperationalArea is the inverse of
                // the NavBox's not-using flag and is true when that flag is absent.
                var resultVesselDetails = new VesselDetail2
                {
                    Name = !String.IsNullOrWhiteSpace(navBoxVesselDetail.Name) ? navBoxVesselDetail.Name : "<Unknown vessel>",
                    CanEditOpArea = navBoxVesselDetail.CanEditOpArea ?? default(bool),
                    CanHavePAYS = navBoxVesselDetail.CanHavePAYS ?? default(bool),
                    CanHavePaperCharts = navBoxVesselDetail.CanHavePaperCharts ?? default(bool),
                    ENCDatabase = EnumHelper<EncDatabase>.GetEnumFromString(navBoxVesselDetail.ENCDatabase),
                    LicensingByRoute = navBoxVesselDetail.LicensingByRoute ?? default(bool),
                    ID = navBoxVesselDetail.ID ?? default(int),
                    Track = navBoxVesselDetail.Track
                    ?.Select(p => new TrackPoint
                    {
                        Course = p.Course ?? default(double),
                        Latitude = p.Latitude ?? default(double),
                        Longitude = p.Longitude ?? default(double),
                        Speed = p.Speed ?? default(double),
                        Timestamp = p.Timestamp ?? default(DateTime)
                    })
                    .ToArray(),
                    OperationalArea = navBoxVesselDetail.OperationalArea,
                    PreferPAYS = navBoxVesselDetail.PreferPAYS ?? default(bool),
                    CanEditSSA = navBoxVesselDetail.CanEditSSA ?? default(bool),
                    CanApproveSSA = navBoxVesselDetail.CanApproveSSA ?? default(bool),
                    IsOperationalAreaDraft = navBoxVesselDetail.IsOperationalAreaDraft ?? default(bool),
                    Position = navBoxVesselDetail.Position == null ? null : new TrackPoint
                    {
                        Latitude = navBoxVesselDetail.Position.Latitude ?? default(double),
                        Longitude = navBoxVesselDetail.Position.Longitude ?? default(double),
                        Course = navBoxVesselDetail.Position.Course ?? default(double),
                        Timestamp = navBoxVesselDetail.Position.Timestamp ?? default(DateTime),
                        Speed = navBoxVesselDetail.Position.Speed ?? default(double)
                    },
                    Status = EnumHelper<VesselStatus>.GetEnumFromString(navBoxVesselDetail.Status),
                    IsAllowManualNavBoxUpdate = navBoxVesselDetail.IsAllowManualNavBoxUpdate ?? default(bool),
                    HasNtmOnNavstick = navBoxVesselDetail.HasNtmOnNavstick ?? default(bool),
                    IsUsingOperationalArea = !(navBoxVesselDetail.IsNotUsingOperationalArea ?? false),
                    Subscriptions = navBoxVesselDetail.Subscriptions?.ToArray(),
                };

                // Without a reported position, the last track point is used as the current
                // position.
                if (resultVesselDetails.Position == null && resultVesselDetails.Track != null && resultVesselDetails.Track.Length > 0)
                {
                    resultVesselDetails.Position = resultVesselDetails.Track.Last();
                }

                resultVesselDetails.NavBoxes = new NavBoxDetails[]
                { // This one will be used in VesselState.CreateVesselState.
                    new NavBoxDetails
                    {
                        SerialNumber = this.NavBoxInfo.UsbSerialNumber,
                        SoftwareVersion = this.NavBoxInfo.Version
                    }
                };

                this._vesselDetail = resultVesselDetails;
                return resultVesselDetails;
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return null;
            }
        }

        /// <summary>
        /// Only the catalogue stream is fetched, and versionStream is always null; the caller owns
        /// the returned stream and disposes it.
        /// </summary>
        private void GetChartCatalogStreamsInternal(string catalogName, out Stream catalogStream, out Stream versionStream)
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    catalogStream = navBox.NavTracker.GetProductCatalog(catalogName);
                    versionStream = null;
                }
            }
            catch (Exception e)
            {
                catalogStream = null;
                versionStream = null;
                Logger.Log(Logger.LoggingType.Error, e);
            }
        }

        /// <summary>
        /// Sets the area under the timestamp lock and copies the draft flag onto the cached vessel
        /// detail, so it returns NotSet when no vessel detail is loaded yet. A missing UpdateResult
        /// converts as 0.
        /// </summary>
        private ModificationResultEnum SetOperationalAreaInternal(string quadString)
        {
            try
            {
                int resultEnum;
                lock (this._timeStampCheckerSynchronizator)
                {
                    using (var navBox = GetNavBoxInternalApiClient())
                    {
                        var result = navBox.NavTracker.SetOperationalArea(quadString);
                        if (result == null || _vesselDetail == null)
                        {
                            return ModificationResultEnum.NotSet;
                        }

                        _vesselDetail.IsOperationalAreaDraft = result.IsOperationalAreaDraft ?? default(bool);

                        resultEnum = result.UpdateResult ?? default(int);
                    }
                    this.UpdateDataTimeStamp();
                }
                return ConvertIntToModificationResult(resultEnum);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, e);
                return ModificationResultEnum.NotSet;
            }
        }

        #endregion Service functions (internal)

        #region INavBoxTransport methods

        private static readonly string NavBoxCredentialsDelimiter = "#u3g@";

        /// <summary>
        /// Busy dialog instance, created and closed only inside the dispatcher callbacks of
        /// IsNavBoxBusy.
        /// </summary>
        private NavBoxBusyDialog _navBoxBusyDialog;

        /// <summary>
        /// navBoxInfo may be null; Initialize and WaitForInitialization then look for it on the
        /// NavStick.
        /// </summary>
        public NavBoxRestApiTransport(NavBoxInfo navBoxInfo)
        {
            NavBoxInfo = navBoxInfo;
        }

        /// <summary>
        /// Refreshes the stored timestamp after logging. A data timestamp change that is visible by
        /// then is taken in here and not raised by the checker.
        /// </summary>
        private void LogInternal(Logger.LoggingType errorType, string source, string message, string stackTrace = null)
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient(false))
                {
                    navBox.Common.Log(errorType.ToString(),
                        source,
                        message,
                        VersionManager.ApplicationName,
                        VersionManager.CurrentVersion,
                        stackTrace);
                }
                this.UpdateDataTimeStamp();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates a new client on each call, which the callers dispose with using. The address is
        /// always HTTPS on port 8010 of the NavBox host. Without auth no credentials are attached;
        /// with auth the shared TokenProvider supplies tokens and also backs the ResponseHandler.
        /// </summary>
        private NavBoxInternalApiClient GetNavBoxInternalApiClient(bool isNeedAuth = true)
        {
            Uri serviceUri = new Uri(string.Format("https://{0}:8010", this.NavBoxHostName));

            if (!isNeedAuth)
            {
                return new NavBoxInternalApiClient(serviceUri, (Microsoft.Rest.ServiceClientCredentials)null);
            }

            if (this._tokenProvider == null)
            {
                this._tokenProvider = new TokenProvider(this.NavBoxHostName, NavBoxInfo.Token, this._clientHostName, this._softwareName, this._softwareVersion);
            }

            return new NavBoxInternalApiClient(serviceUri, new Microsoft.Rest.TokenCredentials(this._tokenProvider), new ResponseHandler(this._tokenProvider));
        }
        #endregion INavBoxTransport methods

        #region Helpers

        /// <summary>
        /// Only an explicit true from CheckEnabled counts; null or an exception means the NavBox
        /// cannot be used.
        /// </summary>
        private bool IsNavBoxCanBeUsedByNavTracker()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient(true))
                {
                    var result = navBox.NavTracker.CheckEnabled();
                    return result != null && (bool)result;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the NavBox mode name ignoring case: NavStick and NavBox map directly, and any other
        /// parsed value means Online. The settings timestamp is set only when the mode parses, and
        /// it is DateTime.MinValue when UpdateDate is missing. An unparsable mode, a null reply or
        /// any exception leaves mode null.
        /// </summary>
        private void GetNavTrackerMode(out ApplicationMode? mode, out DateTime settingsTimeStamp)
        {
            try
            {
                mode = null;
                settingsTimeStamp = DateTime.MinValue;
                using (var navBox = GetNavBoxInternalApiClient(true))
                {
                    var result = navBox.NavTracker.GetMode();
                    var timeStamp = result.UpdateDate ?? default;
                    NavBoxService.NavTrackerMode brMode;
                    if (!string.IsNullOrEmpty(result.Mode) && Enum.TryParse(result.Mode, true, out brMode))
                    {
                        switch (brMode)
                        {
                            case NavBoxService.NavTrackerMode.NavStick:
                                mode = ApplicationMode.NavStick;
                                break;
                            case NavBoxService.NavTrackerMode.NavBox:
                                mode = ApplicationMode.NavBox;
                                break;
                            default:
                                mode = ApplicationMode.Online;
                                break;
                        }
                        settingsTimeStamp = timeStamp;
                    }
                }
            }
            catch (Exception)
            {
                mode = null;
                settingsTimeStamp = DateTime.MinValue;
            }
        }

        #endregion Helpers

        #region Backgroud thread methods

        /// <summary>
        /// Copies the handler first, so a handler removed on another thread between the check and
        /// the call cannot cause a null invoke. CallerMemberName fills in StatusInfo when called
        /// from its setter.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event EventHandler Connected;

        public event EventHandler ConnectionLost;

        public event EventHandler<EventArgs> NewDataAvailable;

        /// <summary>
        /// Handlers receive null event args, not EventArgs.Empty.
        /// </summary>
        private void RaiseNewDataAvailable()
        {
            EventHandler<EventArgs> handler = this.NewDataAvailable;
            if (handler != null)
            {
                handler(this, null);
            }
        }

        /// <summary>
        /// Starts a worker loop that asks the NavBox every 3 s, without auth, whether it is busy.
        /// Success sets the connected status and raises Connected only when the previous status was
        /// an error. Failure clears busy, sets the error status and raises ConnectionLost only on
        /// the first failure after being connected. The loop exits once _isStopped is set.
        /// </summary>
        private void StartNavBoxConnectionChecker()
        {
            try
            {
                this._isStopped = false;

                Task.Run(() =>
                {
                    while (true)
                    {
                        // The first probe runs 3 s after start, so the first status change can
                        // take that long.
                        Thread.Sleep(TimeSpan.FromSeconds(3));

                        try
                        {
                            if (this._isStopped)
                            {
                                break;
                            }

                            using (var navBox = this.GetNavBoxInternalApiClient(false))
                            {
                                var result = navBox.Common.IsBusy();
                                this.IsNavBoxBusy = result.HasValue && (bool)result;
                                var wasLost = this.StatusInfo?.StatusType == TransportStatusInfo.StatusTypes.Error;
                                this.StatusInfo = new TransportStatusInfo($"Connected to NavBox {this.NavBoxHostName}", TransportStatusInfo.StatusTypes.Normal);
                                if (wasLost)
                                {
                                    this.Connected?.Invoke(this, EventArgs.Empty);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            this.IsNavBoxBusy = false;

                            var wasConnected = this.StatusInfo?.StatusType != TransportStatusInfo.StatusTypes.Error;
                            this.StatusInfo = new TransportStatusInfo($"Connection to NavBox {this.NavBoxHostName} lost", TransportStatusInfo.StatusTypes.Error);
                            if (wasConnected)
                            {
                                this.ConnectionLost?.Invoke(this, EventArgs.Empty);
                            }
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every 5 s, unless the NavBox is busy or a delay is active, compares the NavBox timestamp
        /// under the write lock and raises NewDataAvailable when it changed. Cancellation throws
        /// OperationCanceledException at the start of the next loop, which ends the task.
        /// </summary>
        private void DataTimestampCheckerMethod(CancellationToken token)
        {
            while (true)
            {
                token.ThrowIfCancellationRequested();

                if (!this.IsNavBoxBusy && this._delayedDataTimestampCheck < DateTime.UtcNow)
                {
                    lock (this._timeStampCheckerSynchronizator)
                    {
                        try
                        {
                            bool? result = this.UpdateDataTimeStamp();
                            if (result.HasValue && result.Value)
                            {
                                this.RaiseNewDataAvailable();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Sets the instant before which no check runs; a delay of 5 s at time t skips checks until
        /// t + 5 s.
        /// </summary>
        private void DelayDataTimestampCheck(TimeSpan timespan)
        {
            try
            {
                this._delayedDataTimestampCheck = DateTime.UtcNow + timespan;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns null when the timestamp cannot be read, false on the first reading or when it is
        /// unchanged, and true only when a previously seen timestamp changed. For example, stored
        /// T1 and read T2 gives true and stores T2; reading T2 again gives false.
        /// </summary>
        private bool? UpdateDataTimeStamp()
        {
            try
            {
                var dataTimestamp = this.GetDataTimestampInternal();
                if (dataTimestamp == null)
                {
                    return null;
                }

                if (this._dataTimestamp == null)
                {
                    this._dataTimestamp = dataTimestamp;
                    return false;
                }

                if (this._dataTimestamp != dataTimestamp)
                {
                    this._dataTimestamp = dataTimestamp;
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Authenticated read of the NavBox's last data update time; any failure gives null.
        /// </summary>
        private DateTime? GetDataTimestampInternal()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    return navBox.NavTracker.GetLastDataUpdateTimestamp();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the NavStation to sync its database. Succeeded only means the call returned without
        /// error; any exception maps to UnknownError.
        /// </summary>
        private UpdateNavboxCommandResultEnum SendUpdateCommandToNavBoxInternal()
        {
            try
            {
                using (var navBox = GetNavBoxInternalApiClient())
                {
                    navBox.NavStation.SyncDatabase();
                    return UpdateNavboxCommandResultEnum.Succeeded;
                }
            }
            catch (Exception)
            {
                return UpdateNavboxCommandResultEnum.UnknownError;
            }
        }
        #endregion Backgroud thread methods

        #region Result Converters 

        /// <summary>
        /// Values defined in SetOpAreaResult pass through. Undefined values above 128 become
        /// NotSet, and other undefined values, up to and including 128, become Set.
        /// </summary>
        private static SetOpAreaResult ConvertIntToSetOpAreaResult(int value)
        {
            if (Enum.IsDefined(typeof(SetOpAreaResult), value))
            {
                return (SetOpAreaResult)value;
            }

            if (value > 128)
            {
                return SetOpAreaResult.NotSet;
            }
            return SetOpAreaResult.Set;
        }

        /// <summary>
        /// Same rule as ConvertIntToSetOpAreaResult, applied to ModificationResultEnum: defined
        /// values pass through, undefined values above 128 become NotSet and the rest become Set.
        /// </summary>
        private static ModificationResultEnum ConvertIntToModificationResult(int value)
        {
            if (Enum.IsDefined(typeof(ModificationResultEnum), value))
            {
                return (ModificationResultEnum)value;
            }

            if (value > 128)
            {
                return ModificationResultEnum.NotSet;
            }
            return ModificationResultEnum.Set;
        }

        #endregion Result Converters 
    }
}
