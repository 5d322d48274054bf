using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Helpers;
using ProductCatalog;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace ZalroVan.UI.Layers
{
	/// <summary>
	/// Контейнер для аргументов функций фильтрации объектов <see cref="IProductCatalogFilter"/>.
	/// </summary>
	/// <remarks>Предоставляет в одном месте все наборы данных, необходимые для работы функций фильтрации.</remarks>
	class ProductCatalogFilterArguments
	{
		/// <summary>
		/// Визуальное состояние продуктового каталога.
		/// </summary>
		public ProductCatalogVisualState VisualState { get; set; }

		/// <summary>
		/// Таблица цветов отрисовки.
		/// </summary>
		public IColorTable ColorTable { get; set; }

		/// <summary>
		/// Границы карты.
		/// </summary>
		public LocationRect MapBounding { get; set; }

		/// <summary>
		/// Граница карты, нормализованная по всему Земному шару.
		/// </summary>
		/// <remarks>Используется, чтобы определить, содержит ли прямоугольная граница <see cref="MapBounding"/> текущее состояние карты.</remarks>
		public LocationRect NormalizedMapBounding { get; set; }
	}

	/// <summary>
	/// Базовый набор функций для фильтрации продуктов в <see cref="ProductCatalogLayer"/>.
	/// </summary>
	/// <remarks>Фильтры удаляют из отрисовки продукты, которые обозначены как отменённые, недоступны для заказа, относятся к скрытым группам, типам или категориям, либо не являются последним изданием.</remarks>
	class BasicProductCatalogFilter : IProductCatalogFilter
	{
		readonly bool _isSkipProductWhichCannotBeOrdered;
		readonly bool _isSkipCancelledProducts;

		/// <summary>
		/// Создает новый объект <see cref="BasicProductCatalogFilter"/>.
		/// </summary>
		/// <param name="isSkipProductWhichCannotBeOrdered">Признак пропуска (true) или отрисовка (false) данных, недоступных для заказа.</param>
		/// <param name="isSkipCancelledProducts">Признак пропуска (true) или отрисовка (false) данных, помеченных как отменённые.</param>
		public BasicProductCatalogFilter(bool isSkipProductWhichCannotBeOrdered = false, bool isSkipCancelledProducts = true)
		{
			_isSkipProductWhichCannotBeOrdered = isSkipProductWhichCannotBeOrdered;
			_isSkipCancelledProducts = isSkipCancelledProducts;
		}

		/// <see cref="IProductCatalogFilter.PreprocessProduct(ProductCatalog.Product, ProductCatalog.Product, ProductCatalogVisualState)"/>
		public ProductCatalogFilterResults PreprocessProduct(Product product, Product parentProduct, ProductCatalogVisualState visualState)
		{
			// Constructor flags decide the result. By default, cancelled products are hidden and
			// products that cannot be ordered are still drawn.
			return IsProductPassesTest(product, parentProduct, visualState, _isSkipProductWhichCannotBeOrdered, _isSkipCancelledProducts) ?
				ProductCatalogFilterResults.Draw :
				ProductCatalogFilterResults.SkipProduct;
		}

		/// <see cref="IProductCatalogFilter.ProcessProduct(ProductCatalog.Product, ProductCatalog.Product, LocationRect, ProductCatalogFilterArguments, ref Color, ref Color, out IProductClip)"/>
		public ProductCatalogFilterResults ProcessProduct(Product product, Product parentProduct, LocationRect bounding, ProductCatalogFilterArguments arguments, ref Color fillColor, ref Color strokeColor, out IProductClip productClip)
		{
			productClip = null;

			if (null == product || null == arguments || null == arguments.VisualState || null == arguments.ColorTable || null == arguments.MapBounding)
			{
				return ProductCatalogFilterResults.SkipProduct;
			}

			// Flags and paid status come from the parent product, which holds the edition flags. A
			// stand-alone product acts as its own parent.
			if (null == parentProduct)
			{
				parentProduct = product;
			}

			var isPays = IsPaysProduct(parentProduct);
			var baseColor = arguments.ColorTable.GetColor(isPays ? FeatureType.ChartPays : FeatureType.ChartNonPays);
			// Opacity falls as the chart grows relative to the view. A chart a quarter of the map
			// in each dimension gets 1 - sqrt(0.25) = 0.5. A chart half the map's size gets about
			// 0.29.
			var opacity = SizeToOpacity(bounding.Width, arguments.MapBounding.Width, bounding.Height, arguments.MapBounding.Height);

			// Faint charts that cover the whole visible world rectangle are dropped, because they
			// would only tint the entire view. Other faint charts are clamped to 0.3 so they stay
			// visible.
			if (opacity < 0.3)
			{
				if (bounding.IsContain(arguments.NormalizedMapBounding))
				{
					return ProductCatalogFilterResults.SkipProduct;
				}
				opacity = 0.3;
			}
			fillColor = baseColor;
			// Alpha is halved and then scaled by opacity. For example, A = 255 with opacity 0.5
			// gives (byte)63.75 = 63. The cast truncates.
			fillColor.A = (byte)(0.5 * fillColor.A * opacity);

			strokeColor = baseColor;
			strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);

			return ProductCatalogFilterResults.Draw;
		}

		/// <summary>
		/// Определяет, проходит ли продукт проверку по фильтрам.
		/// </summary>
		/// <param name="product">Продукт для проверки.</param>
		/// <param name="parentProduct">Продукт, содержащий флаги для эдиции. Если отсутствует, то фильтры берутся из продукта <paramref name="product"/>.</param>
		/// <param name="visualState">Визуальное состояние красок продуктов.</param>
		/// <param name="isSkipCancelledProducts">Признак пропуска (true) или отображения (false) всех объектов, помеченных как отменённые.</param>
		/// <param name="isSkipProductWhichCannotBeOrdered">Признак пропуска (true) или отображения (false) всех объектов, недоступных для заказа.</param>
		/// <returns>true, если <paramref name="product"/> проходит проверку; иначе - false.</returns>
		/// <remarks>Применяются фильтры <see cref="ProductCatalogVisualState.GroupVisualState.Types"/> ->  <see cref="ProductCatalogVisualState.TypeVisualState.States"/> -> <see cref="Product.ProductKey"/>.</remarks>
		public static bool IsProductPassesTest(Product product, Product parentProduct, ProductCatalogVisualState visualState, bool isSkipProductWhichCannotBeOrdered, bool isSkipCancelledProducts)
		{
			// Missing input never passes. The flag checks then run before the group, type and
			// edition lookups.
			if (null == product || null == visualState)
			{
				return false;
			}

			if (null == parentProduct)
			{
				parentProduct = product;
			}

			// проверяем на отменённость
			if (isSkipCancelledProducts)
			{
				// Only an explicit true hides the product as cancelled.
				if (parentProduct.IsFlagSet(Product.KnownFlags.IsCancelled.ToString()) == true)
				{
					return false;
				}
			}

			// проверяем "можно заказать"
			if (isSkipProductWhichCannotBeOrdered)
			{
				// Anything other than an explicit true counts as not orderable. This check only
				// runs when such products are to be skipped.
				if (parentProduct.IsFlagSet(Product.KnownFlags.CanBeOrdered.ToString()) != true)
				{
					return false;
				}
			}

			// Group codes are matched ordinally, so case and culture differences count as
			// mismatches. A group with no visibility setting (null) is treated as visible.
			var group = visualState.Groups.FirstOrDefault(g => 0 == string.CompareOrdinal(g.Code, product.ProductKey.ProductGroupCode));

			if (null == group || (group.IsVisible ?? true) == false)
			{
				// если нет видимой группы в VisualState с кодом группы данного продукта, значит пропускаем этот продукт и все его дочерние продукты
				return false;
			}

			var type = group.Types.FirstOrDefault(t => 0 == string.CompareOrdinal(t.Code, product.ProductKey.ProductTypeCode));

			if (null == type || (type.IsVisible ?? true) == false)
			{
				// если нет типа в VisualState, отвечающим за тип данного продукта, значит пропускаем этот продукт и все его дочерние продукты
				return false;
			}

			var states = type.States;

			// A null or empty state list applies no state filter. Otherwise, at least one visible
			// state must have its "Is" + Name flag set on the parent.
			if (null != states && 0 < states.Count)
			{
				if (!states.Where(c => c.IsVisible).Any(c => parentProduct.IsFlagSet("Is" + c.Name) == true))
				{
					return false;
				}
			}

			// перед отрисовкой проверим, что данный продукт является последним изданием
			var editions = product.ProductType.FindAllEditions(product.ProductKey.ProductCode);

			if (null != editions && 0 < editions.Count)
			{
				// The product is hidden if any edition of the same product code has a strictly
				// later date. Editions with an equal date do not hide it.
				if (editions.Any(e => product.ProductKey.EditionDate < e.ProductKey.EditionDate))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Вычисляет прозрачность продукта по соотношению его размеров и размеров карты.
		/// </summary>
		/// <param name="chartWidth">Ширина продукта.</param>
		/// <param name="viewportVidth">Ширина карты.</param>
		/// <param name="chartHeight">Высота продукта.</param>
		/// <param name="viewportHeight">Высота карты.</param>
		/// <returns>Непрозрачность от 0 до 1; чем крупнее продукт относительно карты, тем меньше значение.</returns>
		public static double SizeToOpacity(double chartWidth, double viewportVidth, double chartHeight, double viewportHeight)
		{
			// The ratio averages the width share and height share. For example, 0.2 wide and 0.6
			// high gives 0.4, so opacity is 1 - 0.632 = 0.368. Ratios of 1 or more clamp to 0.
			var ratio = (chartWidth / viewportVidth + chartHeight / viewportHeight) / 2;
			return Math.Max(1 - Math.Sqrt(ratio), 0);
		}

		/// <summary>
		/// Определяет, является ли продукт платным.
		/// </summary>
		/// <param name="product">Продукт для проверки.</param>
		/// <returns>true, если продукт платный; иначе - false.</returns>
		public static bool IsPaysProduct(Product product)
		{
			// A product counts as paid only when its Costs contain the int.MaxValue key. Null
			// Costs means free. The product itself must not be null.
			return null != product.Costs && product.Costs.ContainsKey(int.MaxValue);
		}
	}
}
