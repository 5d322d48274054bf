/*
 * Builds quotation and basket requests from the user's product selections and files, sends them
 * through UserConfigurationManager.Instance, and returns the results. QuotationSubModel holds one
 * QuotationParameters object, which a constructor fills through InitializeParameters. Each of its
 * GetQuotation methods copies those defaults into a request and then pushes the default licensing
 * period and quantity into every product of the returned groups.
 * GroupsForOrderViewHelper.GetGroupsInfo flattens order views into group, type and product arrays,
 * leaving out excluded products and empty types and groups. QuotationHelper.GetReportContent and
 * GetBasketFileContent build on it to produce report bytes and JSON text, and they return null
 * instead of throwing.
 */
using Newtonsoft.Json;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ZalroVan.UI.Models.Ordering;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The constructor used decides the runtime type of QuotationParameters, which in turn decides
    /// whether GetRoutesQuotation can attach route files.
    /// </summary>
    internal class QuotationSubModel
    {
        /// <summary>
        /// Creates the routes variant of the parameters, so GetRoutesQuotation's cast succeeds
        /// later. The caller's productCategories array is used as is, apart from the ENC group's
        /// types, which InitializeParameters overwrites.
        /// </summary>
        public QuotationSubModel(EncDatabaseEnum encDatabase,int defLicensingPeriod,int defQuantityForPhysicalProducts,string wishedCurrency, double corridorWidth, bool isPreferPays, GroupInfoViewModel[] productCategories)
        {
            QuotationParameters = new QuotationParametersForRoutesViewModel()
            {
                CorridorWidth = corridorWidth,
                IsPreferPays = isPreferPays,
            };
            // This must run after QuotationParameters is assigned, because InitializeParameters
            // writes the defaults into that object and skips that step when it is null.
            InitializeParameters(encDatabase, defLicensingPeriod, defQuantityForPhysicalProducts, wishedCurrency, productCategories);
        }
        /// <summary>
        /// Builds a single "ENC" group holding one type named from the database enum in upper case.
        /// InitializeParameters then replaces the Types of the group whose GroupCode is "ENC" with
        /// an equivalent single type.
        /// </summary>
        public QuotationSubModel(EncDatabaseEnum encDatabase,int defLicensingPeriod,int defQuantityForPhysicalProducts, string wishedCurrency)
        {
            QuotationParameters = new QuotationParametersViewModel();
            GroupInfoViewModel[] productCategories = new GroupInfoViewModel[]
            {
                new GroupInfoViewModel("ENC")
                {
                     Types=new TypeInfoViewModel[]
                     {
                        new TypeInfoViewModel(encDatabase.ToString().ToUpper())
                     }
                }
            };
            InitializeParameters(encDatabase, defLicensingPeriod, defQuantityForPhysicalProducts, wishedCurrency, productCategories);
        }
        /// <summary>
        /// Only the constructors set the reference. Its properties stay mutable:
        /// InitializeParameters fills them and GetRoutesQuotation writes Files into them.
        /// </summary>
        public QuotationParametersViewModel QuotationParameters { get; }
        /// <summary>
        /// Builds a basket request from the stored defaults, categories and currency. A null result
        /// from the manager is returned unchanged, without post-processing.
        /// </summary>
        public GetQuotationResultViewModel GetQuotationForBasketFile(string content)
        {
            var parameters = new QuotationParametersForBasketFileViewModel
                {
                    Content = content,
                    DefaultLicensingPeriod = QuotationParameters.DefaultLicensingPeriod,
                    DefaultQuantityForPhysicalProducts = QuotationParameters.DefaultQuantityForPhysicalProducts,
                    ProductCategories = QuotationParameters.ProductCategories,
                    WishedCurrency = QuotationParameters.WishedCurrency,
                };
            var result = UserConfigurationManager.Instance.GetQuotationForBasketFile(parameters);
            if (result != null)
            {
                // Hands the stored defaults to each returned product's InvalidateLicensingPeriod
                // and InvalidateQuantity, so the results reflect this model's defaults.
                InvalidateGroups(result.GroupsOnRoute);
            }
            return result;
        }
        /// <summary>
        /// Same flow as the basket quotation, except the request carries file information instead
        /// of raw content.
        /// </summary>
        public GetQuotationResultViewModel GetQuotationForCsvFile(FileInformationViewModel fileInfo)
        {
            var parameters = new QuotationParametersForCsvFileViewModel()
                {
                    FileInformation = fileInfo,
                    DefaultLicensingPeriod = QuotationParameters.DefaultLicensingPeriod,
                    DefaultQuantityForPhysicalProducts = QuotationParameters.DefaultQuantityForPhysicalProducts,
                    ProductCategories = QuotationParameters.ProductCategories,
                    WishedCurrency = QuotationParameters.WishedCurrency,
                };
            var result = UserConfigurationManager.Instance.GetQuotationForCsvFile(parameters);
            if (result != null)
            {
                InvalidateGroups(result.GroupsOnRoute);
            }
            return result;
        }
        public GetRoutesQuotationResultViewModel GetRoutesQuotation(List<FileInformationViewModel> routeFiles)
        {
            // The cast succeeds only when the routes constructor was used. Otherwise parameters is
            // null, the files are not attached, and null is what reaches GetRoutesQuotation.
            var parameters = QuotationParameters as QuotationParametersForRoutesViewModel;
            if (parameters != null)
            {
                // The files are stored on the shared parameters object, so they remain there for
                // later calls and for anything that reads QuotationParameters.
                parameters.Files = routeFiles;
            }
            var result = UserConfigurationManager.Instance.GetRoutesQuotation(parameters);
            if (result != null)
            {
                InvalidateGroups(result.GroupsOnRoute);
            }
            return result;
        }
        /// <summary>
        /// Walks groups, then types, then products, skipping null groups, null type lists, null
        /// types and null product lists. Individual product entries are not null-checked.
        /// </summary>
        private void InvalidateGroups(List<GroupOnRouteViewModel> groups)
        {
            if (groups == null || QuotationParameters == null) return;
            var defaultLicensingPeriod = QuotationParameters.DefaultLicensingPeriod;
            var defaultQuantity = QuotationParameters.DefaultQuantityForPhysicalProducts;
            foreach (var iGroup in groups)
            {
                if (iGroup == null || iGroup.TypesInfo == null) continue;
                foreach (var iType in iGroup.TypesInfo)
                {
                    if (iType == null || iType.ProductsOnRoute == null) continue;
                    foreach (var iProduct in iType.ProductsOnRoute)
                    {
                        iProduct.InvalidateLicensingPeriod(defaultLicensingPeriod, false);
                        iProduct.InvalidateQuantity(defaultQuantity);
                    }
                }
            }
        }

        /// <summary>
        /// Mutates the caller's productCategories array in place before storing it. A null array is
        /// still stored as ProductCategories, while the defaults and currency are set either way.
        /// </summary>
        private void InitializeParameters(EncDatabaseEnum encDatabase, int defLicensingPeriod, int defQuantityForPhysicalProducts, string wishedCurrency, GroupInfoViewModel[] productCategories)
        {
            if (productCategories != null)
            {
                // The ordinal comparison is case-sensitive, so a group coded "enc" is not matched
                // and its types are left untouched. Only the first match is changed.
                var encProducts = productCategories.FirstOrDefault(x => string.CompareOrdinal(x.GroupCode, "ENC") == 0);
                if (encProducts != null)
                {
                    // An enum value named, for example, Primary becomes a single type "PRIMARY",
                    // replacing whatever types the group held before.
                    encProducts.Types = new TypeInfoViewModel[]
                     {
                        new TypeInfoViewModel(encDatabase.ToString().ToUpper())
                     };
                }
            }

            if (QuotationParameters != null)
            {
                QuotationParameters.DefaultLicensingPeriod = defLicensingPeriod;
                QuotationParameters.DefaultQuantityForPhysicalProducts = defQuantityForPhysicalProducts;
                QuotationParameters.WishedCurrency = wishedCurrency;
                QuotationParameters.ProductCategories = productCategories;
            }
        }
    }

    /// <summary>
    /// Turns order selections into a quotation report and returns its bytes, or null.
    /// </summary>
    internal class QuotationHelper
    {
        public static byte[] GetReportContent(IEnumerable<GroupForOrderView> groups, QuotationParametersViewModel parameters, List<RouteFullInfoViewModel> routes)
        {
            try
            {
                // Each product becomes a view model carrying two attributes. Quantity holds the
                // product's quantity. Price maps the licensing period to the price, or is null
                // when no price is set; a 12-month product priced 30.5 gives {12: 30.5}.
                var groupsInfo = GroupsForOrderViewHelper.GetGroupsInfo(groups, product => new ProductInformationViewModel(product.ProductInformation.ProductCode, product.ProductInformation.EditionDate)
                {
                    Attributes = new Dictionary<string, object>
                    {
                        { ProductQuotationPropertyNamesEnum.Quantity.ToString(),product.Quantity},
                        { ProductQuotationPropertyNamesEnum.Price.ToString(), product.Price==null?null:new Dictionary<int,double>{{product.LicensingPeriodInMonths, product.Price.Value}}},
                    }
                });
                // A null here means the grouping step caught an exception, so no report is
                // requested.
                if (groupsInfo == null)
                {
                    return null;
                }
                QuotationReportBaseRequest parameter;
                // The routes-specific request is chosen only when route data is supplied and the
                // parameters are the routes variant. Route data with plain parameters, or
                // routes-variant parameters with null routes, falls back to the plain report
                // request.
                if (routes != null && parameters is QuotationParametersForRoutesViewModel castedParameters)
                {
                    parameter = new QuotationReportForRoutesRequest(groupsInfo, routes, castedParameters);
                }
                else
                {
                    parameter = new QuotationReportRequest(groupsInfo, parameters);
                }
                return UserConfigurationManager.Instance.GetQuotationReport(parameter);
            }
            catch (Exception)
            {
                // Any exception, including one thrown by the manager, is swallowed and reported to
                // the caller as null.
                return null;
            }
        }
    }

    internal class GroupsForOrderViewHelper
    {
        /// <summary>
        /// Produces basket JSON in which each product carries only its code and edition date. Null
        /// properties are omitted by the serializer settings.
        /// </summary>
        public static string GetBasketFileContent(IEnumerable<GroupForOrderView> groups)
        {
            try
            {
                // The lambda returns ProductInformation, which is what selects the GroupInfo
                // overload of GetGroupsInfo.
                var groupsInfo = GetGroupsInfo(groups, product => new ProductInformation(product.ProductInformation.ProductCode, product.ProductInformation.EditionDate));
                if (groupsInfo == null)
                {
                    return null;
                }
                var result = JsonConvert.SerializeObject(groupsInfo,new JsonSerializerSettings { NullValueHandling= NullValueHandling.Ignore});
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Works in two passes. The first merges input by group code and type code, so repeated
        /// codes in different input groups are combined and their products concatenated in input
        /// order. The second drops types with no products and groups left with no types. For
        /// example, group A with type X holding only excluded products and type Y holding one
        /// product yields A containing only Y.
        /// </summary>
        public static GroupInfoViewModel[] GetGroupsInfo(IEnumerable<GroupForOrderView> groups, Func<ProductForOrderViewModel, ProductInformationViewModel> function)
        {
            try
            {
                // Maps group code to type code to the collected products. A null group or type
                // code makes the dictionary throw, and the catch turns that into a null result.
                var productGroups = new Dictionary<string, Dictionary<string, List<ProductInformationViewModel>>>();
                // Null groups or a null function skip collection and yield an empty array, not
                // null.
                if (groups != null && function != null)
                {
                    foreach (var iGroup in groups)
                    {
                        if (iGroup == null || iGroup.Types == null) continue;
                        if (!productGroups.TryGetValue(iGroup.Code, out Dictionary<string, List<ProductInformationViewModel>> group))
                        {
                            productGroups[iGroup.Code] = group = new Dictionary<string, List<ProductInformationViewModel>>();
                        }
                        foreach (var iType in iGroup.Types)
                        {
                            if (iType == null || iType.Products == null) continue;
                            if (!group.TryGetValue(iType.Code, out List<ProductInformationViewModel> products))
                            {
                                group[iType.Code] = products = new List<ProductInformationViewModel>();
                            }

                            foreach (var iProduct in iType.Products)
                            {
                                // Products without ProductInformation are skipped, because the
                                // mapping functions used in this file read it unconditionally.
                                if (iProduct == null || iProduct.ProductInformation == null) continue;
                                // Excluded products never reach the mapping function, so they
                                // appear neither in reports nor in basket files.
                                if (iProduct.Status == ProductForOrderViewModel.ProductStatus.ExcludedFromOrder) continue;
                                products.Add(function(iProduct));
                            }
                        }
                    }
                }
                
                var gi = new List<GroupInfoViewModel>();
                foreach (var iPair in productGroups)
                {
                    var ti = new List<TypeInfoViewModel>();
                    if (iPair.Value != null)
                    {
                        foreach (var iTi in iPair.Value)
                        {
                            // This check is what removes types whose products were all skipped or
                            // excluded, even though the type was registered during the first pass.
                            if (iTi.Value != null && iTi.Value.Count > 0)
                            {
                                ti.Add(new TypeInfoViewModel(iTi.Key)
                                {
                                    Products = iTi.Value != null ? iTi.Value.ToArray() : new ProductInformationViewModel[0],
                                });
                            }
                        }
                    }
                    // Groups whose types were all removed are omitted entirely, so the output
                    // never contains an empty group.
                    if (ti.Count > 0)
                    {
                        gi.Add(new GroupInfoViewModel(iPair.Key)
                        {
                            Types = ti.ToArray(),
                        });
                    }
                }

                var result = gi.ToArray();
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same algorithm as the view-model overload, but it builds GroupInfo and TypeInfo arrays
        /// of ProductInformation. The lambda passed at the call site decides which overload runs.
        /// </summary>
        public static GroupInfo[] GetGroupsInfo(IEnumerable<GroupForOrderView> groups, Func<ProductForOrderViewModel, ProductInformation> function)
        {
            try
            {
                var productGroups = new Dictionary<string, Dictionary<string, List<ProductInformation>>>();
                if(groups!=null && function != null)
                {
                    foreach (var iGroup in groups)
                    {
                        if (iGroup == null || iGroup.Types == null) continue;
                        if (!productGroups.TryGetValue(iGroup.Code, out Dictionary<string, List<ProductInformation>> group))
                        {
                            productGroups[iGroup.Code] = group = new Dictionary<string, List<ProductInformation>>();
                        }
                        foreach (var iType in iGroup.Types)
                        {
                            if (iType == null || iType.Products == null) continue;
                            if (!group.TryGetValue(iType.Code, out List<ProductInformation> products))
                            {
                                group[iType.Code] = products = new List<ProductInformation>();
                            }

                            foreach (var iProduct in iType.Products)
                            {
                                if (iProduct == null || iProduct.ProductInformation == null) continue;
                                // Excluded products are filtered here as well, keeping basket
                                // output consistent with report output.
                                if (iProduct.Status == ProductForOrderViewModel.ProductStatus.ExcludedFromOrder) continue;
                                products.Add(function(iProduct));
                            }
                        }
                    }
                }
                
                var gi = new List<GroupInfo>();
                foreach (var iPair in productGroups)
                {
                    var ti = new List<TypeInfo>();
                    if (iPair.Value != null)
                    {
                        foreach (var iTi in iPair.Value)
                        {
                            // As in the other overload, types with no collected products are
                            // dropped, and groups left without types are skipped below.
                            if (iTi.Value != null && iTi.Value.Count > 0)
                            {
                                ti.Add(new TypeInfo(iTi.Key)
                                {
                                    Products = iTi.Value != null ? iTi.Value.ToArray() : new ProductInformation[0],
                                });
                            }
                        }
                    }
                    if (ti.Count > 0)
                    {
                        gi.Add(new GroupInfo(iPair.Key)
                        {
                            Types = ti.ToArray(),
                        });
                    }
                }

                var result = gi.ToArray();
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
