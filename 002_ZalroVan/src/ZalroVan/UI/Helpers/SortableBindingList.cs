using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// A binding list that a grid can sort by a column; the sorting chosen in code or by the user
    /// can be read back to sort another list the same way.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IEnumerable<T> items)
            : base(items.ToList())
        {
        }

        public void SetSorting(string propertyName, ListSortDirection direction)
        {
            var property = propertyName == null ? null : TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, false);
            if (property != null)
                ApplySortCore(property, direction);
        }

        public void GetSorting(out string propertyName, out ListSortDirection direction)
        {
            propertyName = _sortProperty?.Name;
            direction = _sortDirection;
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => _isSorted;

        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        protected override ListSortDirection SortDirectionCore => _sortDirection;

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(i => property.GetValue(i)).ToList()
                : Items.OrderByDescending(i => property.GetValue(i)).ToList();
            Items.Clear();
            foreach (var item in sorted)
            {
                Items.Add(item);
            }

            _sortProperty = property;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
