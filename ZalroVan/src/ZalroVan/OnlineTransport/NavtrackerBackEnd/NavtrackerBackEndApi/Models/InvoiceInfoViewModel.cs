/*
 * Carries an invoice's id, date and billing period as read from JSON, and formats the period as
 * one display string.
 */
using System;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
	public class InvoiceInfoViewModel
	{
    /// <summary>
    /// A null start or end prints as the minimum DateTime value, and the month abbreviation follows
    /// the current culture.
    /// </summary>
    public string InvoicePeriod => $"{PeriodStart.GetValueOrDefault():dd MMM yyyy} - {PeriodEnd.GetValueOrDefault():dd MMM yyyy}";

    public InvoiceInfoViewModel()
		{
		}

		public InvoiceInfoViewModel(int? id = null, DateTime? invoiceDate = null, DateTime? periodStart = null, DateTime? periodEnd = null)
		{
			Id = id;
			InvoiceDate = invoiceDate;
			PeriodStart = periodStart;
			PeriodEnd = periodEnd;
		}

		[JsonProperty(PropertyName = "id")]
		public int? Id { get; set; }

		[JsonProperty(PropertyName = "invoiceDate")]
		public DateTime? InvoiceDate { get; set; }

		[JsonProperty(PropertyName = "periodStart")]
		public DateTime? PeriodStart { get; set; }

		[JsonProperty(PropertyName = "periodEnd")]
		public DateTime? PeriodEnd { get; set; }
	}
}
