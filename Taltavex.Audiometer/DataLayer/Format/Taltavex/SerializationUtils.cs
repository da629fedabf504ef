using System.IO;
using System.Xml.Serialization;

namespace Taltavex.Audiometer.DataLayer.Format.Taltavex
{
    /// <summary>
    /// Writes the audiometer's own data to XML bytes and reads it back.
    /// </summary>
    public static class SerializationUtils
    {
        public static byte[] SerializeToByteArray<T>(T source)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);

                return stream.ToArray();
            }
        }

        public static T DeserializeFromByteArray<T>(byte[] source)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream(source))
            {
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
