namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Route files to import into a vessel: the zipped file bytes and the name of the file.
    /// </summary>
    public class RouteImportCommand
    {
        /// <summary>Initializes a new instance of the RouteImportCommand class.</summary>
        public RouteImportCommand() { }

        /// <summary>Initializes a new instance of the RouteImportCommand class.</summary>
        public RouteImportCommand(int? vesselId = default(int?), byte[] fileBytes = default(byte[]), string fileNameWithExtension = default(string), string importSource = default(string))
        {
            VesselId = vesselId;
            FileBytes = fileBytes;
            FileNameWithExtension = fileNameWithExtension;
            ImportSource = importSource;
        }

        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        [JsonProperty(PropertyName = "fileBytes")]
        public byte[] FileBytes { get; set; }

        [JsonProperty(PropertyName = "fileNameWithExtension")]
        public string FileNameWithExtension { get; set; }

        [JsonProperty(PropertyName = "importSource")]
        public string ImportSource { get; set; }
    }
}
