namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// One log entry sent to the server.
    /// </summary>
    public class LoggingInfoViewModel
    {
        /// <summary>Initializes a new instance of the LoggingInfoViewModel class.</summary>
        public LoggingInfoViewModel() { }

        /// <summary>Initializes a new instance of the LoggingInfoViewModel class.</summary>
        public LoggingInfoViewModel(int? type = default(int?), ClientInfo clientInfo = default(ClientInfo), DateTime? timeStamp = default(DateTime?), string message = default(string), string stackTrace = default(string))
        {
            Type = type;
            ClientInfo = clientInfo;
            TimeStamp = timeStamp;
            Message = message;
            StackTrace = stackTrace;
        }

        [JsonProperty(PropertyName = "type")]
        public int? Type { get; set; }

        [JsonProperty(PropertyName = "clientInfo")]
        public ClientInfo ClientInfo { get; set; }

        [JsonProperty(PropertyName = "timeStamp")]
        public DateTime? TimeStamp { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "stackTrace")]
        public string StackTrace { get; set; }
    }
}
