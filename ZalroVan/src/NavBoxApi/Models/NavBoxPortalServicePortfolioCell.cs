/*
 * Describes one portfolio cell, made up of its name, its edition and update numbers, its first use
 * and expiry times and the PAYS flag. Each property maps to the JSON key of the same name through
 * Newtonsoft.Json.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServicePortfolioCell
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServicePortfolioCell
        /// class
        /// </summary>
        public NavBoxPortalServicePortfolioCell()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServicePortfolioCell
        /// class
        /// </summary>
        public NavBoxPortalServicePortfolioCell(int? edition = default(int?), DateTime? expiry = default(DateTime?), DateTime? firstUse = default(DateTime?), string name = default(string), bool? pAYS = default(bool?), int? updateNo = default(int?))
        {
            Edition = edition;
            Expiry = expiry;
            FirstUse = firstUse;
            Name = name;
            PAYS = pAYS;
            UpdateNo = updateNo;
        }
        
        /// <summary>
        /// Edition and UpdateNo are separate nullable integers, so either one can be null while the
        /// other is set.
        /// </summary>
        [JsonProperty(PropertyName = "Edition")]
        public int? Edition { get; set; }

        /// <summary>
        /// Expiry and FirstUse are stored without any ordering check between them.
        /// </summary>
        [JsonProperty(PropertyName = "Expiry")]
        public DateTime? Expiry { get; set; }

        [JsonProperty(PropertyName = "FirstUse")]
        public DateTime? FirstUse { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// The key is "PAYS" in capitals, while the constructor parameter is named pAYS.
        /// </summary>
        [JsonProperty(PropertyName = "PAYS")]
        public bool? PAYS { get; set; }

        [JsonProperty(PropertyName = "UpdateNo")]
        public int? UpdateNo { get; set; }

	}
}
