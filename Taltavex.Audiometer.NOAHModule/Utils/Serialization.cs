/*
 * Converts a HIMSA audiometric standard object to XML bytes and back with XmlSerializer, creating
 * a fresh serializer and an in-memory stream on every call.
 */
using System.IO;
using System.Xml.Serialization;
using Taltavex.Audiometer.NOAHModule.Format;

namespace Taltavex.Audiometer.NOAHModule.Utils
{
    /// <summary>
    /// Utilities to serialize HIMSA data into XML
    /// </summary>
    public static class Serialization
    {
        public static byte[] SerializeAudiogramFormat(HIMSAAudiometricStandard source)
        {
            var serializer = new XmlSerializer(typeof (HIMSAAudiometricStandard));
            using (var stream = new MemoryStream())
            {
                // Serialize writes into the growing stream, and ToArray below copies the whole
                // buffer regardless of the current position.
                serializer.Serialize(stream, source);

                return stream.ToArray();
            }
        }

        public static HIMSAAudiometricStandard DeserializeAudiogramFormat(byte[] source)
        {
            var serializer = new XmlSerializer(typeof (HIMSAAudiometricStandard));
            // The stream reads the given array directly, and Deserialize starts at position zero,
            // so the bytes must hold one complete document.
            using (var stream = new MemoryStream(source))
            {
                return (HIMSAAudiometricStandard) serializer.Deserialize(stream);
            }
        }
    }
}
