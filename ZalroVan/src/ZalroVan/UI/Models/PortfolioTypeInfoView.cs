/*
 * Groups the product views of one portfolio type for display, with a filterable product list and
 * header texts. The constructor builds a view for each non-expired product once into a master
 * list. FilterProducts then replaces Products with the subset that matches a predicate and
 * refreshes the counts and the NameDetails suffix, so Products and NameDetails stay empty and null
 * until FilterProducts is first called. Name is resolved lazily from the shared product catalog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.PortalService;

namespace ZalroVan.UI.Models
{
	public class PortfolioTypeInfoView : INotifyPropertyChanged
	{
		#region Implementation of INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion /INotifyPropertyChanged

		private readonly string _groupCode;

		private string _name;
		private string _nameDetails;

		private List<PortfolioProductInfoView> _products = new List<PortfolioProductInfoView>();
		private List<PortfolioProductInfoView> _prodcutViews;

		public PortfolioTypeInfoView(string groupCode, PortfolioTypeInfo info, PortfolioGroupInfoView portfolioGroupInfoView)
		{
			_groupCode = groupCode;

			RawInfo = info;

			IsExpanded = true;

			PortfolioGroupInfoView = portfolioGroupInfoView;

			// Expired products are dropped here, so they count toward neither the total nor the
			// filtered count.
			_prodcutViews = RawInfo.Products != null
				? RawInfo.Products.Where(p => !p.IsExpired)
					.Select(p => new PortfolioProductInfoView(_groupCode, RawInfo.TypeCode, p, PortfolioGroupInfoView))
					.ToList()
				: new List<PortfolioProductInfoView>();
		}

		#region Crude properties

		public PortfolioTypeInfo RawInfo { get; private set; }

		public PortfolioGroupInfoView PortfolioGroupInfoView { get; private set; }

		public int FilteredProductCount { get; private set; }

		public int TotalProductCount { get; private set; }

		public List<PortfolioProductInfoView> Products
		{
			get { return _products; }
			private set
			{
				// Reference comparison; FilterProducts always builds a new list, so each call
				// raises a Products notification.
				if (_products != value)
				{
					_products = value;
					RaisePropertyChanged("Products");
				}
			}
		}

		#endregion /Crude properties

		#region Calculated properties

		public string Name
		{
			get
			{
				// While the catalog is not loaded, "<unknown>" is returned without caching so a
				// later read can resolve it; once the catalog exists the result is cached, even
				// when the type is not found.
				if (_name == null)
				{
					var productCatalog = ChartCatalogManager.Instance.ChartCatalog != null
						? ChartCatalogManager.Instance.ChartCatalog.ProductCatalog
						: null;

					if (productCatalog == null)
						return "<unknown>";

					var typeInfo = productCatalog.FindTypeByCode(_groupCode, RawInfo.TypeCode);

					_name = typeInfo != null
						? typeInfo.Name
					    : "<unknown>";
				}

				return _name;
			}
		}

		public string NameDetails
		{
			get
			{
				return _nameDetails;
			}
			private set
			{
				// Ordinal comparison; identical text, or two nulls, skips the notification.
				if (0 == string.CompareOrdinal(_nameDetails, value))
					return;

				_nameDetails = value;
				RaisePropertyChanged("NameDetails");
			}
		}

		#endregion /Calculated properties

		#region State

		public bool IsExpanded { get; set; }

		public bool IsSelected { get; set; }

		public bool IsInSelection { get; set; }

		#endregion /State

		#region Filtering

		public void FilterProducts(Func<PortfolioProductInfoView, bool> func)
		{
			Products = _prodcutViews != null ? _prodcutViews.Where(func).ToList() : new List<PortfolioProductInfoView>();
			UpdateNameDetails();
		}

		#endregion /Filtering

		#region Helper functions

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (null != handler) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		private void UpdateNameDetails()
		{
			// For example, 10 views with 4 matching gives " (4 / 10)", while all 10 matching gives
			// " (10)".
			TotalProductCount = _prodcutViews != null ? _prodcutViews.Count : 0;
			FilteredProductCount = Products != null ? Products.Count : 0;
			NameDetails = (FilteredProductCount < TotalProductCount)
				? string.Format(" ({0} / {1})", FilteredProductCount, TotalProductCount)
				: string.Format(" ({0})", FilteredProductCount);
		}

		#endregion /Helper functions
	}
}
