/*
 * Holds the status text returned for an update-navbox command. UpdateResultStatus turns it into
 * UpdateNavboxCommandResultEnum so callers can branch on an enum.
 */
using System;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class UpdateNavboxCommandResultViewModel
    {
        public ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.UpdateNavboxCommandResultEnum UpdateResultStatus
        {
            get
            {
                ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.UpdateNavboxCommandResultEnum res;
                // Parsing is case-sensitive and also accepts numeric text. Any null or unmatched
                // status falls back to UnknownError, so a status the client does not recognize
                // reads as an error rather than a success.
                if (Enum.TryParse(Status, out res))
                    return res;

                return ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.UpdateNavboxCommandResultEnum.UnknownError;
            }
        }

        public UpdateNavboxCommandResultViewModel()
        {
        }

        public UpdateNavboxCommandResultViewModel(string status = null)
        {
            Status = status;
        }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
