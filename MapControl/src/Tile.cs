using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace MapControl
{
    /// <summary>
    /// One map tile of a TileLayer. X may lie outside the world's columns where the map is
    /// repeated east or west; XIndex is the column it shows.
    /// </summary>
    public class Tile
    {
        public Tile(int zoomLevel, int x, int y)
        {
            ZoomLevel = zoomLevel;
            X = x;
            Y = y;
            Image = new Image { Stretch = Stretch.Fill, IsHitTestVisible = false };
        }

        internal event EventHandler ImageLoaded;

        public int ZoomLevel { get; private set; }

        public int X { get; private set; }

        public int Y { get; private set; }

        public int XIndex
        {
            get
            {
                var columns = 1 << ZoomLevel;
                return ((X % columns) + columns) % columns;
            }
        }

        public Image Image { get; private set; }

        public bool HasImage
        {
            get { return Image.Source != null; }
        }

        /// <summary>
        /// Shows the loaded image; called on the layer's thread.
        /// </summary>
        public void SetImage(ImageSource imageSource)
        {
            Image.Source = imageSource;
            ImageLoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The tiles of one zoom level that cover the viewport, columns XMin..XMax and rows
    /// YMin..YMax.
    /// </summary>
    public class TileGrid
    {
        public TileGrid(int zoomLevel, int xMin, int yMin, int xMax, int yMax)
        {
            ZoomLevel = zoomLevel;
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }

        public int ZoomLevel { get; private set; }

        public int XMin { get; private set; }

        public int YMin { get; private set; }

        public int XMax { get; private set; }

        public int YMax { get; private set; }

        public bool Equals(TileGrid grid)
        {
            return grid != null && grid.ZoomLevel == ZoomLevel &&
                   grid.XMin == XMin && grid.YMin == YMin && grid.XMax == XMax && grid.YMax == YMax;
        }
    }
}
