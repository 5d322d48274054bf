using System;
using System.Collections.Generic;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The product on route view model.
    /// </summary>
    public class ProductOnRouteViewModel : ProductInformationViewModel
    {
        /// <summary>
        /// Builds a product from its code and edition only, with no attributes.
        /// </summary>
        public ProductOnRouteViewModel(string code, DateTime? edition) : base(code, edition)
        {
        }

        public ProductOnRouteViewModel(ProductInformationViewModel productInfo) : base(productInfo)
        {
            
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether product is excluded.
        /// </summary>
        /// <returns> The <see cref="bool"/>. </returns>
        public bool Excluded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is an additional product.
        /// </summary>
        /// <returns> The <see cref="bool"/>. </returns>
        public bool IsAdditional { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether product is licensed.
        /// </summary>
        /// <returns> The <see cref="bool"/>. </returns>
        public bool Licensed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether product is in portfolio.
        /// </summary>
        /// <returns> The <see cref="bool"/>. </returns>
        public bool IsInPortfolio { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether product is expiring.
        /// </summary>
        /// <returns> The <see cref="bool"/>. </returns>
        public bool Expiring { get; set; }

        /// <summary>
        /// Gets or sets the expiry.
        /// </summary>
        public DateTime? Expiry { get; set; }

        /// <summary>
        /// Gets or sets the price with expects <see cref="Quantity"/> and <see cref="LicensingPeriod"/>
        /// </summary>
        public Dictionary<int, double> Price { get; set; }


        /// <summary>
        /// The quantity.
        /// </summary>
        public int? Quantity { get; private set; }

        /// <summary>
        /// Gets the licensing period.
        /// </summary>
        public int? LicensingPeriod { get; private set; }

        /// <summary>
        /// The routs id.
        /// </summary>
        private List<int> _routeIds = new List<int>();

        /// <summary>
        /// Gets the routes id.
        /// </summary>
        public List<int> RoutesId => _routeIds;

        #endregion

        #region Methods

        /// <summary>
        /// Invalidate a quantity property.
        /// </summary>
        /// <param name="quantity">
        /// The quantity.
        /// </param>
        public void InvalidateQuantity(int quantity)
        {
            // Stores the quantity as given, with no range check.
            Quantity = quantity;
        }


        /// <summary>
        /// Invalidate a licensingPeriod property.
        /// </summary>
        /// <param name="period">
        /// The period.
        /// </param>
        /// <param name="isPhysical">
        /// Whether the product is physical.
        /// </param>
        public void InvalidateLicensingPeriod(int period, bool isPhysical = false)
        {
            // Picks the licensing period, in months, that a price actually exists for, falling
            // back to 12.
            int newPeriod;

            // Physical products always get period 0, without reading Price.
            if (isPhysical)
            {
                newPeriod = 0;
            }
            else if (Price.ContainsKey(0))
            {
                newPeriod = 0;
            }
            else if (period == 3 && Price.ContainsKey(period) && Price[period] > 0)
            {
                newPeriod = 3;
            }
            else if (period <= 6 && Price.ContainsKey(6) && Price[6] > 0)
            {
                newPeriod = 6;
            }
            else
            {
                // 12 is chosen even when Price has no 12 key.
                newPeriod = 12;
            }

            LicensingPeriod = newPeriod;
        }


        #endregion
    }
}
