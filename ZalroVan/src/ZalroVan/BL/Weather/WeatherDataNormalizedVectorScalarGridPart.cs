using System;
using System.Linq;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// One regional grid of an element given as a direction and a size (waves: "d" the direction
    /// in degrees clockwise from north, "h" the height), laid out as WeatherDataScalarGridPart's
    /// values. GetValue gives the vector of length h pointing along d, or null where there is no
    /// data.
    /// </summary>
    internal class WeatherDataNormalizedVectorScalarGridPart : WeatherDataValuesGridPart
    {
        private readonly float[] _direction;
        private readonly float[] _value;

        public WeatherDataNormalizedVectorScalarGridPart(float[] direction, float[] value, LocationRect rect, Size gridSize)
            : base(rect, gridSize, Tuple.Create("d", direction), Tuple.Create("h", value))
        {
            _direction = direction;
            _value = value;
        }

        public override object GetValue(Location location)
        {
            var latitudeStep = Rect.Height / GridSize.Height;
            var longitudeStep = Rect.Width / GridSize.Width;
            var value = GetValue(_value, location);
            // The direction is taken from the nearest node: degrees do not blend across north.
            var direction = GetValue(_direction,
                new Location(Math.Round((location.Latitude - Rect.South) / latitudeStep) * latitudeStep + Rect.South,
                             Math.Round(GeoTools.GeoLonDistance(Rect.West, location.Longitude) / longitudeStep) * longitudeStep + Rect.West));
            if (!value.HasValue || !direction.HasValue)
            {
                return null;
            }

            var radians = direction.Value * Math.PI / 180;
            return new Vector(value.Value * Math.Sin(radians), value.Value * Math.Cos(radians));
        }

        /// <summary>
        /// Sizes blend linearly; directions turn the short way round, e.g. from 350 to 10 degrees
        /// through 0.
        /// </summary>
        public override IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor)
        {
            var other = (WeatherDataNormalizedVectorScalarGridPart)grid;
            var direction = _direction.Select((d, i) =>
            {
                var d2 = other._direction[i];
                if (NullValue < d || NullValue < d2)
                {
                    return Math.Max(d, d2);
                }

                var turn = ((d2 - d) % 360 + 540) % 360 - 180;
                return (float)(((d + turn * factor) % 360 + 360) % 360);
            }).ToArray();
            return new WeatherDataNormalizedVectorScalarGridPart(direction, WeatherDataScalarGridPart.Interpolate(_value, other._value, factor), Rect, GridSize);
        }
    }
}
