/*
 * Computes a maximum height for one element among several that share an owner's height. values[0]
 * is the owner height, then come n Visibility values and n heights for the basis elements, then
 * optional (height, Visibility) pairs whose visible heights are taken off the owner height. The
 * rest is split evenly among visible basis elements. The result is that share plus the slack left
 * by other visible elements shorter than it.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows;

namespace ZalroVan.UI.Converters {
	internal class ElementInGridMaxHeightConverter : IMultiValueConverter {
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			if (values == null || values.Length < 1) return 0;
			// The parameter is the zero-based index, among the basis elements, of the element
			// whose limit is computed; a non-numeric string throws.
			int indexChanging = int.Parse((string)parameter);

			double ownerActualHeight = (double)values[0];
			var basisObjectsInfo = GetBasicObjectsInfo(values);
			// Вычисленния высоты для скрытых элементов
			for (int i = basisObjectsInfo.Count * 2; i < values.Length - 1; i += 2) {
				// With n = 2 the pairs start after index 4, so values[5] is a height and values[6]
				// is its Visibility.
				if ((Visibility)values[1 + i + 1] == Visibility.Visible)
					ownerActualHeight -= (double)values[1 + i];
			}
			// высота эл-та должна быть равна сумме вида ((heightOwner - summOfHeightsDontShowedElements) / NumberOfShowedElements)
			var eqSize = ownerActualHeight / basisObjectsInfo.Count(x => x.IsVisible);
			// подсчет возможного максимального значения
			var result = eqSize;

			// Slack is added only when no visible element after the changing one already reaches
			// its share. Example: owner 300, three visible elements, eqSize 100; if element 0
			// changes and elements 1 and 2 are 60 and 80 high, the result is 100 + 40 + 20 = 160.
			if (IsNeedToIncreaseElementMaxHeight(basisObjectsInfo, indexChanging + 1, eqSize)) {
				for (int i = 0; i < basisObjectsInfo.Count; i++) {
					if (i == indexChanging)
						continue;
					var elementInfo = basisObjectsInfo[i];
					if (elementInfo.IsVisible && elementInfo.ActualHeight > 0 && eqSize > elementInfo.ActualHeight)
						result += (eqSize - elementInfo.ActualHeight);
				}
			}
			// A negative result, as when the extra pairs exceed the owner height, is clamped to 0.
			return result >= 0 ? result : 0;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		private bool IsNeedToIncreaseElementMaxHeight(List<ElementInGridInfo> basisObjectsInfo, int startIndex, double eqSize) {
			bool result = true;

			for (int i = startIndex; i < basisObjectsInfo.Count; i++) {
				if (basisObjectsInfo[i].IsVisible && basisObjectsInfo[i].ActualHeight >= eqSize) {
					result = false;
					break;
				}
			}
			return result;
		}

		private List<ElementInGridInfo> GetBasicObjectsInfo(Object[] values) {
			var result = new List<ElementInGridInfo>();
			if (values.Length > 1) {
				int indexBeginDimentionElement = 1;
				// Leading Visibility values are counted until the first value of another type, and
				// that count n sets how many heights are read next.
				while (values[indexBeginDimentionElement].GetType() == typeof(Visibility)) {
					result.Add(new ElementInGridInfo() { IsVisible = (Visibility)values[indexBeginDimentionElement] == Visibility.Visible });
					indexBeginDimentionElement++;
				}
				for (int i = 0; i < result.Count; i++) {
					// получаем согласно общему ряду : v1,v2...vn,h1,h2...hn,shv1,hv1,shv2,hv2...shvn,hvn
					// ухватываем h1....hn, кот. = актуальная высота элементов eg (border1..borderN)
					result[i].ActualHeight = (double)values[indexBeginDimentionElement + i];
				}
			}

			return result;
		}
	}

	class ElementInGridInfo {
		public bool IsVisible { get; set; }
		public double ActualHeight { get; set; }
	}
}
