using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// A binding list that grids can sort by a column's property, and that code can sort by a
    /// property name. Items added later are appended unsorted until the next sort.
    /// </summary>
    internal class SortableBindingList<T> : BindingList<T>
    {
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IEnumerable<T> items)
            : base(items.ToList())
        {
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => _sortProperty != null;

        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        protected override ListSortDirection SortDirectionCore => _sortDirection;

        /// <summary>
        /// Sorts by the named property of T; an unknown name leaves the list as it is.
        /// </summary>
        public void SetSorting(string propertyName, ListSortDirection direction)
        {
            var property = TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, false);
            if (property != null)
                ApplySortCore(property, direction);
        }

        /// <summary>
        /// The property name (null when unsorted) and direction of the current sort.
        /// </summary>
        public void GetSorting(out string propertyName, out ListSortDirection direction)
        {
            propertyName = _sortProperty?.Name;
            direction = _sortDirection;
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            _sortProperty = property;
            _sortDirection = direction;

            // Values are compared as the grid shows them: comparable values by their order, others
            // by their text; nulls come first. The sort is stable, so equal items keep their order.
            var comparer = Comparer<object>.Create((x, y) =>
            {
                if (x == null || y == null)
                    return x == null ? (y == null ? 0 : -1) : 1;
                return x is System.IComparable comparable && x.GetType() == y.GetType()
                    ? comparable.CompareTo(y)
                    : string.Compare(x.ToString(), y.ToString(), System.StringComparison.CurrentCulture);
            });
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(item => property.GetValue(item), comparer).ToList()
                : Items.OrderByDescending(item => property.GetValue(item), comparer).ToList();

            Items.Clear();
            foreach (var item in sorted)
                Items.Add(item);

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _sortProperty = null;
        }
    }
}
