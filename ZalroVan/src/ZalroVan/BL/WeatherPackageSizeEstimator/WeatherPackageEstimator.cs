using System;
using System.Collections.Generic;
using System.Linq;
using MapControl;

namespace ZalroVan.BL.WeatherPackageSizeEstimator
{
    /// <summary>
    /// Estimates the size in bytes of the weather package sent to a vessel's NavBox from the
    /// estimation table: per chosen parameter, the grid nodes of the static area (the tiles of the
    /// quad string, at the chosen resolution) and of the dynamic area (a square of side twice the
    /// high range round the vessel at high resolution, and the rest of the square of side twice
    /// the low range at low resolution), times the node size, the steps a day and the days.
    /// </summary>
    public class WeatherPackageEstimator
    {
        private const string HighResolution = "High";
        private const string LowResolution = "Low";

        private readonly List<WeatherProductInfo> _products;

        public WeatherPackageEstimator(List<WeatherProductInfo> products)
        {
            _products = products;
        }

        public double Estimate(List<string> weatherParameters, bool isStatic, bool isDynamic, string quadString, int forecastDays,
            string resolution, double highRangeNm, double lowRangeNm, Location vesselPosition)
        {
            var staticTiles = isStatic ? new TileEditor(quadString).GetTiles(-90, -180, 90, 180) : new List<LocationRect>();
            var highSquare = GetSquare(vesselPosition, highRangeNm);
            var lowSquare = GetSquare(vesselPosition, Math.Max(lowRangeNm, highRangeNm));

            double size = 0;
            foreach (var code in weatherParameters)
            {
                var chosen = Find(code, resolution);
                if (chosen != null)
                {
                    size += staticTiles.Sum(tile => CountNodes(tile, chosen.GridStep)) * GetDailySize(chosen) * forecastDays;
                }

                if (!isDynamic)
                {
                    continue;
                }

                var high = Find(code, HighResolution);
                var low = Find(code, LowResolution);
                if (high != null && highRangeNm > 0)
                {
                    size += CountNodes(highSquare, high.GridStep) * GetDailySize(high) * forecastDays;
                }

                if (low != null && lowRangeNm > 0)
                {
                    var lowNodes = CountNodes(lowSquare, low.GridStep) - (highRangeNm > 0 ? CountNodes(highSquare, low.GridStep) : 0);
                    size += Math.Max(0, lowNodes) * GetDailySize(low) * forecastDays;
                }
            }

            return size;
        }

        private WeatherProductInfo Find(string code, string resolution)
        {
            return _products.FirstOrDefault(p => string.Equals(p.Code, code, StringComparison.Ordinal) &&
                                                 string.Equals(p.Resolution, resolution, StringComparison.InvariantCultureIgnoreCase));
        }

        private static double GetDailySize(WeatherProductInfo product)
        {
            return product.NodeSize * product.StepsPerDay;
        }

        /// <summary>
        /// The nodes of a grid of the step in the rectangle, edges included.
        /// </summary>
        private static double CountNodes(LocationRect rect, double step)
        {
            return (Math.Floor(rect.Height / step) + 1) * (Math.Floor(rect.Width / step) + 1);
        }

        /// <summary>
        /// The square of half side rangeNm (a minute of latitude is a nautical mile) round the
        /// position, cut at the poles and at most the world's width.
        /// </summary>
        private static LocationRect GetSquare(Location center, double rangeNm)
        {
            var halfHeight = rangeNm / 60;
            var halfWidth = Math.Min(180, halfHeight / Math.Max(0.01, Math.Cos(center.Latitude * Math.PI / 180)));
            return new LocationRect(Math.Min(90, center.Latitude + halfHeight), center.Longitude - halfWidth,
                                    Math.Max(-90, center.Latitude - halfHeight), center.Longitude + halfWidth);
        }
    }
}
