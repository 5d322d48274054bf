/*
 * Reading buffers the whole object into a JObject so the "type" value can be looked up before any
 * instance exists. Reading then creates the matching class and fills it from that buffer. Writing
 * does the reverse: it serializes the value, then puts its runtime class name under "type".
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Reads and writes an action's info as the derived class named in its "type" property
    /// ("OrderEventFullInfo" or "NewsItemFullInfo"). Any other name, or none, reads as a plain
    /// ActionFullInfo.
    /// </summary>
    public class ActionFullInfoConverter : JsonConverter
    {
        private const string TypePropertyName = "type";

        public override bool CanConvert(Type objectType)
        {
            return typeof(ActionFullInfo).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var jObject = JObject.Load(reader);
            // The property name matches in any case, but the value must equal the class name
            // exactly. A missing property casts to null, which falls through to plain
            // ActionFullInfo.
            var typeName = (string)jObject.GetValue(TypePropertyName, StringComparison.OrdinalIgnoreCase);
            ActionFullInfo info = typeName == nameof(OrderEventFullInfo) ? new OrderEventFullInfo()
                : typeName == nameof(NewsItemFullInfo) ? new NewsItemFullInfo()
                : new ActionFullInfo();
            using (var objectReader = jObject.CreateReader())
            {
                // Populate fills the instance already chosen, so a derived class gets its own
                // properties set as well.
                serializer.Populate(objectReader, info);
            }
            return info;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var jObject = JObject.FromObject(value, serializer);
            // A plain ActionFullInfo is written with type "ActionFullInfo", which reads back as
            // the plain class.
            jObject.AddFirst(new JProperty(TypePropertyName, value.GetType().Name));
            jObject.WriteTo(writer);
        }
    }
}
