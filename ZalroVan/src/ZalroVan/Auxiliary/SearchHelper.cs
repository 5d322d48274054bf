/*
 * Implements "find next" over a list. Every item whose name contains searchText, ignoring case, is
 * scored as an ItemValue built from its match position and list index. The result is the item
 * ranking just above the previous element's score, as ordered by ItemValue's < operator. If there
 * is no such item, or no usable previous element, the result is the lowest-ranking match, so
 * repeated calls wrap around.
 */
using System;
using System.Collections.Generic;
using ZalroVan.UI.Models;

namespace ZalroVan.Auxiliary
{
    internal class SearchHelper<T>
        where T : class
    {
        public static T FindNextItemByName(IList<T> collection, T prevElement, Func<T, string> getNameFunc, string searchText)
        {
            if (collection == null || collection.Count <= 0 || string.IsNullOrWhiteSpace(searchText) || getNameFunc == null)
            {
                return null;
            }
            var prevItemIndex = collection.IndexOf(prevElement);
            var prevItemName = 0 <= prevItemIndex && null != collection[prevItemIndex] ?  getNameFunc(collection[prevItemIndex]) : null;
            // The previous element's score is built even when its name no longer contains
            // searchText; IndexOf then gives -1 as the position.
            ItemValue prevItemSearchSupportValue = !string.IsNullOrEmpty(prevItemName) ? new ItemValue(prevItemName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase), prevItemIndex) : null;
            ItemValue minItemValue = null;
            // Sentinel upper bound, so the first candidate above the previous score always
            // replaces it.
            var maxItemValue = new ItemValue(int.MaxValue, int.MaxValue);
            var minItemValueIndex = -1;
            var nextItemIndex = -1;
            for (var i = 0; i < collection.Count; i++)
            {
                var item = collection[i];
                var itemName = null != item ? getNameFunc(item) : null;
                if (string.IsNullOrEmpty(itemName))
                {
                    continue;
                }
                var itemSearchIndex = itemName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase);
                if (itemSearchIndex < 0 || itemName.Length <= itemSearchIndex)
                {
                    continue;
                }
                ItemValue itemValue = new ItemValue(itemSearchIndex, i);
                // Tracks the smallest score strictly above the previous one, which becomes the
                // "next" item.
                if (prevItemSearchSupportValue != null && prevItemSearchSupportValue < itemValue && itemValue < maxItemValue)
                {
                    maxItemValue = itemValue;
                    nextItemIndex = i;
                }
                // Independently tracks the overall smallest match, used as the wrap-around
                // fallback.
                if (minItemValue == null || itemValue < minItemValue)
                {
                    minItemValue = itemValue;
                    minItemValueIndex = i;
                }
            }
            if (prevItemSearchSupportValue != null && nextItemIndex > -1)
            {
                return collection[nextItemIndex];
            }
            // No item matched searchText, so there is nothing to return.
            if (minItemValueIndex < 0)
            {
                return null;
            }
            return collection[minItemValueIndex];
        }
    }
}
