/*
 * Supplies weather map tiles for one layer at one forecast time, optionally tied to an analysis
 * time. The address format comes from the WeatherTilesAddress app setting or a built-in default.
 * GetUri fills that format with zoom, x, y, the precomputed time string, the layer id and the
 * fixed culture en-US. Equality and hashing both use the time, the analysis time and the layer.
 */
using System;
using System.Configuration;
using MapControl;


namespace Tortedex.FleetManager.Modules.Weather.Map
{
    public class StormServerTileSource : TileSource
    {
        public StormServerTileSource(string layerId, DateTime? anaTime, DateTime time)
            : base(TileAddress)
        {
            // _anaTime must be set before Time, because the Time setter reads it to build the time
            // string.
            _layerId = layerId;
            _anaTime = anaTime;
            Time = time;
        }

        public DateTime Time
        {
            get { return _time; }
            set
            {
                // The time string is rebuilt only when the time changes: twelve digits of year,
                // month, day, hour and minute, then a slash and the analysis time in the same form
                // when one is given.
                if (value != _time)
                {
                    _time = value;
                    if (_anaTime.HasValue)
                        _timeString = Time.ToString("yyyyMMddHHmm") + "/" + _anaTime.Value.ToString("yyyyMMddHHmm");
                    else
                        _timeString = Time.ToString("yyyyMMddHHmm");
                }
            }
        }

        public override Uri GetUri(int x, int y, int zoomLevel)
        {
            return new Uri(string.Format(UriFormat, zoomLevel, x, y, _timeString, _layerId, "en-US"));
        }

        public override bool Equals(object obj)
        {
            var ssts = obj as StormServerTileSource;
            if (null != ssts)
            {
                return Time == ssts.Time && _anaTime == ssts._anaTime && _layerId == ssts._layerId;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            var rv = Time.GetHashCode();
            if (_anaTime != null)
                rv += 3 * _anaTime.GetHashCode();
            if (_layerId != null)
                rv += 7 * _layerId.GetHashCode();
            return rv;
        }

        private static readonly string TileAddress = ConfigurationManager.AppSettings["WeatherTilesAddress"] ?? "http://stv.stormgeo.com/tile/{0}/{1}/{2}/{3}?layers={4}&culture={5}";

        private string _layerId;
        private DateTime _time;
        private DateTime? _anaTime;
        private string _timeString = string.Empty;
    }
}
