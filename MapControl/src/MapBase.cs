using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace MapControl
{
    /// <summary>
    /// The map: its center and zoom level give the viewport, in which the TileLayers (drawn first,
    /// in list order) and the other children are shown. A viewport point is
    /// ViewportTransform.Transform(MapTransform.Transform(location)); at zoom level z the world
    /// is 256 * 2^z pixels wide.
    /// </summary>
    public class MapBase : MapPanel
    {
        protected const double MinZoomLevel = 1;
        protected const double MaxZoomLevel = 20;

        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(
            "Center", typeof(Location), typeof(MapBase),
            new PropertyMetadata(new Location(), (o, e) => ((MapBase)o).UpdateViewport()));

        public static readonly DependencyProperty ZoomLevelProperty = DependencyProperty.Register(
            "ZoomLevel", typeof(double), typeof(MapBase),
            new PropertyMetadata(MinZoomLevel, (o, e) => ((MapBase)o).UpdateViewport(),
                                 (o, value) => Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, (double)value))));

        private readonly List<TileLayer> _shownTileLayers = new List<TileLayer>();
        private bool _isViewportUpdateSuspended;

        public MapBase()
        {
            ParentMap = this;
            MapTransform = new MercatorTransform();
            ViewportTransform = new MatrixTransform();
            BoundingRect = new LocationRect();
            TileLayers = new ObservableCollection<TileLayer>();
            TileLayers.CollectionChanged += (s, e) => UpdateTileLayers();
            // A transparent background lets the map take mouse input where no layer draws, and
            // nothing is drawn outside the map.
            Background = Brushes.Transparent;
            ClipToBounds = true;
        }

        /// <summary>
        /// Raised after the center, the zoom level or the size changed.
        /// </summary>
        public event EventHandler ViewportChanged;

        /// <summary>
        /// Raised when the left mouse button is pressed and released on the map without dragging it.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonClick;

        public Location Center
        {
            get { return (Location)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        public double ZoomLevel
        {
            get { return (double)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        public MapTransform MapTransform { get; private set; }

        /// <summary>
        /// Takes map coordinates to viewport points; its matrix changes with the viewport.
        /// </summary>
        public MatrixTransform ViewportTransform { get; private set; }

        /// <summary>
        /// The visible area. Its longitudes run on from the center, so they may lie outside
        /// -180..180.
        /// </summary>
        public LocationRect BoundingRect { get; private set; }

        /// <summary>
        /// The visible area with longitudes in -180..180; West is greater than East when the view
        /// spans the date line, and a view wider than the world spans -180..180.
        /// </summary>
        public LocationRect NormalizedBoundingRect
        {
            get
            {
                var rect = BoundingRect;
                return rect.Width >= 360
                    ? new LocationRect(rect.North, -180, rect.South, 180)
                    : new LocationRect(rect.North, GeoTools.MapLongitudeTo180_180(rect.West), rect.South, GeoTools.MapLongitudeTo180_180(rect.East));
            }
        }

        public ObservableCollection<TileLayer> TileLayers { get; private set; }

        /// <summary>
        /// The base layer, the first of TileLayers.
        /// </summary>
        public TileLayer TileLayer
        {
            get { return TileLayers.Count > 0 ? TileLayers[0] : null; }
            set
            {
                if (TileLayers.Count == 0)
                    TileLayers.Add(value);
                else if (value == null)
                    TileLayers.RemoveAt(0);
                else
                    TileLayers[0] = value;
            }
        }

        public Point LocationToViewportPoint(Location location)
        {
            return ViewportTransform.Transform(MapTransform.Transform(location));
        }

        public Location ViewportPointToLocation(Point point)
        {
            return MapTransform.Transform(ViewportTransform.Inverse.Transform(point));
        }

        /// <summary>
        /// Centers the map on the rectangle (West greater than East spans the date line) at the
        /// highest zoom level, up to maxZoom, at which the rectangle enlarged by margin on each
        /// side (a fraction of its size) fits the viewport.
        /// </summary>
        public void ZoomToBounds(LocationRect bounds, double margin, double maxZoom)
        {
            var north = MapTransform.Transform(new Location(bounds.North, 0)).Y;
            var south = MapTransform.Transform(new Location(bounds.South, 0)).Y;
            var center = MapTransform.Transform(new Point(bounds.Center.Longitude, (north + south) / 2));
            var zoomLevel = maxZoom;

            if (RenderSize.Width > 0 && RenderSize.Height > 0)
            {
                var scale = Math.Min(RenderSize.Width / (bounds.Width * (1 + 2 * margin)),
                                     RenderSize.Height / ((north - south) * (1 + 2 * margin)));
                zoomLevel = Math.Min(maxZoom, Math.Log(scale * 360 / 256, 2));
            }

            SetViewport(center, zoomLevel);
        }

        /// <summary>
        /// Sets the center and zoom level with a single viewport change.
        /// </summary>
        protected void SetViewport(Location center, double zoomLevel)
        {
            _isViewportUpdateSuspended = true;
            Center = center;
            ZoomLevel = zoomLevel;
            _isViewportUpdateSuspended = false;
            UpdateViewport();
        }

        protected void OnMouseLeftButtonClick(MouseButtonEventArgs e)
        {
            MouseLeftButtonClick?.Invoke(this, e);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateViewport();
        }

        private void UpdateViewport()
        {
            if (_isViewportUpdateSuspended)
                return;

            var center = MapTransform.Transform(Center);
            var scale = 256 * Math.Pow(2, ZoomLevel) / 360;
            ViewportTransform.Matrix = new Matrix(scale, 0, 0, -scale,
                                                  RenderSize.Width / 2 - center.X * scale,
                                                  RenderSize.Height / 2 + center.Y * scale);

            var northwest = ViewportPointToLocation(new Point());
            var southeast = ViewportPointToLocation(new Point(RenderSize.Width, RenderSize.Height));
            BoundingRect = new LocationRect(northwest.Latitude, northwest.Longitude, southeast.Latitude, southeast.Longitude);

            ViewportChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Keeps the tile layers as the first children, in list order, and tells each layer
        /// whether it is on this map.
        /// </summary>
        private void UpdateTileLayers()
        {
            foreach (var tileLayer in _shownTileLayers.Except(TileLayers))
            {
                Children.Remove(tileLayer);
                tileLayer.SetParentMap(null);
            }

            for (int i = 0; i < TileLayers.Count; i++)
            {
                var tileLayer = TileLayers[i];
                if (Children.IndexOf(tileLayer) == i)
                    continue;

                Children.Remove(tileLayer);
                Children.Insert(i, tileLayer);
                if (!_shownTileLayers.Contains(tileLayer))
                    tileLayer.SetParentMap(this);
            }

            _shownTileLayers.Clear();
            _shownTileLayers.AddRange(TileLayers);
        }
    }
}
