/*
 * Loads the orderable product groups for a map rectangle on a background task and hands the last
 * loaded set over when the user confirms. The lookup delegate given to the constructor returns
 * groups plus a currency. GetProductsByLocationRect keeps the raw groups in _groups, wraps each
 * one in a GroupForOrderView for display, and sets IsLoadingProducts around the work. Confirm
 * copies _groups into GroupsOnRoute and completes the action.
 */
using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;

namespace ZalroVan.BL.Ordering
{
    class ProductForRectangleViewModel : SelectedProductsViewModel
    {
        /// <summary>
        /// Returns the groups found for a rectangle together with a currency string; when this
        /// delegate is null, nothing is loaded.
        /// </summary>
        private readonly Func<LocationRect, GroupInfoViewModel[], Tuple<List<GroupOnRouteViewModel>, string>> _getProductsByRectangle;
        private List<GroupOnRouteViewModel> _groups;
        public ProductForRectangleViewModel(ICommand completeActionCommand, VesselViewModel vesselViewModel, Func<LocationRect, GroupInfoViewModel[], Tuple<List<GroupOnRouteViewModel>, string>> getProductsByRectangle) : base(completeActionCommand, vesselViewModel, true)
        {
            ConfirmCommand = new DelegateCommand(Confirm);
            _getProductsByRectangle = getProductsByRectangle;
        }

        public void GetProductsByLocationRect(LocationRect locationRect, GroupInfoViewModel[] info)
        {
            IsLoadingProducts = true;
            Task.Run(() =>
            {
                try
                {
                    List<GroupOnRouteViewModel> groupsOnRoute = null;
                    var groups = _getProductsByRectangle?.Invoke(locationRect, info);
                    if (groups != null)
                    {
                        // Groups rejected by IsResultValid are dropped, but the currency from the
                        // same result is still applied.
                        groupsOnRoute = IsResultValid(groups.Item1) ? groups.Item1 : null;
                        Currency = groups.Item2;
                    }


                    if (groupsOnRoute != null)
                    {
                        _groups = groupsOnRoute;
                        var groupsForOrder = new List<GroupForOrderView>();
                        foreach (var productCatAvailable in groupsOnRoute)
                        {
                            var group = new GroupForOrderView(productCatAvailable, null, null, NameDetailsFormat.Full);
                            groupsForOrder.Add(group);
                        }
                        Groups = groupsForOrder;

                    }
                    UpdateValues();
                    IsLoadingProducts = false;

                }
                catch (Exception ex)
                {
                    // On an error the displayed Groups are cleared but _groups keeps its earlier
                    // value, so a later Confirm hands over the previous result.
                    Logger.Log(Logger.LoggingType.Error, "[GetProductsByLocationRect]", string.Empty, ex);
                    Groups = null;
                    IsLoadingProducts = false;
                }
            });
        }

        private void Confirm(object parameter)
        {
            GroupsOnRoute = _groups;
            CompleteActionExecute(true);
        }
    }
}
