/*
 * Adds vessel, order and user details to the action model for one order event.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived
{
    using System;

    /// <summary>
    /// OrderEventFullInfo
    /// </summary>
    public class OrderEventFullInfo : ActionFullInfo
    {
        public int VesselId { get; set; }

        public string VesselName { get; set; }

        public int OrderId { get; set; }

        /// <summary>
        /// Defaults to DateTime.MinValue when unset, because the property is not nullable.
        /// </summary>
        public DateTime OrderCreationDate { get; set; }

        public string UserName { get; set; }

        public string UserEmail { get; set; }
    }
}
