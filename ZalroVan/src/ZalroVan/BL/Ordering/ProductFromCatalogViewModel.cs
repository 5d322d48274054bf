/*
 * Prices the products picked from the catalog list. Confirm sends SelectedProducts to
 * SelectedProductsModel for a quotation on a background task. Back on the UI thread it stores the
 * quoted groups in GroupsOnRoute and passes them to the callback given to the constructor. It then
 * removes the confirmed items from Groups and clears the selection.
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
    internal class ProductFromCatalogViewModel : ProductFromListViewModel
    {
        /// <summary>
        /// Receives the quoted groups, SelectedLicensePeriod, PhysicalProductsQuantityDefValue and
        /// the currency, in that order. When it is null, the quote is stored but Groups and the
        /// selection are left as they are.
        /// </summary>
        private readonly Action<List<GroupOnRouteViewModel>, int, int, string> _postConfirmAction;

        public ProductFromCatalogViewModel(ICommand completeActionCommand, Action<List<GroupOnRouteViewModel>, int, int, string> postConfirmAction,
                                           Func<List<GroupOnRouteViewModel>> getProductsFunc, VesselViewModel vesselViewModel)
            : base(completeActionCommand, getProductsFunc, vesselViewModel)
        {
            ConfirmCommand = new DelegateCommand(Confirm);
            _postConfirmAction = postConfirmAction;
        }

        private void Confirm(object parameter)
        {
            IsLoadingProducts = true;

            Task.Run(() =>
            {
                try
                {
                    if (SelectedProducts == null)
                        return;

                    string currency;

                    // Cast throws if any selected item is not a ProductForOrderViewModel, and the
                    // catch below then logs the error and sets Groups to null.
                    var selProds = SelectedProducts?.Cast<ProductForOrderViewModel>().ToList();
                    // A vessel with no Id is quoted as 0. ProductInformation that is not a
                    // ProductOnRouteViewModel is passed as a null entry.
                    var result
                        = SelectedProductsModel.GetQuotationForProducts(_vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault(),
                                                                        selProds?.Select(x => x.ProductInformation as ProductOnRouteViewModel),
                                                                        "ProductsFromCatalog",
                                                                        out currency);

                    Currency = currency;

                    // BeginInvoke only queues this work, so the finally below may clear
                    // IsLoadingProducts before GroupsOnRoute is set.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        GroupsOnRoute = result;

                        if (_postConfirmAction != null)
                        {
                            _postConfirmAction.Invoke(GroupsOnRoute, SelectedLicensePeriod, PhysicalProductsQuantityDefValue, Currency);

                            //Cleaning
                            GroupForOrderViewsContainerHelper.RemoveProductViewModels(Groups, selProds);
                            SelectedProducts = null;
                        }
                    }));
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LoggingType.Error, "[Confirm]", string.Empty, e);
                    Groups = null;
                }
                finally
                {
                    IsLoadingProducts = false;
                }
            });
        }
    }
}
