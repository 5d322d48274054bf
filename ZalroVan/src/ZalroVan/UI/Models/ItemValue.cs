namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The rank of a search match: first where the text stands in the item's name, then where the
    /// item stands in its list.
    /// </summary>
    internal class ItemValue
    {
        public ItemValue(int searchIndex, int itemIndex)
        {
            SearchIndex = searchIndex;
            ItemIndex = itemIndex;
        }

        public int SearchIndex { get; }

        public int ItemIndex { get; }

        public static bool operator <(ItemValue left, ItemValue right)
        {
            return left.SearchIndex < right.SearchIndex || (left.SearchIndex == right.SearchIndex && left.ItemIndex < right.ItemIndex);
        }

        public static bool operator >(ItemValue left, ItemValue right)
        {
            return right < left;
        }
    }
}
