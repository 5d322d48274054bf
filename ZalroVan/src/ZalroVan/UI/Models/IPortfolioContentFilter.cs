/*
 * A filter that works on the portfolio collection passed to it, since it returns nothing.
 */
using System.Collections.Generic;

namespace ZalroVan.UI.Models
{
    interface IPortfolioContentFilter
    {
        void Filter(ICollection<PortfolioGroupInfoView> portfolio);
    }
}
