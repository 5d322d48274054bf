/*
 * Two dictionaries share one key, the element type with the forecast time (null for non-grid
 * data): one holds data stamped with the time it was added, the other holds pending tickets
 * stamped with the time they were issued. A single lock guards both. Get runs Find and then
 * decides on a ticket. Add stores the data, completes any pending ticket and then evicts. A caller
 * holding an owning ticket is expected to call Add, since nothing else completes the ticket.
 * Non-grid data is kept as a one-element list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NavtrackerBackEndApi = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// Weather data kept in memory for 30 minutes (the interval at which the back end's data
    /// description is refreshed), up to 256 MB, oldest first out. A lookup that misses hands out
    /// a Ticket: the first caller owns it and loads the data, later callers get a copy whose event
    /// is set, with the data in it, when the owner adds the data. A ticket not answered within
    /// 40 seconds is given to the next caller.
    /// </summary>
    internal class WeatherDataMemoryCache : IWeatherDataCache
    {
        /// <summary>
        /// Age counts from Add, not from the last read, so reads do not extend an entry's life.
        /// </summary>
        private static readonly TimeSpan Lifetime = TimeSpan.FromMinutes(30);
        private static readonly TimeSpan TicketTimeout = TimeSpan.FromSeconds(40);
        /// <summary>
        /// 268,435,456 bytes, compared with the summed DataSize of all entries.
        /// </summary>
        private const long MaxSize = 256L * 1024 * 1024;

        private readonly object _sync = new object();
        /// <summary>
        /// Value: the UTC time of Add and the data list.
        /// </summary>
        private readonly Dictionary<Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?>, Tuple<DateTime, List<WeatherData>>> _entries =
            new Dictionary<Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?>, Tuple<DateTime, List<WeatherData>>>();
        /// <summary>
        /// Value: the UTC time of issue and the owner's ticket.
        /// </summary>
        private readonly Dictionary<Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?>, Tuple<DateTime, Ticket>> _tickets =
            new Dictionary<Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?>, Tuple<DateTime, Ticket>>();

        public List<WeatherData> GetWeatherGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType, DateTime forecastTime, out Ticket ticket)
        {
            return Get(Tuple.Create(elementType, (DateTime?)forecastTime), out ticket);
        }

        /// <summary>
        /// Lookup only: a miss returns null without issuing a ticket, so nobody is set to load the
        /// data.
        /// </summary>
        public List<WeatherData> GetWeatherGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType, DateTime forecastTime)
        {
            lock (_sync)
            {
                return Find(Tuple.Create(elementType, (DateTime?)forecastTime));
            }
        }

        public WeatherNonGridData GetWeatherNonGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType, out Ticket ticket)
        {
            // Reads the first element, the one item AddWeatherNonGridData stores.
            return (WeatherNonGridData)Get(Tuple.Create(elementType, (DateTime?)null), out ticket)?.FirstOrDefault();
        }

        public void AddWeatherGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType, DateTime forecastTime, List<WeatherData> data)
        {
            Add(Tuple.Create(elementType, (DateTime?)forecastTime), data);
        }

        public void AddWeatherNonGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType, WeatherNonGridData data)
        {
            Add(Tuple.Create(elementType, (DateTime?)null), new List<WeatherData> { data });
        }

        public void Dispose()
        {
            // Pending tickets are disposed without being set, and all data is dropped.
            lock (_sync)
            {
                foreach (var ticket in _tickets.Values)
                {
                    ticket.Item2.Dispose();
                }
                _tickets.Clear();
                _entries.Clear();
            }
        }

        private List<WeatherData> Get(Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?> key, out Ticket ticket)
        {
            lock (_sync)
            {
                ticket = null;
                var data = Find(key);
                if (data != null)
                {
                    return data;
                }

                Tuple<DateTime, Ticket> pending;
                // Ticket issued at 10:00:00: a miss at 10:00:30 gets a waiting copy, while a miss
                // at 10:00:41 falls through and becomes the new owner.
                if (_tickets.TryGetValue(key, out pending) && DateTime.UtcNow - pending.Item1 < TicketTimeout)
                {
                    ticket = new Ticket(pending.Item2);
                    return null;
                }

                // Overwrites any expired ticket under the key.
                ticket = new Ticket();
                _tickets[key] = Tuple.Create(DateTime.UtcNow, ticket);
                return null;
            }
        }

        private List<WeatherData> Find(Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?> key)
        {
            Tuple<DateTime, List<WeatherData>> entry;
            if (!_entries.TryGetValue(key, out entry))
            {
                return null;
            }

            // Expired entries are removed lazily, only when looked up.
            if (DateTime.UtcNow - entry.Item1 < Lifetime)
            {
                return entry.Item2;
            }

            _entries.Remove(key);
            return null;
        }

        private void Add(Tuple<NavtrackerBackEndApi.Enums.WeatherElementType, DateTime?> key, List<WeatherData> data)
        {
            lock (_sync)
            {
                // Overwrites an entry under the same key and restarts its 30 minutes.
                _entries[key] = Tuple.Create(DateTime.UtcNow, data);

                Tuple<DateTime, Ticket> pending;
                // Data fills the stored ticket before its event is set, so a woken waiter finds
                // the data in place. Removing the ticket lets a later miss issue a new one.
                if (_tickets.TryGetValue(key, out pending))
                {
                    _tickets.Remove(key);
                    pending.Item2.Data.AddRange(data);
                    pending.Item2.Event.Set();
                }

                // Totals are recomputed on each pass, with null items counted as 0. The oldest
                // entry goes first: 200 MB old plus 100 MB new gives 300 MB, so the old one is
                // removed. At least one entry always stays, even when it alone exceeds the limit.
                while (_entries.Count > 1 && MaxSize < _entries.Values.Sum(e => e.Item2.Sum(d => (long)(d?.DataSize ?? 0))))
                {
                    _entries.Remove(_entries.OrderBy(e => e.Value.Item1).First().Key);
                }
            }
        }
    }
}
