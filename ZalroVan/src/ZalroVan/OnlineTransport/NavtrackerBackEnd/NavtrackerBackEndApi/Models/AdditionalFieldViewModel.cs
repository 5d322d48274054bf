using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Field definition sent by the back end; every member is nullable, so a property absent from
    /// the JSON stays null rather than taking a default.
    /// </summary>
    public class AdditionalFieldViewModel
    {
        /// <summary>
        /// Parameterless constructor used by Json.NET when deserializing; it leaves every property
        /// null.
        /// </summary>
        public AdditionalFieldViewModel()
        {
        }

        /// <summary>
        /// Every argument defaults to null, so callers may name only the fields they need and the
        /// rest serialize as null.
        /// </summary>
        public AdditionalFieldViewModel(int? id = default(int?), string name = default(string), string typeName = default(string), double? maxValue = default(double?), double? minValue = default(double?), bool? isMandatory = default(bool?), string unit = default(string), string description = default(string), string regex = default(string), int? maxLength = default(int?))
        {
            Id = id;
            Name = name;
            TypeName = typeName;
            // MaxValue and MinValue are stored as given; nothing here checks that the minimum is
            // not above the maximum.
            MaxValue = maxValue;
            MinValue = minValue;
            IsMandatory = isMandatory;
            Unit = unit;
            Description = description;
            // Stored as plain text; the pattern is not compiled or validated when assigned.
            Regex = regex;
            // Null here is kept distinct from zero, so a missing limit never reads as a
            // zero-length limit.
            MaxLength = maxLength;
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type name.
        /// </summary>
        [JsonProperty(PropertyName = "typeName")]
        public string TypeName { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        [JsonProperty(PropertyName = "maxValue")]
        public double? MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        [JsonProperty(PropertyName = "minValue")]
        public double? MinValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is mandatory.
        /// </summary>
        [JsonProperty(PropertyName = "isMandatory")]
        public bool? IsMandatory { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        [JsonProperty(PropertyName = "unit")]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the regex.
        /// </summary>
        [JsonProperty(PropertyName = "regex")]
        public string Regex { get; set; }

        /// <summary>
        /// Gets or sets the maximum length.
        /// </summary>
        [JsonProperty(PropertyName = "maxLength")]
        public int? MaxLength { get; set; }
    }
}
