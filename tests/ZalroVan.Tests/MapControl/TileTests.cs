/*
 * Checks tile addressing and tile sets. TileSource fills its URI template from tile x, y and zoom.
 * The weather tile source builds its URI and compares by value. TileEditor keeps a set of quadkeys
 * that it splits and merges. TileQuadTree finds indexed rectangles, including ones that cross the
 * date line.
 */
using System;
using System.Collections.Generic;
using MapControl;
using Tortedex.FleetManager.Modules.Weather.Map;
using Xunit;

namespace ZalroVan.Tests.MapControl
{
    public class TileTests
    {
        [Fact]
        public void TileSourcesFormatXyzAndQuadKeyAddresses()
        {
            // GetUri takes x, y, zoom. With x 3 (011) and y 5 (101), each quadkey digit is the x
            // bit plus twice the y bit, read from the top bit down: 2, 1, 3.
            Assert.Equal("http://tiles.test/3/3/5?q=213", new TileSource("http://tiles.test/{z}/{x}/{y}?q={q}").GetUri(3, 5, 3).ToString());
            Assert.Null(new TileSource().GetUri(0, 0, 0));

            var storm = new StormServerTileSource("wind_symbols_blue", new DateTime(2024, 1, 1, 6, 0, 0), new DateTime(2024, 1, 2, 12, 0, 0));
            Assert.Equal("http://stv.stormgeo.com/tile/4/3/5/202401021200/202401010600?layers=wind_symbols_blue&culture=en-US",
                         storm.GetUri(3, 5, 4).ToString());
            Assert.Equal(storm, new StormServerTileSource("wind_symbols_blue", new DateTime(2024, 1, 1, 6, 0, 0), new DateTime(2024, 1, 2, 12, 0, 0)));
        }

        [Fact]
        public void TileEditorTogglesTilesOfTheQuadString()
        {
            var editor = new TileEditor("12");
            var location = new Location(30, 40);

            // Quad 12 is tile x 2, y 1 of zoom 2 and covers (30, 40). Zoom 3.7 is read as zoom 3,
            // whose tile there is 45 degrees wide, with quadkey 122.
            var tile = editor.GetLocationRect(location, 3.7, out var isFilled);
            Assert.True(isFilled);
            Assert.Equal(new[] { 0.0, 0, 45 }, new[] { tile.South, tile.West, tile.East });

            // Taking a tile out of a larger filled one leaves its siblings.
            editor.SetQuad(30, 40, 3, false, false);
            // Removing 122 splits 12 into its four children and keeps the other three.
            Assert.Equal("120;121;123", editor.GetQuadString());
            editor.GetLocationRect(location, 3, out isFilled);
            Assert.False(isFilled);

            editor.SetQuad(30, 40, 3, true, true);
            Assert.Equal("12", editor.GetQuadString());
            Assert.True(editor.IntersectsRect(10, 10, 20, 20));
            Assert.False(editor.IntersectsRect(-20, 170, -10, -170));
            Assert.Single(editor.GetTiles(-90, -180, 90, 180));
            // The quad string comes back sorted.
            Assert.Equal("1202;1203;1212", new TileEditor("1212;1202;1203").GetQuadString());
        }

        [Fact]
        public void QuadTreeFindsRectanglesAcrossTheDateLine()
        {
            var tree = new TileQuadTree(new List<GeoRect>
            {
                new GeoRect(10, 170, 20, -170, 0), null, new GeoRect(10, 0, 20, 10, 2), new GeoRect(-60, -100, -50, -90, 3), new GeoRect(11, 1, 12, 2, 4),
            });

            Assert.Equal(new[] { 0 }, tree.GetIndexesInside(0, -179, 30, -175));
            // West −200 is meridian 160, so this query crosses the date line to 5 and meets rects
            // 0, 2 and 4.
            Assert.Equal(new[] { 0, 2, 4 }, tree.GetIndexesInside(0, -200, 30, 5));
            Assert.Equal(new[] { 3 }, tree.GetIndexesInside(-70, -95, -55, -94));
            Assert.Empty(tree.GetIndexesInside(30, -180, 40, 180));
        }
    }
}
