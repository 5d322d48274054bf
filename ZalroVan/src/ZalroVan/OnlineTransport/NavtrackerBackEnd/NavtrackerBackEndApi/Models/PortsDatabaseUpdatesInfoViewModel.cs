namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// The current ports database file and the delta files that follow it.
    /// </summary>
    public class PortsDatabaseUpdatesInfoViewModel
    {
        /// <summary>Initializes a new instance of the PortsDatabaseUpdatesInfoViewModel class.</summary>
        public PortsDatabaseUpdatesInfoViewModel() { }

        /// <summary>Initializes a new instance of the PortsDatabaseUpdatesInfoViewModel class.</summary>
        public PortsDatabaseUpdatesInfoViewModel(string currentDatabaseFileId = default(string), IList<string> deltasFileIds = default(IList<string>))
        {
            CurrentDatabaseFileId = currentDatabaseFileId;
            DeltasFileIds = deltasFileIds;
        }

        [JsonProperty(PropertyName = "currentDatabaseFileId")]
        public string CurrentDatabaseFileId { get; set; }

        [JsonProperty(PropertyName = "deltasFileIds")]
        public IList<string> DeltasFileIds { get; set; }
    }
}
