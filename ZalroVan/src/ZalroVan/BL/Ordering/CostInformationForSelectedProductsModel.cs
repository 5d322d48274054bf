/*
 * Holds cost information for a fixed set of order groups and one currency, both stored once in the
 * inherited fields when it is built.
 */
using System.Collections.Generic;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL.Ordering
{
    class CostInformationForSelectedProductsModel : CostInformationModel
    {
        public CostInformationForSelectedProductsModel(IEnumerable<GroupForOrderView> groups, string currency)
        {
            _groups = groups;
            _currency = currency;
        }
    }
}
