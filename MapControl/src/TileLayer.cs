/*
 * Shows the images of TileSource as child Image elements placed over the parent map's viewport.
 * SetParentMap subscribes to ViewportChanged. A change of tile zoom level rebuilds TileGrid at
 * once, while a pan only rearranges the tiles and starts updateTimer, whose tick rebuilds the
 * grid. Setting TileGrid runs UpdateTiles, which reuses tiles it already holds and asks the loader
 * for missing images. Loaded tiles of other levels are kept until every tile of the current level
 * has an image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MapControl
{
    /// <summary>
    /// Shows the tiles of its TileSource on the map it belongs to (MapBase.TileLayers). The tile
    /// grid follows the viewport: at once for a new zoom level, and for a pan when updateTimer
    /// fires. Tiles of the previous zoom level stay beneath until the new level has loaded.
    /// </summary>
    public class TileLayer : Panel
    {
        public static readonly DependencyProperty TileSourceProperty = DependencyProperty.Register(
            "TileSource", typeof(TileSource), typeof(TileLayer),
            new PropertyMetadata(null, (o, e) => ((TileLayer)o).OnTileSourceChanged(e)));

        /// <summary>
        /// Delays grid rebuilds during pans: ViewportChanged at an unchanged zoom level starts it,
        /// its tick rebuilds the grid 0.2 s later, and UpdateTileGrid stops it.
        /// </summary>
        protected DispatcherTimer updateTimer;

        private readonly ITileImageLoader _tileImageLoader;
        /// <summary>
        /// Every tile whose Image is in Children, of the current level and of older levels still
        /// shown beneath; RemoveTiles keeps the list and Children in step.
        /// </summary>
        private readonly List<Tile> _tiles = new List<Tile>();
        private TileGrid _tileGrid;

        public TileLayer() : this(new TileImageLoader())
        {
        }

        public TileLayer(ITileImageLoader tileImageLoader)
        {
            _tileImageLoader = tileImageLoader;
            MaxZoomLevel = 18;
            MaxParallelDownloads = 4;
            updateTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(0.2) };
            updateTimer.Tick += (s, e) => UpdateTileGrid();
        }

        public TileSource TileSource
        {
            get { return (TileSource)GetValue(TileSourceProperty); }
            set { SetValue(TileSourceProperty, value); }
        }

        public int MinZoomLevel { get; set; }

        public int MaxZoomLevel { get; set; }

        public int MaxParallelDownloads { get; set; }

        public MapBase ParentMap { get; private set; }

        /// <summary>
        /// The tiles in view; null shows no tiles and stops their loading.
        /// </summary>
        public TileGrid TileGrid
        {
            get { return _tileGrid; }
            set
            {
                _tileGrid = value;
                UpdateTiles();
            }
        }

        internal void SetParentMap(MapBase map)
        {
            // Unsubscribing from the old map ensures its viewport no longer drives this layer.
            if (ParentMap != null)
                ParentMap.ViewportChanged -= ViewportChanged;

            ParentMap = map;

            if (ParentMap != null)
            {
                ParentMap.ViewportChanged += ViewportChanged;
                UpdateTileGrid();
            }
            else
            {
                // Stopping the timer keeps a pending tick from rebuilding a grid with no map; a
                // null TileGrid removes every tile and cancels loads.
                updateTimer.Stop();
                TileGrid = null;
            }
        }

        protected virtual void ViewportChanged(object sender, EventArgs e)
        {
            // A new tile zoom level (map zoom 3.4 to 3.6 rounds 3 to 4) rebuilds at once, so tiles
            // of the right resolution are requested. A pan at the same level only moves the
            // existing tiles for now.
            if (TileGrid == null || TileGrid.ZoomLevel != GetTileZoomLevel())
            {
                UpdateTileGrid();
            }
            else
            {
                InvalidateArrange();
                updateTimer.Start();
            }
        }

        /// <summary>
        /// Sets TileGrid to the tiles that cover the viewport at the zoom level nearest the map's,
        /// within MinZoomLevel..MaxZoomLevel.
        /// </summary>
        protected virtual void UpdateTileGrid()
        {
            updateTimer.Stop();

            var map = ParentMap;
            // Without a map, a source or a nonzero render size, there is nothing to cover, so all
            // tiles go.
            if (map == null || TileSource == null || map.RenderSize.Width <= 0 || map.RenderSize.Height <= 0)
            {
                TileGrid = null;
                return;
            }

            var zoomLevel = GetTileZoomLevel();
            var tileSize = 360.0 / (1 << zoomLevel);
            var topLeft = map.ViewportTransform.Inverse.Transform(new Point());
            var bottomRight = map.ViewportTransform.Inverse.Transform(new Point(map.RenderSize.Width, map.RenderSize.Height));
            // Columns are left unclamped so the world repeats east and west, and rows are clamped
            // to 0..2^zoom-1. At zoom 2 tileSize is 90, so a left edge at x = -200 gives column
            // floor(-20/90) = -1, which Tile.XIndex maps to column 3.
            var grid = new TileGrid(zoomLevel,
                                    (int)Math.Floor((topLeft.X + 180) / tileSize),
                                    Math.Max(0, (int)Math.Floor((180 - topLeft.Y) / tileSize)),
                                    (int)Math.Floor((bottomRight.X + 180) / tileSize),
                                    Math.Min((1 << zoomLevel) - 1, (int)Math.Floor((180 - bottomRight.Y) / tileSize)));

            // An unchanged grid keeps its tiles and only rearranges them; assigning it would
            // cancel and re-queue their pending loads.
            if (grid.Equals(TileGrid))
                InvalidateArrange();
            else
                TileGrid = grid;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (var tile in _tiles)
            {
                tile.Image.Measure(availableSize);
            }

            // An empty size is returned because tiles are placed by ArrangeOverride from the
            // viewport, not by their measured size.
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (ParentMap != null)
            {
                foreach (var tile in _tiles)
                {
                    // This is the tile's square in map coordinates, with row 0 starting at y =
                    // 180. For example, at zoom 1 tile (1, 0) spans x 0..180 and y 0..180.
                    var tileSize = 360.0 / (1 << tile.ZoomLevel);
                    var rect = ParentMap.ViewportTransform.TransformBounds(
                        new Rect(-180 + tile.X * tileSize, 180 - (tile.Y + 1) * tileSize, tileSize, tileSize));
                    // Edges on whole pixels, so that neighbouring tiles meet without a seam.
                    tile.Image.Arrange(new Rect(new Point(Math.Round(rect.Left), Math.Round(rect.Top)),
                                                new Point(Math.Round(rect.Right), Math.Round(rect.Bottom))));
                }
            }

            return finalSize;
        }

        private int GetTileZoomLevel()
        {
            // The map zoom is rounded to the nearest level, then clamped: 17.6 becomes 18, and
            // with the default MaxZoomLevel 19.2 becomes 18.
            return (int)Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, Math.Round(ParentMap.ZoomLevel)));
        }

        private void OnTileSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (Equals(e.OldValue, e.NewValue))
                return;

            // The field is cleared directly, without the setter, so that the following
            // UpdateTileGrid never finds an equal grid. An equal grid would only rearrange the
            // removed tiles and load nothing from the new source.
            _tileGrid = null;
            RemoveTiles(_tiles.ToList());
            UpdateTileGrid();
        }

        private void UpdateTiles()
        {
            // Pending downloads of the previous grid are dropped; tiles still needed are queued
            // again below.
            _tileImageLoader.CancelLoadTiles(this);

            var grid = TileGrid;
            if (grid == null)
            {
                RemoveTiles(_tiles.ToList());
                return;
            }

            var gridTiles = new List<Tile>();
            for (int y = grid.YMin; y <= grid.YMax; y++)
            {
                for (int x = grid.XMin; x <= grid.XMax; x++)
                {
                    // An existing tile for the same level and cell is reused so its loaded image
                    // is kept; otherwise a new, empty tile is made.
                    gridTiles.Add(_tiles.FirstOrDefault(t => t.ZoomLevel == grid.ZoomLevel && t.X == x && t.Y == y) ?? new Tile(grid.ZoomLevel, x, y));
                }
            }

            // Tiles of the same level out of view go, and so do unloaded ones of other levels.
            RemoveTiles(_tiles.Where(t => !gridTiles.Contains(t) && (t.ZoomLevel == grid.ZoomLevel || !t.HasImage)).ToList());

            foreach (var tile in gridTiles.Where(t => !_tiles.Contains(t)))
            {
                // Each image that arrives checks whether the older levels beneath can now go.
                tile.ImageLoaded += (s, e) => RemoveOtherLevelsWhenLoaded();
                _tiles.Add(tile);
                Children.Add(tile.Image);
            }

            _tileImageLoader.BeginLoadTiles(this, gridTiles.Where(t => !t.HasImage).ToList());
            // This is also called here, for when every grid tile already has an image and no load
            // event will follow.
            RemoveOtherLevelsWhenLoaded();
            InvalidateArrange();
        }

        private void RemoveOtherLevelsWhenLoaded()
        {
            if (TileGrid != null && _tiles.All(t => t.ZoomLevel != TileGrid.ZoomLevel || t.HasImage))
                RemoveTiles(_tiles.Where(t => t.ZoomLevel != TileGrid.ZoomLevel).ToList());
        }

        private void RemoveTiles(List<Tile> tiles)
        {
            foreach (var tile in tiles)
            {
                _tiles.Remove(tile);
                Children.Remove(tile.Image);
            }
        }
    }
}
