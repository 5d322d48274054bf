/*
 * Wraps one product on a route and works out its status text and PAYS availability text once, in
 * the constructor; the route group view later measures both to size its columns. When PAYS
 * information is off, only the status from expiry or portfolio membership is set. When it is on,
 * PAYS products get "PAYS" and other products fall back to that same status.
 */
namespace ZalroVan.UI.Models.Ordering
{
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    using ZalroVan.UI.Layers;

    /// <summary>
    /// The product selected for route model.
    /// </summary>
    public class ProductSelectedForRouteModel : ProductInfoViewModel
    {
        #region Fields

        private readonly bool _isShowPaysInfo;
        #endregion

        #region Constructors and Destructors

        public ProductSelectedForRouteModel(ProductOnRouteViewModel productOnRoute, bool isShowPaysInfo) : base(productOnRoute)
        {
            this._isShowPaysInfo = isShowPaysInfo;
            // With PAYS information off, AvailableForPaysString stays null.
            if (!this._isShowPaysInfo)
            {
                this.UpdateStatus();
                return;
            }

            bool? isPaysProduct = null;
            if (this.Product != null)
            {
                isPaysProduct = BasicProductCatalogFilter.IsPaysProduct(this.Product);
            }

            // If the product is missing or can't be classified, the availability text is empty and
            // Status is left unset.
            if (!isPaysProduct.HasValue)
            {
                this.AvailableForPaysString = string.Empty;
                return;
            }

            if (isPaysProduct.Value)
            {
                this.AvailableForPaysString = "Yes";
                this.Status = "PAYS";
            }
            else
            {
                this.AvailableForPaysString = "No";
                this.UpdateStatus();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Code.
        /// </summary>
        public string Code
        {
            get
            {
                return this.ProductInformation.ProductCode;
            }
        }

        /// <summary>
        /// Gets Status.
        /// </summary>
        public string Status { get; private set; }

        public string AvailableForPaysString { get; private set; }

        #endregion

        /// <summary>
        /// The update status.
        /// </summary>
        private void UpdateStatus()
        {
            var productOnRoute = this.ProductInformation as ProductOnRouteViewModel;
            if (productOnRoute == null)
            {
                return;
            }

            var expiry = productOnRoute.Expiry;
            if (!expiry.HasValue)
            {
                // With no expiry, the status depends only on portfolio membership.
                this.Status = productOnRoute.IsInPortfolio ? "In Portfolio" : "Not In Portfolio";
                return;
            }

            // An expiry of DateTime.MaxValue is shown as "PAYS" only while PAYS information is
            // shown; otherwise it falls through to the expiry text.
            if (expiry.Value == System.DateTime.MaxValue && this._isShowPaysInfo)
            {
                this.Status = "PAYS";
                return;
            }

            // The date is formatted as a two-digit day, abbreviated month and four-digit year,
            // then uppercased, so the month abbreviation appears in capitals after "Exp. ".
            this.Status = "Exp. " + expiry.Value.ToString("dd-MMM-yyyy").ToUpper();
        }
    }
}
