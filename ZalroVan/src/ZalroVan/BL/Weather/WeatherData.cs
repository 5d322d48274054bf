/*
 * Base type for weather payloads, exposing only their size through DataSize.
 */
namespace ZalroVan.BL.Weather
{
    public abstract class WeatherData
    {
        public abstract uint DataSize { get; }
    }
}
