/*
 * Builds the display model for one product type on a route. It wraps each source product in a
 * ProductSelectedForRouteModel, sorts them by product code and exposes them as Products and as the
 * base ProductsList. The PAYS flag received from the group is passed on unchanged to each product.
 */
namespace ZalroVan.UI.Models.Ordering
{
    using System.ComponentModel;
    using System.Linq;

    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    using ZalroVan.UI.Helpers;

    /// <summary>
    /// The type on route view model.
    /// </summary>
    public class TypeOnRouteView : TypeInfoView
    {
        #region Fields
        private readonly TypeOnRouteViewModel _typeOnRoute;

        private readonly bool _isShowPaysInfo;
        #endregion

        #region Constructors and Destructors

        public TypeOnRouteView(TypeOnRouteViewModel typeOnRoute, bool isShowPaysInfo)
            : base(typeOnRoute)
        {
            this._typeOnRoute = typeOnRoute;
            this._isShowPaysInfo = isShowPaysInfo;

            this.EstablishProducts();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Products.
        /// </summary>
        public BindingList<ProductSelectedForRouteModel> Products { get; private set; }

        #endregion

        /// <summary>
        /// Create all required products.
        /// </summary>
        private void EstablishProducts()
        {
            // With no source products, Products and ProductsList stay unset, and the route group
            // view checks for that before measuring.
            if (this._typeOnRoute.ProductsOnRoute == null)
            {
                return;
            }

            var sortableBindingList = new SortableBindingList<ProductSelectedForRouteModel>();
            foreach (var productOnRoute in this._typeOnRoute.ProductsOnRoute)
            {
                sortableBindingList.Add(new ProductSelectedForRouteModel(productOnRoute, this._isShowPaysInfo));
            }

            // Asks the list to order itself by the Code property, ascending.
            sortableBindingList.SetSorting("Code", ListSortDirection.Ascending);

            this.Products = sortableBindingList;

            // ProductsList is a separate list built from the products at this point.
            this.ProductsList = sortableBindingList.Cast<ProductInfoViewModel>().ToList();
        }
    }
}
