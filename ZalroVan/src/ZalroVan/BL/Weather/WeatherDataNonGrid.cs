/*
 * Wraps a weather payload that is not on a grid: a byte array tagged with its element type,
 * exposed through the WeatherData size and a raw-data accessor, with a missing info object or
 * payload read as empty.
 */
using NavtrackerBackEndApi = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.BL.Weather
{
    public class WeatherNonGridData : WeatherData
    {
        private NonGridWeatherDataInformation _dataInfo;

        public WeatherNonGridData(NonGridWeatherDataInformation dataInformation)
        {
            _dataInfo = dataInformation;
        }

        /// <summary>
        /// Zero when there is no info or no data.
        /// </summary>
        public override uint DataSize => _dataInfo == null || _dataInfo.Data == null ? 0 : (uint) _dataInfo.Data.Length;

        /// <summary>
        /// Returns the info's own array rather than a copy, or null when the info or its data is
        /// missing.
        /// </summary>
        public byte[] GetRawData()
        {
            return _dataInfo == null ? null : _dataInfo.Data;
        }
    }

    public class NonGridWeatherDataInformation
    {
        public byte[] Data { get; set; }

        public NavtrackerBackEndApi.Enums.WeatherElementType WeatherType { get; set; }
    }
}
