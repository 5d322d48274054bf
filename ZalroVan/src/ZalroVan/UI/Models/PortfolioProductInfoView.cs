/*
 * Wraps one portfolio product record for display. It turns the record's raw fields into expiry,
 * status and tooltip strings and tracks selection state with change notifications. Catalog details
 * come lazily through ProductCatalogItem, looked up in the shared chart catalog by the group and
 * type codes given to the constructor plus the record's product code and edition date.
 * IsCancelled, HasNewEditionDate and most of the tooltip depend on that lookup. Status text is
 * built once and cached, while the tooltip is cached only after the catalog item is found, so it
 * is rebuilt with catalog details once the catalog loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.PortalService;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using ProductCatalog;

namespace ZalroVan.UI.Models
{
	public class PortfolioProductInfoView : INotifyPropertyChanged
	{
		#region Implementation of INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion /INotifyPropertyChanged

		private readonly string _groupCode;
		private readonly string _typeCode;

		private string _statusString;
		private string _tooltipString;

		private bool _isSelected;
		private bool _isInSelection;

		private Product _productCatalogItem;

		public PortfolioProductInfoView(string groupCode, string typeCode, PortfolioProductInfo info, PortfolioGroupInfoView portfolioGroupInfoView)
		{
			_groupCode = groupCode;
			_typeCode = typeCode;
			RawInfo = info;
			PortfolioGroupInfoView = portfolioGroupInfoView;
		}

		#region Crude properties

		public PortfolioProductInfo RawInfo { get; private set; }

		public PortfolioGroupInfoView PortfolioGroupInfoView { get; private set; }

		public string Code
		{
			get { return RawInfo.ProductCode; }
		}

		public string Expiry {
			get
			{
				// A set IsPays flag yields "PAYS" even when an expiry date exists; otherwise a
				// missing date gives a single space, and a present date is formatted by
				// DateTimeConverter with the "DateOnlyDig" parameter.
				return RawInfo.IsPays.GetValueOrDefault() ? "PAYS" : !RawInfo.ExpiryDate.HasValue ? " " : (string)new DateTimeConverter().Convert(RawInfo.ExpiryDate.Value, null, "DateOnlyDig", null);
			}
		}

		public string Status
		{
			get
			{
				// Null means not yet computed; a missing or empty Status dictionary is cached as
				// an empty string so later reads return at once.
				if (_statusString != null)
					return _statusString;

				if (RawInfo.Status == null || RawInfo.Status.Count < 1)
					return _statusString = string.Empty;

				// A single entry hides a count of 1, so {"Active": 1} gives "Active" and
				// {"Active": 3} gives "Active (3)"; several entries always show counts, one per
				// line, so {"A": 1, "B": 2} gives "A (1)\r\nB (2)" after the trailing newline is
				// trimmed.
				if (1 == RawInfo.Status.Count)
					_statusString = RawInfo.Status.First().Key + (1 != RawInfo.Status.First().Value ? " (" + RawInfo.Status.First().Value + ")" : string.Empty);
				else
				{
					_statusString = string.Empty;
					foreach (KeyValuePair<string, int> status in RawInfo.Status)
						_statusString += status.Key + string.Format(" ({0})\r\n", status.Value);
					_statusString = _statusString.TrimEnd('\r', '\n');
				}

				return _statusString;
			}
		}

		public bool IsCancelled
		{
			get
			{
				// Returns false while no catalog item has been found, whether the catalog is not
				// loaded yet or has no matching product.
				return ProductCatalogItem != null
					       ? ProductCatalogItem.IsFlagSet(ProductCatalog.Product.KnownFlags.IsCancelled.ToString()) == true
					       : false;
			}
		}

		public bool HasNewEditionDate
		{
			get
			{
				return ProductCatalogItem != null
					       ? ProductCatalogItem.NewEditionDate.HasValue
					       : false;
			}
		}

		public string ToolTipString
		{
			get
			{
				if (_tooltipString != null)
					return _tooltipString;

				// Read once so every tooltip section uses the same lookup result.
				var productCatalogItem = ProductCatalogItem;

				var tooltipString = string.Format("Product name: {0}", RawInfo.ProductCode);
				if (null != productCatalogItem && !string.IsNullOrWhiteSpace(productCatalogItem.Name))
					tooltipString += string.Format("\r\nProduct title: {0}", productCatalogItem.Name);

				if (RawInfo.EditionDate.HasValue)
					tooltipString += string.Format("\r\nEdition date: {0}", new DateTimeConverter().Convert(RawInfo.EditionDate.Value, null, "DateOnlyDig", null));
				// The expiry line is left out for PAYS products, matching what Expiry shows.
				if (!RawInfo.IsPays.GetValueOrDefault() && RawInfo.ExpiryDate.HasValue)
					tooltipString += string.Format("\r\nExpiry date: {0}", new DateTimeConverter().Convert(RawInfo.ExpiryDate.Value, null, "DateOnlyDig", null));

				if (RawInfo.Status != null && 0 < RawInfo.Status.Count)
				{
					tooltipString += "\r\nStatus: ";

					// The first multi-status entry follows "Status: " on the same line; each entry
					// is tab-indented and ends with CRLF, and the final CRLF is trimmed.
					if (1 == RawInfo.Status.Count)
						tooltipString += RawInfo.Status.First().Key + (1 != RawInfo.Status.First().Value ? " (" + RawInfo.Status.First().Value + ")" : string.Empty);
					else
					{
						foreach (KeyValuePair<string, int> status in RawInfo.Status)
							tooltipString += "\t" + status.Key + string.Format(" ({0})", status.Value) + "\r\n";
						tooltipString = tooltipString.TrimEnd('\r', '\n');
					}
				}
				
				if (null != productCatalogItem)
				{
					// The product's own scale takes precedence; otherwise sub-product scales are
					// listed only if every one has a value. Aggregate seeds with the first
					// sub-product and appends the rest, so scales 50000 and 25000 give "Scales:
					// 1:50000, 1:25000".
					if (productCatalogItem.Scale.HasValue)
					{
						tooltipString += string.Format("\r\nScale: 1:{0}",
						                               productCatalogItem.Scale.Value);
					}
					else if (productCatalogItem.SubProducts != null && productCatalogItem.SubProducts.Any())
					{
						if (productCatalogItem.SubProducts.All(p => p.Scale.HasValue))
						{
							tooltipString += "\r\nScales: " +
							                 productCatalogItem.SubProducts.Skip(1).Aggregate(
							                                                                    "1:" +
							                                                                    productCatalogItem.SubProducts[0].
							                                                                    	                  Scale.
							                                                                    	GetValueOrDefault(),
							                                                                    (current, item) =>
							                                                                    current + ", 1:" +
							                                                                    item.Scale.GetValueOrDefault());
						}
					}

					if (HasNewEditionDate)
					{
						// A date before today reports the edition as available; today or later
						// shows the date in dd-MMM-yyyy form.
						tooltipString += productCatalogItem.NewEditionDate.Value < DateTime.Today
							? "\r\nNew edition is available!"
							: "\r\nNew edition to be available "+productCatalogItem.NewEditionDate.Value.ToString("dd-MMM-yyyy");
					}

					if (IsCancelled)
					{
						tooltipString += "\r\nThis product is cancelled";
					}
				}

				// A tooltip built without the catalog item is returned but not cached, so the next
				// read can add catalog details.
				if (null != productCatalogItem)
					_tooltipString = tooltipString;

				return tooltipString;
			}
		}

		#endregion /Crude properties

		#region Calculated properties

		public Product ProductCatalogItem
		{
			get
			{
				// While the field is null the lookup runs again on every read, including when
				// FindProduct found no match; once a product is found it is kept for the life of
				// this view.
				if (_productCatalogItem == null &&
					ChartCatalogManager.Instance.ChartCatalog != null) // wait until the data is ready
				{
					var productCatalog = ChartCatalogManager.Instance.ChartCatalog.ProductCatalog;
					if (productCatalog != null)
						_productCatalogItem = productCatalog.FindProduct(_groupCode, _typeCode, RawInfo.ProductCode, RawInfo.EditionDate);
				}

				return _productCatalogItem;
			}
		}

		#endregion /Calculated properties

		#region State

		public bool IsExpanded { get; set; }

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				if (_isSelected != value)
				{
					_isSelected = value;
					RaisePropertyChanged("IsSelected");
				}
			}
		}

		public bool IsInSelection
		{
			get
			{
				return _isInSelection;
			}
			set
			{
				if (_isInSelection != value)
				{
					_isInSelection = value;

					// Leaving the selection also clears IsSelected, whose notification is raised
					// before the IsInSelection notification.
					if (!_isInSelection && _isSelected)
						IsSelected = false;

					RaisePropertyChanged("IsInSelection");
				}
			}
		}

		#endregion /State

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the handler to a local keeps the null check and the call on the same
			// delegate.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
