using System;
using System.Collections.Generic;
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
    internal class WeatherDataScalarGridPart : WeatherDataGridPartBase
    {
        public const string ValueName = "value";

        private readonly float[] _data;
        private readonly Size _gridSize;

        public WeatherDataScalarGridPart(float[] data, LocationRect rect, Size gridSize)
        {
            _data = data;
            _gridSize = gridSize;
            Rect = rect;
        }

        public override uint DataSize => (uint)(_data.Length * sizeof(float));

        public override List<Tuple<string, float[]>> GridData => new List<Tuple<string, float[]>> { Tuple.Create(ValueName, _data) };

        public override Size GridSize => _gridSize;

        public override object GetValue(Location location)
        {
            return GetValue(_data, Rect, Rect.Height / _gridSize.Height, Rect.Width / _gridSize.Width, _gridSize, location);
        }

        public override IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor)
        {
            var other = (WeatherDataScalarGridPart)grid;
            return new WeatherDataScalarGridPart(Interpolate(_data, other._data, factor), Rect, _gridSize);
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
