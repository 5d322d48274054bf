/*
 * A JSON-mapped summary of a passage plan. PassagePlanFullInfoViewModel derives from it and passes
 * its id, name, creation date and departure and arrival times through to this constructor, then
 * adds ports and the PDF.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Summary of a passage plan.
    /// </summary>
    public class PassagePlanMetaInfoViewModel
    {
        /// <summary>Initializes a new instance of the PassagePlanMetaInfoViewModel class.</summary>
        public PassagePlanMetaInfoViewModel() { }

        /// <summary>Initializes a new instance of the PassagePlanMetaInfoViewModel class.</summary>
        public PassagePlanMetaInfoViewModel(int? id = default(int?), string name = default(string), DateTime? creationDate = default(DateTime?), DateTime? departureTime = default(DateTime?), DateTime? arrivalTime = default(DateTime?))
        {
            // Every argument defaults to null, so any value left out keeps its property null, as
            // with the parameterless constructor.
            Id = id;
            Name = name;
            CreationDate = creationDate;
            DepartureTime = departureTime;
            ArrivalTime = arrivalTime;
        }

        /// <summary>
        /// The PropertyName values fix the JSON names, so renaming a C# property leaves the wire
        /// format unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// DepartureTime and ArrivalTime are set independently, and either may be null.
        /// </summary>
        [JsonProperty(PropertyName = "departureTime")]
        public DateTime? DepartureTime { get; set; }

        [JsonProperty(PropertyName = "arrivalTime")]
        public DateTime? ArrivalTime { get; set; }
    }
}
