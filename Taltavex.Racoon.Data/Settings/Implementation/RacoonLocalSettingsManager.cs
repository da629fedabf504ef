using System.IO;
using System.Linq;
using Taltavex.Racoon.Data.Helpers;
using Taltavex.Racoon.Data.Settings.Interfaces;
using Taltavex.Racoon.Infrastructure;
using System.Xml.Serialization;
using Microsoft.Practices.Unity;

namespace Taltavex.Racoon.Data.Settings.Implementation
{
    /// <summary>
    /// Represents the persistance manager responsible for local Racoon application settings. 
    /// </summary>
    public class RacoonLocalSettingsManager : IRacoonLocalSettingsManager
    {
        /// <summary>
        /// One serializer is built once per type and shared, because constructing an XmlSerializer
        /// is expensive.
        /// </summary>
        private static readonly XmlSerializer xmlSerializer = new XmlSerializer(typeof(SettingsCollection));
        private ILogger logger;

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        [Dependency]
        public ILogger Logger
        {
            get { return this.logger; }
            set { this.logger = value; }
        }


        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public SettingsCollection Settings { get; private set; }

        /// <summary>
        /// Indicates whether or not the settings has been loaded from the file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is loaded; otherwise, <c>false</c>.
        /// </value>
        public bool IsLoaded
        {
            get { return this.Settings != null; }
        }

        public RacoonLocalSettingsManager()
        {
        }

        /// <summary>
        /// Loads the Settings object from the file system.
        /// </summary>
        private void Load()
        {
            // A missing file is not an error: an empty collection is used and the file is only
            // created on the next save.
            if (!File.Exists(PathProvider.RacoonLocalSettingsPath))
            {
                this.Settings = new SettingsCollection();
                return;
            }

            using (var reader = new StreamReader(PathProvider.RacoonLocalSettingsPath))
            {
                // A root that is not a SettingsCollection yields null, which leaves IsLoaded false
                // so the next access reads the file again.
                this.Settings = RacoonLocalSettingsManager.xmlSerializer.Deserialize(reader) as SettingsCollection;
            }
        }

        /// <summary>
        /// Saves the Settings object in the file system.
        /// </summary>
        private void Save()
        {
            // The file is overwritten in full with the in-memory collection; if nothing was loaded
            // yet, the file is read first, so its settings are written back unchanged.
            if (!IsLoaded)
                Load();

            using (var writer = new StreamWriter(PathProvider.RacoonLocalSettingsPath))
            {
                RacoonLocalSettingsManager.xmlSerializer.Serialize(writer, this.Settings);
            }
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key whose value should be returned.</param>
        /// <returns>The value of the specified key. If key is not found, null is returned.</returns>
        public string GetValue(LocalSettingID key)
        {
            // Loading is lazy, so the file is first read on the first get or set.
            if (!IsLoaded)
                Load();

            // Keys are stored as the enum member name, so renaming a LocalSettingID member orphans
            // its saved value. If several records share a key, the first one wins.
            return Settings.Records.Where(s => s.Key == key.ToString()).Select(c => c.Value).FirstOrDefault();
        }

        /// <summary>
        /// Adds or updates the given key with the given value.
        /// </summary>
        /// <param name="key">The key of a setting to be added or updated.</param>
        /// <param name="value">The value of a setting to be added or updated.</param>
        public void SetValue(LocalSettingID key, string value)
        {
            // Changes stay in memory until SaveSettings is called.
            if (!IsLoaded)
                Load();

            // Keys are compared by the enum member name, and only the first matching record is
            // updated.
            var record = Settings.Records.Where(s => s.Key == key.ToString()).FirstOrDefault();
            if (record==null)
            {
                record = new SettingRecord { Key = key.ToString() };
                Settings.Records.Add(record);
            }
            record.Value = value;
        }

        /// <summary>
        /// Makes the current state of settings permanent by saving it in the file system.
        /// </summary>
        public void SaveSettings()
        {
            Save();
        }
    }
}
