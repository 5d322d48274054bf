/*
 * Passes an always-true predicate to every non-null group, so every product matches in each type's
 * filtering; null or empty input does nothing.
 */
namespace ZalroVan.UI.Models {
    using System.Collections.Generic;

    internal class ValidAndCancelledProductsFilter : IPortfolioContentFilter {
        public void Filter(ICollection<PortfolioGroupInfoView> portfolio) {
            if (portfolio != null && portfolio.Count > 0) {
                foreach (var p in portfolio) {
                    if (p != null) {
                        p.FilterContent(v => true);
                    }
                }
            }
        }
    }
}
