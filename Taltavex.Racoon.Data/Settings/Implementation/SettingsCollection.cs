using System.Xml.Serialization;
using System.Collections.Generic;

namespace Taltavex.Racoon.Data.Settings.Implementation
{
    /// <summary>
    /// Represents the collection of all available racoon application settings
    /// </summary>
    public class SettingsCollection
    {
        /// <summary>
        /// Records starts empty so a new or empty file never exposes a null list to the lookups.
        /// </summary>
        public SettingsCollection()
        {
            Records = new List<SettingRecord>();
        }

        /// <summary>
        /// Gets the registered setting records
        /// </summary>
        
        public List<SettingRecord> Records { get; set; }
    }

    /// <summary>
    /// Represents a setting record that contains the setting's key and the setting's value.
    /// </summary>
    
    [XmlType(TypeName = "Setting")]
    public class SettingRecord
    {
        /// <summary>
        /// Gets the key for this setting
        /// </summary>
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets the value for this setting
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
