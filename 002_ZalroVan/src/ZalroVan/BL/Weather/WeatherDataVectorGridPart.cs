using System;
using System.Collections.Generic;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// One regional grid of a vector element given by its components (wind: "u" towards the
    /// east and "v" towards the north), laid out as WeatherDataScalarGridPart's values. GetValue
    /// gives the vector (u, v) at a location, or null where there is no data.
    /// </summary>
    internal class WeatherDataVectorGridPart : WeatherDataGridPartBase
    {
        private readonly float[] _u;
        private readonly float[] _v;
        private readonly Size _gridSize;

        public WeatherDataVectorGridPart(float[] u, float[] v, LocationRect rect, Size gridSize)
        {
            _u = u;
            _v = v;
            _gridSize = gridSize;
            Rect = rect;
        }

        public override uint DataSize => (uint)((_u.Length + _v.Length) * sizeof(float));

        public override List<Tuple<string, float[]>> GridData => new List<Tuple<string, float[]>> { Tuple.Create("u", _u), Tuple.Create("v", _v) };

        public override Size GridSize => _gridSize;

        public override object GetValue(Location location)
        {
            var latitudeStep = Rect.Height / _gridSize.Height;
            var longitudeStep = Rect.Width / _gridSize.Width;
            var u = GetValue(_u, Rect, latitudeStep, longitudeStep, _gridSize, location);
            var v = GetValue(_v, Rect, latitudeStep, longitudeStep, _gridSize, location);
            return u.HasValue && v.HasValue ? new Vector(u.Value, v.Value) : (Vector?)null;
        }

        public override IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor)
        {
            var other = (WeatherDataVectorGridPart)grid;
            return new WeatherDataVectorGridPart(WeatherDataScalarGridPart.Interpolate(_u, other._u, factor),
                WeatherDataScalarGridPart.Interpolate(_v, other._v, factor), Rect, _gridSize);
        }
    }
}
