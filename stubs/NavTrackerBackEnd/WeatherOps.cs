// Stand-in for the NavTracker back end: weather. Model runs every 6 hours with 3-hourly forecasts for
// five days; gridded fields (temperature, wind u/v, waves direction/height) as little-endian float32
// grids of the world in two parts, the western and the eastern hemisphere, rows from the south,
// computed from a low-pressure system that moves east; tropical
// cyclones from the seed's storm paths as JSON; the vessels' weather subscriptions (the chosen
// parameters by code, the high-resolution square inside the low-resolution one).
using System.Text;
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

static class WeatherOps
{
    const int Temperature = 0, Wind = 1, Waves = 2, Cyclones = 3;
    const double North = 90, South = -90, Step = 1;
    static readonly double[] Wests = [-180, 0];
    const double PartWidth = 180;

    public static void Map(WebApplication app)
    {
        app.Op("GetAvailableWeatherDataInfo", c =>
        {
            var run = Run();
            return new[] { Temperature, Wind, Waves, Cyclones }.Select(e => new JsonObject
            {
                ["elementType"] = e, ["dataUpdateTime"] = Store.Iso(run),
                ["availableForecastDates"] = new JsonArray(Enumerable.Range(0, 41).Select(i => (JsonNode)Store.Iso(run.AddHours(3 * i))).ToArray()),
            }).ToList();
        });

        app.Op("GetWeatherData", c =>
        {
            var elements = (c.Body?["elementTypes"] as JsonArray ?? throw Fail.Bad("The weather elements are required.")).Select(e => (int)e).ToList();
            var run = Run();
            var times = (c.Body["forecastDateTimes"] as JsonArray)?.Select(t => Store.ParseDate((string)t)).ToList() ?? [run];
            if (times.Any(t => t < run || t > run.AddDays(5))) throw Fail.Bad("A forecast time is outside the latest model run.");
            var gridded = new JsonArray();
            foreach (var (element, subType) in elements.SelectMany(e => e switch
            {
                Temperature => new[] { (e, "t") }, Wind => [(e, "u"), (e, "v")], Waves => [(e, "d"), (e, "h")], Cyclones => [],
                _ => throw Fail.Bad($"Unknown weather element {e}."),
            }))
            {
                gridded.Add(new JsonObject
                {
                    ["elementType"] = element, ["elementSubType"] = subType,
                    ["data"] = new JsonArray(times.SelectMany(t => Wests.Select(west => (JsonNode)new JsonObject
                    {
                        ["data"] = Convert.ToBase64String(Grid(subType, t, west)), ["forecastTime"] = Store.Iso(t),
                        ["region"] = new JsonObject { ["north"] = North, ["west"] = west, ["south"] = South, ["east"] = west + PartWidth },
                        ["gridWidth"] = Width, ["gridHeight"] = Height,
                    })).ToArray()),
                });
            }
            var nonGridded = new JsonArray();
            if (elements.Contains(Cyclones))
            {
                nonGridded.Add(new JsonObject
                {
                    ["elementType"] = Cyclones,
                    ["data"] = new JsonArray(new JsonObject { ["data"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(Storms(c.Db, run).ToJsonString())) }),
                });
            }
            return new JsonObject { ["griddedWeatherElements"] = gridded, ["nonGriddedWeatherElements"] = nonGridded };
        }, body: true);

        app.Op("GetVesselWeatherSubscription", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var r = v["weatherSubscription"]?.DeepClone().AsObject() ?? new JsonObject { ["isActive"] = false, ["chosenWeatherParametersNames"] = new JsonArray() };
            r["allPossibleWeatherParameters"] = Store.Copy(c.Db.Data["weatherParameters"]) ?? new JsonArray();
            return r;
        });
        app.Op("UpdateVesselWeatherSubscription", c =>
        {
            var v = c.Db.Vessel(c, c.Int("vesselId"));
            var s = c.Body?.DeepClone().AsObject() ?? throw Fail.Bad("The subscription is required.");
            var known = c.Db.All("weatherParameters").Select(p => (string)p["code"]).ToHashSet();
            if ((s["chosenWeatherParametersNames"] as JsonArray ?? []).Select(n => (string)n).FirstOrDefault(n => !known.Contains(n)) is { } unknown) throw Fail.Bad($"Unknown weather parameter {unknown}.");
            if ((double?)s["dynamicHighRangeNm"] > (double?)s["dynamicLowRangeNm"]) throw Fail.Bad("The high-resolution range must not exceed the low-resolution range.");
            if ((int?)s["subscriptionFrequencyHours"] is { } hours && (hours <= 0 || 24 % hours != 0 && hours % 24 != 0)) throw Fail.Bad("The frequency must divide a day or be whole days.");
            s.Remove("allPossibleWeatherParameters");
            v["weatherSubscription"] = s;
            return null;
        }, body: true);
    }

    static int Width => (int)(PartWidth / Step) + 1;
    static int Height => (int)((North - South) / Step) + 1;

    /// <summary>The latest model run: the last 6-hour mark before now.</summary>
    static DateTime Run()
    {
        var now = DateTime.UtcNow.AddHours(-1);
        return new DateTime(now.Year, now.Month, now.Day, now.Hour / 6 * 6, 0, 0, DateTimeKind.Utc);
    }

    /// <summary>One hemisphere's field at time t, rows from the south: a low whose centre drifts east 1° every 3 hours.</summary>
    static byte[] Grid(string subType, DateTime t, double west)
    {
        var hours = (t - new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalHours;
        var (lowLat, lowLon) = (55 + 5 * Math.Sin(hours / 40), -180 + (hours / 3) % 360);
        var bytes = new byte[Width * Height * 4];
        for (var row = 0; row < Height; row++)
        for (var col = 0; col < Width; col++)
        {
            var (lat, lon) = (South + row * Step, west + col * Step);
            var (dy, dx) = (lat - lowLat, ((lon - lowLon + 540) % 360 - 180) * Math.Cos(lat * Math.PI / 180));
            var r = Math.Sqrt(dx * dx + dy * dy) + 0.5;
            var speed = 25 * r / 8 * Math.Exp(1 - r / 8);                 // m/s, strongest 8° from the centre
            var (u, v) = (-speed * dy / r + 4, speed * dx / r);            // counter-clockwise round the low, plus a westerly
            var value = subType switch
            {
                "t" => 28 - 0.5 * Math.Abs(lat) + 4 * Math.Sin((lon + hours) / 15),
                "u" => u,
                "v" => v,
                "d" => (Math.Atan2(-u, -v) * 180 / Math.PI + 360) % 360,
                _ => 0.025 * (u * u + v * v) + 0.3,
            };
            BitConverter.TryWriteBytes(bytes.AsSpan((row * Width + col) * 4), (float)value);
        }
        return bytes;
    }

    /// <summary>The seed's storms as TropicalStormsData: the track of the last day, the analysis now and a three-day forecast.</summary>
    static JsonObject Storms(Store db, DateTime run) => new()
    {
        ["DataUpdateTime"] = Store.Iso(run),
        ["Storms"] = new JsonArray(db.All("cyclones").Select(s =>
        {
            var voyage = new Voyage(s["path"]!.AsObject());
            JsonNode Info(DateTime t)
            {
                var p = voyage.At(t);
                var wind = (double)s["windKnots"];
                return new JsonObject
                {
                    ["Class"] = wind >= 64 ? "Hurricane" : wind >= 34 ? "TropicalStorm" : "TropicalDepression", ["ValidTime"] = Store.Iso(t),
                    ["Position"] = new JsonObject { ["Latitude"] = Math.Round(p.Lat, 2), ["Longitude"] = Math.Round(p.Lon, 2) },
                    ["WindSpeed"] = wind, ["Gusts"] = Math.Round(wind * 1.25), ["Pressure"] = 1010 - wind * 0.9, ["Speed"] = p.Speed, ["Heading"] = Math.Round(p.Course),
                    ["GaleForceWindArea"] = new JsonObject { ["Quadrant1"] = "150", ["Quadrant2"] = "120", ["Quadrant3"] = "100", ["Quadrant4"] = "130" },
                };
            }
            return (JsonNode)new JsonObject
            {
                ["Id"] = (string)s["id"], ["Name"] = (string)s["name"], ["Type"] = (string)s["type"], ["IssueTime"] = Store.Iso(run),
                ["AnalysisInfo"] = new JsonObject { ["AnalysisInfos"] = new JsonArray(Info(run)) },
                ["TrackInfo"] = new JsonObject { ["TrackInfos"] = new JsonArray(Enumerable.Range(1, 4).Reverse().Select(i => Info(run.AddHours(-6 * i))).ToArray()) },
                ["ForecastInfo"] = new JsonObject { ["ForecastInfos"] = new JsonArray(Enumerable.Range(1, 6).Select(i => Info(run.AddHours(12 * i))).ToArray()) },
            };
        }).ToArray()),
    };
}
