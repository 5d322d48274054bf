/*
 * Wraps one ordered product for display. On construction it takes flags, scale and name from the
 * catalog product held by the base class, and period and tooltip text from the order entry. All
 * values are computed once in UpdateValues and then only read, so later changes to the underlying
 * models don't show until a new view is created. The group view reads IsPhysical to decide which
 * columns to size.
 */
namespace ZalroVan.UI.Models.Ordering
{
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    /// <summary>
    /// The product in order view model.
    /// </summary>
    public class ProductInOrderView : ProductInfoViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initialize a new instance of the <see cref="ProductInOrderView"/> class.
        /// </summary>
        /// <param name="productInOrder">
        /// The product in order.
        /// </param>
        public ProductInOrderView(ProductInOrderViewModel productInOrder) : base(productInOrder)
        {
            // Must be set before UpdateValues, which reads it for the period, the title fallback
            // and the tooltip.
            this.ProductInOrder = productInOrder;
            this.UpdateValues();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Product in order.
        /// </summary>
        public ProductInOrderViewModel ProductInOrder { get; private set; }

        /// <summary>
        /// Gets Title.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets a value indicating whether product is physical.
        /// </summary>
        public bool IsPhysical { get; private set; }

        /// <summary>
        /// Gets LicensingPeriodString.
        /// </summary>
        public string LicensingPeriodString { get; private set; }

        /// <summary>
        /// Gets Scale.
        /// </summary>
        public int Scale { get; private set; }

        /// <summary>
        /// Gets a value indicating whether IsTransit.
        /// </summary>
        public bool IsTransit { get; private set; }

        /// <summary>
        /// Gets a value indicating whether IsRegional.
        /// </summary>
        public bool IsRegional { get; private set; }

        /// <summary>
        /// Gets a value indicating whether product is port.
        /// </summary>
        public bool IsPort { get; private set; }

        /// <summary>
        /// Gets TooltipString.
        /// </summary>
        public string TooltipString { get; private set; }

        #endregion

        /// <summary>
        /// Gets Code.
        /// </summary>
        public string Code
        {
            // Returns null when there is no order entry; the type view sorts its products by this
            // property.
            get
            {
                return this.ProductInOrder != null ? this.ProductInOrder.ProductCode : null;
            }
        }

        private void UpdateValues()
        {
            if (this.Product != null)
            {
                // A flag that is missing on the product reads as false; the flag is looked up by
                // the enum member's name as text.
                this.IsPhysical =
                    this.Product.IsFlagSet(ProductCatalog.Product.KnownFlags.IsPhysical.ToString())
                        .GetValueOrDefault(false);

                // -1 stands for a product with no scale value.
                this.Scale = this.Product.Scale.HasValue ? (int)this.Product.Scale.Value : -1;

                this.IsPort =
                    this.Product.IsFlagSet(ProductCatalog.Product.KnownFlags.IsPort.ToString())
                        .GetValueOrDefault();
                this.IsRegional =
                    this.Product.IsFlagSet(ProductCatalog.Product.KnownFlags.IsRegional.ToString())
                        .GetValueOrDefault();
                this.IsTransit =
                    this.Product.IsFlagSet(ProductCatalog.Product.KnownFlags.IsTransit.ToString())
                        .GetValueOrDefault();
                this.Title = this.Product.Name;
            }

            // Example: OrderingPeriodInMonth 0 gives "One-Off", and 12 gives "12 months".
            if (this.ProductInOrder != null)
            {
                this.LicensingPeriodString = this.ProductInOrder.OrderingPeriodInMonth == 0
                                           ? "One-Off"
                                           : string.Format(
                                               "{0} months",
                                               this.ProductInOrder.OrderingPeriodInMonth);

                // The title fallback applies only when there is an order entry; with neither a
                // product name nor an order entry, Title stays null.
                if (string.IsNullOrEmpty(this.Title))
                {
                    this.Title = "<unknown>";
                }

                // Called only here, inside the null check, because GetTooltip reads ProductInOrder
                // before checking it.
                this.TooltipString = this.GetTooltip();
            }
        }

        /// <summary>
        /// Builds lines separated by "\r\n": always the code, then the title if it isn't blank,
        /// then either the license period or, for a one-off physical product, the quantity, and
        /// finally an approval note. Example: code "X1", title "Maps" and period 12 give "Name:
        /// X1", "Title: Maps" and "License period: 12 months".
        /// </summary>
        private string GetTooltip()
        {
            string tooltipString = "Name: " + this.ProductInOrder.ProductCode;
            if (!string.IsNullOrWhiteSpace(this.Title))
            {
                tooltipString += "\r\n" + "Title: " + this.Title;
            }

            // A non-zero period takes priority, so a physical product with a period shows the
            // period and no quantity.
            if (this.ProductInOrder.OrderingPeriodInMonth != 0)
            {
                tooltipString += string.Format("\r\nLicense period: {0} months", this.ProductInOrder.OrderingPeriodInMonth);
            }
            else if (this.IsPhysical)
            {
                tooltipString += "\r\n" + "Quantity: " + this.ProductInOrder.OrderingQuantity;
            }

            if (this.ProductInOrder != null && this.ProductInOrder.HistoryOfChange != null)
            {
                ItemChangingTypeEnum compareResult = this.ProductInOrder.HistoryOfChange.GetItemChangingType();
                if (compareResult != ItemChangingTypeEnum.None)
                {
                    // The enum name is lowercased, so Excluded becomes "Product was excluded
                    // during approval".
                    tooltipString += "\r\n" + "Product was " + compareResult.ToString().ToLower() + " during approval";
                }
            }
            return tooltipString;
        }
    }
}
