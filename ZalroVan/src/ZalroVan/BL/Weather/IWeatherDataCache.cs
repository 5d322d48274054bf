/*
 * Disposable weather store: grid data keyed by element type and forecast time, non-grid data by
 * element type alone; the Add methods store what the Get methods read.
 */
using System;
using System.Collections.Generic;
using NavtrackerBackEndApi = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.BL.Weather
{
    interface IWeatherDataCache : IDisposable
    {
        /// <summary>
        /// Unlike the next overload, this one also returns a Ticket through its out parameter.
        /// </summary>
        List<WeatherData> GetWeatherGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType,
            DateTime forecastTime, out Ticket ticket);
        List<WeatherData> GetWeatherGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType,
            DateTime forecastTime);
        WeatherNonGridData GetWeatherNonGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType,
            out Ticket ticket);

        void AddWeatherGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType,
            DateTime forecastTime, List<WeatherData> data);
        void AddWeatherNonGridData(NavtrackerBackEndApi.Enums.WeatherElementType elementType,
            WeatherNonGridData data);
    }
}
