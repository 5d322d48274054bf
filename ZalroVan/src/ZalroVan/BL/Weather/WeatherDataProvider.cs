/*
 * Supplies gridded and non-gridded weather data, keeping an element-type description of available
 * forecast times that is refreshed at most every 30 minutes, and fetching data through
 * UserConfigurationManager.Instance. GetGridWeatherData maps a requested time to one exact time or
 * two bracketing times. It serves what the cache holds, waits on tickets for times the cache hands
 * out as tickets, and fetches the rest, turning raw records into scalar or vector grids that it
 * caches. GetNonGridWeatherData follows the same cache, ticket and fetch pattern for a single
 * element. Both data methods refresh the description first and return null on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// Класс, реализующий доступ к данным о погоде.
    /// </summary>
    internal class WeatherDataProvider: IDisposable
    {
        #region Константы и поля

        /// <summary>
        /// Время обновления информации о данных о погоде.
        /// </summary>
        private DateTime _lastWeatherDataDescriptionUpdateTime = DateTime.MinValue;

        /// <summary>
        /// Интервал обновления информации о данных о погоде.
        /// </summary>
        private readonly TimeSpan _weatherDataDescriptionUpdateInterval = TimeSpan.FromMinutes(30);

        /// <summary>
        /// Объект синхронизации потоков, работающих с описанием данных о погоде.
        /// </summary>
        private readonly object _updateWeatherDescriptionSyncObject = new object();

        /// <summary>
        /// Список информации о данных о погоде
        /// </summary>
        private Dictionary<WeatherElementType, WeatherElementInfo> _weatherDataDescription;

        /// <summary>
        /// Список информации о данных о погоде
        /// </summary>
        public Dictionary<WeatherElementType, WeatherElementInfo> WeatherDataDescription
        {
            get
            {
                // Refreshing here means callers such as DynamicWeatherDataProvider see a
                // description at most 30 minutes old, or null when the last refresh got no data.
                UpdateDataInfoIfNeeded();
                return _weatherDataDescription;
            }
        }

        /// <summary>
        /// Кэш с данными.
        /// </summary>
        private readonly IWeatherDataCache _cache = new WeatherDataMemoryCache();

        #endregion

        #region Методы

        /// <summary>
        /// Выполнить попытку получения данных о погоде.
        /// </summary>
        /// <param name="elementType">Тип погоды.</param>
        /// <param name="forecastTime">Время выполнения прогноза.</param>
        /// <returns>Описание погоды.</returns>
        public Dictionary<DateTime, WeatherDataGrid> GetGridWeatherData(WeatherElementType elementType, DateTime forecastTime,
            LocationRect locationRect)
        {
            try
            {
                UpdateDataInfoIfNeeded();

                // The field is read once into a local, so the checks below use one snapshot even
                // if a refresh replaces the field meanwhile.
                var weatherDataInfo = _weatherDataDescription;
                if (weatherDataInfo == null)
                {
                    return null;
                }

                WeatherElementInfo elementDataInfo;
                if (!weatherDataInfo.TryGetValue(elementType, out elementDataInfo) ||
                    elementDataInfo.AvailableForecastDates == null || elementDataInfo.AvailableForecastDates.Count <= 0)
                {
                    return null;
                }

                // Times before the first or after the last available date are rejected before any
                // cache lookup.
                if (forecastTime < elementDataInfo.AvailableForecastDates[0] ||
                    elementDataInfo.AvailableForecastDates.Last() < forecastTime)
                {
                    return null;
                }

                // Null dates are dropped before the search, so the bracketing pair comes from
                // non-null dates only.
                var dates = FindDateTimeIndex(forecastTime, elementDataInfo.AvailableForecastDates.Where(d => d.HasValue).Select(d => d.Value).ToArray());
                if (dates == null)
                {
                    return null;
                }

                var keys = dates.ToList();
                var result = new Dictionary<DateTime, WeatherDataGrid>();

                // These are the times for which the cache returned a ticket with IsOwn false; they
                // are left out of the fetch and read from the ticket after waiting on its Event.
                var tickets = new List<Tuple<DateTime, Ticket>>();

                // пытаемся найти в кэше
                for (var i = keys.Count - 1; -1 < i; i--)
                {
                    // The loop runs from the end so RemoveAt(i) does not shift keys not yet
                    // visited.
                    var systemTime = keys[i];
                    Ticket ticket;
                    var value = _cache.GetWeatherGridData(elementType, systemTime, out ticket);
                    if (value == null || value.Count < 1)
                    {
                        // A miss with no ticket, or with a ticket whose IsOwn is true, keeps the
                        // time in keys so this call fetches it.
                        if (ticket != null && !ticket.IsOwn)
                        {
                            keys.RemoveAt(i);
                            tickets.Add(new Tuple<DateTime, Ticket>(systemTime, ticket));
                        }
                        continue;
                    }
                    // Only the first cached item is used, and it is cast to WeatherDataGrid.
                    result[systemTime] = (WeatherDataGrid)value[0];
                    keys.RemoveAt(i);
                }

                // Every time was either cached or ticketed, so nothing is fetched; this path
                // returns an empty dictionary rather than null when nothing arrives.
                if (keys.Count < 1)
                {
                    if (0 < tickets.Count)
                    {
                        // Waits at most 40 seconds for all events together; the outcome of the
                        // wait is not checked, so a ticket still empty after the timeout is simply
                        // left out.
                        WaitHandle.WaitAll(tickets.Select(t => t.Item2.Event).ToArray(), TimeSpan.FromSeconds(40));
                    }

                    foreach (var ticket in tickets)
                    {
                        if (0 < ticket.Item2.Data.Count) result[ticket.Item1] = (WeatherDataGrid)ticket.Item2.Data[0];
                    }
                    return result;
                }

                var weatherElements = UserConfigurationManager.Instance.GetGriddedWeatherData(elementType, keys.ToArray());

                if (weatherElements == null)
                {
                    if (0 < tickets.Count)
                    {
                        WaitHandle.WaitAll(tickets.Select(t => t.Item2.Event).ToArray(), TimeSpan.FromSeconds(40));
                    }

                    foreach (var ticket in tickets)
                    {
                        if (0 < ticket.Item2.Data.Count) result[ticket.Item1] = (WeatherDataGrid)ticket.Item2.Data[0];
                    }
                    // Unlike the other exits, a failed fetch with nothing collected returns null.
                    return result.Count == 0 ? null : result;
                }

                // Groups converted records by forecast time, then by element subtype, so each time
                // can be built as a scalar or vector grid.
                var resultEntities =
                    new Dictionary<DateTime, Dictionary<string, List<Tuple<float[], LocationRect, System.Windows.Size>>>>();

                foreach (var weatherElement in weatherElements)
                    //add data to resultEntities 
                {
                    // Records for other element types in the response are skipped.
                    if ((int)elementType == weatherElement.ElementType)
                    {
                        // A null subtype is stored as an empty string so it can serve as a
                        // dictionary key.
                        if (weatherElement.ElementSubType == null)
                            weatherElement.ElementSubType = string.Empty;

                        foreach (var data in weatherElement.Data)
                        {
                            var values = WeatherDataConverter.ConvertData(data.Data);

                            // Missing region edges become 0, and the size counts cells rather than
                            // points: a 5 by 3 point grid gives Size(4, 2), and missing dimensions
                            // give -1.
                            var tuple = new Tuple<float[], LocationRect, System.Windows.Size>(values,
                                new LocationRect(data.Region.North ?? 0, data.Region.West ?? 0, data.Region.South ?? 0,
                                    data.Region.East ?? 0), new System.Windows.Size((data.GridWidth ?? 0) - 1, (data.GridHeight ?? 0) - 1));
                            Dictionary<string, List<Tuple<float[], LocationRect, System.Windows.Size>>> dictionary;
                            List<Tuple<float[], LocationRect, System.Windows.Size>> subList;

                            // A record without a forecast time is grouped under DateTime.MinValue.
                            if (!resultEntities.TryGetValue(data.ForecastTime ?? DateTime.MinValue, out dictionary))
                                resultEntities[data.ForecastTime ?? DateTime.MinValue] =
                                    dictionary = new Dictionary<string, List<Tuple<float[], LocationRect, System.Windows.Size>>>();

                            if (!dictionary.TryGetValue(weatherElement.ElementSubType, out subList))
                                dictionary[weatherElement.ElementSubType] =
                                    subList = new List<Tuple<float[], LocationRect, System.Windows.Size>>();

                            subList.Add(tuple);
                        }
                    }
                }

                //create WeatherData  and add it to results
                foreach (var resultEntity in resultEntities)
                {
                    WeatherDataGrid weatherDataEntity = null;
                    // One subtype yields a scalar grid with one part per record.
                    if (1 == resultEntity.Value.Keys.Count)
                    {
                        weatherDataEntity =
                            new WeatherDataGrid(
                                resultEntity.Value.First()
                                    .Value.Select(v => (IWeatherDataGridPart)new WeatherDataScalarGridPart(v.Item1, v.Item2, v.Item3))
                                    .ToList());
                    }
                    else if (2 == resultEntity.Value.Keys.Count)
                    {
                        var list = resultEntity.Value;
                        var isNormalize = false;

                        List<Tuple<float[], LocationRect, System.Windows.Size>> uList;
                        List<Tuple<float[], LocationRect, System.Windows.Size>> vList;

                        // Two subtypes form a vector grid only as the pair u and v, or d and h,
                        // where d and h become normalized parts. Any other pair, or three or more
                        // subtypes, is skipped and neither returned nor cached.
                        if (list.ContainsKey("u") && list.ContainsKey("v"))
                        {
                            uList = list["u"];
                            vList = list["v"];
                        }
                        else if (list.ContainsKey("d") && list.ContainsKey("h"))
                        {
                            uList = list["d"];
                            vList = list["h"];
                            isNormalize = true;
                        }
                        else
                        {
                            continue;
                        }

                        var verctorList = new List<IWeatherDataGridPart>(uList.Count);

                        foreach (var uTuple in uList)
                        {
                            // Each u part is paired with the v part whose LocationRect compares
                            // equal with ==. A u part with no such partner, a different value
                            // count or a different size is dropped, and v parts without a u
                            // partner are never used.
                            var vTuple = vList.FirstOrDefault(t => t.Item2 == uTuple.Item2);
                            if (vTuple == null || uTuple.Item1.Length != vTuple.Item1.Length || uTuple.Item3 != vTuple.Item3)
                            {
                                continue;
                            }

                            verctorList.Add(!isNormalize
                                ? (IWeatherDataGridPart)
                                    new WeatherDataVectorGridPart(uTuple.Item1, vTuple.Item1, uTuple.Item2, uTuple.Item3)
                                : new WeatherDataNormalizedVectorScalarGridPart(uTuple.Item1, vTuple.Item1, uTuple.Item2, uTuple.Item3));
                        }

                        // If no parts pair up, the grid is still created with an empty part list
                        // and cached.
                        weatherDataEntity = new WeatherDataGrid(verctorList);
                    }
                    else
                    {
                        continue;
                    }

                    // Stored under the time in the response, which may differ from the requested
                    // keys; such times are cached as well.
                    result[resultEntity.Key] = weatherDataEntity;

                    _cache.AddWeatherGridData(elementType, resultEntity.Key, new List<WeatherData>() {weatherDataEntity});
                }

                if (0 < tickets.Count)
                {
                    WaitHandle.WaitAll(tickets.Select(t => t.Item2.Event).ToArray(), TimeSpan.FromSeconds(40));
                }

                // Ticket results are merged last; those times were removed from keys, so they were
                // not fetched here.
                foreach (var ticket in tickets)
                {
                    if (0 < ticket.Item2.Data.Count) result[ticket.Item1] = (WeatherDataGrid)ticket.Item2.Data[0];
                }

                return result;
            }
            catch (Exception)
            {
                // Any exception, including a failed cast of cached data, makes the whole call
                // return null.
                return null;
            }
        }

        /// <summary>
        /// Выполнить попытку получения данных о погоде не на сетке.
        /// </summary>
        /// <param name="elementType">Тип погоды.</param>
        /// <returns>Описание погоды.</returns>
        public WeatherNonGridData GetNonGridWeatherData(WeatherElementType elementType)
        {
            try
            {
                UpdateDataInfoIfNeeded();

                var weatherDataInfo = _weatherDataDescription;
                // The description is only checked for null here; its contents are not used by this
                // method.
                if (weatherDataInfo == null)
                {
                    return null;
                }

                WeatherNonGridData weatherDataEntity = null;

                Ticket ticket = null;
                // A cache hit is returned at once. On a miss with a ticket whose IsOwn is false,
                // the call waits up to 40 seconds, and an empty ticket then falls through to the
                // fetch below.
                var value = _cache.GetWeatherNonGridData(elementType, out ticket);
                if (value == null)
                {
                    if (ticket != null && !ticket.IsOwn)
                    {
                        WaitHandle.WaitAll(new WaitHandle[] { ticket.Event }, TimeSpan.FromSeconds(40));

                        if (0 < ticket.Data.Count) return (WeatherNonGridData)ticket.Data[0];
                    }
                }
                else
                    return weatherDataEntity = value;
                

                // The request and the type filter below use WeatherElementType.Cyclones whatever
                // elementType is, while the result is cached under elementType.
                var weatherElements =
                    UserConfigurationManager.Instance.GetNonGriddedWeatherData(WeatherElementType.Cyclones, null);

                if (weatherElements == null)
                    return null;

                NonGridWeatherDataInformation meteoCenterCyclones = null;
                foreach (var weatherElement in weatherElements)
                {
                    if ((int)WeatherElementType.Cyclones == weatherElement.ElementType)
                    {
                        foreach (var data in weatherElement.Data)
                        {
                            // Each matching record overwrites the previous one, so only the last
                            // is kept; with no matching record, null is passed to
                            // WeatherNonGridData and that result is cached.
                            meteoCenterCyclones = new NonGridWeatherDataInformation()
                            {
                                Data = data.Data,
                                WeatherType = elementType
                            };
                        }
                    }
                }

                weatherDataEntity = new WeatherNonGridData(meteoCenterCyclones);

                _cache.AddWeatherNonGridData(elementType, weatherDataEntity);

                return weatherDataEntity;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Метод для поиска по дате. Если существует дата , в которую происходит данное событие - вернет ее,
        /// иначе если данная дата попадает в промежуток , вернет ближайший предыдущий и следующий.
        /// Иначе null
        /// </summary>
        private DateTime[] FindDateTimeIndex(DateTime forecastTime, DateTime[] availableTimes)
        {
           // For times 00:00, 03:00 and 06:00, a forecastTime of 03:00 gives index 1 and only
           // 03:00, while 02:00 gives 00:00 and 03:00.
           int index = Array.FindIndex(availableTimes,t => forecastTime <= t);

            // An index of -1 means forecastTime is after every time; index 0 without an exact
            // match means it is before the first.
            if (index < 0 || (index == 0 && availableTimes[index] != forecastTime))
            {
                return null;
            }

            if(availableTimes[index] == forecastTime)
                return new[] { forecastTime };

            return new[] { availableTimes[index - 1], availableTimes[index] };
        }

        /// <summary>
        /// Выполнить попытку обновления описания данных о погоде.
        /// </summary>
        private void UpdateDataInfoIfNeeded()
        {
            // The lock serializes refreshes, so concurrent callers make one request and later ones
            // see the fresh result.
            lock (_updateWeatherDescriptionSyncObject)
            {
                // проверка необходимости обновления
                if (_weatherDataDescription != null &&
                    DateTime.UtcNow < _lastWeatherDataDescriptionUpdateTime + _weatherDataDescriptionUpdateInterval)
                {
                    // The description stays valid for 30 minutes after the last successful
                    // refresh; the MinValue start value forces a fetch on first use.
                    return;
                }

                var weatherElements = UserConfigurationManager.Instance.GetAvailableWeatherDataInfo();
                if (weatherElements == null)
                {
                    // The timestamp is not updated, so each later call retries the request, and
                    // callers see null meanwhile.
                    _weatherDataDescription = null;
                    return;
                }

                // заполнение данных о погоде
                var resultDictionary = new Dictionary<WeatherElementType, WeatherElementInfo>();

                foreach (var weatherElement in weatherElements)
                {
                    if (weatherElement.ElementType == null)
                    {
                        continue;
                    }
                    // Entries with no type or with a value outside WeatherElementType are skipped;
                    // a repeated type keeps the last entry.
                    if (!Enum.IsDefined(typeof(WeatherElementType), weatherElement.ElementType.Value))
                    {
                        continue;
                    }

                    resultDictionary[(WeatherElementType)weatherElement.ElementType.Value] = weatherElement;
                }

                _weatherDataDescription = resultDictionary;
                // The time is recorded only after a successful fill, in UTC to match the check
                // above.
                _lastWeatherDataDescriptionUpdateTime = DateTime.UtcNow;
            }
        }

        public void Dispose()
        {
            _cache.Dispose();
        }

        #endregion
    }
}
