/*
 * Builds the product table for editing an existing order. The order's products are quoted again
 * through UserConfigurationManager, and the quantity and licensing period stored in the order are
 * written back onto the new quotes. The constructor wraps the order's routes for the inherited
 * Routes property. Initialize then fills Products and Currency from GetProductsInfo and reports
 * success only when a product list comes back. When the order has no item or group data, the first
 * route's product categories are used instead, without a quotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.UI.Models;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;



namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// Подмодель, отвечающая за работу с исправляемым заказом
    /// </summary>
    internal class EditOrderModel : OrderSubModel
    {
        private OrderInformationFullViewModel _orderInfo;
        /// <summary>
        /// Routes stays null when the order or its route list is null; otherwise each route is
        /// wrapped in a RouteFullInfoModel.
        /// </summary>
        public EditOrderModel(OrderInformationFullViewModel orderInfo)
        {
            _orderInfo = orderInfo;
            Routes = _orderInfo != null && _orderInfo.Routes != null ? _orderInfo.Routes.Select(r => (IRoute)new RouteFullInfoModel(r)).ToList() : null;
        }
        /// <summary>
        /// Редактируемый заказ
        /// </summary>
        public OrderInformationFullViewModel EditingOrder => _orderInfo;
        /// <summary>
        /// Выполнение инициализации
        /// </summary>
        public override InitializationResult Initialize()
        {
            string currency;
            Products = GetProductsInfo(out currency);
            Currency = currency;
            return new InitializationResult(Products != null, string.Empty);
        }
        #region Методы
        /// <summary>
        /// Получение информации о продуктах
        /// </summary>
        /// <param name="currency">Валюта стоимостной информации</param>
        private List<GroupOnRouteViewModel> GetProductsInfo(out string currency)
        {
            try
            {
                // Set before any return, so currency stays empty for a null order and for the
                // fallback branch.
                currency = string.Empty;
                if (_orderInfo == null)
                    return null;
                
                if(_orderInfo.Items == null || _orderInfo.GroupsInOrder == null)
                {
                    // Only Routes[0] is used here. Null comes back when there are no routes or
                    // that route has no categories, and Initialize then fails.
                    return _orderInfo.Routes != null && _orderInfo.Routes.Count > 0 && _orderInfo.Routes[0].ProductCategories != null ?
                            _orderInfo.Routes[0].ProductCategories.Select(x => new GroupOnRouteViewModel(x)).ToList() : null;
                }
                   

                // Информация загруженная из заказа
                List<ProductKeyViewModel> productsInOrder = new List<ProductKeyViewModel>();

                // Flattens the group, type and product tree into keys, skipping null groups and
                // types, so the server is asked for current prices of exactly the ordered
                // products.
                foreach (var group in _orderInfo.Items)
                {
                    if (group == null || group.Types == null)
                        continue;

                    foreach (var type in group.Types)
                    {
                        if (type == null || type.Products == null)
                            continue;

                        productsInOrder.AddRange(type.Products.Select(x => new ProductKeyViewModel { ProductCode = x.ProductCode, Edition = x.EditionDate, ProductTypeCode = x.TypeCode, ProductGroupCode = x.GroupCode }));
                    }
                }

                // Получение текущей информации с сервера
                List<GroupOnRouteViewModel> productInfos = UserConfigurationManager.Instance.GetQuotationForProducts(_orderInfo.VesselId.GetValueOrDefault(), productsInOrder, "EditingOrder", out currency);
                
                // Восстановление количества и периодов
                foreach (var group in productInfos)
                {
                    if (group == null || group.TypesInfo == null)
                        continue;

                    foreach (var type in group.TypesInfo)
                    {
                        if (type == null || type.ProductsOnRoute == null)
                            continue;

                        foreach (var product in type.ProductsOnRoute)
                        {
                            if (product == null)
                                continue;

                            // Each quoted product here came from the order, so none is flagged as
                            // additional.
                            product.IsAdditional = false;

                            // Matched by key within GroupsInOrder through its TypesInOrder and
                            // ProductsInOrder members. A quote with no match keeps the values the
                            // server returned.
                            var productInOrder = ProductInformationHelper<ProductInOrderViewModel>.FindProductInCollection(_orderInfo.GroupsInOrder, "TypesInOrder", "ProductsInOrder", product.Key);
                           
                            if (productInOrder != null)
                            {
                                product.InvalidateLicensingPeriod(productInOrder.OrderingPeriodInMonth, false);
                                product.InvalidateQuantity(productInOrder.OrderingQuantity);
                            }
                        }
                    }
                }

                return productInfos;
            }
            catch (Exception)
            {
                // Any exception, including one from the server call, ends with an empty currency
                // and null products, so Initialize reports failure rather than throwing.
                currency = string.Empty;
                return null;
            }
        }
        #endregion
    }
}
