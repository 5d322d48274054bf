using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Ionic.BZip2;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ZalroVan.Tests.NavTools
{
    /// <summary>
    /// The simplified map's two data files as shipped. SimplifiedMapLayer's reader is part of a WPF
    /// tile layer, which the test host can't load, so the files are checked here for the layout
    /// that reader takes: bzip2 GeoJSON whose features are land multipolygons of [lon, lat] rings,
    /// and labels with a point, then scalerank, one more property and name.
    /// </summary>
    public class SimplifiedMapDataTests
    {
        private static JArray Features(string name, [CallerFilePath] string here = null)
        {
            var path = Path.Combine(Path.GetDirectoryName(here), "../../../ZalroVan/src/ZalroVan/Assets/Resources", name);
            using (var reader = new StreamReader(new BZip2InputStream(File.OpenRead(path))))
                return (JArray)JObject.Parse(reader.ReadToEnd())["features"];
        }

        [Fact]
        public void LandAndLabelsFilesHoldTheFeaturesTheLayerReads()
        {
            var land = Features("Overview-json.bz2");
            Assert.True(land.Count > 10);
            Assert.All(land, feature =>
            {
                Assert.Equal(new[] { "type", "geometry" }, ((JObject)feature).Properties().Select(p => p.Name).Take(2));
                Assert.Equal("MultiPolygon", (string)feature["geometry"]["type"]);
                Assert.All(feature["geometry"]["coordinates"].SelectMany(polygon => polygon).SelectMany(ring => ring),
                    point => Assert.True(point.Count() == 2 && (double)point[0] >= -180 && (double)point[0] <= 180 && (double)point[1] >= -90 && (double)point[1] <= 90));
            });

            var labels = Features("PhysLabels-json.bz2");
            Assert.Contains(labels, label => (string)label["properties"]["name"] == "Atlantic Ocean" && (int)label["properties"]["scalerank"] == 0);
            Assert.All(labels, label =>
            {
                Assert.Equal("Point", (string)label["geometry"]["type"]);
                Assert.Equal(2, label["geometry"]["coordinates"].Count());
                Assert.Equal(new[] { "scalerank", "featurecla", "name" }, ((JObject)label["properties"]).Properties().Select(p => p.Name).Take(3));
            });
        }
    }
}
