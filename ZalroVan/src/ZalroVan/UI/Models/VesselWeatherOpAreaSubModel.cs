/*
 * Passes a vessel's weather subscription reads and writes, keyed by vessel id, straight through to
 * the shared UserConfigurationManager instance without adding logic of its own.
 */
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using Newtonsoft.Json;
using System.IO.Compression;

namespace ZalroVan.UI.Models
{
    internal class VesselWeatherOpAreaSubModel
    {
        public WeatherSubscriptionInfoViewModel GetWeatherSubscription(int vesselId)
        {
            return UserConfigurationManager.Instance.GetWeatherSubscription(vesselId);
        }

        public bool SetWeatherSubscription(int vesselId, WeatherSubscriptionInfoViewModel info)
        {
            // The returned flag is whatever the configuration manager reports; nothing is checked
            // here first.
            return UserConfigurationManager.Instance.SetWeatherSubscription(vesselId, info);
        }
    }
}
