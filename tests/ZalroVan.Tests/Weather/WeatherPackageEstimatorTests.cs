using System.Collections.Generic;
using MapControl;
using Xunit;
using ZalroVan.BL.WeatherPackageSizeEstimator;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.Weather
{
    public class WeatherPackageEstimatorTests : IClassFixture<BackEndFixture>
    {
        /// <summary>
        /// The estimation table is downloaded from the WeatherEstimationTableAddress setting (the
        /// back-end stand-in's bzip2 tar of the seed's table: WIND at 0.5 and 1 degree, 2 bytes a
        /// node, 4 steps a day), and the package is sized from it: the static area's tiles at the
        /// chosen resolution, and round the vessel a high-resolution square inside a low-resolution
        /// one, whose overlap counts once.
        /// </summary>
        [Fact]
        public void PackageSizeIsEstimatedFromTheDownloadedTable()
        {
            var estimator = new WeatherPackageSizeEstimatorLoader().LoadWeatherPackageEstimator();

            var parameters = new List<string> { "WIND", "RAIN" };
            var atEquator = new Location(0, 0);
            // Quad "1": 0..180 E, 0..85.05 N; 86 x 181 nodes a degree apart, 8 bytes a day, 2 days.
            Assert.Equal(86 * 181 * 8 * 2, estimator.Estimate(parameters, true, false, "1", 2, "low", 60, 120, atEquator));
            // 5 x 5 nodes half a degree apart within 60 nm, and 5 x 5 - 3 x 3 a degree apart within 120 nm.
            Assert.Equal((25 + 16) * 8 * 2, estimator.Estimate(parameters, false, true, "1", 2, "low", 60, 120, atEquator));
        }
    }
}
