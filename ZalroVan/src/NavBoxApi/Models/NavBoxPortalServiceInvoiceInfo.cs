/*
 * Carries the header of one invoice, made up of its ID, its invoice date and the billed period,
 * for JSON exchange through Newtonsoft.Json. Every field is nullable and maps to the key of the
 * same name.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;

	public class NavBoxPortalServiceInvoiceInfo
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceInvoiceInfo
        /// class
        /// </summary>
        public NavBoxPortalServiceInvoiceInfo()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceInvoiceInfo
        /// class
        /// </summary>
        public NavBoxPortalServiceInvoiceInfo(int? id = default(int?), DateTime? invoiceDate = default(DateTime?), DateTime? periodEnd = default(DateTime?), DateTime? periodStart = default(DateTime?))
        {
            ID = id;
            InvoiceDate = invoiceDate;
            PeriodEnd = periodEnd;
            PeriodStart = periodStart;
        }
        
        /// <summary>
        /// The JSON key is "ID" in capitals, and serialization writes that exact casing.
        /// </summary>
        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        [JsonProperty(PropertyName = "InvoiceDate")]
        public DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// PeriodStart and PeriodEnd are stored without checking that the start comes before the
        /// end.
        /// </summary>
        [JsonProperty(PropertyName = "PeriodEnd")]
        public DateTime? PeriodEnd { get; set; }

        [JsonProperty(PropertyName = "PeriodStart")]
        public DateTime? PeriodStart { get; set; }

	}
}
