/*
 * Presents one portfolio group from the service data as a bindable view model with a display name,
 * per-type children and column widths. Product type views are built from RawInfo on the first read
 * of ProductTypes and then reused, and each receives this group as its parent. FilterContent
 * pushes a product predicate down to every type, then totals their filtered and total counts into
 * FilteredProductCount, TotalProductCount and the NameDetails suffix. Until FilterContent runs,
 * those counts stay zero and NameDetails stays null. UpdateColumnsWidth scans every product to
 * size four columns and stores the result in ColumnsWidth.
 */
namespace ZalroVan.UI.Models {
    using ZalroVan.BL.ChartCatalog;
    using PortalService;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    public class PortfolioGroupInfoView : ViewModelWithColumns {
        private string _name;
        private string _nameDetails;
        private List<PortfolioTypeInfoView> _productTypes;
        private PortfolioProductInfoView _selectedProduct;
        /// <summary>
        /// Only stores its arguments; the type views, the name and the counts are all computed
        /// later, on demand.
        /// </summary>
        public PortfolioGroupInfoView(PortfolioGroupInfo info,
                                      ICommand productSelectedCommand,
                                      ICommand goToProductCommand) {
            RawInfo = info;

            ProductSelectedCommand = productSelectedCommand;
            GoToProductCommand = goToProductCommand;
        }

        public PortfolioGroupInfo RawInfo { get; private set; }

        public ICommand ProductSelectedCommand { get; private set; }

        public ICommand GoToProductCommand { get; private set; }

        /// <summary>
        ///     Get the number of filtered products shown in the group
        ///     (use a private property setter to avoid UI binding problems).
        /// </summary>
        public int FilteredProductCount { get; private set; }

        /// <summary>
        ///     Get the total number of product in the group
        ///     (use a private property setter to avoid UI binding problems).
        /// </summary>
        public int TotalProductCount { get; private set; }

        /// <summary>
        /// Raises the change notification on every assignment, even when the same product is set
        /// again.
        /// </summary>
        public PortfolioProductInfoView SelectedProduct {
            get { return _selectedProduct; }
            set {
                _selectedProduct = value;
                RaisePropertyChanged("SelectedProduct");
            }
        }

        /// <summary>
        /// Built once on first read and cached, so later changes to RawInfo.Types are not picked
        /// up. A null Types list yields an empty list rather than null.
        /// </summary>
        public List<PortfolioTypeInfoView> ProductTypes {
            get {
                if (_productTypes != null) {
                    return _productTypes;
                }

                _productTypes =
                    RawInfo.Types != null
                        ? RawInfo.Types.Select(
                            t => new PortfolioTypeInfoView(RawInfo.GroupCode, t, this)).ToList()
                        : new List<PortfolioTypeInfoView>();

                return _productTypes;
            }
        }

        /// <summary>
        /// Looks the group code up in the chart catalog. When the catalog or its product catalog is
        /// missing, "&lt;unknown&gt;" is returned without caching, so a later read tries again.
        /// When the group itself is not found, "&lt;unknown&gt;" is cached and returned from then
        /// on.
        /// </summary>
        public string Name {
            get {
                if (_name != null) {
                    return _name;
                }

                var cat = ChartCatalogManager.Instance.ChartCatalog;
                if (cat == null) {
                    return "<unknown>";
                }

                var productCat = cat.ProductCatalog;
                if (productCat == null) {
                    return "<unknown>";
                }

                var group = productCat.FindGroupByCode(RawInfo.GroupCode);
                _name = group != null ? group.Name : "<unknown>";

                return _name;
            }
        }

        public string NameDetails {
            get { return _nameDetails; }
            private set {
                // Ordinal comparison skips the notification when the text is unchanged, so
                // refiltering to the same counts raises no event.
                if (string.CompareOrdinal(_nameDetails, value) == 0) {
                    return;
                }
                _nameDetails = value;
                RaisePropertyChanged("NameDetails");
            }
        }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public bool IsInSelection { get; set; }

        /// <summary>
        /// Public entry point to the protected width computation.
        /// </summary>
        public void UpdateWidth() {
            UpdateColumnsWidth();
        }

        /// <summary>
        /// Returns early when there are no types, leaving the counts and NameDetails as they were.
        /// Otherwise the totals are recomputed only after every type has been filtered.
        /// </summary>
        public void FilterContent(Func<PortfolioProductInfoView, bool> func) {
            if (ProductTypes == null || ProductTypes.Count <= 0) {
                return;
            }

            foreach (var t in ProductTypes) {
                if (t != null) {
                    t.FilterProducts(func);
                }
            }

            UpdateNameDetails();
        }

        /// <summary>
        /// Produces four widths in this order: name/code, edition date, expiry and status. A column
        /// whose data no product has gets width 0; for example, if no product carries an expiry
        /// date, widths[2] is 0.
        /// </summary>
        protected override void UpdateColumnsWidth() {
            var maxCodeWidth = 0;
            var hasEditionDates = false;
            var hasExpiryDates = false;
            var hasStatus = false;
            var maxStatusString = string.Empty;

            // Compute max widths
            if (ProductTypes != null) {
                foreach (var type in ProductTypes) {
                    if (type != null && type.Products != null) {
                        foreach (var p in type.Products) {
                            if (p != null) {
                                var isNew = p.HasNewEditionDate;

                                // Each has-flag stays true once set, so later products skip that
                                // check.
                                if (!hasEditionDates) {
                                    if (p.RawInfo.EditionDate.HasValue) {
                                        hasEditionDates = true;
                                    }
                                }

                                if (!hasExpiryDates) {
                                    if (p.RawInfo.ExpiryDate.HasValue) {
                                        hasExpiryDates = true;
                                    }
                                }

                                if (!hasStatus) {
                                    if (p.RawInfo.Status != null && p.RawInfo.Status.Count > 0) {
                                        hasStatus = true;
                                    }
                                }

                                // Code width is measured with the third argument taken from the
                                // product's HasNewEditionDate, so the same code can measure
                                // differently for different products.
                                if (!string.IsNullOrWhiteSpace(p.Code) &&
                                    GetStringWidth(p.Code, true, isNew) > maxCodeWidth) {
                                    maxCodeWidth = GetStringWidth(p.Code, true, isNew);
                                }

                                // The longest status is chosen by character count, not by measured
                                // width, and is measured once below.
                                if (!string.IsNullOrWhiteSpace(p.Status) && p.Status.Length > maxStatusString.Length) {
                                    maxStatusString = p.Status;
                                }
                            }
                        }
                    }
                }
            }

            // When no product has a measurable code, fall back to the widest type name plus
            // details.
            if (maxCodeWidth <= 0) {
                maxCodeWidth = GetDefaultNameColumnWidth();
            }

            var widths = new int[4];
            var index = 0;

            // The header text sets a lower bound, so even a fallback of 0 leaves room for "Name".
            widths[index++] = Math.Max(
                maxCodeWidth, GetStringWidth("Name", true, false));

            // Create a list of extra info fields (it should always have 3 entries, one per filed)
            var perFieldList = new List<Tuple<bool, string, string>> {
                Tuple.Create(hasEditionDates, "88-88-8888", "Edition Date"),
                Tuple.Create(hasExpiryDates, "88-88-8888", "Expiry"),
                Tuple.Create(hasStatus, maxStatusString, "Status")
            };

            // Each present column takes the widest of three measurements: the sample value with
            // the third argument false, the same value with it true, and the header text.
            foreach (var data in perFieldList) {
                var width = data.Item1
                    ? new[] {
                        GetStringWidth(data.Item2, true, false),
                        GetStringWidth(data.Item2, true, true),
                        GetStringWidth(data.Item3, true, false)
                    }.Max()
                    : 0;

                widths[index++] = width;
            }

            // Assigned as a new array, replacing the previous widths.
            ColumnsWidth = widths;
        }

        /// <summary>
        /// For each type, adds the name width to the details width (the details measured with the
        /// third argument true) and keeps the largest sum. Returns 0 when there are no types.
        /// </summary>
        private int GetDefaultNameColumnWidth() {
            var maxWidth = 0;

            if (ProductTypes != null) {
                foreach (var t in ProductTypes) {
                    if (t != null) {
                        var nameWidth = !string.IsNullOrEmpty(t.Name) ? GetStringWidth(t.Name, true, false) : 0;
                        var detailsWidth = !string.IsNullOrEmpty(t.NameDetails) ? GetStringWidth(t.NameDetails, true, true) : 0;
                        var totWidth = nameWidth + detailsWidth;
                        if (totWidth > maxWidth) {
                            maxWidth = totWidth;
                        }
                    }
                }
            }

            return maxWidth;
        }

        /// <summary>
        /// Rebuilds the totals from zero by summing each type's counts, so it has to run after the
        /// types have been filtered.
        /// </summary>
        private void UpdateNameDetails() {
            FilteredProductCount = 0;
            TotalProductCount = 0;

            if (ProductTypes != null) {
                foreach (var t in ProductTypes) {
                    FilteredProductCount += t.FilteredProductCount;
                    TotalProductCount += t.TotalProductCount;
                }
            }

            // Example: if 3 of 5 products pass, the text is " (3 / 5)"; if 5 of 5 pass, it is "
            // (5)".
            NameDetails = FilteredProductCount < TotalProductCount
                ? string.Format(" ({0} / {1})", FilteredProductCount, TotalProductCount)
                : string.Format(" ({0})", FilteredProductCount);
        }
    }
}
