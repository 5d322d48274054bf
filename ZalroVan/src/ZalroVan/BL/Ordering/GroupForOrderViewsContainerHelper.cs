/*
 * Adds products to a list of order groups or removes them from it. AddProductViewModels first
 * creates any group or type the list lacks for each product. ByGroup then sorts the models into
 * buckets by their group, and each group receives its bucket. RemoveProductViewModels only builds
 * the buckets and removes, so it creates no groups. Models that are null or lack
 * ProductInformation are ignored in both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// Adds products to, or removes them from, a list of order groups: each product goes to the
    /// group of its group code and the type of its type code; a group or type that the list lacks
    /// joins it with the product.
    /// </summary>
    internal static class GroupForOrderViewsContainerHelper
    {
        public static void AddProductViewModels(IList<GroupForOrderView> groups, List<ProductForOrderViewModel> models)
        {
            if (groups != null && models != null)
            {
                foreach (var model in models.Where(m => m?.ProductInformation != null))
                {
                    AddGroupAndTypeOf(groups, model.ProductInformation);
                }
            }

            // The buckets are built after the missing groups were added, so every model with
            // product information finds its group here. With null groups or models, ByGroup
            // returns an empty map and nothing is added.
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

        /// <summary>
        /// The product's group, as the cart's groups are made, and its type, both empty, where the
        /// list lacks them.
        /// </summary>
        private static void AddGroupAndTypeOf(IList<GroupForOrderView> groups, ProductInformationViewModel product)
        {
            var group = FindGroup(groups, product.GroupCode);
            if (group == null)
            {
                group = new GroupForOrderView(new GroupOnRouteViewModel(product.GroupCode) { TypesInfo = new List<TypeOnRouteViewModel>() }, null, null, NameDetailsFormat.Full, true);
                groups.Add(group);
            }
            // A group whose Types is null gets no type. A type whose code matches ignoring case is
            // not added again, so several products of one type share a single entry.
            if (group.Types == null || group.Types.Any(t => string.Compare(t.Code, product.TypeCode, StringComparison.OrdinalIgnoreCase) == 0))
                return;

            var type = new TypeForOrderingView(new TypeOnRouteViewModel(product.TypeCode)
            {
                ProductsOnRoute = new List<ProductOnRouteViewModel>(),
                Parent = new WeakReference<GroupInfoViewModel>(group.GroupInfo)
            });
            // The new type goes into both Types and TypeInfoViews so the two lists stay in step.
            // Its Parent holds only a weak reference to the group's info.
            group.Types.Add(type);
            group.TypeInfoViews.Add(type);
        }

        private static GroupForOrderView FindGroup(IList<GroupForOrderView> groups, string groupCode)
        {
            // Codes are compared ordinally, ignoring case. If the list holds duplicate codes, the
            // first match wins; if none matches, the result is null.
            return groups.FirstOrDefault(g => string.Compare(g.Code, groupCode, StringComparison.OrdinalIgnoreCase) == 0);
        }

        private static Dictionary<GroupForOrderView, List<ProductForOrderViewModel>> ByGroup(IList<GroupForOrderView> groups, List<ProductForOrderViewModel> models)
        {
            var result = new Dictionary<GroupForOrderView, List<ProductForOrderViewModel>>();
            if (groups == null || models == null)
                return result;

            foreach (var model in models.Where(m => m?.ProductInformation != null))
            {
                var group = FindGroup(groups, model.ProductInformation.GroupCode);
                // A product whose group is not in the list is skipped, so a removal leaves it
                // untouched.
                if (group == null)
                    continue;
                // Within each group's bucket, models keep the order they had in the input list.
                if (!result.ContainsKey(group))
                    result[group] = new List<ProductForOrderViewModel>();
                result[group].Add(model);
            }
            return result;
        }
    }
}
