/*
 * Wraps one product on a route for the ordering grid. It reads catalog flags once at construction,
 * derives an order status, display strings and a price from the wrapped route data, and writes
 * quantity, licensing period and exclusion back to that data. Setters raise change notifications
 * for each dependent property, and the containing type view recounts when Status or Quantity
 * changes. ProductStatusEx bundles the status with the manually-added flag so that one bound value
 * carries both.
 */
using System;
using System.Collections.Generic;
using ProductCatalog;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models.Ordering
{
    /// <summary>
    /// Pairs Status with IsAdditional so a single bound value carries both.
    /// </summary>
    public class ProductStatusEx
    {
        public ProductForOrderViewModel.ProductStatus ProductStatus { get; set; }
        public bool IsAdditional { get; set; }
    }

    public class ProductForOrderViewModel : ProductInfoViewModel
    {
        private readonly ProductOnRouteViewModel _productOnRoute;
        /// <summary>
        /// Set once in UpdateValues; it chooses quantity pricing or licence pricing and the wording
        /// of the status text.
        /// </summary>
        private bool _isPhysical;
        
        public ProductForOrderViewModel(ProductOnRouteViewModel productOnRoute)
            : base(productOnRoute)
        {
            _productOnRoute = productOnRoute;
            UpdateValues();
        }

        public string Title { get; set; }

        public int Scale { get; set; }

        public bool IsTransit { get; set; }

        public bool IsRegional { get; set; }

        public bool IsPort { get; set; }

        public bool CanBeOrdered { get; private set; }

        public bool IsAdditional => _productOnRoute.IsAdditional;

        public List<int> RouteIds => _productOnRoute.RoutesId;

        public string Code => _productOnRoute.ProductCode;

        public bool IsExpiring => _productOnRoute.Expiring;

        public bool IsPhysical => _isPhysical;

        /// <summary>
        /// An unset quantity reads as 1, and the price calculation then uses that 1.
        /// </summary>
        public int Quantity
        {
            get
            {
                if (!_productOnRoute.Quantity.HasValue)
                {
                    return 1;
                }

                return _productOnRoute.Quantity.Value;
            }
            set
            {
                // Compares with the stored value, not the defaulted 1, so setting 1 on an unset
                // quantity still writes it.
                if (_productOnRoute.Quantity.HasValue && _productOnRoute.Quantity.Value == value)
                {
                    return;
                }
                _productOnRoute.InvalidateQuantity(value);
                RaisePropertyChanged("Quantity");
            }
        }

        /// <summary>
        /// Physical products use the entry keyed 12 times Quantity, so an entry of 10 with quantity
        /// 3 gives 30. Otherwise, or when that entry is missing, the entry for the current
        /// licensing period is returned, and null when none matches.
        /// </summary>
        public double? Price
        {
            get
            {
                if (_productOnRoute.Price != null)
                {
                    if (_isPhysical && _productOnRoute.Price.ContainsKey(12))
                    {
                        return Quantity * _productOnRoute.Price[12];
                    }
                    //It's an electronic product
                    if (_productOnRoute.Price.ContainsKey(LicensingPeriodInMonths))
                    {
                        return _productOnRoute.Price[LicensingPeriodInMonths];
                    }
                }
                return null;
            }
        }

        public ProductStatusEx StatusInformation
        {
            get
            {
                var statusPack = new ProductStatusEx
                {
                    IsAdditional = IsAdditional,
                    ProductStatus = Status
                };
                return statusPack;
            }
        }

        /// <summary>
        /// Priority order: excluded, then expiring, then licensed, else unlicensed.
        /// </summary>
        public ProductStatus Status
        {
            get
            {
                if (_productOnRoute.Excluded)
                {
                    return ProductStatus.ExcludedFromOrder;
                }

                if (_productOnRoute.Expiring)
                {
                    return ProductStatus.Expiring;
                }

                if (_productOnRoute.Licensed)
                {
                    return ProductStatus.Licensed;
                }

                return ProductStatus.Unlicensed;
            }
            set
            {
                // Only Unlicensed (clears the exclusion) and ExcludedFromOrder (sets it) are acted
                // on; other values are ignored. After clearing, Status may read Expiring or
                // Licensed, depending on the route flags.
                switch (value)
                {
                    case ProductStatus.Unlicensed:
                        {
                            if (_productOnRoute.Excluded)
                            {
                                _productOnRoute.Excluded = false;
                                RaisePropertyChanged("Status");
                                RaisePropertyChanged("StatusString");
                                RaisePropertyChanged("StatusInformation");
                            }
                        }
                        break;

                    case ProductStatus.ExcludedFromOrder:
                        {
                            if (_productOnRoute.Excluded == false)
                            {
                                _productOnRoute.Excluded = true;
                                RaisePropertyChanged("Status");
                                RaisePropertyChanged("StatusString");
                                RaisePropertyChanged("StatusInformation");
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Physical products read In Portfolio or Not In Portfolio instead of Licensed or
        /// Unlicensed; licensed and expiring items show the expiry as day, short month name and
        /// four-digit year when it is known.
        /// </summary>
        public string StatusString
        {
            get
            {
                switch (Status)
                {
                    case ProductStatus.ExcludedFromOrder:
                        return "Excluded";

                    case ProductStatus.Licensed:
                        if (_isPhysical)
                        {
                            return "In Portfolio";
                        }
                        return !_productOnRoute.Expiry.HasValue
                            ? "Licensed"
                            : _productOnRoute.Expiry.Value.ToString("dd-MMM-yyyy");

                    case ProductStatus.Expiring:
                        return !_productOnRoute.Expiry.HasValue
                            ? "Expiring"
                            : _productOnRoute.Expiry.Value.ToString("dd-MMM-yyyy") + (_productOnRoute.Expiring ? " (Expiring)" : "");

                    case ProductStatus.Unlicensed:
                        if (_isPhysical)
                        {
                            return "Not In Portfolio";
                        }
                        return "Unlicensed";

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// An unset period reads as 0, which LicensingPeriodString shows as One-Off.
        /// </summary>
        public int LicensingPeriodInMonths
        {
            get
            {
                if (!_productOnRoute.LicensingPeriod.HasValue)
                {
                    return 0;
                }

                return _productOnRoute.LicensingPeriod.Value;
            }
            set
            {
                if (_productOnRoute.LicensingPeriod.HasValue && _productOnRoute.LicensingPeriod.Value == value)
                {
                    return;
                }
                // Also raises the sorting and display variants, since both derive from this value.
                _productOnRoute.InvalidateLicensingPeriod(value, false);
                RaisePropertyChanged("LicensingPeriodInMonths");
                RaisePropertyChanged("LicensingPeriodInMonthsForSorting");
                RaisePropertyChanged("LicensingPeriodString");
            }
        }

        public int LicensingPeriodInMonthsForSorting
        {
            get
            {
                // Excluded products sort as 0, together with one-off products.
                return Status != ProductStatus.ExcludedFromOrder ? LicensingPeriodInMonths : 0;
            }
        }

        public string LicensingPeriodString
        {
            get
            {
                return LicensingPeriodInMonths == 0 ? "One-Off" : $"{LicensingPeriodInMonths} months";
            }
        }

        public string BaseTooltipString
        {
            get
            {
                var toolTip = $"Name: {_productOnRoute.ProductCode}";
                if (!String.IsNullOrWhiteSpace(Title))
                {
                    toolTip += "\r\nTitle: " + Title;
                }
                // Scale is -1 when the catalog has none, so this line is then left out.
                if (0 < Scale)
                {
                    toolTip += $"\r\nScale: 1:{Scale}";
                }
                return toolTip;
            }
        }

        public string TooltipString
        {
            get
            {
                var tooltip = BaseTooltipString;
                if (IsAdditional)
                {
                    tooltip += "\r\nThis product was added to the order manually";
                }
                return tooltip;
            }
        }

        private void UpdateValues()
        {
            // Runs only from the constructor; with no Product, the flags stay false, Title stays
            // null and Scale stays 0.
            if (Product == null)
            {
                return;
            }

            // Unknown or unset flags count as false.
            _isPhysical = Product.IsFlagSet(Product.KnownFlags.IsPhysical.ToString()).GetValueOrDefault(false);
            CanBeOrdered = Product.IsFlagSet(Product.KnownFlags.CanBeOrdered.ToString()).GetValueOrDefault();
            Title = Product.Name;
            Scale = Product.Scale.HasValue ? (int)Product.Scale.Value : -1;
            IsPort = Product.IsFlagSet(Product.KnownFlags.IsPort.ToString()).GetValueOrDefault();
            IsRegional = Product.IsFlagSet(Product.KnownFlags.IsRegional.ToString()).GetValueOrDefault();
            IsTransit = Product.IsFlagSet(Product.KnownFlags.IsTransit.ToString()).GetValueOrDefault();
        }

        public enum ProductStatus
        {
            Licensed,
            Unlicensed,
            ExcludedFromOrder,
            Expiring
        }
    }
}
