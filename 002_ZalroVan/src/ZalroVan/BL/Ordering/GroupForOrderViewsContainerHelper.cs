using System;
using System.Collections.Generic;
using System.Linq;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// Adds products to, or removes them from, a list of order groups: each product goes to the
    /// group of its group code; products of a group not in the list are left out.
    /// </summary>
    internal static class GroupForOrderViewsContainerHelper
    {
        public static void AddProductViewModels(IList<GroupForOrderView> groups, List<ProductForOrderViewModel> models)
        {
            foreach (var pair in ByGroup(groups, models))
            {
                pair.Key.AddProductViewModels(pair.Value);
            }
        }

        public static void RemoveProductViewModels(IList<GroupForOrderView> groups, List<ProductForOrderViewModel> models, bool removeEmptyTypes = true)
        {
            foreach (var pair in ByGroup(groups, models))
            {
                pair.Key.RemoveProductViewModels(pair.Value, removeEmptyTypes);
            }
        }

        private static Dictionary<GroupForOrderView, List<ProductForOrderViewModel>> ByGroup(IList<GroupForOrderView> groups, List<ProductForOrderViewModel> models)
        {
            var result = new Dictionary<GroupForOrderView, List<ProductForOrderViewModel>>();
            if (groups == null || models == null)
                return result;

            foreach (var model in models.Where(m => m?.ProductInformation != null))
            {
                var group = groups.FirstOrDefault(g => string.Compare(g.Code, model.ProductInformation.GroupCode, StringComparison.OrdinalIgnoreCase) == 0);
                if (group == null)
                    continue;
                if (!result.ContainsKey(group))
                    result[group] = new List<ProductForOrderViewModel>();
                result[group].Add(model);
            }
            return result;
        }
    }
}
