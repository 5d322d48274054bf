namespace NavBoxApi.Models
{
    using Newtonsoft.Json;

    public partial class DorvinoDataContractBulkerCargo
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractBulkerCargo class.
        /// </summary>
        public DorvinoDataContractBulkerCargo() { }

        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractBulkerCargo class.
        /// </summary>
        public DorvinoDataContractBulkerCargo(int? number = default(int?))
        {
            // Stored unchecked; null means the message carried no cargo number.
            Number = number;
        }

        [JsonProperty(PropertyName = "Number")]
        public int? Number { get; set; }
    }
}
