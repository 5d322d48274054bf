using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Formats.Tar;
using System.IO;
using System.Reflection;
using System.Text;
using Ionic.BZip2;
using MapControl;
using Xunit;
using ZalroVan.BL.WeatherPackageSizeEstimator;

namespace ZalroVan.Tests.Weather
{
    public class WeatherPackageEstimatorTests
    {
        /// <summary>
        /// The estimation table is downloaded (here from a file) as a bzip2 tar, and the package
        /// is sized from it: the static area's tiles at the chosen resolution, and round the
        /// vessel a high-resolution square inside a low-resolution one, whose overlap counts once.
        /// </summary>
        [Fact]
        public void PackageSizeIsEstimatedFromTheDownloadedTable()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bzip2");
            File.WriteAllBytes(path, TarBz2("WeatherEstimationTable.json",
                "[{\"code\":\"WIND\",\"resolution\":\"High\",\"gridStep\":0.5,\"nodeSize\":2,\"stepsPerDay\":4}," +
                " {\"code\":\"WIND\",\"resolution\":\"Low\",\"gridStep\":1,\"nodeSize\":2,\"stepsPerDay\":4}]"));
            SetAppSetting("WeatherEstimationTableAddress", new System.Uri(path).AbsoluteUri);

            var estimator = new WeatherPackageSizeEstimatorLoader().LoadWeatherPackageEstimator();
            File.Delete(path);

            var parameters = new List<string> { "WIND", "RAIN" };
            var atEquator = new Location(0, 0);
            // Quad "1": 0..180 E, 0..85.05 N; 86 x 181 nodes a degree apart, 8 bytes a day, 2 days.
            Assert.Equal(86 * 181 * 8 * 2, estimator.Estimate(parameters, true, false, "1", 2, "low", 60, 120, atEquator));
            // 5 x 5 nodes half a degree apart within 60 nm, and 5 x 5 - 3 x 3 a degree apart within 120 nm.
            Assert.Equal((25 + 16) * 8 * 2, estimator.Estimate(parameters, false, true, "1", 2, "low", 60, 120, atEquator));
        }

        internal static void SetAppSetting(string key, string value)
        {
            var settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            settings[key] = value;
        }

        private static byte[] TarBz2(string name, string text)
        {
            var tar = new MemoryStream();
            using (var writer = new TarWriter(tar, TarEntryFormat.Ustar, true))
            {
                writer.WriteEntry(new UstarTarEntry(TarEntryType.RegularFile, name) { DataStream = new MemoryStream(Encoding.UTF8.GetBytes(text)) });
            }

            var archive = new MemoryStream();
            using (var bz2 = new BZip2OutputStream(archive, true))
            {
                tar.WriteTo(bz2);
            }
            return archive.ToArray();
        }
    }
}
