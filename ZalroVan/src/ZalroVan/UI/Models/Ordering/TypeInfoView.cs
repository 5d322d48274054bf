/*
 * Represents a product type with its display flags and products, and resolves a catalog key to one
 * of those products, preferring an exact key match over one that ignores the edition date.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.UI.Models.Ordering
{
    public class TypeInfoView : INotifyPropertyChanged
    {
        /// <summary>
        /// Derived types must also assign ProductsList, which FindProduct reads without a null
        /// check.
        /// </summary>
        protected TypeInfoView(TypeInfoViewModel typeInfo)
        {
            TypeInfo = typeInfo;
            IsExpanded = true;
        }

        public TypeInfoViewModel TypeInfo { get; private set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public bool IsInSelection { get; set; }

        public List<ProductInfoViewModel> ProductsList { get; protected set; }

        /// <summary>
        /// S'il est trouvé, retourne le produit dans la liste des produits disponibles.
        /// </summary>
        /// <param name="productKey">Clé du produit recherché.</param>
        public object FindProduct(ProductCatalog.Product.Key productKey)
        {
            // Type codes match case-insensitively, and a key of another type yields null.
            if (String.Compare(TypeInfo.TypeCode, productKey.ProductTypeCode, StringComparison.OrdinalIgnoreCase) != 0)
                return null;

            // Products without a key are skipped, and the first exact match in list order wins.
            var exactVersionProduct = ProductsList.FirstOrDefault(p =>
                (ProductCatalog.Product.Key)null != p.ProductKey && p.ProductKey == productKey);
            if (null == exactVersionProduct)
                exactVersionProduct = ProductsList.FirstOrDefault(p => productKey.EqualsWithoutEditionDate(p.ProductKey));
            return exactVersionProduct;
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {            
            // Copying the handler keeps an unsubscribe after the null check from causing a null
            // call.
            var eventHandler = PropertyChanged;
            if (null != eventHandler)
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
