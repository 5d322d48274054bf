/*
 * Loads products from the content of a basket file and keeps only what the vessel can order.
 * GetProductsFromBasketFile parses the content on a background task through the delegate given to
 * the constructor. It filters the parsed groups and types against the vessel's available groups,
 * stores the result in _groups, and shows it as GroupForOrderView items in Groups. Confirm later
 * copies _groups into GroupsOnRoute and completes the action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL.Ordering
{
    internal class ProductFromFileViewModel : SelectedProductsViewModel
    {
        /// <summary>
        /// Holds the filtered groups from the last load that reached the filter. Confirm publishes
        /// them, and the field stays null until such a load happens.
        /// </summary>
        private List<GroupOnRouteViewModel> _groups;
        private readonly Func<string, Tuple<List<GroupOnRouteViewModel>, string>> _getProductsFromBasketContent;

        public ProductFromFileViewModel(ICommand completeActionCommand, VesselViewModel vesselViewModel,
                                        Func<string, Tuple<List<GroupOnRouteViewModel>, string>> getProductsFromBasketContent)
            : base(completeActionCommand, vesselViewModel, true)
        {
            ConfirmCommand = new DelegateCommand(Confirm);
            _getProductsFromBasketContent = getProductsFromBasketContent;
        }

        public void GetProductsFromBasketFile(string basketFileContent)
        {
            IsLoadingProducts = true;
            var currency = string.Empty;

            // Read on the calling thread before the task starts.
            var availableGroups = _vesselViewModel.VesselModel.VesselOrderingSubModel.ProductCategoriesAvailableForOrdering.AvailableGroups;

            Task.Run(() =>
            {
                try
                {
                    List<GroupOnRouteViewModel> groupsOnRoute = null;

                    if (_getProductsFromBasketContent != null)
                    {
                        var result = _getProductsFromBasketContent(basketFileContent);

                        if (result != null)
                        {
                            // Groups that fail IsResultValid are dropped, but the currency from
                            // the same result is still kept.
                            groupsOnRoute = IsResultValid(result.Item1) ? result.Item1 : null;
                            currency = result.Item2;
                        }
                    }

                    // The load stops with Groups cleared only when both the groups and the
                    // currency are missing. A currency alone still updates Currency and runs
                    // UpdateValues, leaving Groups as it was.
                    if ((groupsOnRoute == null) && string.IsNullOrWhiteSpace(currency))
                    {
                        Groups = null;
                        IsLoadingProducts = false;
                        return;
                    }

                    Currency = currency;

                    if (groupsOnRoute != null)
                    {
                        var verifiedGroups = new List<GroupOnRouteViewModel>();

                        foreach (var groupOnRoute in groupsOnRoute)
                        {
                            // Codes match only when they are identical under ordinal,
                            // case-sensitive comparison. A parsed group with no such match, or
                            // with null TypesInfo, is skipped.
                            var group = availableGroups.FirstOrDefault(x => string.CompareOrdinal(x.GroupCode, groupOnRoute.GroupCode) == 0);

                            if ((group == null) || (groupOnRoute.TypesInfo == null))
                                continue;

                            var verifiedGroup = new GroupOnRouteViewModel(groupOnRoute.GroupCode);
                            verifiedGroups.Add(verifiedGroup);

                            var verifiedTypes = new List<TypeOnRouteViewModel>();

                            foreach (var typeOnRoute in groupOnRoute.TypesInfo)
                            {
                                // Keeps a type when some available type has the same code. For
                                // example, parsed types X and Y checked against available Y and Z
                                // leave only Y. A group whose types all fail is still added, with
                                // an empty list.
                                if (!group.Types.All(x => string.CompareOrdinal(x.TypeCode, typeOnRoute.TypeCode) != 0))
                                    verifiedTypes.Add(typeOnRoute);
                            }

                            verifiedGroup.TypesInfo = verifiedTypes;
                            verifiedGroup.FixTypes();
                        }

                        _groups = verifiedGroups;

                        var finalGroups = new List<GroupForOrderView>();

                        foreach (var curGroup in verifiedGroups)
                        {
                            var newViewModel = new GroupForOrderView(curGroup, null, null, NameDetailsFormat.Full);
                            finalGroups.Add(newViewModel);
                        }

                        Groups = finalGroups;
                    }

                    UpdateValues();

                    IsLoadingProducts = false;
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LoggingType.Error, "[GetProductsFromBasketFile]", string.Empty, e);
                    Groups = null;
                    IsLoadingProducts = false;
                }
            });
        }

        private void Confirm(object parameter)
        {
            // If no load has reached the filter yet, this publishes null.
            GroupsOnRoute = _groups;
            CompleteActionExecute(true);
        }
    }
}
