namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// A country that a delivery can go to.
    /// </summary>
    public class CountryInformationViewModel
    {
        /// <summary>Initializes a new instance of the CountryInformationViewModel class.</summary>
        public CountryInformationViewModel() { }

        /// <summary>Initializes a new instance of the CountryInformationViewModel class.</summary>
        public CountryInformationViewModel(string name = default(string))
        {
            Name = name;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
