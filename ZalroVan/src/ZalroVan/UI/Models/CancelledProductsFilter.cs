/*
 * Passes every non-null group a predicate that is true only for cancelled products; a null or
 * empty portfolio is left untouched.
 */
namespace ZalroVan.UI.Models {
    using System.Collections.Generic;

    internal class CancelledProductsFilter : IPortfolioContentFilter {
        public void Filter(ICollection<PortfolioGroupInfoView> portfolio) {
            if (portfolio != null && portfolio.Count > 0) {
                foreach (var p in portfolio) {
                    if (p != null) {
                        p.FilterContent(v => v.IsCancelled);
                    }
                }
            }
        }
    }
}
