/*
 * Mirrors an observable collection of RangeInfo as RangeInfoEx wrappers and keeps them at the same
 * indexes as the source by following its change events. Each wrapper is subscribed to
 * PropertyChanged while it is in the list. After every structural change, or any RangeStart edit,
 * the end value and allowed start bounds of all wrappers are recomputed from their neighbours. A
 * null source leaves the list empty and unsubscribed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ZalroVan.BL
{
    internal class SpeedRangeInfosModel : ObservableCollection<RangeInfoEx>
    {
        public SpeedRangeInfosModel(ObservableCollection<RangeInfo> originalCollection)
        {
            if (null == originalCollection)
            {
                return;
            }
            InitializeChildren(originalCollection);
            originalCollection.CollectionChanged += OnOriginalCollectionChanged;
        }

        private void InitializeChildren(IEnumerable<RangeInfo> collection)
        {
            // Unsubscribe before clearing so discarded wrappers can no longer trigger
            // recalculation.
            foreach (RangeInfoEx child in this)
            {
                child.PropertyChanged -= OnRangeInfoPropertyChanged;
            }

            this.Clear();

            if (null == collection)
            {
                return;
            }
            
            foreach (RangeInfo child in collection)
            {
                RangeInfoEx childCopy = new RangeInfoEx(child);
                childCopy.PropertyChanged += OnRangeInfoPropertyChanged;
                this.Add(childCopy);
            }

            RecalculateRangeEndValues();
        }

        /// <summary>
        /// Treats the items as ordered by RangeStart: each range ends where the next starts, and
        /// its start must stay 0.1 away from both neighbours. Example: starts 0, 5, 12 give ends 5,
        /// 12, infinity; minimums 0, 0.1, 5.1; maximums 4.9, 11.9, 30.
        /// </summary>
        private void RecalculateRangeEndValues()
        {
            for (int i = 0; i < Count; i++)
            {
                RangeInfoEx item = this[i];
                item.RangeStartMin = 0 < i ? this[i - 1].RangeStart + 0.1 : 0.0;
                if (i < Count - 1)
                {
                    var nextItem = this[i + 1];
                    item.RangeEnd = nextItem.RangeStart;
                    item.RangeStartMax = nextItem.RangeStart - 0.1;
                }
                else
                {
                    item.RangeEnd = double.PositiveInfinity;
                    item.RangeStartMax = 30;
                }
            }
        }

        private void OnOriginalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Inserts at the source's indexes so positions stay aligned; items that are
                    // not RangeInfo are skipped without advancing the index.
                    int i = e.NewStartingIndex;
                    foreach (var newItem in e.NewItems)
                    {
                        var rangeInfo = newItem as RangeInfo;
                        if (null != rangeInfo)
                        {
                            var rangeInfoEx = new RangeInfoEx(rangeInfo);
                            rangeInfoEx.PropertyChanged += OnRangeInfoPropertyChanged;
                            this.Insert(i++, rangeInfoEx);
                        }
                    }
                    RecalculateRangeEndValues();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Removing repeatedly at the same index takes out the whole contiguous block,
                    // because later items shift down after each removal.
                    for (int j = 0; j < e.OldItems.Count; j++)
                    {
                        this[e.OldStartingIndex].PropertyChanged -= OnRangeInfoPropertyChanged;
                        this.RemoveAt(e.OldStartingIndex);
                    }
                    RecalculateRangeEndValues();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    for (int j = e.OldStartingIndex; j < e.OldStartingIndex + e.OldItems.Count; j++)
                    {
                        this[j].PropertyChanged -= OnRangeInfoPropertyChanged;
                    }
                    for (int j = e.NewStartingIndex; j < e.NewStartingIndex + e.NewItems.Count; j++)
                    {
                        // Replaced slots keep their index; a new item that is not a RangeInfo
                        // leaves the old wrapper in place, already unsubscribed.
                        RangeInfo newItem = e.NewItems[j - e.NewStartingIndex] as RangeInfo;
                        if (null != newItem)
                        {
                            this[j] = new RangeInfoEx(newItem);
                            this[j].PropertyChanged += OnRangeInfoPropertyChanged;
                        }
                    }
                    RecalculateRangeEndValues();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset carries no item list, so the wrappers are rebuilt from the sender,
                    // which is the source collection.
                    InitializeChildren(sender as IEnumerable<RangeInfo>);
                    break;
            }
        }

        private void OnRangeInfoPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only RangeStart moves the neighbours' bounds, so other property changes are ignored.
            if ("RangeStart" == propertyChangedEventArgs.PropertyName)
            {
                RecalculateRangeEndValues();
            }
        }
    }
}
