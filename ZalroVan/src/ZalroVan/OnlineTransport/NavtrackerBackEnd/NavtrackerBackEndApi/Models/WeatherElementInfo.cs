namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines the weather element type and its forecast dates.
    /// </summary>
    public class WeatherElementInfo
    {
        /// <summary>
        /// Initializes a new instance of the WeatherElementInfo class.
        /// </summary>
        public WeatherElementInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WeatherElementInfo class.
        /// </summary>
        public WeatherElementInfo(int? elementType = default(int?), DateTime? dataUpdateTime = default(DateTime?), IList<DateTime?> availableForecastDates = default(IList<DateTime?>))
        {
            // The list is stored by reference, not copied, so later changes by the caller show
            // through here. Omitted arguments leave every property null, the same state the
            // parameterless constructor gives.
            ElementType = elementType;
            DataUpdateTime = dataUpdateTime;
            // A null list and an empty list are kept apart here: null means no dates were
            // supplied, while empty means a list with no dates in it.
            AvailableForecastDates = availableForecastDates;
        }

        /// <summary>
        /// Gets or sets element type.
        /// </summary>
        [JsonProperty(PropertyName = "elementType")]
        public int? ElementType { get; set; }

        /// <summary>
        /// Gets or sets when weather element data was last updated.
        /// </summary>
        [JsonProperty(PropertyName = "dataUpdateTime")]
        public DateTime? DataUpdateTime { get; set; }

        /// <summary>
        /// Gets or sets forecast dates, that are available for specific
        /// element type
        /// </summary>
        [JsonProperty(PropertyName = "availableForecastDates")]
        public IList<DateTime?> AvailableForecastDates { get; set; }
    }

    /// <summary>
    /// Weather parameter info
    /// </summary>
    public class WeatherParameterInfoViewModel
    {
        /// <summary>
        /// Weather parameter type Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Weather parameter type name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Weather parameter type code name
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// Weather parameter type description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the WeatherParameterInfoViewModel
        /// class.
        /// </summary>
        public WeatherParameterInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WeatherParameterInfoViewModel
        /// class.
        /// </summary>
        public WeatherParameterInfoViewModel(int? id = default(int?), string name = default(string), string code = default(string), string description = default(string))
        {
            // Every argument is optional and nullable, so a caller may set only the fields it has.
            // Any field left out stays null and is still sent under its JSON name.
            Id = id;
            Name = name;
            Code = code;
            Description = description;
        }
    }
}
