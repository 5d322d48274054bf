// Stand-in for the NavTracker back end: the position feed. Each vessel and AIS target of the seed
// sails its voyage (waypoints, a speed per leg) back and forth from 2020-01-01, so a track, a latest
// position, a destination and speed statistics follow from the seed for any time window.
using System.Text.Json.Nodes;

namespace NavTrackerBackEnd;

public sealed class Voyage
{
    static readonly DateTime Epoch = new(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    readonly (double Lat, double Lon)[] _points;
    readonly double[] _speeds, _lengths, _hours;
    readonly double _cycleHours;
    readonly string[] _ports;

    public Voyage(JsonObject voyage)
    {
        _points = voyage["waypoints"]!.AsArray().Select(p => ((double)p![0], (double)p[1])).ToArray();
        _lengths = _points.Zip(_points.Skip(1), (a, b) => DistanceNm(a.Lat, a.Lon, b.Lat, b.Lon)).ToArray();
        _speeds = voyage["speeds"]!.AsArray().Select(s => (double)s).ToArray();
        _hours = _lengths.Select((l, i) => l / _speeds[i]).ToArray();
        _cycleHours = 2 * _hours.Sum();
        _ports = voyage["ports"]?.AsArray().Select(p => (string)p).ToArray() ?? ["", ""];
        IntervalMinutes = (int?)voyage["intervalMinutes"] ?? 30;
    }

    public int IntervalMinutes { get; }

    /// <summary>Where the ship is at <paramref name="t"/>: position, course, speed, and whether it
    /// is on the outbound half of its cycle.</summary>
    public (double Lat, double Lon, double Course, double Speed, bool Outbound, double HoursLeft) At(DateTime t)
    {
        var h = ((t - Epoch).TotalHours % _cycleHours + _cycleHours) % _cycleHours;
        var outbound = h < _cycleHours / 2;
        if (!outbound) h -= _cycleHours / 2;
        var legs = Enumerable.Range(0, _hours.Length).ToArray();
        if (!outbound) Array.Reverse(legs);
        foreach (var i in legs)
        {
            if (h <= _hours[i])
            {
                var (a, b) = outbound ? (_points[i], _points[i + 1]) : (_points[i + 1], _points[i]);
                var f = h / _hours[i];
                var left = _hours[i] - h + (outbound ? _hours.Skip(i + 1).Sum() : _hours.Take(i).Sum());
                return (a.Lat + (b.Lat - a.Lat) * f, a.Lon + (b.Lon - a.Lon) * f, Bearing(a.Lat, a.Lon, b.Lat, b.Lon), _speeds[i], outbound, left);
            }
            h -= _hours[i];
        }
        var end = outbound ? _points[^1] : _points[0];
        return (end.Lat, end.Lon, 0, 0, outbound, 0);
    }

    public string Destination(bool outbound) => outbound ? _ports[^1] : _ports[0];

    public static JsonObject Point(Voyage v, DateTime t, int sourceId = 1)
    {
        var p = v.At(t);
        return new JsonObject
        {
            ["latitude"] = Math.Round(p.Lat, 5), ["longitude"] = Math.Round(p.Lon, 5), ["course"] = Math.Round(p.Course, 1),
            ["speed"] = p.Speed, ["timeStamp"] = Store.Iso(t), ["sourceId"] = sourceId, ["isDummy"] = false,
        };
    }

    /// <summary>The reported points between from and to (not past now): one per interval, none in
    /// the seed's reporting gaps, and the last position at the end so a window is never empty.</summary>
    public IEnumerable<DateTime> Times(DateTime from, DateTime to, IEnumerable<(DateTime From, DateTime To)> gaps)
    {
        var now = DateTime.UtcNow;
        if (to > now) to = now;
        if (from > to) from = to;
        var step = TimeSpan.FromMinutes(IntervalMinutes);
        var t = new DateTime(from.Ticks - from.Ticks % step.Ticks + (from.Ticks % step.Ticks == 0 ? 0 : step.Ticks), DateTimeKind.Utc);
        var times = new List<DateTime>();
        for (; t <= to; t += step)
        {
            if (!gaps.Any(g => t > g.From && t < g.To)) times.Add(t);
        }
        if (times.Count == 0 || times[^1] < to) times.Add(new DateTime(to.Ticks - to.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc));
        return times;
    }

    public static double DistanceNm(double lat1, double lon1, double lat2, double lon2)
    {
        double r(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(r(lat2 - lat1) / 2), 2) + Math.Cos(r(lat1)) * Math.Cos(r(lat2)) * Math.Pow(Math.Sin(r(lon2 - lon1) / 2), 2);
        return 2 * 3440.065 * Math.Asin(Math.Sqrt(a));
    }

    static double Bearing(double lat1, double lon1, double lat2, double lon2)
    {
        double r(double d) => d * Math.PI / 180;
        var y = Math.Sin(r(lon2 - lon1)) * Math.Cos(r(lat2));
        var x = Math.Cos(r(lat1)) * Math.Sin(r(lat2)) - Math.Sin(r(lat1)) * Math.Cos(r(lat2)) * Math.Cos(r(lon2 - lon1));
        return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
    }
}
