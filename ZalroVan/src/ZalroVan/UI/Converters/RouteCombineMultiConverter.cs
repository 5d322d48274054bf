/*
 * Merges the values of a multi-binding into one list of route collections, in the same order as
 * the values. A value that is already a BindingList<RouteViewModel> is added as the same instance.
 * Any other enumerable is copied into a new BindingList that keeps only the route items it
 * recognises. A new result list is built on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.BL.Routes;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Converters
{
    internal class RouteCombineMultiConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var resultRoutesCollection = new List<BindingList<RouteViewModel>>();
            if (values == null || values.Length < 1)
                return resultRoutesCollection;

            foreach (var value in values)
            {
                // This check must come first, because a BindingList is also an IEnumerable and
                // would otherwise be copied instead of passed through.
                var routesCollection = value as BindingList<RouteViewModel>;
                if (routesCollection != null)
                    resultRoutesCollection.Add(routesCollection);

                else
                {
                    var routesInfoCollection = value as IEnumerable;
                    // Null and non-enumerable values, such as an unset binding value, are skipped.
                    if (routesInfoCollection == null)
                        continue;

                    var innerCollection = new BindingList<RouteViewModel>();
                    foreach (var val in routesInfoCollection)
                    {
                        var addingRoute = val as RouteFullInfoViewModel;
                        if (addingRoute != null)
                        {
                            // Full route info items are wrapped into new route view models that
                            // start visible and highlighted. Existing RouteViewModel items are
                            // reused as they are, and any other items are dropped.
                            var routeModel = new RouteModel(new RouteFullInfoModel(addingRoute));
                            innerCollection.Add(new RouteViewModel(routeModel) { IsRouteVisible = true, IsHighlighted = true });
                        }
                        else
                        {
                            var addingRouteViewModel = val as RouteViewModel;
                            if (addingRouteViewModel != null)
                                innerCollection.Add(addingRouteViewModel);
                        }
                    }
                    // A copied collection left empty is omitted, while an empty BindingList passed
                    // in directly is still added.
                    if (0 < innerCollection.Count)
                        resultRoutesCollection.Add(innerCollection);
                }
            }

            return resultRoutesCollection;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
