using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// Binding list that the grids can sort by a column. Once sorted, items added later go in at
    /// their place in the sort order.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IEnumerable<T> items) : base(new List<T>(items))
        {
        }

        /// <summary>
        /// Sorts by the named property of T; an unknown or null name removes the sorting.
        /// </summary>
        public void SetSorting(string propertyName, ListSortDirection direction)
        {
            var property = propertyName == null ? null : TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, false);
            if (property == null)
            {
                RemoveSortCore();
                return;
            }

            ApplySortCore(property, direction);
        }

        public void GetSorting(out string propertyName, out ListSortDirection direction)
        {
            propertyName = _sortProperty?.Name;
            direction = _sortDirection;
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => _sortProperty != null;

        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        protected override ListSortDirection SortDirectionCore => _sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            _sortProperty = prop;
            _sortDirection = direction;

            // OrderBy is stable, so items that compare equal keep their order.
            var sorted = Items.OrderBy(i => i, Comparer<T>.Create(Compare)).ToList();
            for (var i = 0; i < sorted.Count; i++)
            {
                Items[i] = sorted[i];
            }

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _sortProperty = null;
        }

        protected override void InsertItem(int index, T item)
        {
            if (_sortProperty != null)
            {
                // After the last item that does not sort behind the new one.
                index = 0;
                while (index < Count && Compare(Items[index], item) <= 0)
                {
                    index++;
                }
            }

            base.InsertItem(index, item);
        }

        private int Compare(T x, T y)
        {
            var result = Comparer.Default.Compare(_sortProperty.GetValue(x), _sortProperty.GetValue(y));
            return _sortDirection == ListSortDirection.Ascending ? result : -result;
        }
    }
}
