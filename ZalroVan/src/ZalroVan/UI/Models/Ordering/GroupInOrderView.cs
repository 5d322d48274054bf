/*
 * Builds the display model for one product group in an order. The constructor wraps each type of
 * the source group in a TypeInOrderView, keeps them in TypesInOrder and in the base TypeInfoViews
 * list, then sums the per-type counts into NameDetails. Column widths for the product grid are
 * recalculated on request through UpdateWidth. That calculation measures product codes and checks
 * whether any physical or digital product is present to decide which extra columns get a width.
 * Every type in the group gets the NameDetailsFormat passed to the constructor, so group and type
 * labels use the same short or full count style.
 */
namespace ZalroVan.UI.Models.Ordering
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    using ZalroVan.UI.Helpers;

    /// <summary>
    /// The group in order view model.
    /// </summary>
    internal class GroupInOrderView : GroupInfoView
    {
        #region Fields

        /// <summary>
        /// The group in order.
        /// </summary>
        private readonly GroupInOrderViewModel _groupInOrder;

        /// <summary>
        /// The format.
        /// </summary>
        private readonly NameDetailsFormat _format;

        /// <summary>
        /// The name details.
        /// </summary>
        private string _nameDetails;

        /// <summary>
        /// Holds whatever list the view binds as the current selection; this class only stores it
        /// and reports changes.
        /// </summary>
        private IList _selectedProductsInOrder;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The format defaults to Short, giving labels like " (5)"; Full gives " (5 / 6)", with the
        /// count of products still in the order before the total.
        /// </summary>
        public GroupInOrderView(
            GroupInOrderViewModel groupInOrder,
            ICommand goToProductCommand,
            ICommand selectedCommand,
            NameDetailsFormat format = NameDetailsFormat.Short)
            : base(groupInOrder, goToProductCommand, selectedCommand)
        {
            this._groupInOrder = groupInOrder;
            this._format = format;

            // Runs last because it reads _groupInOrder and _format, which must already be set; it
            // also fills the counts and NameDetails.
            this.EstablishTypes();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Types.
        /// </summary>
        public BindingList<TypeInOrderView> TypesInOrder { get; private set; }

        /// <summary>
        /// Gets Product count.
        /// </summary>
        public int TotalProductCount { get; private set; }

        /// <summary>
        /// Gets Product count.
        /// </summary>
        public int ProductInOrderCount { get; private set; }

        public IList SelectedProductsInOrder
        {
            get
            {
                return this._selectedProductsInOrder;
            }

            set
            {
                // The comparison is by reference, so assigning a different list with the same
                // items still raises the change notification, while reassigning the same list does
                // nothing.
                if (this._selectedProductsInOrder == value)
                {
                    return;
                }

                this._selectedProductsInOrder = value;
                this.RaisePropertyChanged("SelectedProductsInOrder");
            }
        }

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
                // With an ordinal comparison, a change notification is raised only when the text
                // really differs; null against null counts as equal.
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
        /// Updates widths of columns and their headers
        /// </summary>
        public void UpdateWidth()
        {
            // Exposes the protected width calculation so owners of the view can request a new
            // layout.
            this.UpdateColumnsWidth();
        }

        /// <summary>
        /// Measures the widest product code and notes whether any shown product is physical or
        /// digital, then fills ColumnsWidth. Slot 0 is the name column, slot 1 is license period
        /// (only when a digital product exists) and slot 2 is quantity (only when a physical one
        /// exists). A hidden column gets 0, and the last slot is not written here, so it stays 0.
        /// </summary>
        protected override void UpdateColumnsWidth()
        {
            var productCodeWidth = 0;

            var showPhysicalProducts = false;
            var showDigitalProducts = false;

            if (this.TypesInOrder != null)
            {
                foreach (var typeInOrderView in this.TypesInOrder)
                {
                    if (typeInOrderView == null || typeInOrderView.ProductsInOrder == null)
                    {
                        continue;
                    }

                    foreach (var productInOrderView in typeInOrderView.ProductsInOrder)
                    {

                        if (productInOrderView == null || productInOrderView.ProductInformation == null)
                        {
                            continue;
                        }

                        // Only products backed by a ProductInOrderViewModel have a code to
                        // measure; other entries are skipped and so also don't affect the physical
                        // or digital flags.
                        var productInOrderWithoutPrice = productInOrderView.ProductInformation as ProductInOrderViewModel;
                        
                        if (productInOrderWithoutPrice == null)
                        {
                            continue;
                        }

                        if (!string.IsNullOrWhiteSpace(productInOrderWithoutPrice.ProductCode) && this.GetStringWidth(productInOrderWithoutPrice.ProductCode) > productCodeWidth)
                        {
                            productCodeWidth = this.GetStringWidth(productInOrderWithoutPrice.ProductCode);
                        }

                        // Any product that is not physical is counted as digital, so one
                        // non-physical product is enough to give the license period column a
                        // width.
                        if (productInOrderView.IsPhysical)
                        {
                            showPhysicalProducts = true;
                        }
                        else
                        {
                            showDigitalProducts = true;
                        }
                    }
                }
            }

            // With no measurable codes, the name column falls back to the widest type name plus
            // its count label.
            if (productCodeWidth <= 0)
            {
                productCodeWidth = this.GetDefaultNameColumnWidth();
            }

            var columnsWidth = new int[4];
            var columnIndex = 0;

            //name
            columnsWidth[columnIndex++] = Math.Max(productCodeWidth, this.GetStringWidth("Name"));

            // Each entry holds: whether the column is shown, a sample value text and the header
            // text; a shown column takes the larger of the two measured widths.
            var columnSettings = new List<Tuple<bool, string, string>>
                                     {
                                         //license period
                                         Tuple.Create(showDigitalProducts, "12 months", "License Period"),
                                         //quantity
                                         Tuple.Create(showPhysicalProducts, "88", "Quantity")
                                     };

            foreach (var setting in columnSettings)
            {
                columnsWidth[columnIndex++] = setting.Item1
                                                  ? Math.Max(this.GetStringWidth(setting.Item2), this.GetStringWidth(setting.Item3))
                                                  : 0;
            }

            this.ColumnsWidth = columnsWidth;
        }


        /// <summary>
        /// Returns the widest sum of a type's name width and its NameDetails width (the latter
        /// measured with the extra flag set). For example, a type name of width 40 and " (3)" of
        /// width 12 give 52. Types without TypeInfo are skipped, and a null or empty list gives 0.
        /// </summary>
        private int GetDefaultNameColumnWidth()
        {
            var productCodeWidth = 0;
            if (this.TypesInOrder != null)
            {
                foreach (var typeInOrderView in this.TypesInOrder)
                {
                    if (typeInOrderView == null || typeInOrderView.TypeInfo == null)
                    {
                        continue;
                    }

                    var typeWidth = !string.IsNullOrEmpty(typeInOrderView.TypeInfo.Name)
                                        ? this.GetStringWidth(typeInOrderView.TypeInfo.Name)
                                        : 0;

                    var nameDetailsWidth = !string.IsNullOrEmpty(typeInOrderView.NameDetails)
                                        ? this.GetStringWidth(typeInOrderView.NameDetails, true)
                                        : 0;

                    var width = typeWidth + nameDetailsWidth;
                    if (width > productCodeWidth)
                    {
                        productCodeWidth = width;
                    }
                }
            }
            return productCodeWidth;
        }

        /// <summary>
        /// Create all required types.
        /// </summary>
        private void EstablishTypes()
        {
            // Without source types, TypesInOrder stays null and the counts and NameDetails are
            // never filled; both width methods check TypesInOrder for null.
            if (this._groupInOrder.TypesInOrder == null)
            {
                return;
            }

            var groupTypes = new BindingList<TypeInOrderView>();
            foreach (var type in this._groupInOrder.TypesInOrder)
            {
                groupTypes.Add(new TypeInOrderView(type, this._format));
            }

            this.TypesInOrder = groupTypes;
            this.TypesInOrder.ListChanged += this.OnListChanged;
            // TypeInfoViews receives a new list cast from the binding list, so later additions to
            // TypesInOrder are not reflected there.
            this.TypeInfoViews = groupTypes.Cast<TypeInfoView>().ToList();

            // Must come after TypesInOrder is assigned, because UpdateNameDetails enumerates it
            // without a null check.
            this.UpdateNameDetails();
        }

        /// <summary>
        /// Handle list changed.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="listChangedEventArgs">
        /// Event args.
        /// </param>
        private void OnListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
        }

        /// <summary>
        /// Update name and product count.
        /// </summary>
        private void UpdateNameDetails()
        {
            // Resets TotalProductCount before summing so that repeated calls don't accumulate; the
            // in-order count is summed into a local and assigned once at the end.
            int total = TotalProductCount = 0;
            
            foreach (var typeInOrderView in this.TypesInOrder)
            {
                total += typeInOrderView.ProductInOrderCount;
                this.TotalProductCount += typeInOrderView.TotalProductCount;
            }

            this.ProductInOrderCount = total;

            // Example: types counting 3 of 4 and 2 of 2 give ProductInOrderCount 5 and
            // TotalProductCount 6, shown as " (5 / 6)" in Full format and " (5)" in Short.
            this.NameDetails = this._format == NameDetailsFormat.Full
                                   ? string.Format(" ({0} / {1})", this.ProductInOrderCount, this.TotalProductCount)
                                   : string.Format(" ({0})", this.ProductInOrderCount);
        }
    }
}
