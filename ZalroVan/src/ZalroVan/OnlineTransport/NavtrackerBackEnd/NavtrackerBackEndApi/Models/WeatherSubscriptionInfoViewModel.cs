/*
 * Holds the editable settings of a weather subscription and tells bound listeners about changes
 * through INotifyPropertyChanged. Newtonsoft maps the stored properties to camel-case JSON names.
 * The two area widths are computed as twice the matching dynamic range rather than kept
 * separately. Writing a width halves it into the range, so one assignment raises two change
 * events, first the range's and then the width's. Every other setter works on its own field and
 * raises only its own name.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class WeatherSubscriptionInfoViewModel : INotifyPropertyChanged
    {
        #region Информация для редактирования и услуга динамической подписки

        /// <summary>
        /// Gets each width the setter accepts, but the getter computes from DynamicHighRangeNm and
        /// does not read this.
        /// </summary>
        private double _dynamicHighAreaWidth;
        public double DynamicHighAreaWidth
        {
            // Lifted multiplication: a null range gives null, which turns into 0, and a range of 5
            // reads as 10.
            get => DynamicHighRangeNm * 2 ?? 0;
            set
            {
                // The check compares with the width derived from the current range. float.Epsilon
                // is far below double precision, so only exactly equal values are skipped.
                if (Math.Abs(DynamicHighAreaWidth - value) > float.Epsilon)
                {
                    _dynamicHighAreaWidth = value;
                    // Stores half the width as the range, so 10 becomes 5. The range setter raises
                    // its own DynamicHighRangeNm event before the width event below.
                    DynamicHighRangeNm = value / 2;
                    // CallerMemberName fills in "DynamicHighAreaWidth" here.
                    RaisePropertyChanged();
                }
            }
        }

        private double _dynamicLowAreaWidth;

        public double DynamicLowAreaWidth
        {
            get => DynamicLowRangeNm * 2 ?? 0;
            set
            {
                // This is the same test as the high width. While the low range is null the width
                // reads 0, so assigning 0 leaves the range null and raises nothing.
                if (Math.Abs(DynamicLowAreaWidth - value) > float.Epsilon)
                {
                    _dynamicLowAreaWidth = value;
                    // A width of 3 gives a range of 1.5, and the getter then reads 3 again.
                    DynamicLowRangeNm = value / 2;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Уведомляет UI о необходимости обновляться
        /// </summary>
        /// <param name="propertyName">Имя свойства</param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call reads the delegate once. With no subscribers nothing
            // happens.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region - constructors -

        /// <summary>
        /// Leaves every property null, so both widths read 0.
        /// </summary>
        public WeatherSubscriptionInfoViewModel()
        {
        }

        public WeatherSubscriptionInfoViewModel(
            double? dynamicLowRangeNm = null,
            double? dynamicHighRangeNm = null,
            bool? isActive = null,
            bool? isDynamicWeatherSubscriptionActive = null,
            bool? isStaticWeatherSubscriptionActive = null,
            string staticArea = null,
            string staticResolution = null,
            int? subscriptionFrequencyHours = null,
            int? forecastPeriodDates = null,
            IList<string> chosenWeatherParametersNames = null,
            IList<WeatherParameterInfoViewModel> allPossibleWeatherParameters = null)
        {
            // The values go through the setters, but nothing is subscribed yet, so no events reach
            // anyone.
            DynamicLowRangeNm = dynamicLowRangeNm;
            DynamicHighRangeNm = dynamicHighRangeNm;
            IsActive = isActive;
            IsDynamicWeatherSubscriptionActive = isDynamicWeatherSubscriptionActive;
            IsStaticWeatherSubscriptionActive = isStaticWeatherSubscriptionActive;
            StaticArea = staticArea;
            StaticResolution = staticResolution;
            SubscriptionFrequencyHours = subscriptionFrequencyHours;
            ForecastPeriodDates = forecastPeriodDates;
            ChosenWeatherParametersNames = chosenWeatherParametersNames;
            AllPossibleWeatherParameters = allPossibleWeatherParameters;
        }
        #endregion

        #region - properties -

        private double? _dynamicLowRangeNm;

        /// <summary>
        /// Value of low zone range
        /// </summary>
        [JsonProperty(PropertyName = "dynamicLowRangeNm")]
        public double? DynamicLowRangeNm
        {
            get => _dynamicLowRangeNm;
            set
            {
                // There is no equality check, so every assignment raises, even a repeat of the
                // current value. Only this name is raised, so listeners of DynamicLowAreaWidth
                // hear nothing when the range is set directly.
                _dynamicLowRangeNm = value;
                RaisePropertyChanged();
            }
        }

        private double? _dynamicHighRangeNm;

        /// <summary>
        /// Value of high zone range
        /// </summary>
        [JsonProperty(PropertyName = "dynamicHighRangeNm")]
        public double? DynamicHighRangeNm
        {
            get => _dynamicHighRangeNm;
            set
            {
                // Like the low range, this raises on every assignment and names only
                // DynamicHighRangeNm, not DynamicHighAreaWidth.
                _dynamicHighRangeNm = value;
                RaisePropertyChanged();
            }
        }

        private bool? _isActive;

        /// <summary>
        /// Вся подписка, флаг активности
        /// </summary>
        [JsonProperty(PropertyName = "isActive")]
        public bool? IsActive
        {
            get => _isActive;
            set
            {
                // Lifted comparison: null to null counts as equal and raises nothing, while null
                // to false or true to null counts as a change.
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged();
                }
            }
        }

        private bool? _isDynamicWeatherSubscriptionActive;

        /// <summary>
        /// Активна ли услуга динамической подписки
        /// </summary>
        [JsonProperty(PropertyName = "isDynamicWeatherSubscriptionActive")]
        public bool? IsDynamicWeatherSubscriptionActive
        {
            get => _isDynamicWeatherSubscriptionActive;
            set
            {
                // Same nullable rule as IsActive: only a real move between null, true and false
                // raises.
                if (_isDynamicWeatherSubscriptionActive != value)
                {
                    _isDynamicWeatherSubscriptionActive = value;
                    RaisePropertyChanged();
                }
            }
        }

        private bool? _isStaticWeatherSubscriptionActive;

        /// <summary>
        /// Активна ли услуга статической подписки
        /// </summary>
        [JsonProperty(PropertyName = "isStaticWeatherSubscriptionActive")]
        public bool? IsStaticWeatherSubscriptionActive
        {
            get => _isStaticWeatherSubscriptionActive;
            set
            {
                // Same nullable rule as IsActive: only a real move between null, true and false
                // raises.
                if (_isStaticWeatherSubscriptionActive != value)
                {
                    _isStaticWeatherSubscriptionActive = value;
                    RaisePropertyChanged();
                }
            }
        }

        private string _staticArea;

        /// <summary>
        /// Area of static weather subscription
        /// </summary>
        [JsonProperty(PropertyName = "staticArea")]
        public string StaticArea
        {
            get => _staticArea;
            set
            {
                // CompareOrdinal accepts nulls, so two nulls are equal and raise nothing. It is
                // case-sensitive, so changing "A" to "a" raises.
                if (string.CompareOrdinal(_staticArea, value) != 0)
                {
                    _staticArea = value;
                    RaisePropertyChanged();
                }
            }
        }

        private string _staticResolution;

        /// <summary>
        /// Resolution of static weather subscription
        /// </summary>
        [JsonProperty(PropertyName = "staticResolution")]
        public string StaticResolution
        {
            get => _staticResolution;
            set
            {
                // Same ordinal test as StaticArea: null to empty string counts as a change, and
                // null to null does not.
                if (string.CompareOrdinal(_staticResolution, value) != 0)
                {
                    _staticResolution = value;
                    RaisePropertyChanged();
                }
            }
        }

        private int? _subscriptionFrequencyHours;

        /// <summary>
        /// Frequency of forecast in hours
        /// </summary>
        [JsonProperty(PropertyName = "subscriptionFrequencyHours")]
        public int? SubscriptionFrequencyHours
        {
            get => _subscriptionFrequencyHours;
            set
            {
                // Lifted comparison on int?: null to 0 counts as a change, and 6 to 6 does not.
                if (_subscriptionFrequencyHours != value)
                {
                    _subscriptionFrequencyHours = value;
                    RaisePropertyChanged();
                }
            }
        }

        private int? _forecastPeriodDates;

        /// <summary>
        /// Period of forecast in dates
        /// </summary>
        [JsonProperty(PropertyName = "forecastPeriodDates")]
        public int? ForecastPeriodDates
        {
            get => _forecastPeriodDates;
            set
            {
                // Same rule as SubscriptionFrequencyHours: any move between null and a number, or
                // between two different numbers, raises.
                if (_forecastPeriodDates != value)
                {
                    _forecastPeriodDates = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        private IList<string> _chosenWeatherParametersNames;

        /// <summary>
        /// List of chosen weather parameters names
        /// </summary>
        [JsonProperty(PropertyName = "chosenWeatherParametersNames")]
        public IList<string> ChosenWeatherParametersNames
        {
            get => _chosenWeatherParametersNames;
            set
            {
                // Only a different list instance counts. Adding or removing items in the current
                // list raises nothing, and a new list with the same items still raises.
                if (!ReferenceEquals(_chosenWeatherParametersNames, value))
                {
                    _chosenWeatherParametersNames = value;
                    RaisePropertyChanged();
                }
            }
        }

        private IList<WeatherParameterInfoViewModel> _allPossibleWeatherParameters;

        /// <summary>
        /// List of all possible weather parameters
        /// </summary>
        [JsonProperty(PropertyName = "allPossibleWeatherParameters")]
        public IList<WeatherParameterInfoViewModel> AllPossibleWeatherParameters
        {
            get => _allPossibleWeatherParameters;
            set
            {
                // Same reference test as ChosenWeatherParametersNames: changes made inside the
                // current list raise nothing.
                if (!ReferenceEquals(_allPossibleWeatherParameters, value))
                {
                    _allPossibleWeatherParameters = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion
    }
}
