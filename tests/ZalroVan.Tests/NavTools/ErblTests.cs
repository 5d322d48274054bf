/*
 * Checks the ERBL's geometry with the shared GeoTools helpers. For each case it checks three
 * things: the rhumb bearing from origin to end, put into the 0–360 range, matches the expected
 * value; sailing that bearing for the rhumb distance reaches the end again; and a 90-point range
 * ring keeps every point at that same distance from the origin. A separate fact checks that a ring
 * is refused near the poles but allowed further from them.
 */
using MapControl;
using Xunit;
using GeoTools = ZalroVan.Auxiliary.GeoTools;

namespace ZalroVan.Tests.NavTools
{
    /// <summary>
    /// The ERBL's computations (ErblMapLayer): the rhumb-line bearing from the origin to the end,
    /// and the range ring through the end.
    /// </summary>
    public class ErblTests
    {
        /// <summary>
        /// The cases are due north, due east, south-west and a general case. The third case goes
        /// from longitude 179.5 to -179.5, which is one degree east across the antimeridian, so the
        /// bearing must come out as 90 and not 270.
        /// </summary>
        [Theory]
        [InlineData(50, 0, 51, 0, 0)]
        [InlineData(0, 0, 0, 1, 90)]
        [InlineData(0, 179.5, 0, -179.5, 90)]
        [InlineData(0.5, 0.5, -0.5, -0.5, 225)]
        [InlineData(60, 10, 59, 12, 134.57)]
        public void BearingAndRangeRingMeetAtTheEnd(double originLatitude, double originLongitude, double endLatitude, double endLongitude, double bearing)
        {
            var origin = new Location(originLatitude, originLongitude);
            var end = new Location(endLatitude, endLongitude);

            // Mapping to 0–360 lets the south-west case be compared with 225 whatever sign the
            // bearing comes back with.
            var erblBearing = GeoTools.MapLongitudeTo0_360(GeoTools.GetRhumbBearing(origin, end));
            var range = GeoTools.GetRhumbDistance(origin, end);

            // A precision of 1 rounds both values to one decimal, so 134.57 passes for any bearing
            // that rounds to 134.6.
            Assert.Equal(bearing, erblBearing, 1);
            var reached = GeoTools.GetRhumbDestination(origin, erblBearing, range);
            Assert.Equal(end.Latitude, reached.Latitude, 6);
            Assert.Equal(end.Longitude, reached.Longitude, 6);

            // The ring is only generated after IsCircleValid accepts it, as the fact below
            // requires.
            Assert.True(GeoTools.IsCircleValid(origin, range));
            LocationRect bounding;
            var ring = GeoTools.GenerateCircle(origin, range, 90, out bounding);
            Assert.Equal(90, ring.Count);
            // Every ring point must lie at the range, to three decimals, measured the same rhumb
            // way.
            Assert.All(ring, location => Assert.Equal(range, GeoTools.GetRhumbDistance(origin, location), 3));
        }

        [Fact]
        public void RangeRingIsRefusedPastTheMapsLatitudes()
        {
            // The same radius is refused at latitude 80 north or south but accepted at 70.
            Assert.False(GeoTools.IsCircleValid(new Location(80, 0), 1000000));
            Assert.False(GeoTools.IsCircleValid(new Location(-80, 0), 1000000));
            Assert.True(GeoTools.IsCircleValid(new Location(70, 0), 1000000));
        }
    }
}
