using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CommonToolkit.MVVM.Implementation.Localization
{
    /// <summary>
    /// One language file: the culture name and its texts, read with the plain XmlSerializer.
    /// </summary>
    public class TranslationSet
    {
        public string LanguageName { get; set; }

        public List<LocalizedText> Items { get; set; }

        public static TranslationSet Deserialize(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (TranslationSet)new XmlSerializer(typeof(TranslationSet)).Deserialize(stream);
            }
        }
    }
}
