/*
 * Weather element kinds numbered 0 to 3, with Temperature as the default.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    public enum WeatherElementType
    {
        Temperature = 0,
        Wind = 1,
        Waves = 2,
        Cyclones = 3
    }
}
