using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// State of a weather overlay: the switches of its layers, the forecast time chosen and shown,
    /// and the range of forecast times available. The weather controllers follow its changes.
    /// </summary>
    class WeatherState : INotifyPropertyChanged
    {
        private bool _isWeatherSwitchedOn;
        private bool _isWavesSwitchedOn;
        private bool _isPressureSwitchedOn;
        private bool _isWindSwitchedOn;
        private bool _isTemperatureSwitchedOn;
        private bool _isCyclonesSwitchedOn;
        private DateTime _selectedTimeForForecast;
        private DateTime _forecastTime;
        private DateTime _dataUpdateTime;
        private DateTime _forecastAvailableStart;
        private DateTime _forecastAvailableEnd;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsWeatherSwitchedOn
        {
            get { return _isWeatherSwitchedOn; }
            set { SetValue(ref _isWeatherSwitchedOn, value); }
        }

        public bool IsWavesSwitchedOn
        {
            get { return _isWavesSwitchedOn; }
            set { SetValue(ref _isWavesSwitchedOn, value); }
        }

        public bool IsPressureSwitchedOn
        {
            get { return _isPressureSwitchedOn; }
            set { SetValue(ref _isPressureSwitchedOn, value); }
        }

        public bool IsWindSwitchedOn
        {
            get { return _isWindSwitchedOn; }
            set { SetValue(ref _isWindSwitchedOn, value); }
        }

        /// <summary>
        /// Temperature grid of the gridded weather overlay (WeatherStateNew).
        /// </summary>
        public bool IsTemperatureSwitchedOn
        {
            get { return _isTemperatureSwitchedOn; }
            set { SetValue(ref _isTemperatureSwitchedOn, value); }
        }

        /// <summary>
        /// Tropical cyclones of the gridded weather overlay (WeatherStateNew).
        /// </summary>
        public bool IsCyclonesSwitchedOn
        {
            get { return _isCyclonesSwitchedOn; }
            set { SetValue(ref _isCyclonesSwitchedOn, value); }
        }

        public DateTime SelectedTimeForForecast
        {
            get { return _selectedTimeForForecast; }
            set { SetValue(ref _selectedTimeForForecast, value); }
        }

        /// <summary>
        /// Forecast time of the layers shown; DateTime.MinValue when none is shown.
        /// </summary>
        public DateTime ForecastTime
        {
            get { return _forecastTime; }
            set { SetValue(ref _forecastTime, value); }
        }

        /// <summary>
        /// Analysis time of the data shown; DateTime.MinValue when none is shown.
        /// </summary>
        public DateTime DataUpdateTime
        {
            get { return _dataUpdateTime; }
            set { SetValue(ref _dataUpdateTime, value); }
        }

        public DateTime ForecastAvailableStart
        {
            get { return _forecastAvailableStart; }
            set { SetValue(ref _forecastAvailableStart, value); }
        }

        public DateTime ForecastAvailableEnd
        {
            get { return _forecastAvailableEnd; }
            set { SetValue(ref _forecastAvailableEnd, value); }
        }

        private void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
