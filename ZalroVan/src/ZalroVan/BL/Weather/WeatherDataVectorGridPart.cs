using System;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// One regional grid of a vector element given by its components (wind: "u" towards the
    /// east and "v" towards the north), laid out as WeatherDataScalarGridPart's values. GetValue
    /// gives the vector (u, v) at a location, or null where there is no data.
    /// </summary>
    internal class WeatherDataVectorGridPart : WeatherDataValuesGridPart
    {
        private readonly float[] _u;
        private readonly float[] _v;

        public WeatherDataVectorGridPart(float[] u, float[] v, LocationRect rect, Size gridSize)
            : base(rect, gridSize, Tuple.Create("u", u), Tuple.Create("v", v))
        {
            _u = u;
            _v = v;
        }

        public override object GetValue(Location location)
        {
            var u = GetValue(_u, location);
            var v = GetValue(_v, location);
            return u.HasValue && v.HasValue ? new Vector(u.Value, v.Value) : (Vector?)null;
        }

        public override IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor)
        {
            var other = (WeatherDataVectorGridPart)grid;
            return new WeatherDataVectorGridPart(WeatherDataScalarGridPart.Interpolate(_u, other._u, factor),
                WeatherDataScalarGridPart.Interpolate(_v, other._v, factor), Rect, GridSize);
        }
    }
}
