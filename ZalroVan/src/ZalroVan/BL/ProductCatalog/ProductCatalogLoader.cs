/*
 * Loads the product catalog from the cheapest up-to-date source: a cached local file, that file
 * patched with server deltas, a full server download or, in offline mode, the offline transport.
 * Every catalog blob has the same layout. It starts with a 4-byte version in BitConverter order,
 * followed by the serialized catalog, either raw or compressed with SevenZipHelper. LoadCatalog
 * wraps LoadCatalogInternal, which compares the cached version with one read from the first bytes
 * of the server file and then picks a path. Progress goes out through State, and a two-minute
 * timer flips IsLongerThanExpectedLoading when loading runs long.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ProductCatalog.Serializer;
using SevenZip;
using ZalroVan.Auxiliary;
using System.Windows.Threading;

namespace ZalroVan.BL.ProductCatalog
{
    class ProductCatalogLoader
    {
        /// <summary>
        /// Width of the version prefix that starts every catalog blob, both in the cached file and
        /// on the server.
        /// </summary>
        private const int BYTES_IN_UINT32 = 4;
        private const string CatalogName = "ProductCatalog";
        private const string CompressedCatalogFileName = CatalogName + ".lzma";
        /// <summary>
        /// Relative folder under the local application data folder that holds the cached catalog;
        /// GetCatalogLocalFilePath joins it with the compressed file name.
        /// </summary>
        private const string CatalogPathSuffix = "TELROVEL\\Navtracker\\CommonSettings\\";
        /// <summary>
        /// Where the catalog and its deltas are published: appSettings' ProductCatalogBaseAddress.
        /// </summary>
        private static readonly string ProductCatalogBaseAddress = ConfigurationManager.AppSettings["ProductCatalogBaseAddress"] ?? "https://catalog-storage.example/portaldata/";
        /// <summary>
        /// Filled with a file name by GetCompressedProductCatalogUrl, giving the URL of the full
        /// catalog.
        /// </summary>
        private static readonly string ProductCatalogLinkTemplate = ProductCatalogBaseAddress + "{0}";
        /// <summary>
        /// Filled with the catalog name and one version number by LoadDelta, so each version step
        /// has its own delta URL.
        /// </summary>
        private static readonly string ProductCatalogIncrementalUpdateLinkTemplate = ProductCatalogBaseAddress + "{0}-delta-{1}";

        /// <summary>
        /// Bytes that a raw, uncompressed catalog begins with right after its version prefix;
        /// ReadCatalogFromStream compares the stream against them to decide whether the body must
        /// be decompressed first.
        /// </summary>
        private static readonly byte[] _headerSectionStart = new byte[] { 32, 16, 32, 14, 80, 114, 111, 100, 117, 99, 116, 67, 97, 116, 97, 108, 111, 103 };

        public event EventHandler LoaderStateChanged;
        public event EventHandler LoaderInfoChanged;

        /// <summary>
        /// Per-download timeout given to PatientWebClient for full catalog downloads only; delta
        /// downloads use a plain WebClient.
        /// </summary>
        private readonly TimeSpan _catalogDownloadingTimeout = TimeSpan.FromMinutes(10.0);
        /// <summary>
        /// Started by LoadCatalog; its Tick handler stops it first, so it fires at most once per
        /// start and sets IsLongerThanExpectedLoading two minutes in.
        /// </summary>
        private readonly DispatcherTimer _loadingTimer = new DispatcherTimer()
        {
            Interval = new TimeSpan(0, 0, 2, 0)
        };

        private LoaderState _state;
        private bool _isLongerThanExpectedLoading;

        public ProductCatalogLoader()
        {
            _loadingTimer.Tick += (sender, args) =>
            {
                _loadingTimer.Stop();
                IsLongerThanExpectedLoading = true;
            };
        }

        public LoaderState State
        {
            get
            {
                return _state;
            }
            set
            {
                // LoaderStateChanged is raised only when != reports a different state, so
                // assigning the current value again raises nothing.
                if (_state != value)
                {
                    _state = value;
                    RaiseLoaderStateChanged();
                }
            }
        }

        public bool IsLongerThanExpectedLoading
        {
            get
            {
                return _isLongerThanExpectedLoading;
            }
            set
            {
                // Only a real change raises LoaderInfoChanged; the timer sets this to true once
                // and nothing in this class sets it back.
                if (_isLongerThanExpectedLoading != value)
                {
                    _isLongerThanExpectedLoading = value;

                    RaiseLoaderInfoChanged();
                }
            }
        }
        
        /// <summary>
        /// Runs the whole load between starting and stopping the slow-load timer. A null result
        /// means no source produced a catalog and is reported as LoadingCatalogFailed. updateTime
        /// is the server file's Last-Modified time, or null when offline or when the HEAD request
        /// fails.
        /// </summary>
        public global::ProductCatalog.ProductCatalog LoadCatalog(out DateTime? updateTime)
        {
            _loadingTimer.Start();
            var result = LoadCatalogInternal(out updateTime);
            _loadingTimer?.Stop();

            if (result == null)
            {
                State = new LoaderState(LoaderState.StateEnum.LoadingCatalogFailed);
            }
            return result;
        }

        protected virtual void RaiseLoaderStateChanged()
        {
            LoaderStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void RaiseLoaderInfoChanged()
        {
            LoaderInfoChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the cached catalog first in every mode; a missing or unreadable cache gives a null
        /// catalog with localVersion set to uint.MaxValue, which is why each version comparison
        /// below also checks localCatalog for null.
        /// </summary>
        private global::ProductCatalog.ProductCatalog LoadCatalogInternal(out DateTime? updateTime)
        {
            uint localVersion;
            var localCatalog = LoadProductCatalogFromStorage(out localVersion);

            if (CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.Offline)
            {
                // The HEAD request for the update time is made before the version check and is
                // independent of it, so updateTime can be set even when the version can't be read.
                updateTime = GetCatalogLastUpdateTimeFromServer();

                var serverVersion = GetCatalogVersionOnTheServer();
                // Without a server version nothing can be compared or downloaded, so the cached
                // catalog is returned, which may be null.
                if (!serverVersion.HasValue)
                {
                    return localCatalog;
                }

                State = new LoaderState(LoaderState.StateEnum.InitializingCatalog);

                // The cache is kept when it is at least as new as the server copy.
                if (localCatalog != null && serverVersion <= localVersion)
                {
                    return localCatalog;
                }
                if (localCatalog != null && localVersion < serverVersion)
                {
                    try
                    {
                        State = new LoaderState(LoaderState.StateEnum.ApplyingCatalogDelta);
                        // The working buffer keeps the 4-byte version prefix at its front; each
                        // delta is applied to the whole buffer, and the prefix is skipped only
                        // when deserializing.
                        var data = LoadDecompressedProductCatalogWithVersionFromStorage();

                        // Deltas are applied one version at a time, each to the result of the
                        // previous one: local version 5 and server version 8 fetch and apply
                        // deltas 6, 7 and 8 in that order.
                        for (var v = localVersion + 1; v <= serverVersion; v++)
                        {
                            var delta = LoadDelta(CatalogName, v);

                            data = Auxiliary.Delta.Apply(data, delta);
                        }

                        global::ProductCatalog.ProductCatalog catalog;
                        using (var stream = new MemoryStream(data))
                        {
                            stream.Seek(BYTES_IN_UINT32, SeekOrigin.Begin);

                            catalog = ProductCatalogSerializer.DeserializeCatalog(stream);
                        }

                        // Recompressing and writing the cache run on a background task, so the
                        // catalog is returned without waiting for the disk; the saved prefix is
                        // serverVersion, not whatever the patched buffer's first bytes hold.
                        var task = new System.Threading.Tasks.Task(() =>
                        {
                            CompressAndSaveChartCatalogToLocalStorage(data, serverVersion.Value);
                        });
                        task.Start();

                        return catalog;
                    }
                    catch (Exception)
                    {
                        // pass
                    }
                }

                uint newVersion;
                byte[] serverData;
                // serverData is the downloaded blob exactly as published, version prefix included,
                // so it can be written to the cache unchanged and read back later by
                // LoadProductCatalogFromStorage.
                var result = LoadProductCatalogFromServer(serverVersion, out serverData, out newVersion);

                if (serverData != null)
                {
                    SaveChartCatalogToLocalStorage(serverData);
                }

                return result;
            }

            // Offline mode: no server calls are made and updateTime is always null.
            updateTime = null;

            uint offlineVersion;
            byte[] offlineData;
            var offlineCatalog = LoadProductCatalogByOfflineTransport(out offlineData, out offlineVersion);

            if (offlineCatalog == null)
            {
                return localCatalog;
            }

            // The offline copy replaces the cache only when there is no cached catalog or the
            // offline version is strictly newer; an equal or older version keeps the cached one.
            if (localCatalog == null || localVersion < offlineVersion)
            {
                SaveChartCatalogToLocalStorage(offlineData);
                return offlineCatalog;
            }

            return localCatalog;
        }

        /// <summary>
        /// Rebuilds the cached-file layout from a decompressed blob: it writes version as the new
        /// prefix and then compresses everything after the blob's first 4 bytes. For a 1000-byte
        /// blob, bytes 4 to 999 are compressed behind the new prefix.
        /// </summary>
        void CompressAndSaveChartCatalogToLocalStorage(byte[] serializedCatalogWithVersion, uint version)
        {
            byte[] rawData;
            using (var serializedCatalogWithVersionStream = new MemoryStream(serializedCatalogWithVersion))
            using (var compressedStream = new MemoryStream())
            {
                // skip catalog version
                serializedCatalogWithVersionStream.Seek(BYTES_IN_UINT32, SeekOrigin.Begin);

                compressedStream.Write(BitConverter.GetBytes(version), 0, BYTES_IN_UINT32);

                SevenZipHelper.Compress(serializedCatalogWithVersionStream, compressedStream);
                rawData = compressedStream.ToArray();
            }

            SaveChartCatalogToLocalStorage(rawData);
        }

        /// <summary>
        /// Inverse of CompressAndSaveChartCatalogToLocalStorage: it reads the cached file's version
        /// prefix, decompresses the rest and returns the prefix followed by the raw serialized
        /// catalog. It returns null when the file is missing or any step throws.
        /// </summary>
        byte[] LoadDecompressedProductCatalogWithVersionFromStorage()
        {
            try
            {
                var localPath = GetCatalogLocalFilePath();
                if (!File.Exists(localPath))
                {
                    return null;
                }

                using (var catalogCompressedData = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var buff = new byte[BYTES_IN_UINT32];
                    if (BYTES_IN_UINT32 != catalogCompressedData.Read(buff, 0, buff.Length))
                    {
                        throw new Exception("Failed to load catalog version");
                    }
                    var catalogVersion = BitConverter.ToUInt32(buff, 0);

                    using (var catalogDecompressedData = new MemoryStream())
                    {
                        catalogDecompressedData.Write(BitConverter.GetBytes(catalogVersion), 0, BYTES_IN_UINT32);
                        SevenZipHelper.Decompress(catalogCompressedData, catalogDecompressedData);
                        catalogDecompressedData.Seek(0, SeekOrigin.Begin);

                        return catalogDecompressedData.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends a HEAD request for the catalog file and returns its Last-Modified time; any
        /// failure gives null.
        /// </summary>
        private DateTime? GetCatalogLastUpdateTimeFromServer()
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(GetCompressedProductCatalogUrl());
                request.Method = "HEAD";
                var response = request.GetResponse() as HttpWebResponse;
                return response.LastModified;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Appends a random 8-character query string, so every request for the catalog uses a URL
        /// that no earlier request used.
        /// </summary>
        private string GetCompressedProductCatalogUrl()
        {
            return string.Format(ProductCatalogLinkTemplate, CompressedCatalogFileName) + 
                String.Format("?{0}", Utils.RandomString(8));
        }

        /// <summary>
        /// Reports GettingCatalogFromTheStorage, then parses the cached file. version is
        /// uint.MaxValue whenever the result is null because the file is missing or unreadable.
        /// </summary>
        private global::ProductCatalog.ProductCatalog LoadProductCatalogFromStorage(out uint version)
        {
            try
            {
                State = new LoaderState(LoaderState.StateEnum.GettingCatalogFromTheStorage);

                var localPath = GetCatalogLocalFilePath();
                if (!File.Exists(localPath))
                {
                    version = uint.MaxValue;
                    return null;
                }

                using (var fileStream = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return ReadCatalogFromStream(fileStream, out version);
                }
            }
            catch (Exception)
            {
                version = uint.MaxValue;
                return null;
            }
        }

        /// <summary>
        /// Downloads the full blob and parses it. The returned version comes from the blob's own
        /// prefix, not from serverCatalogVersion. On failure, data is null and version is
        /// uint.MaxValue.
        /// </summary>
        private global::ProductCatalog.ProductCatalog LoadProductCatalogFromServer(uint? serverCatalogVersion, out byte[] data, out uint version)
        {
            try
            {
                data = LoadProductCatalogFileFromServer(serverCatalogVersion);

                if (data == null)
                {
                    version = uint.MaxValue;
                    return null;
                }

                State = new LoaderState(LoaderState.StateEnum.InitializingCatalog);

                using (var stream = new MemoryStream(data))
                {
                    return ReadCatalogFromStream(stream, out version);
                }
            }
            catch (Exception)
            {
                data = null;
                version = uint.MaxValue;
                return null;
            }
        }

        /// <summary>
        /// Downloads the full compressed catalog, then reads the server version again. If the
        /// version changed during the download, the loop downloads the file again, so the returned
        /// bytes match the newest version seen. Any failure returns null.
        /// </summary>
        private byte[] LoadProductCatalogFileFromServer(uint? serverCatalogVersion)
        {
            try
            {
                uint? latestServerVersion = serverCatalogVersion;
                byte[] serverData = null;
                do
                {
                    serverCatalogVersion = latestServerVersion;

                    var url = GetCompressedProductCatalogUrl();

                    using (var client = new Configurations.PatientWebClient(_catalogDownloadingTimeout))
                    using (var stream = client.OpenRead(url))
                    {
                        if (stream != null)
                        {
                            // A missing or non-numeric Content-Length makes the parse throw, which
                            // ends the whole download with null.
                            var fileSize = Int32.Parse(client.ResponseHeaders["Content-Length"]);

                            var bufferSize = 10 * 1024;
                            var downloadedSize = 0;
                            serverData = new byte[fileSize];
                            int lastSize;
                            do
                            {
                                var buffer = new byte[bufferSize];
                                lastSize = stream.Read(buffer, 0, bufferSize);
                                // Bytes beyond the announced Content-Length are counted but not
                                // copied into serverData.
                                if (serverData.Length >= downloadedSize + lastSize)
                                {
                                    Buffer.BlockCopy(buffer, 0, serverData, downloadedSize, lastSize);
                                }

                                downloadedSize += lastSize;
                                // Progress is a rounded percentage of Content-Length: 5120 of
                                // 20480 bytes reports 25, and a short final read moves the count
                                // without copying anything.
                                State = new LoaderState(LoaderState.StateEnum.LoadingCatalogFromServer, (int)Math.Round(downloadedSize * 100d / fileSize));
                                
                            } while (lastSize > 0);
                        }
                    }

                    // A null version, from either the caller or this re-check, ends the loop after
                    // a single download.
                    latestServerVersion = GetCatalogVersionOnTheServer();

                } while (latestServerVersion != null && serverCatalogVersion != null && latestServerVersion.Value != serverCatalogVersion);

                return serverData;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the current offline transport for the catalog under its plain name and then under
        /// its compressed file name. It returns null when there is no transport, neither stream
        /// exists or parsing fails.
        /// </summary>
        private global::ProductCatalog.ProductCatalog LoadProductCatalogByOfflineTransport(out byte[] catalogData, out uint version)
        {
            catalogData = null;
            version = uint.MaxValue;

            try
            {
                var transport = OfflineTransportManager.Instance.CurrentTransport;
                if (transport == null)
                {
                    return null;
                }

                Stream catalogStream, signatureStream;
                transport.GetChartCatalogStreams(CatalogName, out catalogStream, out signatureStream);

                if (catalogStream == null)
                {
                    transport.GetChartCatalogStreams(CompressedCatalogFileName, out catalogStream, out signatureStream);

                    if (catalogStream == null)
                    {
                        return null;
                    }
                }

                using (var ms = new MemoryStream())
                {
                    catalogStream.CopyTo(ms);
                    catalogStream.Dispose();

                    if (signatureStream != null)
                    {
                        signatureStream.Dispose();
                    }

                    // catalogData keeps the transport's bytes as they are, prefix included, so
                    // LoadCatalogInternal can write them to the cache the same way it writes a
                    // server download.
                    catalogData = ms.ToArray();
                    ms.Seek(0, SeekOrigin.Begin);

                    return ReadCatalogFromStream(ms, out version);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Overwrites the whole cached file. Any error, such as a missing folder or a locked file,
        /// is swallowed, so a failed write only means the next start finds no usable cache.
        /// </summary>
        private void SaveChartCatalogToLocalStorage(byte[] data)
        {
            try
            {
                File.WriteAllBytes(GetCatalogLocalFilePath(), data);
            }
            catch (Exception)
            {
                // pass
            }
        }

        private string GetCatalogLocalFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CatalogPathSuffix + CompressedCatalogFileName);
        }

        /// <summary>
        /// Reads the catalog version from the start of the server file without downloading the
        /// whole file; any failure gives null, which LoadCatalogInternal treats as no server
        /// version.
        /// </summary>
        private uint? GetCatalogVersionOnTheServer()
        {
            try
            {
                State = new LoaderState(LoaderState.StateEnum.GettingCatalogVersionFromServer);

                var versionRequest = WebRequest.CreateHttp(GetCompressedProductCatalogUrl());
                // HTTP ranges are inclusive, so this asks for bytes 0 to 4; only the first four
                // are read.
                versionRequest.AddRange(0, BYTES_IN_UINT32);

                using (var response = versionRequest.GetResponse())
                using (var catalogStream = response.GetResponseStream())
                {
                    if (catalogStream == null)
                    {
                        return null;
                    }

                    using (var reader = new BinaryReader(catalogStream))
                    {
                        return reader.ReadUInt32();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the version prefix, then peeks at the next bytes and seeks back, so the stream
        /// must support seeking. A raw body is deserialized directly; any other body is
        /// decompressed into memory first. Fewer than 4 bytes throws.
        /// </summary>
        static global::ProductCatalog.ProductCatalog ReadCatalogFromStream(Stream stream, out uint version)
        {
            var buff = new byte[BYTES_IN_UINT32];
            if (BYTES_IN_UINT32 != stream.Read(buff, 0, buff.Length))
            {
                throw new Exception("Failed to load catalog version");
            }
            version = BitConverter.ToUInt32(buff, 0);

            var compression = new byte[_headerSectionStart.Length];
            var readBytes = stream.Read(compression, 0, compression.Length);
            // Seeking back by exactly the number of bytes read leaves the stream at the body
            // start, even when fewer bytes than the header length were available.
            if (0 < readBytes)
            {
                stream.Seek(-readBytes, SeekOrigin.Current);
            }

            // check stream header
            // if it matches the serialized catalog header, then read catalog from stream
            // compressed stream otherwise
            if (_headerSectionStart.SequenceEqual(compression))
            {
                return ProductCatalogSerializer.DeserializeCatalog(stream);
            }

            using (var byteStream = new MemoryStream())
            {
                SevenZipHelper.Decompress(stream, byteStream);
                byteStream.Seek(0, SeekOrigin.Begin);

                return ProductCatalogSerializer.DeserializeCatalog(byteStream);
            }
        }

        /// <summary>
        /// Downloads one delta from its own URL with a random query string added; any failure
        /// returns null instead of throwing.
        /// </summary>
        private byte[] LoadDelta(string catalogName, uint version)
        {
            try
            {
                string url = string.Format(ProductCatalogIncrementalUpdateLinkTemplate, catalogName, version);

                url += String.Format("?{0}", Utils.RandomString(8));

                using (var webClient = new WebClient())
                {
                    return webClient.DownloadData(url);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
