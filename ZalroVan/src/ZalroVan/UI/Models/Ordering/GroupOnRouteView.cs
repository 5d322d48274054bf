/*
 * Builds the display model for a product group on a route. The constructor wraps each source type
 * in a TypeOnRouteView, passing down whether PAYS information is shown, and stores the results
 * both as Types and as the base TypeInfoViews list. The width calculation then walks every product
 * of every type. It sizes a name column and two optional columns, "Is available for PAYS" and
 * "Status", according to the flags given to the constructor. Products compute their own status and
 * PAYS text when built, so this class only reads them.
 */
namespace ZalroVan.UI.Models.Ordering
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    using ZalroVan.UI.Helpers;
    using ZalroVan.UI.Layers;

    /// <summary>
    /// The group on route view model.
    /// </summary>
    internal class GroupOnRouteView : GroupInfoView
    {
        #region Fields

        /// <summary>
        /// True only when the caller asked for the PAYS availability column and PAYS information is
        /// shown at all.
        /// </summary>
        private readonly bool _isShowIsAvailableForPays;
        /// <summary>
        /// Controls whether the status column gets a width and whether product status texts are
        /// measured.
        /// </summary>
        private readonly bool _isShowStatus;

        /// <summary>
        /// The group on route.
        /// </summary>
        private readonly GroupOnRouteViewModel _groupOnRoute;

        /// <summary>
        /// Passed to each type and on to each product, where it decides whether PAYS status and
        /// availability text are computed.
        /// </summary>
        private readonly bool _isShowPaysInfo;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// isShowIsAvailableForPays and isShowStatus default to false, so by default only the name
        /// column gets a width.
        /// </summary>
        public GroupOnRouteView(
            GroupOnRouteViewModel groupOnRoute,
            ICommand goToProductCommand,
            ICommand selectedCommand,
            bool isShowPaysInfo,
            bool isShowIsAvailableForPays = false,
            bool isShowStatus = false)
            : base(groupOnRoute, goToProductCommand, selectedCommand)
        {
            // Combining the flags keeps the availability column hidden whenever PAYS information
            // itself is off, even if the caller asked for it.
            this._isShowIsAvailableForPays = isShowIsAvailableForPays && isShowPaysInfo;
            this._isShowPaysInfo = isShowPaysInfo;
            this._isShowStatus = isShowStatus;
            this._groupOnRoute = groupOnRoute;
            // Runs after the flags are stored, because each product reads the PAYS flag while it
            // is constructed.
            this.EstablishTypes();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Types.
        /// </summary>
        public List<TypeOnRouteView> Types { get; private set; }

        #endregion
        
        /// <summary>
        /// Fills a three-slot array for name, availability for PAYS and status, with each hidden
        /// column getting 0; the result goes into _columnWidth.
        /// </summary>
        protected override void UpdateColumnsWidth()
        {
            var productCodeWidth = 0;

            // Measuring the longest status text later gives the status column its width.
            var longestStatusText = string.Empty;

            if (this.Types != null)
            {
                foreach (var typeOnRouteView in this.Types)
                {
                    // Types built from a source with no products keep Products null, so they are
                    // skipped here.
                    if (typeOnRouteView == null || typeOnRouteView.Products == null)
                    {
                        continue;
                    }

                    foreach (var productSelectedForRouteModel in typeOnRouteView.Products)
                    {

                        if (productSelectedForRouteModel == null || productSelectedForRouteModel.ProductInformation == null)
                        {
                            continue;
                        }

                        var productOnRoute = productSelectedForRouteModel.ProductInformation as ProductOnRouteViewModel;

                        if (productOnRoute == null)
                        {
                            continue;
                        }

                        if (!string.IsNullOrWhiteSpace(productOnRoute.ProductCode) && this.GetStringWidth(productOnRoute.ProductCode) > productCodeWidth)
                        {
                            productCodeWidth = this.GetStringWidth(productOnRoute.ProductCode);
                        }

                        // The text is kept rather than its width, so the status column can later
                        // be measured from the same string against the "Status" header.
                        if (this._isShowStatus &&
                            this.GetStringWidth(productSelectedForRouteModel.Status) > this.GetStringWidth(longestStatusText))
                        {
                            longestStatusText = productSelectedForRouteModel.Status;
                        }
                    }
                }
            }

            // With no measurable codes, the widest type name is used instead.
            if (productCodeWidth <= 0)
            {
                productCodeWidth = this.GetDefaultNameColumnWidth();
            }

            var columnsWidth = new int[3];
            var columnIndex = 0;

            //name
            columnsWidth[columnIndex++] = Math.Max(productCodeWidth, this.GetStringWidth("Name"));

            // Each entry holds: whether the column is shown, the widest value text and the header
            // text; a shown column takes the larger of the two measured widths.
            var columnSettings = new List<Tuple<bool, string, string>>
                                     {
                                         //is available for pays
                                         Tuple.Create(
                                             this._isShowIsAvailableForPays,
                                             "Yes",
                                             "Is available for PAYS"),
                                         //status
                                         Tuple.Create(
                                             this._isShowStatus,
                                             longestStatusText,
                                             "Status")
                                     };

            foreach (var setting in columnSettings)
            {
                columnsWidth[columnIndex++] = setting.Item1
                                                  ? Math.Max(this.GetStringWidth(setting.Item2), this.GetStringWidth(setting.Item3))
                                                  : 0;
            }

            this._columnWidth = columnsWidth;
        }


        /// <summary>
        /// Unlike the order view, only the type name is measured here, with no count label added.
        /// Types without TypeInfo are skipped, and no types gives 0.
        /// </summary>
        private int GetDefaultNameColumnWidth()
        {
            var productCodeWidth = 0;

            if (this.Types != null)
            {
                foreach (var typeOnRouteView in this.Types)
                {
                    if (typeOnRouteView == null || typeOnRouteView.TypeInfo == null)
                    {
                        continue;
                    }

                    var typeWidth = !string.IsNullOrEmpty(typeOnRouteView.TypeInfo.Name)
                                        ? this.GetStringWidth(typeOnRouteView.TypeInfo.Name)
                                        : 0;

                    if (typeWidth > productCodeWidth)
                    {
                        productCodeWidth = typeWidth;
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
            // When the source has no types, Types and TypeInfoViews are left unset, and the width
            // methods treat Types as null.
            if (this._groupOnRoute.TypesInfo == null)
            {
                return;
            }

            var temp = new List<TypeOnRouteView>();
            foreach (var type in this._groupOnRoute.TypesInfo)
            {
                temp.Add(new TypeOnRouteView(type, this._isShowPaysInfo));
            }

            this.Types = temp;

            // TypeInfoViews is a separate list built from temp, holding the same view objects.
            this.TypeInfoViews = temp.Cast<TypeInfoView>().ToList();
        }
    }
}
