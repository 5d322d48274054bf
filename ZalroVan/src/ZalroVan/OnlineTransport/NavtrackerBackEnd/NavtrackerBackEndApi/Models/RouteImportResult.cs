/*
 * Carries the server's reply to a route import: the vessel and route ids, the route name, the file
 * format, a message, and the outcome as raw text. ModificationResult converts that text to
 * RouteModificationResultEnum on every read. This keeps the JSON field a plain string while
 * callers branch on the enum.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class RouteImportResult
    {
        public ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.RouteModificationResultEnum ModificationResult
        {
            get 
            {
                ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.RouteModificationResultEnum res;
                // Enum.TryParse without ignoreCase matches member names case-sensitively and also
                // accepts numeric text. A null, empty or unmatched Result, or one differing only
                // in letter case, falls back to Unknown instead of throwing.
                if (Enum.TryParse(Result, out res))
                    return res;

                return ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.RouteModificationResultEnum.Unknown;
            }
        }

        public RouteImportResult()
        {
        }

        /// <summary>
        /// The parameter order here differs from RouteUpdateResult's constructor, so named
        /// arguments are the safer way to call it.
        /// </summary>
        public RouteImportResult(int? vesselId = default(int?), string result = null, string format = null, int? routeId = default(int?), string routeName = null, string message = null)
        {
            VesselId = vesselId;
            Result = result;
            Format = format;
            RouteId = routeId;
            RouteName = routeName;
            Message = message;
        }

        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        [JsonProperty(PropertyName = "result")]
        public string Result { get; set; }

        [JsonProperty(PropertyName = "format")]
        public string Format { get; set; }

        [JsonProperty(PropertyName = "routeId")]
        public int? RouteId { get; set; }

        [JsonProperty(PropertyName = "routeName")]
        public string RouteName { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
    }
}
