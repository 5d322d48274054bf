/*
 * The copy constructor runs the base copy, which shares the source's Products array and points
 * each product's Parent at this object. It then wraps every product in a ProductOnRoute kept in
 * ProductsOnRoute.
 */
namespace ZalroVan.PortalService
{
    using System.Collections.Generic;
    using System.Linq;

    public class TypeOnRoute : TypeInfo
    {
        private List<ProductOnRoute> _productsOnRoute;
        /// <summary>
        /// With this constructor ProductsOnRoute stays null until it is assigned.
        /// </summary>
        public TypeOnRoute(string code) : base(code)
        {
        }

        public TypeOnRoute(TypeInfo typeInfo) : base(typeInfo)
        {
            EstablishProducts();
        }

        public List<ProductOnRoute> ProductsOnRoute
        {
            get { return _productsOnRoute; }
            set
            {
                // Products is taken from the list only while still null. After EstablishProducts,
                // Products keeps the original objects and ProductsOnRoute holds the ones built
                // from them.
                if (Products == null && value != null)
                {
                    Products = value.Cast<ProductInformation>().ToArray();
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

            var result = new List<ProductOnRoute>();
            foreach (ProductInformation product in Products)
            {
                var productOnRoute = new ProductOnRoute(product);
                result.Add(productOnRoute);
            }
            ProductsOnRoute = result;
        }
    }
}
