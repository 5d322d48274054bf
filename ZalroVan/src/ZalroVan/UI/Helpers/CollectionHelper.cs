using System;
using System.Collections.Generic;

namespace ZalroVan.UI.Helpers
{
    internal static class CollectionHelper
    {
        /// <summary>
        /// Inserts the item before the first element that comparison puts after it (comparison
        /// (item, element) &lt; 0), so a list kept this way stays sorted; equal elements keep
        /// their order and the item goes after them.
        /// </summary>
        public static void InsertSorted<T>(IList<T> list, T item, Comparison<T> comparison)
        {
            var index = 0;
            while (index < list.Count && comparison(item, list[index]) >= 0)
            {
                index++;
            }

            list.Insert(index, item);
        }
    }
}
