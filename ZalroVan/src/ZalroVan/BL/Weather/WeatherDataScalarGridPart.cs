using System;
using System.Linq;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// One regional grid of a scalar element (temperature, for example): the node values row by
    /// row from the south, (width + 1) * (height + 1) of them for a grid of width x height cells.
    /// GetValue gives the value at a location, bilinear between the nodes, or null where there is
    /// no data.
    /// </summary>
    internal class WeatherDataScalarGridPart : WeatherDataValuesGridPart
    {
        public const string ValueName = "value";

        private readonly float[] _data;

        public WeatherDataScalarGridPart(float[] data, LocationRect rect, Size gridSize)
            : base(rect, gridSize, Tuple.Create(ValueName, data))
        {
            _data = data;
        }

        public override object GetValue(Location location)
        {
            return GetValue(_data, location);
        }

        public override IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor)
        {
            var other = (WeatherDataScalarGridPart)grid;
            return new WeatherDataScalarGridPart(Interpolate(_data, other._data, factor), Rect, GridSize);
        }

        /// <summary>
        /// Node by node from a towards b; a node without data in either stays without data.
        /// </summary>
        internal static float[] Interpolate(float[] a, float[] b, double factor)
        {
            if (a.Length != b.Length)
            {
                throw new ArgumentException("Cannot interpolate grids of different sizes");
            }

            return a.Select((value, i) => NullValue < value || NullValue < b[i] ? Math.Max(value, b[i]) : (float)(value + (b[i] - value) * factor)).ToArray();
        }
    }
}
