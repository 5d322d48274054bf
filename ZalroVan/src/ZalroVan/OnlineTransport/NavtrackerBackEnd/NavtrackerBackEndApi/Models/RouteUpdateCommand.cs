namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Request body for sending a route file to the back end. Newtonsoft.Json writes FileBytes as
    /// one base64 string, so the JSON is about a third larger than the file itself.
    /// </summary>
    public class RouteUpdateCommand
    {
        /// <summary>Initializes a new instance of the RouteUpdateCommand class.</summary>
        public RouteUpdateCommand() { }
        /// <summary>Initializes a new instance of the RouteUpdateCommand class.</summary>
        public RouteUpdateCommand(int? routeId = default(int?), byte[] fileBytes = default(byte[]), string fileNameWithExtension = default(string), System.DateTime? fileDate = default(System.DateTime?), int? crc = default(int?), bool? isNavigated = default(bool?), bool? isIntended = default(bool?), string updateSource = default(string))
        {
            // Each value is stored as given. A null means the caller left that field unset,
            // because every property is nullable.
            RouteId = routeId;
            // The caller's array is stored by reference, not copied. Changing the array before
            // serialization changes what gets sent.
            FileBytes = fileBytes;
            FileNameWithExtension = fileNameWithExtension;
            FileDate = fileDate;
            // Crc is a signed int, so a checksum with its top bit set arrives here as a negative
            // number.
            Crc = crc;
            IsNavigated = isNavigated;
            IsIntended = isIntended;
            UpdateSource = updateSource;
        }

        /// <summary>Gets or sets the RouteId.</summary>
        [JsonProperty(PropertyName = "routeId")]
        public int? RouteId { get; set; }

        /// <summary>Gets or sets the FileBytes.</summary>
        [JsonProperty(PropertyName = "fileBytes")]
        public byte[] FileBytes { get; set; }

        /// <summary>Gets or sets the FileNameWithExtension.</summary>
        [JsonProperty(PropertyName = "fileNameWithExtension")]
        public string FileNameWithExtension { get; set; }

        /// <summary>Gets or sets the FileDate.</summary>
        [JsonProperty(PropertyName = "fileDate")]
        public System.DateTime? FileDate { get; set; }

        /// <summary>Gets or sets the Crc.</summary>
        [JsonProperty(PropertyName = "crc")]
        public int? Crc { get; set; }

        /// <summary>Gets or sets the IsNavigated.</summary>
        [JsonProperty(PropertyName = "isNavigated")]
        public bool? IsNavigated { get; set; }

        /// <summary>Gets or sets the IsIntended.</summary>
        [JsonProperty(PropertyName = "isIntended")]
        public bool? IsIntended { get; set; }

        /// <summary>Gets or sets the UpdateSource.</summary>
        [JsonProperty(PropertyName = "updateSource")]
        public string UpdateSource { get; set; }
    }
}
