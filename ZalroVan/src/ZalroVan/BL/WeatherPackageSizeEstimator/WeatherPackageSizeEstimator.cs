/*
 * Lazily builds one shared estimator by downloading a bzip2 archive, decompressing it and parsing
 * the first entry as a JSON array of product infos. Call Initialize before reading
 * WeatherPackageEstimator. A failed load leaves the property null, so a later Initialize call
 * tries again.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using ZalroVan.Auxiliary;

namespace ZalroVan.BL.WeatherPackageSizeEstimator
{
    class WeatherPackageSizeEstimatorManager
    {
        private readonly object _initializeSyncObject = new object();

        public static readonly WeatherPackageSizeEstimatorManager Instance = new WeatherPackageSizeEstimatorManager();

        public void Initialize()
        {
            if (WeatherPackageEstimator == null)
            {
                LoadWeatherPackageEstimator();
            }
        }

        void LoadWeatherPackageEstimator()
        {
            lock (_initializeSyncObject)
            {
                // Second check inside the lock, paired with the unlocked check in Initialize, so
                // only one thread runs the loader.
                if (WeatherPackageEstimator != null)
                    return;
                var loader = new WeatherPackageSizeEstimatorLoader();
                WeatherPackageEstimator = loader.LoadWeatherPackageEstimator();
            }
        }

        public WeatherPackageEstimator WeatherPackageEstimator { get; private set; }
    }

    class WeatherPackageSizeEstimatorLoader
    {
        /// <summary>
        /// The app setting, when present, overrides the built-in address.
        /// </summary>
        static readonly string WeatherEstimationTableFileLink = ConfigurationManager.AppSettings["WeatherEstimationTableAddress"] ?? "https://files.example/portaldata/WeatherEstimationTable.bzip2";

        public WeatherPackageEstimator LoadWeatherPackageEstimator()
        {
            try
            {
                string webPath = WeatherEstimationTableFileLink;
                using (WebClient webClient = new WebClient())
                {
                    byte[] archiveData = webClient.DownloadData(webPath);
                    // Only the first decompressed entry is read. An empty archive makes First
                    // throw, which the catch below turns into null.
                    byte[] bytes = BZip2Helper.DecompressFiles(archiveData).Values.First();
                    return new WeatherPackageEstimator(JsonConvert.DeserializeObject<WeatherProductInfo[]>(Encoding.UTF8.GetString(bytes)).ToList());
                }
            }
            catch (Exception)
            {
                // Every exception yields null, including download, decompression and JSON errors.
                return null;
            }
        }
    }
}
