/*
 * Identifies a product by its product, type and group codes plus an optional edition, and compares
 * two keys by those codes.
 */
using System;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
	public class ProductKeyViewModel
	{
		public bool Equal(ProductKeyViewModel key)
		{
			if (key == null)
				return false;
			// The same instance is equal at once. Otherwise the three codes are compared
			// ordinally, so case matters and two null codes match. Edition is ignored, so keys
			// that differ only in edition count as equal.
			if (this == key)
				return true;

			return string.CompareOrdinal(ProductCode, key.ProductCode) == 0 &&
					string.CompareOrdinal(ProductTypeCode, key.ProductTypeCode) == 0 &&
					string.CompareOrdinal(ProductGroupCode, key.ProductGroupCode) == 0;
		}

		public ProductKeyViewModel()
		{
		}

		public ProductKeyViewModel(string productCode = null, string productTypeCode = null,
									string productGroupCode = null, DateTime? edition = null)
		{
			ProductCode = productCode;
			ProductTypeCode = productTypeCode;
			ProductGroupCode = productGroupCode;
			Edition = edition;
		}

		[JsonProperty(PropertyName = "productCode")]
		public string ProductCode { get; set; }

		[JsonProperty(PropertyName = "productTypeCode")]
		public string ProductTypeCode { get; set; }

		[JsonProperty(PropertyName = "productGroupCode")]
		public string ProductGroupCode { get; set; }

		[JsonProperty(PropertyName = "edition")]
		public DateTime? Edition { get; set; }
	}
}
