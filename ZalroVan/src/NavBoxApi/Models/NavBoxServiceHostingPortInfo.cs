/*
 * Holds port details read from JSON, each value mapped by a Newtonsoft property name and each one
 * nullable, so a field absent from the payload stays null. Json.NET can create the object through
 * the parameterless constructor and then fill its properties, while code can use the constructor
 * that takes every field as an optional argument. Both constructors end by calling the CustomInit
 * partial hook.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Linq;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This model contains information about a port.
    /// Any value might be missing from the object.
    /// Lat and Lon might possibly be 0 (If the port is placed just at the
    /// equator.).
    /// </summary>
    public partial class NavBoxServiceHostingPortInfo
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingPortInfo class.
        /// </summary>
        public NavBoxServiceHostingPortInfo()
        {
            // Only the partial hook runs here; if no other part of the class defines CustomInit,
            // the call does nothing and every property stays null.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxServiceHostingPortInfo class.
        /// </summary>
        public NavBoxServiceHostingPortInfo(string name = default(string), string country = default(string), string vHFChannelPortControl = default(string), string vHFChannelPilots = default(string), string preDepartureNoticeTo = default(string), string vHFChannel = default(string), string draughtRestrictions = default(string), string airDraughtRestrictions = default(string), string otherRestrictions = default(string), string guideToPortEntry = default(string), string extraInfo = default(string), int? timeZoneMin = default(int?), string timeZoneDisplayName = default(string), double? lat = default(double?), double? lon = default(double?), string nameOfBerth = default(string))
        {
            // Every parameter defaults to null, so a caller can pass any subset by name, for
            // example only name and country, leaving the other fourteen properties null.
            Name = name;
            Country = country;
            VHFChannelPortControl = vHFChannelPortControl;
            VHFChannelPilots = vHFChannelPilots;
            PreDepartureNoticeTo = preDepartureNoticeTo;
            VHFChannel = vHFChannel;
            DraughtRestrictions = draughtRestrictions;
            AirDraughtRestrictions = airDraughtRestrictions;
            OtherRestrictions = otherRestrictions;
            GuideToPortEntry = guideToPortEntry;
            ExtraInfo = extraInfo;
            TimeZoneMin = timeZoneMin;
            TimeZoneDisplayName = timeZoneDisplayName;
            Lat = lat;
            Lon = lon;
            NameOfBerth = nameOfBerth;
            // Called after all assignments so that any value CustomInit sets overrides the
            // constructor arguments.
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// The PropertyName strings are the JSON keys: renaming a C# property keeps the wire
        /// format, but editing one of these strings changes which field is read and written.
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// Channel values are plain strings, and nothing in this class parses or checks them.
        /// </summary>
        [JsonProperty(PropertyName = "VHFChannelPortControl")]
        public string VHFChannelPortControl { get; set; }

        [JsonProperty(PropertyName = "VHFChannelPilots")]
        public string VHFChannelPilots { get; set; }

        [JsonProperty(PropertyName = "PreDepartureNoticeTo")]
        public string PreDepartureNoticeTo { get; set; }

        [JsonProperty(PropertyName = "VHFChannel")]
        public string VHFChannel { get; set; }

        [JsonProperty(PropertyName = "DraughtRestrictions")]
        public string DraughtRestrictions { get; set; }

        [JsonProperty(PropertyName = "AirDraughtRestrictions")]
        public string AirDraughtRestrictions { get; set; }

        [JsonProperty(PropertyName = "OtherRestrictions")]
        public string OtherRestrictions { get; set; }

        [JsonProperty(PropertyName = "GuideToPortEntry")]
        public string GuideToPortEntry { get; set; }

        [JsonProperty(PropertyName = "ExtraInfo")]
        public string ExtraInfo { get; set; }

        /// <summary>
        /// Stored as a nullable whole number, separate from TimeZoneDisplayName; nothing in this
        /// class keeps the two consistent.
        /// </summary>
        [JsonProperty(PropertyName = "TimeZoneMin")]
        public int? TimeZoneMin { get; set; }

        [JsonProperty(PropertyName = "TimeZoneDisplayName")]
        public string TimeZoneDisplayName { get; set; }

        /// <summary>
        /// Null means the coordinate is absent while 0 is a real position, so test HasValue instead
        /// of comparing with zero.
        /// </summary>
        [JsonProperty(PropertyName = "Lat")]
        public double? Lat { get; set; }

        [JsonProperty(PropertyName = "Lon")]
        public double? Lon { get; set; }

        [JsonProperty(PropertyName = "NameOfBerth")]
        public string NameOfBerth { get; set; }

    }
}
