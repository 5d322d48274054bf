/*
 * Fetches paper chart and publication corrections and report files for a vessel, and builds fleet
 * customer trees. Each data call checks CurrentConfiguration.Instance.Mode and uses either the
 * offline or the online transport. The public methods catch every exception, log it with the
 * current user's e-mail and the arguments, and return null or false instead. The two
 * correction-image methods follow the same steps: look in GlobalCache, fetch the PDF correction
 * files, make one entry per PDF page, then cache the list for _paperProductCorrectionCacheDuration
 * days. The private helpers filter route groups through a skip predicate and link vessels and
 * customers under an unnamed root node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZalroVan.Auxiliary;
using ZalroVan.OfflineTransport;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ZalroVan.UI.Models;
using Syncfusion.Pdf.Parsing;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// Manages cruise, route, fleet and user information.
    /// </summary>
// ReSharper disable once CheckNamespace
    partial class UserConfigurationManager
    {
        #region PaperCorrections

        /// <summary>
        /// The vessel id is used only online. Offline, the transport is called without it and its
        /// items are copied field by field into the online view-model types, so callers get the
        /// same shape in both modes. Online, the transport result is only turned into a list. A
        /// null transport result gives null in either mode, and so does any exception.
        /// </summary>
        public List<OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.PaperProductWithCorrectionsViewModel> GetPaperCorrectionsForVessel(int vesselId, OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.PaperProductTypeEnum productType, bool isNotAppliedOnly)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // In offline mode the calling thread is blocked for half a second before the
                    // offline transport is read.
                    Thread.Sleep(TimeSpan.FromSeconds(0.5));
                    var transportValue = OfflineTransportManager.Instance.CurrentTransport.GetPaperCorrectionsForVessel(productType, isNotAppliedOnly);
                    // Each correction's numeric Type is cast to CorrectionTypeEnum and stored as
                    // its name. A number with no matching member becomes its digits, e.g. 42 gives
                    // "42". A null CorrectionInfo stays null rather than becoming an empty array.
                    return transportValue?.Select(p => new OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.PaperProductWithCorrectionsViewModel
                    {
                        Name = p.Name,
                        EditionDate = p.EditionDate,
                        ProductType = p.ProductType,
                        CorrectionInfo = p.CorrectionInfo?.Select(c => new OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.CorrectionInfoViewModel
                        {
                            Year = c.Year,
                            PublicationYear = c.PublicationYear,
                            PublicationWeekNumber = c.PublicationWeekNumber,
                            NmNumber = c.NmNumber,
                            IsCancelled = c.IsCancelled,
                            DateApplied = c.DateApplied,
                            // By number: the portal spells Miscellanious, the online enum Miscellaneous.
                            Type = ((CorrectionTypeEnum)c.Type).ToString()
                        }).ToArray()
                    }).ToList();
                }
                else
                {
                    var transportValue = OnlineTransportManager.Instance.CurrentTransport.GetPaperProductCorrectionsForVessel(vesselId, productType, isNotAppliedOnly);
                    return transportValue?.ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperCorrectionsForVessel]",
                    $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productType {productType}, isNotAppliedOnly {isNotAppliedOnly}",
                    ex);
                return null;
            }
        }

        /// <summary>
        /// Report metadata is fetched only online. In offline mode the method returns null without
        /// calling any transport, which is the same value a failed call returns.
        /// </summary>
        public List<AdditionalReportMetaInfoViewModel> GetReportFileShortInfos(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                var transportValue = OnlineTransportManager.
                    Instance.
                    CurrentTransport.
                    GetReportFileShortInfos(vesselId);

                return transportValue?.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error,
                    "[UserConfigurationManager.GetReportFileShortInfos]",
                    $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}.", 
                    ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the report file's bytes and passes its name back through fileName. C# requires
        /// the out parameter to be set on every path, so the offline branch and the catch block
        /// both set it to null before returning null.
        /// </summary>
        public byte[] GetReportFileFullInfoByVessel(int vesselId, int reportId, out string fileName)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    fileName = null;
                    return null;
                }

                var transportValue = OnlineTransportManager.
                    Instance.
                    CurrentTransport.
                    GetReportFileDataByVessel(vesselId, reportId, out fileName);

                return transportValue;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error,
                    "[UserConfigurationManager.GetReportFileFullInfo]",
                    $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, reportId: {reportId}.",
                    ex);
                fileName = null;
                return null;
            }
        }

        public List<PaperChartCorrectionImage> GetPaperChartCorrectionImages(int vesselId, string chartName, DateTime editionDate, int nmYear,
            int nmNumber)
        {
            try
            {
                var cache = CurrentConfiguration.Instance.GlobalCache;
                // The key joins the prefix, chart name, NM year and NM number as text, e.g. chart
                // "X", year 7, number 12 gives "PaperChartX712". The key leaves out vesselId and
                // editionDate, so calls that differ only in those values get the same cached list.
                var key = "PaperChart" + chartName + nmYear + nmNumber;
                // Anything other than a list of the expected type, including a missing entry,
                // falls through to a fresh fetch.
                if (cache.Get(key) is List<PaperChartCorrectionImage> cachedValue)
                {
                    return cachedValue;
                }

                IList<PaperProductCorrectionFileViewModel> correctionFiles;
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline files are copied into the online view model, with the page type
                    // turned into its name. This lets the page loop below treat both sources the
                    // same way.
                    correctionFiles = OfflineTransportManager.Instance.CurrentTransport.GetPaperProductCorrectionFiles(chartName, PaperProductTypeEnum.PaperChart,
                        editionDate, nmYear, nmNumber)?.Select(x => new PaperProductCorrectionFileViewModel
                    {
                        Data = x.Data,
                        PageType = x.CorrectionPageType.ToString()
                    }).ToList();
                    // A null offline result returns without a log entry, while a null online
                    // result is logged as an error first. Neither null is cached, so the next call
                    // asks the transport again.
                    if (correctionFiles == null)
                        return null;
                }
                else
                {
                    correctionFiles = OnlineTransportManager.Instance.CurrentTransport.GetPaperProductCorrectionFiles(
                        vesselId, OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.PaperProductTypeEnum.PaperChart, chartName,
                        editionDate, nmYear, nmNumber);
                    if (correctionFiles == null)
                    {
                        Logger.Log(Logger.LoggingType.Error,
                            "[UserConfigurationManager.GetPaperChartCorrectionImages]",
                            $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productId {chartName}, year {nmYear}, number {nmNumber}. Result is null.");
                        return null;
                    }
                }

                var result = new List<PaperChartCorrectionImage>();
                // Each file is opened as a PDF only to count its pages. One entry is added per
                // page, each holding the whole file's bytes and a zero-based page index. For
                // example, files of 1 and 3 pages give four entries with pages 0, 0, 1, 2.
                foreach (var each in correctionFiles)
                {
                    // The loaded document is disposed as soon as its pages are counted. A file
                    // that cannot be loaded throws, which leads to the catch below, so nothing is
                    // cached.
                    using (var loadedPdf = new PdfLoadedDocument(each.Data))
                    {
                        for (var page = 0; page < loadedPdf.Pages.Count; page++)
                            result.Add(
                                new PaperChartCorrectionImage
                                {
                                    CorrectionPageType = each.CorrectionPageType,
                                    RawData = each.Data,
                                    Page = page,
                                    ImageScale = 3.125f
                                });
                    }
                }

                // The entry expires at a fixed time that many days from now. An empty list, from
                // zero files or zero pages, is cached too and returned by later calls until it
                // expires.
                cache.Set(key, result, DateTimeOffset.UtcNow.AddDays(_paperProductCorrectionCacheDuration));
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error,
                    "[UserConfigurationManager.GetPaperChartCorrectionImages]",
                    $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productId {chartName}, year {nmYear}, number {nmNumber}",
                    ex);
                return null;
            }
        }

        /// <summary>
        /// Follows the same steps as GetPaperChartCorrectionImages but for publications, with the
        /// week in place of the NM number.
        /// </summary>
        public List<PaperChartCorrectionImage> GetPaperPublicationCorrectionImages(int vesselId, string publicationName, DateTime editionDate, int nmYear,
            int week)
        {
            try
            {
                var cache = CurrentConfiguration.Instance.GlobalCache;
                // The keys start "PaperP" here and "PaperC" for charts, so a publication entry can
                // never share a key with a chart entry.
                var key = "PaperPublication" + publicationName + nmYear + week;
                if (cache.Get(key) is List<PaperChartCorrectionImage> cachedValue)
                {
                    return cachedValue;
                }

                IList<PaperProductCorrectionFileViewModel> correctionFiles;
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    correctionFiles = OfflineTransportManager.Instance.CurrentTransport.GetPaperProductCorrectionFiles(
                        publicationName, PaperProductTypeEnum.PaperPublication,
                        editionDate, nmYear, week)?.Select(x => new PaperProductCorrectionFileViewModel
                    {
                        Data = x.Data,
                        PageType = x.CorrectionPageType.ToString()
                    }).ToList();
                    if (correctionFiles == null)
                        return null;
                }
                else
                {
                    correctionFiles = OnlineTransportManager.Instance.CurrentTransport.GetPaperProductCorrectionFiles(
                        vesselId, PaperProductTypeEnum.PaperPublication, publicationName,
                        editionDate, nmYear, week);
                    if (correctionFiles == null)
                    {
                        Logger.Log(Logger.LoggingType.Error,
                            "[UserConfigurationManager.GetPaperPublicationCorrectionImages]",
                            $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productId {publicationName}, year {nmYear}, week {week}. Result is null.");
                        return null;
                    }
                }

                var result = new List<PaperChartCorrectionImage>();
                foreach (var each in correctionFiles)
                {
                    // As with charts, every entry for a file shares that file's bytes and differs
                    // only in its page index.
                    using (var loadedPdf = new PdfLoadedDocument(each.Data))
                    {
                        for (var page = 0; page < loadedPdf.Pages.Count; page++)
                            result.Add(
                                new PaperChartCorrectionImage
                                {
                                    CorrectionPageType = each.CorrectionPageType,
                                    RawData = each.Data,
                                    Page = page,
                                    ImageScale = 3.125f
                                });

                    }
                }

                // Only a fully built list reaches the cache. An exception part-way through returns
                // null and leaves the cache unchanged.
                cache.Set(key, result, DateTimeOffset.UtcNow.AddDays(_paperProductCorrectionCacheDuration));
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error,
                    "[UserConfigurationManager.GetPaperPublicationCorrectionImages]",
                    $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productId {publicationName}, year {nmYear}, week {week}",
                    ex);
                return null;
            }
        }

        /// <summary>
        /// The offline and online transports take their arguments in different orders: online puts
        /// productType before productId, offline puts productId first.
        /// </summary>
        public bool SetPaperCorrectionState(int vesselId, string productId, PaperProductTypeEnum productType, DateTime editionDate,
            int nmYear, int nmNumber, bool isApplied)
        {
            try
            {
                // The offline result is cast to int and counts as success when it is 128 or more.
                // For example, 127 gives false and 128 gives true. The online bool is returned as
                // it is, and any exception gives false.
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                    return 128 <= (int)OfflineTransportManager.Instance.CurrentTransport.SetPaperCorrectionState(productId,
                               productType, editionDate, nmYear, nmNumber, isApplied);
                return
                    OnlineTransportManager.Instance.CurrentTransport.SetPaperCorrectionState(
                        vesselId, productType, productId, editionDate, nmYear, nmNumber, isApplied);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error,
                    "[UserConfigurationManager.SetPaperCorrectionState]",
                    $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productId {productId}, year {nmYear}, number {nmNumber}, isApplied {isApplied}",
                    ex);
                return false;
            }
        }

        #endregion

        #region Private Methods 

        /// <summary>
        /// Removes the products the predicate marks as skipped from every type of every group, then
        /// wraps each group for the route view. If the predicate is null, groups pass through
        /// unfiltered, and even null products stay.
        /// </summary>
        private List<GroupOnRouteViewModel> GetFilteredGroupsOnRoute(IList<GroupInfoViewModel> groupsInfo, Func<ProductCatalog.Product.Key, bool> isSkipProduct)
        {
            var result = new List<GroupOnRouteViewModel>();
            if (groupsInfo != null)
            {
                foreach (var grp in groupsInfo)
                {
                    if (isSkipProduct != null && grp != null && grp.Types != null)
                    {
                        foreach (var type in grp.Types)
                        {
                            if (type != null && type.Products != null)
                            {
                                var temp = new List<ProductInformationViewModel>();
                                foreach (var product in type.Products)
                                {
                                    // A product is kept only if it is non-null, has a product
                                    // code, and the predicate returns false for a key built from
                                    // the group code, type code, product code and edition date.
                                    if (product != null && !string.IsNullOrEmpty(product.ProductCode) &&
                                        !isSkipProduct.Invoke(new ProductCatalog.Product.Key(grp.GroupCode, type.TypeCode,
                                            product.ProductCode, product.EditionDate)))
                                        temp.Add(product);
                                }

                                // The filtered array replaces type.Products on the caller's own
                                // objects, so the input groups are changed as well as being
                                // returned wrapped.
                                type.Products = temp.ToArray();
                            }
                        }
                    }

                    // Every group is wrapped, including null groups and groups with null Types. A
                    // null groupsInfo gives an empty list.
                    result.Add(new GroupOnRouteViewModel(grp));
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a tree of every given customer, including customers with no vessels, under a root
        /// node with no customer data. It maps customer ids to nodes, links each customer to its
        /// parent, hangs each vessel on its customer, then sorts by name. Every vessel's Parent
        /// starts as the root and changes only when its customer is found.
        /// </summary>
        private static FleetCustomerViewModel ConstructAllCustomerTree(IList<VesselBaseDataViewModel> vessels, IList<CustomerViewModel> customers)
        {
            var fakeCustomer = new FleetCustomerViewModel();
            var fleetVesselViewModels =
                new List<FleetVesselViewModel>(vessels.Select(vessel =>
                    new FleetVesselViewModel(vessel, null) { Parent = fakeCustomer }));

            var customersViewModels =
                new Dictionary<int, Tuple<FleetCustomerViewModel, int>>();

            foreach (var customer in customers)
            {
                // Missing ids and parent ids become 0. A later customer with the same id replaces
                // the earlier one in the dictionary, so only the last is placed in the tree.
                customersViewModels[customer.Id.GetValueOrDefault()] =
                    new Tuple<FleetCustomerViewModel, int>(new FleetCustomerViewModel(customer),
                        customer.ParentId.GetValueOrDefault());
            }

            foreach (var customer in customersViewModels.Values)
            {
                // Parent ids below 1, including missing ones, make a customer top-level under the
                // root. A parent id that is not in the list does the same. Parent is set only when
                // the parent is found.
                if (customer.Item2 < 1)
                    fakeCustomer.SubCustomers.Add(customer.Item1);
                else
                {
                    Tuple<FleetCustomerViewModel, int> value;
                    if (customersViewModels.TryGetValue(customer.Item2, out value))
                    {
                        value.Item1.SubCustomers.Add(customer.Item1);
                        customer.Item1.Parent = value.Item1;
                    }
                    else
                        fakeCustomer.SubCustomers.Add(customer.Item1);
                }
            }

            foreach (var vessel in fleetVesselViewModels)
            {
                // A vessel whose customer id is missing or unknown stays under the root, with the
                // Parent it was given when its view model was created.
                if (customersViewModels.TryGetValue(vessel.Vessel.CustomerId.GetValueOrDefault(), out var value))
                {
                    value.Item1.Vessels.Add(vessel);
                    vessel.Parent = value.Item1;
                }
                else
                    fakeCustomer.Vessels.Add(vessel);
            }

            // Sorting happens only after every link is made, so each list is sorted once in full.
            // FixSubItems is called on each node after its own lists are sorted, and on the root
            // last.
            foreach (var customer in customersViewModels.Values)
            {
                customer.Item1.SubCustomers.Sort(new CustomerByNameComparer());
                customer.Item1.Vessels.Sort(new VesselByNameComparer());
                customer.Item1.FixSubItems();
            }

            fakeCustomer.SubCustomers.Sort(new CustomerByNameComparer());
            fakeCustomer.Vessels.Sort(new VesselByNameComparer());
            fakeCustomer.FixSubItems();

            return fakeCustomer;
        }

        /// <summary>
        /// Builds a tree that holds only the customers reached from the given vessels, not every
        /// customer. Customer nodes are made when a vessel first needs one, and then all lists are
        /// sorted by name. Unlike ConstructAllCustomerTree, vessels left under the root are given
        /// no Parent here.
        /// </summary>
        private static FleetCustomerViewModel ConstructCustomerTree(IList<VesselBaseDataViewModel> vessels, IList<CustomerViewModel> customers)
        {
            var rootCustomer = new FleetCustomerViewModel();
            var fleetVesselViewModels =
                new List<FleetVesselViewModel>(vessels.Select(vessel =>
                    new FleetVesselViewModel(vessel, null)));

            var customersViewModels =
                new Dictionary<int, FleetCustomerViewModel>();

            foreach (var vessel in fleetVesselViewModels)
            {
                // A vessel attaches straight to its customer's node once that node is in
                // customersViewModels; the lookup key treats a missing customer id as 0.
                if (customersViewModels.ContainsKey(vessel.Vessel.CustomerId.GetValueOrDefault()))
                {
                    customersViewModels[vessel.Vessel.CustomerId.GetValueOrDefault()].Vessels.Add(vessel);
                    vessel.Parent = customersViewModels[vessel.Vessel.CustomerId.GetValueOrDefault()];
                }
                else
                {
                    // CreateCustomerElement receives the customer list, the vessel's customer id
                    // and the dictionary. If it returns null, the vessel goes under the root.
                    // Otherwise any subCustomer it returns is added to the root's sub-customers,
                    // and the vessel joins the returned node.
                    var curCustomer = CreateCustomerElement(customers, vessel.Vessel.CustomerId.GetValueOrDefault(), customersViewModels, out var subCustomer);
                    if (curCustomer == null)
                        rootCustomer.Vessels.Add(vessel);
                    else
                    {
                        if (subCustomer != null)
                            rootCustomer.SubCustomers.Add(subCustomer);
                        curCustomer.Vessels.Add(vessel);
                        vessel.Parent = curCustomer;
                    }
                }
            }

            // Only nodes in customersViewModels and the root are sorted and have FixSubItems
            // called on them, each after all vessels are placed.
            foreach (var customer in customersViewModels.Values)
            {
                customer.SubCustomers.Sort(new CustomerByNameComparer());
                customer.Vessels.Sort(new VesselByNameComparer());
                customer.FixSubItems();
            }

            rootCustomer.SubCustomers.Sort(new CustomerByNameComparer());
            rootCustomer.Vessels.Sort(new VesselByNameComparer());
            rootCustomer.FixSubItems();

            return rootCustomer;
        }

        #endregion
    }
}
