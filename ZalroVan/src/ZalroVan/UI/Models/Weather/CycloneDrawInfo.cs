using System;
using System.Windows;
using MapControl;

namespace ZalroVan.UI.Models.Weather
{
    /// <summary>
    /// Where and how one storm position is drawn: its location, its point on the drawn image,
    /// whether it is shown, whether it is the analysed or a forecast position, and the alpha range
    /// of its picture (opaque in the middle, fading to MinAlpha at the edge).
    /// </summary>
    public class CycloneDrawInfo : ICloneable
    {
        public enum PositionTypeEnum
        {
            ActualPosition,
            ForecastPosition
        }

        /// <summary>
        /// Half the side of the square a storm picture is drawn in, in pixels.
        /// </summary>
        public static int CircleRadius => 32;

        public Location Location { get; set; }

        public Point PointOnMap { get; set; }

        public bool IsVisible { get; set; }

        public PositionTypeEnum PositionType { get; set; }

        public int MinAlpha { get; set; }

        public int MaxAlpha { get; set; }

        public object Clone()
        {
            return new CycloneDrawInfo
            {
                Location = Location != null ? new Location(Location.Latitude, Location.Longitude) : null,
                PointOnMap = PointOnMap,
                IsVisible = IsVisible,
                PositionType = PositionType,
                MinAlpha = MinAlpha,
                MaxAlpha = MaxAlpha
            };
        }
    }
}
