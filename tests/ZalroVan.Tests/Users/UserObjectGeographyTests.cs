/*
 * Checks how UserObjectGeography builds shapes point by point. A polygon closes itself and becomes
 * a counter-clockwise Wkx polygon that reads back whole. A line refuses a point whose new segment
 * would cross it.
 */
using System.Linq;
using MapControl;
using Xunit;
using ZalroVan.UI.Models.UserObjects;

namespace ZalroVan.Tests.Users
{
    public class UserObjectGeographyTests
    {
        [Fact]
        public void PolygonClosesOnItsThirdVertexAndIsWrittenCounterClockwise()
        {
            var geography = new UserObjectGeography(null) { ObjectGeographyType = UserObjectGeography.GeographyType.Polygon };
            // Clockwise: north-west, north-east, south-east.
            geography.GeographyLocations.Add(new LocationEx(52, 3));
            geography.GeographyLocations.Add(new LocationEx(52, 5));
            Assert.False(geography.IsValid);
            // The third vertex closes the ring: a closing point is appended, which gives four
            // locations, and no further point is taken.
            geography.GeographyLocations.Add(new LocationEx(51, 5));

            Assert.Equal(4, geography.GeographyLocations.Count);
            Assert.True(geography.IsValid);
            Assert.False(geography.IsAbleToAddLocation(new LocationEx(51, 3)));

            // Wkx points are (X longitude, Y latitude). The ring was drawn NW (3,52), NE (5,52),
            // SE (5,51) and is written reversed from the first point.
            var polygon = Assert.IsType<Wkx.Polygon>(geography.Geography);
            Assert.Equal(new[] { (3d, 52d), (5d, 51d), (5d, 52d), (3d, 52d) },
                polygon.ExteriorRing.Points.Select(p => (p.X.Value, p.Y.Value)));

            // Read back, the ring is the one that was drawn.
            var readBack = new UserObjectGeography(Wkx.Geometry.Deserialize<Wkx.WktSerializer>(polygon.SerializeString<Wkx.WktSerializer>()));
            Assert.Equal(UserObjectGeography.GeographyType.Polygon, readBack.ObjectGeographyType);
            Assert.Equal(4, readBack.GeographyLocations.Count);
            Assert.True(readBack.IsValid);
        }

        [Theory]
        [InlineData(51.5, 6, true)]
        [InlineData(53, 4, false)]
        public void LineRefusesAPointWhoseSegmentCrossesTheLine(double latitude, double longitude, bool isAccepted)
        {
            var geography = new UserObjectGeography(null) { ObjectGeographyType = UserObjectGeography.GeographyType.Line };
            geography.GeographyLocations.Add(new LocationEx(52, 3));
            geography.GeographyLocations.Add(new LocationEx(52, 5));
            // The line runs east along 52° N, then south-west to (51, 4). From there, (51.5, 6)
            // heads east clear of the line and is accepted, while (53, 4) runs north and crosses
            // the first segment at (52, 4).
            geography.GeographyLocations.Add(new LocationEx(51, 4));

            Assert.Equal(isAccepted, geography.IsAbleToAddLocation(new LocationEx(latitude, longitude)));
        }
    }
}
