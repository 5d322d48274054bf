/*
 * Finds a product by key inside a two-level object graph read through reflection. Each element of
 * the outer collection exposes a property holding a collection; each item of that collection
 * exposes a property holding products of type T. The first product whose Key matches is returned.
 * Missing properties, null values and non-enumerable values are skipped. No match, or any
 * exception, yields null.
 */
using System;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Auxiliary
{
    internal class ProductInformationHelper<T>
        where T : ProductInformationViewModel
    {
        public static T FindProductInCollection(IEnumerable<object> collection, string typeCollectionPropertyName, string productCollectionPropertyName, ProductKeyViewModel key)
        {
            try
            {
                if (collection == null)
                {
                    return null;
                }

                foreach (var type in collection)
                {
                    var typeCollection = GetCollectionForSearch(type, typeCollectionPropertyName);
                    if (typeCollection == null)
                    {
                        continue;
                    }
                    foreach (var product in typeCollection)
                    {
                        var productCollection = GetCollectionForSearch(product, productCollectionPropertyName);
                        if (productCollection == null)
                        {
                            continue;
                        }
                        // The cast succeeds only if the runtime collection implements
                        // IEnumerable<T>, for example through covariance when it holds a type
                        // derived from T. Otherwise the whole level is skipped.
                        var productList = productCollection as IEnumerable<T>;
                        if (productList == null)
                        {
                            continue;
                        }
                        foreach (var existingProduct in productList)
                        {
                            if (existingProduct.Key.Equal(key))
                            {
                                return existingProduct;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                // Failures inside reflection or the key comparison are swallowed, so callers
                // cannot tell an error from "not found".
                return null;
            }
        }

        private static IEnumerable<object> GetCollectionForSearch(object element, string propertyName)
        {
            if (element == null)
            {
                return null;
            }
            var propertyInfo = element.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                return null;
            }
            var collectionValue = propertyInfo.GetValue(element);
            if (collectionValue == null)
            {
                return null;
            }
            // The cast relies on reference-type covariance, so a collection of value types, or a
            // non-enumerable property, comes back as null.
            return collectionValue as IEnumerable<object>;
        }
    }
}
