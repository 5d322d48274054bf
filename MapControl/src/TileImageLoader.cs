using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Caching;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using MapControl.Caching;

namespace MapControl
{
    /// <summary>
    /// Downloads tile images, at most TileLayer.MaxParallelDownloads at a time, and keeps them in
    /// Cache under the tile source's type name followed by the tile's address.
    /// </summary>
    public class TileImageLoader : ITileImageLoader
    {
        /// <summary>
        /// How long a downloaded tile is served from the cache before it is fetched again.
        /// </summary>
        private static readonly TimeSpan CacheExpiration = TimeSpan.FromDays(7);

        private readonly ConcurrentQueue<Tuple<Tile, TileSource>> _pendingTiles = new ConcurrentQueue<Tuple<Tile, TileSource>>();
        private int _downloadCount;

        static TileImageLoader()
        {
            Cache = new ImageFileCache(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MapControl", "TileCache"));
        }

        /// <summary>
        /// The tile cache; its values are the images' encoded bytes.
        /// </summary>
        public static ObjectCache Cache { get; set; }

        public void BeginLoadTiles(TileLayer tileLayer, IEnumerable<Tile> tiles)
        {
            var tileSource = tileLayer.TileSource;
            foreach (var tile in tiles)
            {
                _pendingTiles.Enqueue(Tuple.Create(tile, tileSource));
            }

            var dispatcher = tileLayer.Dispatcher;
            while (_downloadCount < tileLayer.MaxParallelDownloads && !_pendingTiles.IsEmpty)
            {
                Interlocked.Increment(ref _downloadCount);
                Task.Run(() => LoadPendingTiles(dispatcher));
            }
        }

        public void CancelLoadTiles(TileLayer tileLayer)
        {
            Tuple<Tile, TileSource> pendingTile;
            while (_pendingTiles.TryDequeue(out pendingTile))
            {
            }
        }

        private void LoadPendingTiles(Dispatcher dispatcher)
        {
            Tuple<Tile, TileSource> pendingTile;
            while (_pendingTiles.TryDequeue(out pendingTile))
            {
                var tile = pendingTile.Item1;
                var image = LoadImage(tile, pendingTile.Item2);
                if (image != null)
                    dispatcher.BeginInvoke(new Action(() => tile.SetImage(image)));
            }

            Interlocked.Decrement(ref _downloadCount);
        }

        /// <summary>
        /// The tile's image, frozen for the layer's thread, or null when the source has no tile
        /// there or it can't be had.
        /// </summary>
        private static ImageSource LoadImage(Tile tile, TileSource tileSource)
        {
            var uri = tileSource.GetUri(tile.XIndex, tile.Y, tile.ZoomLevel);
            if (uri == null)
                return null;

            try
            {
                var key = tileSource.GetType().Name + ";" + uri;
                var buffer = Cache.Get(key) as byte[];
                if (buffer == null)
                {
                    using (var client = new WebClient())
                    {
                        buffer = client.DownloadData(uri);
                    }

                    Cache.Set(key, buffer, new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now + CacheExpiration });
                }

                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = new MemoryStream(buffer);
                bitmap.EndInit();
                bitmap.Freeze();
                return bitmap;
            }
            catch (Exception)
            {
                // A tile that fails to download or decode stays empty; the next grid update asks
                // for it again.
                return null;
            }
        }
    }
}
