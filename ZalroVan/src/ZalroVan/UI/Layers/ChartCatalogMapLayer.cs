/*
 * Each render clears the list of clickable outlines and rebuilds it from scratch. It reads the
 * shared visual state, asks the geo-indexed catalog for each shown group and type's products
 * inside the map rectangle, and passes every product or sub-product through all filters in turn.
 * Filters set the colours and the clip. Every product that gets drawn is stored with its projected
 * outline, so a click can be matched against what is on screen. Left clicks arrive from the parent
 * map and right clicks from the layer itself; both go through the same hit test. Changes to the
 * visual state, the viewport or the catalog only queue a new render.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MapControl;
using ProductCatalog;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Draws the chart catalog's products in view: those of the visible groups and types that the
    /// visual state's filters pass, in the colours and within the clips the filters give. Nothing is
    /// drawn while no module has set filters. A click on a product runs the product click command
    /// with the product.
    /// </summary>
    internal class ChartCatalogMapLayer : MapLayer
    {
        public static readonly DependencyProperty ChartCatalogProperty = DependencyProperty.Register(
            nameof(ChartCatalog), typeof(ExtendedChartCatalog), typeof(ChartCatalogMapLayer),
            new PropertyMetadata(null, (o, e) => ((ChartCatalogMapLayer)o).OnChartCatalogChanged()));

        public static readonly DependencyProperty ProductLeftButtonClickCommandProperty = DependencyProperty.Register(
            nameof(ProductLeftButtonClickCommand), typeof(ICommand), typeof(ChartCatalogMapLayer));

        public static readonly DependencyProperty ProductRightButtonClickCommandProperty = DependencyProperty.Register(
            nameof(ProductRightButtonClickCommand), typeof(ICommand), typeof(ChartCatalogMapLayer));

        /// <summary>
        /// The products drawn last with their outlines on screen, topmost last, for finding the
        /// product under a click.
        /// </summary>
        private readonly List<KeyValuePair<Product, Geometry>> _drawnProducts = new List<KeyValuePair<Product, Geometry>>();
        /// <summary>
        /// The map whose left clicks are hooked; it is compared with ParentMap so that repeated
        /// viewport changes on one map add no second handler.
        /// </summary>
        private MapBase _map;

        public ChartCatalogMapLayer()
        {
            // The layer takes right clicks only on what it draws.
            Background = null;
            // Any property change of the shared visual state queues a redraw.
            CurrentConfiguration.Instance.ProductCatalogVisualState.PropertyChanged += OnVisualStateChanged;
            // Right clicks reach the layer directly and are matched against the outlines of the
            // last render.
            MouseRightButtonUp += (sender, args) => OnProductClick(args, ProductRightButtonClickCommand);
        }

        public ExtendedChartCatalog ChartCatalog
        {
            get { return (ExtendedChartCatalog)GetValue(ChartCatalogProperty); }
            set { SetValue(ChartCatalogProperty, value); }
        }

        public ICommand ProductLeftButtonClickCommand
        {
            get { return (ICommand)GetValue(ProductLeftButtonClickCommandProperty); }
            set { SetValue(ProductLeftButtonClickCommandProperty, value); }
        }

        public ICommand ProductRightButtonClickCommand
        {
            get { return (ICommand)GetValue(ProductRightButtonClickCommandProperty); }
            set { SetValue(ProductRightButtonClickCommandProperty, value); }
        }

        protected override void OnViewportChanged()
        {
            base.OnViewportChanged();
            if (_map != ParentMap && ParentMap != null)
            {
                // The map captures the mouse on the left press, so its left clicks come from the map.
                _map = ParentMap;
                _map.MouseLeftButtonClick += (sender, args) => OnProductClick(args, ProductLeftButtonClickCommand);
            }
            // Outlines are projected to viewport points at render time, so every pan or zoom needs
            // a new render.
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Cleared first, so a render that returns early leaves no clickable outlines from an
            // older view.
            _drawnProducts.Clear();

            var visualState = CurrentConfiguration.Instance.ProductCatalogVisualState;
            var filters = visualState.ProductFilters?.Filters;
            var catalog = ChartCatalog?.GeoIndexedCatalog;
            // Filters stay null until a module sets them, and then nothing is drawn or clickable.
            if (ParentMap == null || catalog == null || filters == null)
                return;

            var arguments = new ProductCatalogFilterArguments
            {
                VisualState = visualState,
                ColorTable = CurrentConfiguration.Instance.ColorTable,
                MapBounding = ParentMap.BoundingRect,
                NormalizedMapBounding = ParentMap.NormalizedBoundingRect,
            };
            var bounds = arguments.MapBounding;

            // A null IsVisible counts as visible for groups and types; a type must also be
            // enabled.
            foreach (var group in visualState.Groups.Where(g => g.IsVisible ?? true))
            {
                foreach (var type in group.Types.Where(t => t.IsEnabled && (t.IsVisible ?? true)))
                {
                    foreach (var product in catalog.GetProductsInGeoRect(group.Code, type.Code, bounds.South, bounds.West, bounds.North, bounds.East))
                    {
                        var parts = product.GeoIndexedSubProducts;
                        // A product without parts is drawn from its own coverage and stands for
                        // itself in clicks; with parts, each part is filtered and drawn alone, but
                        // the parent is passed so clicks report the parent.
                        if (parts == null || parts.Length == 0)
                        {
                            DrawProduct(drawingContext, product, null, filters, arguments);
                            continue;
                        }
                        foreach (var part in parts)
                        {
                            DrawProduct(drawingContext, part, product.Product, filters, arguments);
                        }
                    }
                }
            }
        }

        private void DrawProduct(DrawingContext drawingContext, GeoIndexedChartCatalog.GeoIndexedProduct geoProduct, Product parentProduct,
            IEnumerable<IProductCatalogFilter> filters, ProductCatalogFilterArguments arguments)
        {
            var product = geoProduct.Product;
            var coverage = geoProduct.FlatCoverage;
            // A product without coverage polygons is neither drawn nor clickable.
            if (coverage?.Polygons == null)
                return;

            // Filters change these through ref; a product that no filter colours stays transparent
            // but is still clickable, since FillContains tests the geometry, not the brush.
            var fillColor = Colors.Transparent;
            var strokeColor = Colors.Transparent;
            IProductClip clip = null;
            foreach (var filter in filters)
            {
                // Filters run in list order, preprocessing first and then processing; the first
                // skip from any filter drops the product before anything is drawn.
                if (filter.PreprocessProduct(product, parentProduct, arguments.VisualState) == ProductCatalogFilterResults.SkipProduct)
                    return;
                IProductClip filterClip;
                if (filter.ProcessProduct(product, parentProduct, geoProduct.FlatBounding, arguments, ref fillColor, ref strokeColor, out filterClip) == ProductCatalogFilterResults.SkipProduct)
                    return;
                // A filter that returns no clip keeps the earlier one, so the last non-null clip
                // wins: clips A, null, B give B.
                clip = filterClip ?? clip;
            }

            // Even-odd filling turns each interior ring into a hole in its polygon.
            var geometry = new StreamGeometry { FillRule = FillRule.EvenOdd };
            using (var context = geometry.Open())
            {
                foreach (var polygon in coverage.Polygons)
                {
                    // The exterior ring comes first, then any interior rings; null rings and rings
                    // with fewer than two locations are left out.
                    foreach (var ring in new[] { polygon.ExteriorRing }.Concat(polygon.InteriorRings ?? new Location[0][]).Where(r => r != null && r.Length > 1))
                    {
                        // Each ring becomes a closed, filled figure; its remaining locations are
                        // joined by straight segments in viewport coordinates.
                        context.BeginFigure(ParentMap.LocationToViewportPoint(ring[0]), true, true);
                        context.PolyLineTo(ring.Skip(1).Select(ParentMap.LocationToViewportPoint).ToList(), true, false);
                    }
                }
            }
            // Frozen, because the geometry is kept after the render for hit tests.
            geometry.Freeze();

            // Only geo-rectangle clips limit the drawing; a clip of any other kind draws the whole
            // outline.
            var clipRects = (clip as IProductGeoRectsClip)?.GetClipRects(geoProduct.FlatBounding);
            if (clipRects != null)
            {
                var clipGeometry = new GeometryGroup();
                foreach (var rect in clipRects)
                {
                    // Each clip rectangle is projected from its northwest and southeast corners,
                    // and the group covers their union.
                    clipGeometry.Children.Add(new RectangleGeometry(new Rect(ParentMap.LocationToViewportPoint(rect.Northwest), ParentMap.LocationToViewportPoint(rect.Southeast))));
                }
                // The clip affects only the drawing; the stored outline stays whole, so a click
                // outside the clip still hits the product.
                drawingContext.PushClip(clipGeometry);
            }
            drawingContext.DrawGeometry(new SolidColorBrush(fillColor), new Pen(new SolidColorBrush(strokeColor), 1), geometry);
            // Pops the clip pushed above, so it does not carry over to later products.
            if (clipRects != null)
                drawingContext.Pop();

            // Added after drawing, so later entries lie on top; parts are stored under their
            // parent product.
            _drawnProducts.Add(new KeyValuePair<Product, Geometry>(parentProduct ?? product, geometry));
        }

        private void OnProductClick(MouseButtonEventArgs args, ICommand command)
        {
            var point = args.GetPosition(this);
            // LastOrDefault picks the topmost outline under the point; a miss yields a default
            // pair whose key is null.
            var product = _drawnProducts.LastOrDefault(p => p.Value.FillContains(point)).Key;
            // The click is marked handled only when the command runs; otherwise it passes on, for
            // example to the map.
            if (product == null || command == null || !command.CanExecute(product))
                return;
            command.Execute(product);
            args.Handled = true;
        }

        /// <summary>
        /// A new catalog brings its groups and types into the visual state, visible unless set
        /// otherwise.
        /// </summary>
        private void OnChartCatalogChanged()
        {
            // A null catalog leaves the groups as they were and only redraws.
            if (ChartCatalog?.ProductCatalog != null)
                CurrentConfiguration.Instance.ProductCatalogVisualState.UpdateGroups(ChartCatalog.ProductCatalog);
            InvalidateVisual();
        }

        private void OnVisualStateChanged(object sender, PropertyChangedEventArgs args)
        {
            // BeginInvoke queues the redraw on the layer's dispatcher, whatever thread raised the
            // change.
            Dispatcher.BeginInvoke(new System.Action(InvalidateVisual));
        }
    }
}
