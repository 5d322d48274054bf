/*
 * Base for weather grid parts, supplying bilinear lookup over a flat row-major float array: a
 * location becomes a cell index plus fractional offsets, and the cell's four corner values are
 * then blended.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    abstract class WeatherDataGridPartBase : IWeatherDataGridPart
    {
        protected const float NullValue = 999999;

        public abstract uint DataSize { get; }

        public MapControl.LocationRect Rect { get; protected set; }

        public abstract List<Tuple<string, float[]>> GridData { get; }

        public abstract Size GridSize { get; }

        public abstract object GetValue(Location location);

        public abstract IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor);

        /// <summary>
        /// Offsets are measured from the rect's south-west corner, and truncation picks the cell. A
        /// point landing exactly on the far edge moves into the last cell with offset 1. For
        /// example, step 0.5 and a longitude offset of 1.25 give indexLeft 2 and dx 0.5.
        /// </summary>
        protected static Double? GetValue(float[] data, LocationRect dataGeoRect, double latitudeStep,
            double longitudeStep, System.Windows.Size gridSize, Location location)
        {
            var latitude = location.Latitude - dataGeoRect.South;
            var longitude = GeoTools.GeoLonDistance(dataGeoRect.West, location.Longitude);

            var indexLeft = (int)(longitude / longitudeStep);
            double dx;
            if (0.00001 < Math.Abs(indexLeft - gridSize.Width))
            {
                dx = longitude / longitudeStep - indexLeft;
            }
            else
            {
                indexLeft = (int)gridSize.Width - 1;
                dx = 1.0;
            }

            var indexBottom = (int)(latitude / latitudeStep);
            double dy;
            if (0.00001 < Math.Abs(indexBottom - gridSize.Height))
            {
                dy = latitude / latitudeStep - indexBottom;
            }
            else
            {
                indexBottom = (int)gridSize.Height - 1;
                dy = 1.0;
            }

            return GetValue(data, (uint)gridSize.Width + 1, dx, dy, indexLeft, indexBottom);
        }

        /// <summary>
        /// Returns null when any corner exceeds NullValue; otherwise it returns the bilinear blend.
        /// Corners 0, 10, 20 and 30 with dx = dy = 0.5 give 15.
        /// </summary>
        protected static double? GetValue(float[] data, uint gridStrideLength, double dx, double dy, int indexLeft, int indexBottom)
        {
            var f1 = GetGridValue(data, gridStrideLength, indexLeft, indexBottom);
            var f2 = GetGridValue(data, gridStrideLength, indexLeft + 1, indexBottom);
            var f3 = GetGridValue(data, gridStrideLength, indexLeft, indexBottom + 1);
            var f4 = GetGridValue(data, gridStrideLength, indexLeft + 1, indexBottom + 1);

            if (NullValue < f1 || NullValue < f2 || NullValue < f3 || NullValue < f4)
            {
                return null;
            }

            return dx * dy * (f1 - f3 + f4 - f2) + dx * (f2 - f1) + dy * (f3 - f1) + f1;
        }

        /// <summary>
        /// Row-major indexing: stride 11 with x 3 and y 2 reads index 25.
        /// </summary>
        protected static double GetGridValue(float[] data, uint gridStrideLength, int indexX, int indexY)
        {
            return data[indexY * gridStrideLength + indexX];
        }
    }
}
