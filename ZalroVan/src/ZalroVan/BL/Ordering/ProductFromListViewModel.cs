/*
 * Shared base for product pickers whose groups come from a supplied function. UpdateProductList
 * calls that function on a background task. It stores the raw groups in GroupsOnRoute and wraps
 * each one in a full-name GroupForOrderView for Groups. Subclasses set ConfirmCommand.
 */
using System;
using System.Collections.Generic;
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
    internal class ProductFromListViewModel : SelectedProductsViewModel
    {
        /// <summary>
        /// Called off the UI thread. When it is null or returns null, GroupsOnRoute and Groups keep
        /// their previous values.
        /// </summary>
        private readonly Func<List<GroupOnRouteViewModel>> _getProductsFunc;

        public ProductFromListViewModel(ICommand completeActionCommand, Func<List<GroupOnRouteViewModel>> getProductsFunc,
                                        VesselViewModel vesselViewModel, bool isAddingAllProductsAvailable = false, string title = null)
            : base(completeActionCommand, vesselViewModel, isAddingAllProductsAvailable, title)
        {
            _getProductsFunc = getProductsFunc;
        }

        public void UpdateProductList()
        {
            IsLoadingProducts = true;

            Task.Run(() =>
            {
                try
                {
                    var groups = _getProductsFunc?.Invoke();

                    if (groups != null)
                    {
                        GroupsOnRoute = groups;
                        var finalGroups = new List<GroupForOrderView>();

                        foreach (var curGroup in groups)
                        {
                            var newViewModel = new GroupForOrderView(curGroup, null, null, NameDetailsFormat.Full);
                            finalGroups.Add(newViewModel);
                        }

                        Groups = finalGroups;
                    }

                    // Runs even when no groups were returned.
                    UpdateValues();

                    IsLoadingProducts = false;
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LoggingType.Error, "[UpdateProductList]", string.Empty, e);
                    // A failure clears Groups but not GroupsOnRoute, which may already hold the
                    // new groups if the function succeeded.
                    Groups = null;
                    IsLoadingProducts = false;
                }
            });
        }
    }
}
