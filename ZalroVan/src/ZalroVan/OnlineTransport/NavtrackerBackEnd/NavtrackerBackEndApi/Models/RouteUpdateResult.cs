/*
 * Carries the server's reply to a route update: the vessel and route ids, the route name, the
 * format, a message, and the outcome as raw text. ModificationResult maps that text onto
 * RouteModificationResultEnum on each read, the same way the import result does.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class RouteUpdateResult
    {
        public ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.RouteModificationResultEnum ModificationResult
        {
            get
            {
                ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.RouteModificationResultEnum res;
                // The parse is case-sensitive and also accepts numeric text. Null, empty,
                // unmatched or differently cased text yields Unknown rather than an exception.
                if (Enum.TryParse(Result, out res))
                    return res;

                return ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.RouteModificationResultEnum.Unknown;
            }
        }

        public RouteUpdateResult()
        {
        }

        /// <summary>
        /// The message comes third here but last in RouteImportResult's constructor, so positional
        /// calls are not interchangeable between the two.
        /// </summary>
        public RouteUpdateResult(int? vesselId = default(int?), string result = null, string message = null, string format = null, int? routeId = default(int?), string routeName = null)
        {
            VesselId = vesselId;
            Result = result;
            Message = message;
            Format = format;
            RouteId = routeId;
            RouteName = routeName;
        }

        [JsonProperty(PropertyName = "vesselId")]
        public int? VesselId { get; set; }

        [JsonProperty(PropertyName = "result")]
        public string Result { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "format")]
        public string Format { get; set; }

        [JsonProperty(PropertyName = "routeId")]
        public int? RouteId { get; set; }

        [JsonProperty(PropertyName = "routeName")]
        public string RouteName { get; set; }
    }
}
