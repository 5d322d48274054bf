/*
 * Passes every non-null group a predicate that is true for products that are not cancelled; a null
 * or empty portfolio is skipped.
 */
namespace ZalroVan.UI.Models {
    using System.Collections.Generic;

    internal class ValidProductsFilter : IPortfolioContentFilter {
        public void Filter(ICollection<PortfolioGroupInfoView> portfolio) {
            if (portfolio != null && portfolio.Count > 0) {
                foreach (var p in portfolio) {
                    if (p != null) {
                        p.FilterContent(v => v.IsCancelled == false);
                    }
                }
            }
        }
    }
}
