/*
 * Watches the weather switch in the shared WeatherStateNew. Switching it off resets the forecast
 * and data-update times to DateTime.MinValue. Switching it on sets a forecast window starting at
 * today's UTC midnight, 16 days long for paid subscribers and 3 days otherwise, and selects the
 * current UTC time.
 */
using ZalroVan.AccountManagement;
using ZalroVan.Configurations;
using System;
using System.ComponentModel;
using System.Windows;

namespace ZalroVan.UI.Controllers
{
    internal class WeatherController2
    {
        private readonly TimeSpan _weatherAvailabilityTimeSpan;

        public WeatherController2()
        {
            WeakEventManager<WeatherState, PropertyChangedEventArgs>
                .AddHandler(CurrentConfiguration.Instance.WeatherStateNew, nameof(WeatherState.PropertyChanged),
                OnWeatherStateChanged);
            var user = CurrentConfiguration.Instance.CurrentUser;
            // The window length is fixed from the user at construction; with no user the 3-day
            // window applies.
            _weatherAvailabilityTimeSpan = user != null && user.IsPaidWeatherSubscription
                ? new TimeSpan(16, 0, 0, 0)
                : new TimeSpan(3, 0, 0, 0);
        }

        private void OnWeatherStateChanged(object sender, PropertyChangedEventArgs e)
        {
            var weatherState = CurrentConfiguration.Instance.WeatherStateNew;

            if (string.CompareOrdinal(e.PropertyName, nameof(weatherState.IsWeatherSwitchedOn)) == 0)
            {
                if (!weatherState.IsWeatherSwitchedOn)
                {
                    // MinValue marks both times as unset while weather is off.
                    weatherState.ForecastTime = DateTime.MinValue;
                    weatherState.DataUpdateTime = DateTime.MinValue;
                }
                else
                {
                    // At 10:30 UTC this yields that day's 00:00, so a free user gets a window from
                    // that midnight to midnight three days later.
                    var date = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 0, 0, 0);
                    weatherState.ForecastAvailableEnd = date + _weatherAvailabilityTimeSpan;
                    weatherState.ForecastAvailableStart = date;
                    weatherState.SelectedTimeForForecast = DateTime.UtcNow;
                }
            }
        }
    }
}
