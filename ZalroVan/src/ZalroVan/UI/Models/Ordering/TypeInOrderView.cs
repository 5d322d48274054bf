/*
 * Builds the display model for one product type in an order. The constructor wraps every order
 * entry in a ProductInOrderView, keeps them in a binding list sorted by product code, and derives
 * counts and a NameDetails label. The group view sums TotalProductCount and ProductInOrderCount
 * over its types and measures NameDetails for its fallback column width.
 */
namespace ZalroVan.UI.Models.Ordering
{
    using System.ComponentModel;
    using System.Linq;

    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    using ZalroVan.UI.Helpers;

    /// <summary>
    /// The type in order view model.
    /// </summary>
    public class TypeInOrderView : TypeInfoView
    {
        #region Fields

        /// <summary>
        /// The name details.
        /// </summary>
        private string _nameDetails;

        /// <summary>
        /// The format.
        /// </summary>
        private readonly NameDetailsFormat _format;

        /// <summary>
        /// The type in order.
        /// </summary>
        private readonly TypeInOrderViewModel _typeInOrder;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The format chooses the label style; the group view passes its own format so both levels
        /// match.
        /// </summary>
        public TypeInOrderView(TypeInOrderViewModel typeInOrder, NameDetailsFormat
            format = NameDetailsFormat.Short)
            : base(typeInOrder)
        {
            this._typeInOrder = typeInOrder;
            this._format = format;

            // Runs after the fields are set, because it reads both the source and the format.
            this.EstablishProducts();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets ProductsInOrder.
        /// </summary>
        public BindingList<ProductInOrderView> ProductsInOrder { get; private set; }

        /// <summary>
        /// Gets Product count.
        /// </summary>
        public int TotalProductCount { get; private set; }

        /// <summary>
        /// Gets Product count.
        /// </summary>
        public int ProductInOrderCount { get; private set; }

        /// <summary>
        /// Gets NameDetails.
        /// </summary>
        public string NameDetails
        {
            get
            {
                return this._nameDetails;
            }

            private set
            {
                if (string.CompareOrdinal(this._nameDetails, value) == 0)
                {
                    return;
                }

                this._nameDetails = value;
                this.RaisePropertyChanged("NameDetails");
            }
        }

        #endregion

        /// <summary>
        /// Create all required products.
        /// </summary>
        private void EstablishProducts()
        {
            // The list is always created, even with no source entries, so ProductsInOrder is never
            // null after construction and the counts can then be 0.
            var sortableBindingList = new SortableBindingList<ProductInOrderView>();
            if (this._typeInOrder.ProductsInOrder != null)
            {
                foreach (var productInOrder in this._typeInOrder.ProductsInOrder)
                {
                    var productInOrderView = new ProductInOrderView(productInOrder);
                    sortableBindingList.Add(productInOrderView);

                }
            }

            // Asks the list to order itself by the Code property, ascending; a product without an
            // order entry has a null Code.
            sortableBindingList.SetSorting("Code", ListSortDirection.Ascending);

            this.ProductsInOrder = sortableBindingList;
            this.ProductsInOrder.ListChanged += this.OnListChanged;

            // ProductsList is a separate list copied at this point, so later changes to
            // ProductsInOrder do not reach it.
            this.ProductsList = sortableBindingList.Cast<ProductInfoViewModel>().ToList();
            this.UpdateNameDetails();
        }

        /// <summary>
        /// Update name and product count.
        /// </summary>
        private void UpdateNameDetails()
        {
            // TotalProductCount counts every product, including those excluded during approval.
            this.TotalProductCount = this.ProductsInOrder != null ? this.ProductsInOrder.Count : 0;

            // A product counts as still in the order unless its change history reports Excluded; a
            // product with no order entry or no history counts. Example: four products with one
            // excluded give 3 here and 4 in total, so Full format shows " (3 / 4)".
            this.ProductInOrderCount = this.ProductsInOrder != null
                                           ? this.ProductsInOrder.Count(
                                               x => x.ProductInOrder == null || x.ProductInOrder.HistoryOfChange == null || x.ProductInOrder.HistoryOfChange.GetItemChangingType() != ItemChangingTypeEnum.Excluded)
                                           : 0;

            this.NameDetails = this._format == NameDetailsFormat.Full
                                   ? string.Format(" ({0} / {1})", this.ProductInOrderCount, this.TotalProductCount)
                                   : string.Format(" ({0})", this.ProductInOrderCount);
        }

        private void OnListChanged(object o, ListChangedEventArgs listChangedEventArgs)
        {

        }
    }
}
