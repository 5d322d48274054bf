/*
 * Keeps an ordered list of the forecast times available for one weather element, each paired with
 * its grid once loaded, and fills the grids from a WeatherDataProvider on a background task.
 * Loading starts at the last time not after the start time, runs to the end, then wraps to the
 * earlier times. GetWeatherData maps a requested time to one exact time or two bracketing times
 * and returns their grids, fetching synchronously any grid the background task has not stored yet.
 * _locker guards every lookup and replacement in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MapControl;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.Weather
{
    internal class DynamicWeatherDataProvider: IDisposable
    {
        private WeatherElementType _weatherType;
        private WeatherDataProvider _dataProvider;

        private readonly object _locker = new object();
        /// <summary>
        /// Ordered as the provider's available dates; a null grid means that time is not loaded
        /// yet.
        /// </summary>
        private List<Tuple<DateTime, WeatherDataGrid>> _list = new List<Tuple<DateTime, WeatherDataGrid>>();
        private DateTime _startTime;
        private bool _needBreak;
        private LocationRect _locationRect;

        public void Dispose() 
        { 
            // The background loop checks this flag before each fetch, so a fetch already running
            // still finishes and writes its result.
            _needBreak = true;
        }

        /// <summary>
        /// Leaves the list empty and no provider set, so GetWeatherData returns null for any time.
        /// </summary>
        public DynamicWeatherDataProvider() { }

        public DynamicWeatherDataProvider(WeatherDataProvider dataProvider, DateTime startTime, WeatherElementType elementType, LocationRect locationRect)
        {
            _dataProvider = dataProvider;
            _weatherType = elementType;
            _locationRect = locationRect;
            _startTime = startTime;
            CacheWeatherData();
        }

        public Dictionary<DateTime, WeatherDataGrid> GetWeatherData(DateTime forecastTime)
        {
            var dates = FindDateTimeIndex(forecastTime);
            if (dates == null)
            {
                return null;
            }

            var result = new Dictionary<DateTime, WeatherDataGrid>();
            foreach (var date in dates)
            {
                Tuple<DateTime, WeatherDataGrid> t;
                lock (_locker)
                {
                    t = _list.Find(x => x.Item1 == date);
                }

                if (t != null)
                {
                    if (t.Item2 != null)
                    {
                        result.Add(t.Item1, t.Item2);
                    }
                    else
                    {
                        WeatherDataGrid value;
                        // A grid fetched here is returned but not stored in the list, so it is
                        // fetched again until the background task stores it.
                        var loaded = _dataProvider.GetGridWeatherData(_weatherType, t.Item1, _locationRect);
                        if (loaded != null && loaded.TryGetValue(t.Item1, out value))
                        {
                            result.Add(t.Item1, value);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Метод для поиска по дате. Если существует дата , в которую происходит данное событие - вернет ее,
        /// иначе если данная дата попадает в промежуток , вернет ближайший предыдущий и следующий.
        /// Иначе null
        /// </summary>
        private DateTime[] FindDateTimeIndex(DateTime forecastTime)
        {
            lock (_locker)
            {
                // This is the first time not earlier than forecastTime, or -1 when every time is
                // earlier or the list is empty.
                var index = _list.FindIndex(t => forecastTime <= t.Item1);

                if (index <= 0)
                {
                    // Index 0 only counts as a hit on an exact match, since nothing precedes it to
                    // bracket with; the && keeps -1 from indexing the list.
                    return index == 0 && _list[index].Item1 == forecastTime
                        ? new[] { forecastTime }
                        : null;
                }

                if (_list[index].Item1 == forecastTime)
                {
                    return new[] { forecastTime };
                }
                // For times 00:00, 03:00 and 06:00 with forecastTime 04:00, index is 2 and the
                // result is 03:00 and 06:00.
                return new[] { _list[index - 1].Item1, _list[index].Item1 };
            }
        }

        /// <summary>
        /// Метод для кэширования данных о погоде как для времени так и для дерева данных.
        /// </summary>
        private void CacheWeatherData()
        {
            WeatherElementInfo elementDataInfo;
            if (_dataProvider.WeatherDataDescription == null)
            {
                return;
            }
            if (!_dataProvider.WeatherDataDescription.TryGetValue(_weatherType, out elementDataInfo) ||
                elementDataInfo.AvailableForecastDates == null ||
                elementDataInfo.AvailableForecastDates.Count <= 0)
                return;

            // Null dates are dropped, so the list can be shorter than AvailableForecastDates.
            var dates = elementDataInfo.AvailableForecastDates.Where(d => d.HasValue).Select(d => d.Value).ToArray();
            _list = dates.Select(d => new Tuple<DateTime, WeatherDataGrid>(d, null)).ToList();

            // FindLastIndex returns -1 when every date is after _startTime; the check below then
            // starts loading from the first date.
            int startIndex = Array.FindLastIndex(dates, x => x <= _startTime);

            if (0 >= startIndex)
                startIndex = 0;

            // The task is not awaited, so the constructor returns before any grid is loaded.
            Task.Run(() =>
            {
                for (int i = startIndex; i < dates.Length; i++)
                {
                    if (_needBreak)
                        break;

                    CachingData(dates[i]);
                }

                // Then loads the dates before startIndex, which the first loop skipped.
                for (int i = 0; i < startIndex; i++)
                {
                    if (_needBreak)
                        break;

                    CachingData(dates[i]);
                }
            });
        }

        /// <summary>
        /// Метод для кэширования данных о погоде для определенного времени.
        /// </summary>
        /// <param name="time">Время данных.</param>
        private void CachingData(DateTime time)
        {
            var result = _dataProvider.GetGridWeatherData(_weatherType, time, _locationRect);

            if (result == null) return;

            foreach (var pair in result)
            {
                lock (_locker)
                {
                    // Only times already in the list are updated; any other keys the provider
                    // returns are ignored.
                    var index = _list.FindIndex(x => x.Item1 == pair.Key);
                    if (index < 0) continue;

                    _list[index] = new Tuple<DateTime, WeatherDataGrid>(pair.Key, pair.Value);
                }
            }
        }
    }
}
