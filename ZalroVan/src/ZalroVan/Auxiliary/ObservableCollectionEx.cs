/*
 * Extension methods for ObservableCollection: a binary search over a collection sorted ascending
 * by a comparer that finds where an element belongs, and a linear insert that keeps a collection
 * in descending order by placing the element before the first smaller item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZalroVan.Auxiliary
{
	internal static class ObservableCollectionEx
	{
		/// <summary>
		/// Returns an index holding an equal element, or the first greater one, or Count when the
		/// element exceeds every item; the first, last and single-item cases are settled before the
		/// loop.
		/// </summary>
		public static int BinaryFindIndexOfNotLessElement<T>(this ObservableCollection<T> collection, T element, IComparer<T> comparer)
		{
			if (comparer==null)
			{
				throw new ArgumentException("comparer is null");
			}
			
			// The object cast lets a generic T be null-checked; value types never match.
			if ((object)element==null)
			{
				throw new ArgumentException("element is null");
			}

			if (collection.Count==0)
			{
				return 0;
			}

			if (collection.Count==1)
			{
				if (comparer.Compare(element, collection[0]) <= 0)
				{
					return 0;
				}
				return 1;
			}

			if (comparer.Compare(element, collection[0])<=0)
			{
				return 0;
			}

			int compareTo = comparer.Compare(element, collection[collection.Count-1]);
			if (compareTo>=0)
			{
				if (compareTo==0)
				{
					return collection.Count - 1;
				}
				return collection.Count;
			}

			// Loop invariant: collection[lower] < element < collection[upper], so adjacent bounds
			// mean upper is the first greater item.
			int lowerElementIndex = 0;
				int upperElementIndex = collection.Count - 1;
			for (; ; )
			{
				if (upperElementIndex - lowerElementIndex <= 1)
				{
					return upperElementIndex;
				}
				// E.g. [1,3,5,7] with 4: middle 1 (3) raises lower to 1, middle 2 (5) lowers upper
				// to 2, and 2 is returned.
				int middleElementIndex = (upperElementIndex + lowerElementIndex) / 2;

				int compareResult = comparer.Compare(element, collection[middleElementIndex]);
				if (compareResult==0)
				{
					// With duplicates this can be any equal position, not necessarily the first.
					return middleElementIndex;
				}
				if (compareResult<0)
				{
					upperElementIndex = middleElementIndex;
				}
				else
				{
					lowerElementIndex = middleElementIndex ;
				}
			}
		}

		public static void InsertBeforeLessElement<T>(this ObservableCollection<T> collection, T element) where T : IComparable<T>
		{

			if ((object)element==null)
			{
				throw new ArgumentException("element is null");
			}

			for (int i=0; i<collection.Count; i++)
			{
				if (element.CompareTo(collection[i])>0)
				{
					collection.Insert(i, element);
					return;
				}
			}

			collection.Add(element);
		}
	}
}
