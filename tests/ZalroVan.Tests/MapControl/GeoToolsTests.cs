/*
 * Checks MapControl's geometry: Location value equality and text form, LocationRect bounds built
 * from points or joined from rects across the ±180 meridian or beyond −180..180, and GeoTools
 * distances on a sphere of the WGS 84 equatorial radius.
 */
using System.Collections.Generic;
using MapControl;
using Xunit;

namespace ZalroVan.Tests.MapControl
{
    public class GeoToolsTests
    {
        [Fact]
        public void LocationsAreEqualByValue()
        {
            var location = new Location(10.5, -20.25);
            Assert.Equal(new Location(10.5, -20.25), location);
            Assert.Equal(new Location(10.5, -20.25).GetHashCode(), location.GetHashCode());
            // Longitude 339.75 is −20.25 + 360, yet the locations differ: equality compares
            // longitudes without wrapping them.
            Assert.NotEqual(new Location(10.5, 339.75), location);
            // The LocationRect below equals the one with corners (10, −10) and (20, 5), so its
            // four numbers go north, west, south, east.
            Assert.Equal("10.5,-20.25", location.ToString());
            // LocationRect compares its corners, which it copies.
            Assert.True(new LocationRect(20, -10, 10, 5) == new LocationRect(new Location(10, -10), new Location(20, 5)));
        }

        /// <summary>
        /// Latitudes are the case indexes, so North is the count minus one. In the second case, 170
        /// across the date line to −170 spans 20 degrees, against 345 the other way. In the third,
        /// 181 stays unwrapped. In the fourth, with 0 between them, the box stays −170 to 170.
        /// </summary>
        [Theory]
        [InlineData(new[] { 10.0, 20.0, 15.0 }, 10.0, 20.0)]
        [InlineData(new[] { 170.0, -175.0, 175.0, -170.0 }, 170.0, -170.0)]
        [InlineData(new[] { 179.0, 181.0 }, 179.0, 181.0)]
        [InlineData(new[] { -170.0, 0.0, 170.0 }, -170.0, 170.0)]
        public void BoundingOfLocationsSpansTheDateLineWhenShorter(double[] longitudes, double west, double east)
        {
            var locations = new List<Location>();
            for (int i = 0; i < longitudes.Length; i++)
                locations.Add(new Location(i, longitudes[i]));

            var rect = new LocationRect(locations);

            Assert.Equal(west, rect.West);
            Assert.Equal(east, rect.East);
            Assert.Equal(longitudes.Length - 1, rect.North);
            Assert.Equal(0, rect.South);
        }

        [Fact]
        public void BoundingOfRectsJoinsBothSidesOfTheDateLine()
        {
            // The joined box runs from 170 east across 180 to −170. That is 20 degrees centred on
            // 180, so −179 is inside, 0 is outside, and the −160..160 rect misses it.
            var rect = GeoTools.CalculateBounding(new List<LocationRect>
            {
                new LocationRect(10, 170, 0, 180), new LocationRect(5, -180, -5, -170), new LocationRect(2, 175, 1, -175),
            });

            Assert.Equal(new LocationRect(10, 170, -5, -170), rect);
            Assert.Equal(20, rect.Width, 9);
            Assert.Equal(180, rect.Center.Longitude, 9);
            Assert.True(rect.IsContain(new Location(0, -179)));
            Assert.False(rect.IsContain(new Location(0, 0)));
            Assert.True(rect.IsContain(new LocationRect(1, 178, 0, -178)));
            Assert.True(rect.IsIntersect(new LocationRect(1, -175, 0, -160)));
            Assert.False(rect.IsIntersect(new LocationRect(1, -160, 0, 160)));
        }

        [Fact]
        public void MapBoundsOutsideTheRangeHoldTheirMeridians()
        {
            // West −200 is meridian 160, so this box spans from 160 over the date line to −100 and
            // holds 170.
            var mapBounds = new LocationRect(50, -200, -50, -100);

            Assert.True(mapBounds.IsContain(new Location(0, 170)));
            Assert.True(mapBounds.IsIntersect(new LocationRect(1, 150, 0, 170)));
            Assert.True(new LocationRect(80, -300, -80, 300).IsContain(new Location(0, 0)));
            Assert.Equal(-170, GeoTools.MapLongitudeTo180_180(190));
            Assert.Equal(20, GeoTools.GeoLonDistance(170, -170));
        }

        [Fact]
        public void DistancesAreInMetresOnTheSphere()
        {
            // 6378137 m is the WGS 84 equatorial radius, so one degree of arc is about 111319.49
            // m.
            var oneDegreeOfArc = 6378137 * System.Math.PI / 180;
            Assert.Equal(oneDegreeOfArc, GeoTools.GetRhumbDistance(new Location(0, 0), new Location(1, 0)), 3);
            Assert.Equal(oneDegreeOfArc, GeoTools.GetGreatCircleDistance(new Location(0, 179.5), new Location(0, -179.5)), 3);
            // The rhumb distance takes the short way across the date line too.
            Assert.Equal(oneDegreeOfArc, GeoTools.GetRhumbDistance(new Location(0, 179.5), new Location(0, -179.5)), 3);
            Assert.Equal(1, GeoTools.MetersToNm(1852));

            var circle = GeoTools.GenerateGreatCircle(new Location(0, 0), new Location(0, 10), true);
            Assert.Equal(new Location(0, 0), circle[0]);
            Assert.Equal(new Location(0, 10), circle[circle.Count - 1]);
            Assert.All(circle, l => Assert.Equal(0, l.Latitude, 9));
        }
    }
}
