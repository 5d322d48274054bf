/*
 * Quotes renewal prices for every product in the loaded list, not just a selection. Confirm
 * flattens all products from GroupsOnRoute and asks SelectedProductsModel for a quotation on a
 * background task. On the UI thread it then replaces GroupsOnRoute with the quoted groups and
 * completes the action.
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

namespace ZalroVan.BL.Ordering
{
    internal class ProductsFromRenewableViewModel : ProductFromListViewModel
    {
        public ProductsFromRenewableViewModel(ICommand completeActionCommand, Func<List<GroupOnRouteViewModel>> getProductsFunc,
                                              VesselViewModel vesselViewModel, string title)
            : base(completeActionCommand, getProductsFunc, vesselViewModel, true, title)
        {
            ConfirmCommand = new DelegateCommand(Confirm);
        }

        private void Confirm(object parameter)
        {
            IsLoadingProducts = true;

            Task.Run(() =>
            {
                try
                {
                    var productsToUpgrade = new List<ProductOnRouteViewModel>();

                    // Null groups, null TypesInfo and null product lists are skipped. With no
                    // GroupsOnRoute, an empty list is sent for quotation.
                    if (GroupsOnRoute != null)
                    {
                        foreach (var curGroup in GroupsOnRoute)
                        {
                            if (curGroup?.TypesInfo == null)
                                continue;

                            foreach (var curType in curGroup.TypesInfo)
                            {
                                if (curType?.ProductsOnRoute == null)
                                    continue;

                                productsToUpgrade.AddRange(curType.ProductsOnRoute);
                            }
                        }
                    }

                    string currency;
                    // A vessel with no Id is quoted as 0.
                    var result
                        = SelectedProductsModel.GetQuotationForProducts(_vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault(),
                                                                        productsToUpgrade,
                                                                        "RenewableProducts",
                                                                        out currency);

                    Currency = currency;

                    // The loading flag is cleared here, after the quote is stored, so the view
                    // stays busy until the action completes.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GroupsOnRoute = result;
                        IsLoadingProducts = false;
                        CompleteActionExecute(true);
                    }));
                }
                catch (Exception e)
                {
                    // On failure the action is not completed. Groups is cleared and loading ends.
                    Logger.Log(Logger.LoggingType.Error, "[Confirm]", string.Empty, e);
                    Groups = null;
                    IsLoadingProducts = false;
                }
            });
        }
    }
}
