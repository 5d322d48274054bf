/*
 * Json.NET converter that reads TimeSpan values from JSON strings and refuses to write them.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalroVan.Auxiliary
{
	internal class JsonTimeSpanConverter : JsonConverter
	{
		public override void WriteJson(JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
		{
			throw new NotSupportedException("Writing TimeSpan values is not supported");
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
		{
			// Load token from stream
			string token = (string)JToken.Load(reader);

			// Null, empty or whitespace gives TimeSpan.Zero; otherwise the constant "c" format is
			// required, e.g. "1.02:03:04" is one day, 2 hours, 3 minutes, 4 seconds, and other
			// text makes ParseExact throw.
			return string.IsNullOrWhiteSpace(token) ? default(TimeSpan) : TimeSpan.ParseExact(token, "c", CultureInfo.InvariantCulture);
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(TimeSpan);
		}
	}
}
