/*
 * Holds the licensing settings of one route for JSON exchange through Newtonsoft.Json. These are
 * the Adp, Enc, Enp and Paper flags, a corridor width, lists of extra and excluded cell names, and
 * three licensing state strings. Each property maps to the key spelled exactly like it, and every
 * value is nullable.
 */
namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;
	using System.Collections.Generic;

	public class NavBoxPortalServiceRouteLicensingData
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceRouteLicensingData class
        /// </summary>
        public NavBoxPortalServiceRouteLicensingData()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServiceRouteLicensingData class
        /// </summary>
        public NavBoxPortalServiceRouteLicensingData(IList<string> additionalCells = default(IList<string>), bool? adp = default(bool?), double? corridorWidth = default(double?), bool? enc = default(bool?), bool? enp = default(bool?), IList<string> excludedCells = default(IList<string>), string licensingState = default(string), string licensingStateAdp = default(string), string licensingStateEnp = default(string), bool? paper = default(bool?), int? routeId = default(int?))
        {
            // Both cell lists keep the caller's references, and a null argument leaves the list
            // null, not empty.
            AdditionalCells = additionalCells;
            Adp = adp;
            CorridorWidth = corridorWidth;
            Enc = enc;
            Enp = enp;
            ExcludedCells = excludedCells;
            LicensingState = licensingState;
            LicensingStateAdp = licensingStateAdp;
            LicensingStateEnp = licensingStateEnp;
            Paper = paper;
            RouteId = routeId;
        }
        
        /// <summary>
        /// Nothing here keeps AdditionalCells and ExcludedCells disjoint, so one name can appear in
        /// both lists.
        /// </summary>
        [JsonProperty(PropertyName = "AdditionalCells")]
        public IList<string> AdditionalCells { get; set; }

        /// <summary>
        /// The Adp, Enc, Enp and Paper flags are bool?, so a missing key gives null, which is
        /// distinct from false.
        /// </summary>
        [JsonProperty(PropertyName = "Adp")]
        public bool? Adp { get; set; }

        /// <summary>
        /// CorridorWidth is a double, and no unit or lower bound is enforced, so zero or negative
        /// values are kept.
        /// </summary>
        [JsonProperty(PropertyName = "CorridorWidth")]
        public double? CorridorWidth { get; set; }

        [JsonProperty(PropertyName = "Enc")]
        public bool? Enc { get; set; }

        [JsonProperty(PropertyName = "Enp")]
        public bool? Enp { get; set; }

        [JsonProperty(PropertyName = "ExcludedCells")]
        public IList<string> ExcludedCells { get; set; }

        /// <summary>
        /// The three state fields are free text, and each is stored independently of the matching
        /// flag.
        /// </summary>
        [JsonProperty(PropertyName = "LicensingState")]
        public string LicensingState { get; set; }

        [JsonProperty(PropertyName = "LicensingStateAdp")]
        public string LicensingStateAdp { get; set; }

        [JsonProperty(PropertyName = "LicensingStateEnp")]
        public string LicensingStateEnp { get; set; }

        [JsonProperty(PropertyName = "Paper")]
        public bool? Paper { get; set; }

        /// <summary>
        /// This key is spelled "RouteId", while NavBoxPortalServiceRoute uses "ID", and nothing
        /// links the two values.
        /// </summary>
        [JsonProperty(PropertyName = "RouteId")]
        public int? RouteId { get; set; }

	}
}
