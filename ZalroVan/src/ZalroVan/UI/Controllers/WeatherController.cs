/*
 * Manages the wave, pressure and wind tile layers on the map from the shared weather state. A weak
 * PropertyChanged subscription sends every state change to OnWeatherStateChanged, which first
 * recomputes the forecast horizon from the user's subscription. It then resets and rebuilds on the
 * master switch, refreshes all layers on a new selected time, or adds, replaces or removes a
 * single layer. Layer times come from a cached data description, which is reloaded asynchronously
 * when it is missing or older than thirty minutes. UpdateWeatherLayers replays the three per-layer
 * events, so every layer rebuild goes through the same branches.
 */
namespace ZalroVan.UI.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using global::ZalroVan.AccountManagement;
    using global::ZalroVan.BL;
    using global::ZalroVan.Configurations;
    using global::ZalroVan.UI.Layers;

    using global::MapControl;

    /// <summary>
    /// Controls weather layers on the map
    /// </summary>
    internal class WeatherController
    {
        /// <summary>
        /// The z-order of the weather layer
        /// </summary>
        private const int WeatherLayerPriority = 2;

        /// <summary>
        /// Cached list of available products and time steps. It stays null until the first load
        /// completes, and while it is null the per-layer branches add no layers.
        /// </summary>
        private WeatherDataDescription _weatherDataDescription;
        /// <summary>
        /// Stops a second load from starting while one is in flight. A switch-on during loading
        /// returns early and relies on the pending callback to build the layers.
        /// </summary>
        private bool _isWeatherDataDescriptionUpdating;

        private readonly MapLayer _weatherLayer = new MapLayer();
        private readonly List<Tuple<TimeSpan, TimeSpan>> _paydWeatherDataDescription = new List<Tuple<TimeSpan, TimeSpan>>
                                                                                   {
                                                                                       new Tuple<TimeSpan, TimeSpan>(new TimeSpan(3, 0, 0, 0), new TimeSpan(3, 0, 0)),
                                                                                       new Tuple<TimeSpan, TimeSpan>(new TimeSpan(10, 0, 0, 0), new TimeSpan(6, 0, 0))
                                                                                   };

        private readonly List<Tuple<TimeSpan, TimeSpan>> _freedWeatherDataDescription = new List<Tuple<TimeSpan, TimeSpan>>
                                                                                    {
                                                                                        new Tuple<TimeSpan, TimeSpan>(new TimeSpan(3, 0, 0, 0), new TimeSpan(3, 0, 0))
                                                                                    };

        /// <summary>
        /// MinValue marks the cache as never loaded, so the age check treats it as expired.
        /// </summary>
        private DateTime _weatherDataDescriptionUpdateTime = DateTime.MinValue;
        private TimeSpan _weatherDataDescriptionUpdateInterval = new TimeSpan(0, 30, 0);
        /// <summary>
        /// Forecast horizon counted from today's UTC midnight: ten days for paid subscribers and
        /// three otherwise.
        /// </summary>
        private TimeSpan _weatherAvailabilityTimeSpan = new TimeSpan(3, 0, 0, 0);

        public WeatherController(Map map)
        {
            this.Map = map;

            Panel.SetZIndex(this._weatherLayer, WeatherLayerPriority);

            this.Map.Children.Add(this._weatherLayer);

            WeakEventManager<WeatherState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.WeatherState, "PropertyChanged", this.OnWeatherStateChanged);
        }

        private void OnWeatherStateChanged(object sender, PropertyChangedEventArgs e)
        {
            IUserInfo user = CurrentConfiguration.Instance.CurrentUser;

            // Recomputed on every event, so a change of user or subscription takes effect with the
            // next state change.
            this._weatherAvailabilityTimeSpan = user != null && user.IsPaidWeatherSubscription ? new TimeSpan(10, 0, 0, 0) : new TimeSpan(3, 0, 0, 0);

            WeatherState weatherState = CurrentConfiguration.Instance.WeatherState;

            if (String.CompareOrdinal(e.PropertyName, "IsWeatherSwitchedOn") == 0)
            {
                if (!weatherState.IsWeatherSwitchedOn)
                {
                    // Switching off only clears the shared times and returns before the all-off
                    // check. The existing layers stay in TileLayers until the next switch-on
                    // removes them.
                    CurrentConfiguration.Instance.WeatherState.ForecastTime = DateTime.MinValue;
                    CurrentConfiguration.Instance.WeatherState.DataUpdateTime = DateTime.MinValue;
                    return;
                }

                // Midnight UTC today. For example, at 15:40 UTC on some day the available window
                // runs from 00:00 that day to 00:00 three days later (ten days later for paid
                // users).
                var baseTime = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 0, 0, 0);

                weatherState.ForecastAvailableEnd = baseTime + this._weatherAvailabilityTimeSpan;
                weatherState.ForecastAvailableStart = baseTime;

                // The layers left from before the switch-off are rebuilt, so they set the times
                // again.
                this.RemoveLayer(WeatherLayer.WeatherMode.Waves);
                this.RemoveLayer(WeatherLayer.WeatherMode.Pressure);
                this.RemoveLayer(WeatherLayer.WeatherMode.Wind);

                // Reloads when nothing is cached or the cache is older than 30 minutes. For
                // example, after a load at 10:00, a switch-on at 10:29 reuses the cache and one at
                // 10:31 reloads it.
                if (this._weatherDataDescription == null || this._weatherDataDescriptionUpdateTime + this._weatherDataDescriptionUpdateInterval < DateTime.UtcNow)
                {
                    if (this._isWeatherDataDescriptionUpdating)
                    {
                        return;
                    }

                    this._isWeatherDataDescriptionUpdating = true;

                    // The callback clears the in-flight flag and stamps the cache time. If Load
                    // never invokes it, the flag stays set and every later switch-on returns early
                    // without building layers.
                    WeatherDataDescriptionLoader.Load(
                        description =>
                            {
                                this._weatherDataDescription = description;
                                this._isWeatherDataDescriptionUpdating = false;
                                this._weatherDataDescriptionUpdateTime = DateTime.UtcNow;

                                // A selected time that is already in the past is moved to now, so
                                // the layers built next start from a current time step.
                                if (CurrentConfiguration.Instance.WeatherState.SelectedTimeForForecast < DateTime.UtcNow)
                                {
                                    CurrentConfiguration.Instance.WeatherState.SelectedTimeForForecast = DateTime.UtcNow;
                                }

                                this.UpdateWeatherLayers();
                            });
                }
                else
                {
                    this.UpdateWeatherLayers();
                }
            }
            else if (String.CompareOrdinal(e.PropertyName, "SelectedTimeForForecast") == 0)
            {
                this.UpdateWeatherLayers();
            }
            else if (string.CompareOrdinal(e.PropertyName, "IsWavesSwitchedOn") == 0)
            {
                // Off removes the layer. On without a cached description does nothing yet; the
                // layer is added once the load callback calls UpdateWeatherLayers.
                if (!weatherState.IsWavesSwitchedOn)
                {
                    this.RemoveLayer(WeatherLayer.WeatherMode.Waves);
                }
                else if (weatherState.IsWavesSwitchedOn && this._weatherDataDescription != null)
                {
                    WeatherLayer weatherTileLayer = this.FindWeatherLayer(WeatherLayer.WeatherMode.Waves);
                    DateTime newAnalisysTime;
                    DateTime newTimeStep = this.GetClosestTimeStep(weatherState.SelectedTimeForForecast, GetWeatherProductCode(WeatherLayer.WeatherMode.Waves), out newAnalisysTime);

                    // Matching analysis time and step mean the displayed tiles are already
                    // current. The layer is kept, and the method returns before the all-off check.
                    if (weatherTileLayer != null && weatherTileLayer.AnalysisTime == newAnalisysTime && weatherTileLayer.SelectedTime == newTimeStep)
                    {
                        return;
                    }

                    this.RemoveLayer(WeatherLayer.WeatherMode.Waves);

                    // The shared ForecastTime and DataUpdateTime reflect whichever layer was
                    // rebuilt last.
                    CurrentConfiguration.Instance.WeatherState.ForecastTime = newTimeStep;
                    CurrentConfiguration.Instance.WeatherState.DataUpdateTime = newAnalisysTime;

                    var layer = new WeatherLayer(WeatherLayer.WeatherMode.Waves, newAnalisysTime, newTimeStep)
                    {
                        MaxParallelDownloads = 4
                    };
                    this.Map.TileLayers.Add(layer);
                }
            }
            else if (string.CompareOrdinal(e.PropertyName, "IsPressureSwitchedOn") == 0)
            {
                // Same flow as waves, applied to the pressure product.
                if (!weatherState.IsPressureSwitchedOn)
                {
                    this.RemoveLayer(WeatherLayer.WeatherMode.Pressure);
                }
                else if (weatherState.IsPressureSwitchedOn && this._weatherDataDescription != null)
                {
                    WeatherLayer weatherTileLayer = this.FindWeatherLayer(WeatherLayer.WeatherMode.Pressure);
                    DateTime newAnalisysTime;
                    DateTime newTimeStep = this.GetClosestTimeStep(weatherState.SelectedTimeForForecast, GetWeatherProductCode(WeatherLayer.WeatherMode.Pressure), out newAnalisysTime);
                    if (weatherTileLayer != null && weatherTileLayer.AnalysisTime == newAnalisysTime && weatherTileLayer.SelectedTime == newTimeStep)
                    {
                        return;
                    }

                    this.RemoveLayer(WeatherLayer.WeatherMode.Pressure);

                    CurrentConfiguration.Instance.WeatherState.ForecastTime = newTimeStep;
                    CurrentConfiguration.Instance.WeatherState.DataUpdateTime = newAnalisysTime;
                    var layer = new WeatherLayer(WeatherLayer.WeatherMode.Pressure, newAnalisysTime, newTimeStep)
                    {
                        MaxParallelDownloads = 4
                    };
                    this.Map.TileLayers.Add(layer);
                }
            }
            else if (string.CompareOrdinal(e.PropertyName, "IsWindSwitchedOn") == 0)
            {
                // Same flow as waves, applied to the wind product.
                if (!weatherState.IsWindSwitchedOn)
                {
                    this.RemoveLayer(WeatherLayer.WeatherMode.Wind);
                }
                else if (weatherState.IsWindSwitchedOn && this._weatherDataDescription != null)
                {
                    WeatherLayer weatherTileLayer = this.FindWeatherLayer(WeatherLayer.WeatherMode.Wind);
                    DateTime newAnalisysTime;
                    DateTime newTimeStep = this.GetClosestTimeStep(weatherState.SelectedTimeForForecast, GetWeatherProductCode(WeatherLayer.WeatherMode.Wind), out newAnalisysTime);

                    if (weatherTileLayer != null && weatherTileLayer.AnalysisTime == newAnalisysTime && weatherTileLayer.SelectedTime == newTimeStep)
                    {
                        return;
                    }

                    this.RemoveLayer(WeatherLayer.WeatherMode.Wind);

                    CurrentConfiguration.Instance.WeatherState.ForecastTime = newTimeStep;
                    CurrentConfiguration.Instance.WeatherState.DataUpdateTime = newAnalisysTime;

                    var layer = new WeatherLayer(WeatherLayer.WeatherMode.Wind, newAnalisysTime, newTimeStep)
                    {
                        MaxParallelDownloads = 4
                    };
                    this.Map.TileLayers.Add(layer);
                }
            }
            else
            {
                // Property names not handled above return before the all-off check.
                return;
            }

            // When all three layers are off, the shared times are reset to MinValue, the same
            // values set when weather is switched off.
            if (!weatherState.IsPressureSwitchedOn && !weatherState.IsWavesSwitchedOn && !weatherState.IsWindSwitchedOn)
            {
                weatherState.DataUpdateTime = DateTime.MinValue;
                weatherState.ForecastTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Replays the three per-layer events with a null sender. The order is waves, pressure,
        /// wind, so wind's times end up in the shared state when all three layers change.
        /// </summary>
        private void UpdateWeatherLayers()
        {
            this.OnWeatherStateChanged(null, new PropertyChangedEventArgs("IsWavesSwitchedOn"));
            this.OnWeatherStateChanged(null, new PropertyChangedEventArgs("IsPressureSwitchedOn"));
            this.OnWeatherStateChanged(null, new PropertyChangedEventArgs("IsWindSwitchedOn"));
        }

        /// <summary>
        /// Maps a layer mode to its key in the description's LayerInfos, and returns string.Empty
        /// for any other mode.
        /// </summary>
        private static string GetWeatherProductCode(WeatherLayer.WeatherMode mode)
        {
            switch (mode)
            {
                case WeatherLayer.WeatherMode.Waves:
                    return "hs_blue";
                case WeatherLayer.WeatherMode.Pressure:
                    return "pressure_blue";
                case WeatherLayer.WeatherMode.Wind:
                    return "wind_symbols_blue";
            }

            return String.Empty;
        }

        private bool IsLayerExist(WeatherLayer.WeatherMode mode)
        {
            return Map.TileLayers.Any(layer => layer is WeatherLayer && mode == ((WeatherLayer)layer).Mode);
        }

        private WeatherLayer FindWeatherLayer(WeatherLayer.WeatherMode mode)
        {
            return Map.TileLayers.FirstOrDefault(layer => layer is WeatherLayer && mode == ((WeatherLayer)layer).Mode) as WeatherLayer;
        }

        /// <summary>
        /// Removes only the first layer of the given mode. The per-layer branches always remove
        /// before they add, so they keep at most one layer per mode.
        /// </summary>
        private void RemoveLayer(WeatherLayer.WeatherMode mode)
        {
            TileLayer layer = Map.TileLayers.FirstOrDefault(l => l is WeatherLayer && mode == ((WeatherLayer)l).Mode);
            if (layer != null)
            {
                Map.TileLayers.Remove(layer);
            }
        }

        /// <summary>
        /// Gets the map.
        /// </summary>
        private Map Map { get; set; }

        /// <summary>
        /// Finds the latest available step at or before selectedTime. For steps [00:00, 03:00,
        /// 06:00], a selected time of 04:30 passes index 1 (not before 03:00) and breaks at index
        /// 2, giving 03:00, while 07:00 never breaks and gives the last step, 06:00. MinValue means
        /// no usable step. The search expects AvailableTime in ascending order.
        /// </summary>
        private DateTime GetClosestTimeStep(DateTime selectedTime, string productId, out DateTime analisysTime)
        {
            analisysTime = DateTime.MinValue;

            if (this._weatherDataDescription == null || !this._weatherDataDescription.LayerInfos.ContainsKey(productId))
            {
                return DateTime.MinValue;
            }

            WeatherLayerInfo info = this._weatherDataDescription.LayerInfos[productId];

            // No steps, or a selected time before the first step, yields MinValue and leaves
            // analisysTime at MinValue too.
            if (info.AvailableTime.Count < 1 || selectedTime < info.AvailableTime[0])
            {
                return DateTime.MinValue;
            }

            // The analysis time is set before the horizon check, so a step rejected below still
            // returns the product's real analysis time.
            analisysTime = info.AnalisysTime;

            // Starts from the last step, so a selected time after every step still resolves to
            // that step.
            DateTime closestTimeStep = info.AvailableTime[info.AvailableTime.Count - 1];

            for (int i = 1; i < info.AvailableTime.Count; i++)
            {
                if (selectedTime < info.AvailableTime[i])
                {
                    closestTimeStep = info.AvailableTime[i - 1];
                    break;
                }
            }

            var baseTime = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 0, 0, 0);

            // A step past the subscription horizon is rejected. With a three-day horizon, a step
            // four days after today's midnight returns MinValue.
            if (baseTime + this._weatherAvailabilityTimeSpan < closestTimeStep)
            {
                return DateTime.MinValue;
            }

            return closestTimeStep;
        }
    }
}
