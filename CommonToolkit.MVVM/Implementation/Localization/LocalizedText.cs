/*
 * Maps one XML Text element to its id attribute and its inner text.
 */
using System.Xml.Serialization;

namespace CommonToolkit.MVVM.Implementation.Localization
{
    [XmlType(TypeName = "Text")]
    public class LocalizedText
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
