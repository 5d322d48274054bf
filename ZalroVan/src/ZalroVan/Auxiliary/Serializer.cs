using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace ZalroVan.Auxiliary
{
    /// <summary>
    /// Writes a record as XML text (NavBoxInfo.xml on the NavStick, the cached NavBox connection
    /// info of the settings) or as the binary form of a [Serializable] type.
    /// </summary>
    internal static class Serializer
    {
        public static string SerializeToString<T>(T obj)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T DeserializeFromString<T>(string text)
        {
            using (var reader = new StringReader(text))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static byte[] SerializeToBytearray<T>(T obj)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static T DeserializeBinaryFromStream<T>(Stream stream)
        {
            return (T)new BinaryFormatter().Deserialize(stream);
        }
    }
}
