/*
 * Holds per-route state for a product: flags, expiry, prices keyed by period, and the route ids it
 * appears on. Quantity and licensing period stay null until the Invalidate methods set them.
 */
namespace ZalroVan.PortalService {
    public class ProductOnRoute : ProductInformation {
        
        private System.Collections.Generic.List<int> _routeIds = new System.Collections.Generic.List<int>();
        
        public ProductOnRoute(string code, System.Nullable<System.DateTime> edition) : 
                base(code, edition) {
        }
        
        public ProductOnRoute(ProductInformation productInfo) : 
                base(productInfo) {
        }
        
        public bool Excluded {
            get;
            set;
        }
        
        public bool IsAdditional {
            get;
            set;
        }
        
        public bool Licensed {
            get;
            set;
        }
        
        public bool IsInPortfolio {
            get;
            set;
        }
        
        public bool Expiring {
            get;
            set;
        }
        
        public System.Nullable<System.DateTime> Expiry {
            get;
            set;
        }
        
        /// <summary>
        /// Must be set before InvalidateLicensingPeriod runs with isPhysical false, since that
        /// method reads it.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, double> Price {
            get;
            set;
        }
        
        public System.Nullable<int> Quantity {
            get;
            private set;
        }
        
        public System.Nullable<int> LicensingPeriod {
            get;
            private set;
        }
        
        /// <summary>
        /// Returns the held list itself, so callers edit route ids in place.
        /// </summary>
        public System.Collections.Generic.List<int> RoutesId {
            get {
                return _routeIds;
            }
        }
        
        public void InvalidateQuantity(int quantity) {
            Quantity = quantity;
        }
        
        /// <summary>
        /// Physical gives 0; otherwise 3 needs a request of 3 with a positive 3 price, 6 takes any
        /// request up to 6 with a positive 6 price, else 12. For example, period 3 with Price {6:
        /// 10.0} gives 6, and period 9 gives 12.
        /// </summary>
        public void InvalidateLicensingPeriod(int period, bool isPhysical = false) {
            if (isPhysical) {
                LicensingPeriod = 0;
            } else if (3 == period && Price.ContainsKey(period) && 0 < Price[period]) {
                LicensingPeriod = 3;
            } else if (6 >= period && Price.ContainsKey(6) && 0 < Price[6]) {
                LicensingPeriod = 6;
            } else {
                LicensingPeriod = 12;
            }
        }
    }
}
