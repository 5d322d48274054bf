/*
 * Carries one delivery stop's address, contact details and estimated arrival and departure times,
 * mapped to JSON by Newtonsoft.Json under the camelCase names in the JsonProperty attributes.
 * Every constructor parameter is optional and defaults to null, so any field the caller leaves out
 * stays null, just as it does when the JSON omits it.
 */
using Newtonsoft.Json;
using System;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Delivery Information
    /// </summary>
    public partial class DeliveryInformationViewModel
    {
        /// <summary>
        /// Initializes a new instance of the DeliveryInformationViewModel class.
        /// </summary>
        public DeliveryInformationViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeliveryInformationViewModel class.
        /// </summary>
        public DeliveryInformationViewModel(CountryInformationViewModel country = default(CountryInformationViewModel), string city = default(string), string address = default(string), string addressAttention = default(string), string zipCode = default(string), string email = default(string), string telephoneNumber = default(string), DateTime? estimatedTimeOfArrival = default(DateTime?), DateTime? estimatedTimeOfDeparture = default(DateTime?))
        {
            // Each argument is copied to its property unchanged; there is no validation, trimming
            // or format check of the address, e-mail or phone strings.
            Country = country;
            City = city;
            Address = address;
            AddressAttention = addressAttention;
            ZipCode = zipCode;
            Email = email;
            TelephoneNumber = telephoneNumber;
            EstimatedTimeOfArrival = estimatedTimeOfArrival;
            EstimatedTimeOfDeparture = estimatedTimeOfDeparture;
        }

        /// <summary>
        /// Country is a nested model, so it is read from and written to a JSON object rather than a
        /// plain string.
        /// </summary>
        [JsonProperty(PropertyName = "country")]
        public CountryInformationViewModel Country { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "addressAttention")]
        public string AddressAttention { get; set; }

        [JsonProperty(PropertyName = "zipCode")]
        public string ZipCode { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "telephoneNumber")]
        public string TelephoneNumber { get; set; }

        /// <summary>
        /// Arrival and departure are set independently, and nothing here checks that arrival comes
        /// before departure or that either is present.
        /// </summary>
        [JsonProperty(PropertyName = "estimatedTimeOfArrival")]
        public DateTime? EstimatedTimeOfArrival { get; set; }

        [JsonProperty(PropertyName = "estimatedTimeOfDeparture")]
        public DateTime? EstimatedTimeOfDeparture { get; set; }
    }
}
