using System.Collections.Generic;

namespace MapControl
{
    /// <summary>
    /// Loads the images of a TileLayer's tiles from its TileSource.
    /// </summary>
    public interface ITileImageLoader
    {
        /// <summary>
        /// Starts loading; each image is handed to Tile.SetImage on the layer's thread.
        /// </summary>
        void BeginLoadTiles(TileLayer tileLayer, IEnumerable<Tile> tiles);

        /// <summary>
        /// Drops the tiles not yet loaded.
        /// </summary>
        void CancelLoadTiles(TileLayer tileLayer);
    }
}
