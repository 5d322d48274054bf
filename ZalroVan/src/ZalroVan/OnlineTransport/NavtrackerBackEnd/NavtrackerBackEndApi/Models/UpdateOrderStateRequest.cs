namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Carries the new order status as a plain string, with no check against allowed values.
    /// </summary>
    public class UpdateOrderStateRequest
    {
        /// <summary>Initializes a new instance of the UpdateOrderStateRequest class.</summary>
        public UpdateOrderStateRequest() { }
        /// <summary>Initializes a new instance of the UpdateOrderStateRequest class.</summary>
        public UpdateOrderStateRequest(string orderStatus = default(string))
        {
            // A null status is still serialized under the key "orderStatus".
            OrderStatus = orderStatus;
        }

        /// <summary>Gets or sets the OrderStatus.</summary>
        [JsonProperty(PropertyName = "orderStatus")]
        public string OrderStatus { get; set; }
    }
}
