/*
 * Extends a type with route-aware product copies. The base copy links the shared products to this
 * type, and each product is then wrapped in a ProductOnRouteViewModel held in ProductsOnRoute.
 */
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;


namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class TypeOnRouteViewModel : TypeInfoViewModel
    {
        #region Constructors

        public TypeOnRouteViewModel(string code) : base(code)
        {
        }

        public TypeOnRouteViewModel(TypeInfoViewModel typeInfo) : base(typeInfo)
        {
            EstablishProducts();
        }

        #endregion

        #region Properties 
        
        public List<ProductOnRouteViewModel> ProductsOnRoute
        {
            get => _productsOnRoute;
            set
            {
                // Only a null Products is filled from value, so after the copy constructor
                // Products keeps the original objects. The wrappers copy their Parent link and so
                // also point to this type.
                if (Products == null && value != null)
                {
                    Products = value.Cast<ProductInformationViewModel>().ToArray();
                }
                _productsOnRoute = value;
            }
        }

        private void EstablishProducts()
        {
            if (Products == null)
            {
                return;
            }

            var productsOnRoute = new List<ProductOnRouteViewModel>();
            foreach (var productInfo in Products)
            {
                var productOnRoute = new ProductOnRouteViewModel(productInfo);
                productsOnRoute.Add(productOnRoute);
            }

            ProductsOnRoute = productsOnRoute;

        }

        private List<ProductOnRouteViewModel> _productsOnRoute;

        #endregion
    }
}
