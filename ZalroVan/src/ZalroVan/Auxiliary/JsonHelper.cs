/*
 * Turns a JSON string into an instance of a data-contract type T.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ZalroVan.Auxiliary
{
    internal class JsonHelper
    {
        public static T JsonDeserialize<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            // The serializer reads from a stream, so the text is first encoded as UTF-8 bytes.
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            T obj = (T)ser.ReadObject(ms);
            return obj;
        }
    }
}
