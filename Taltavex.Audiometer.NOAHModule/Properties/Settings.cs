using System.Configuration;

namespace Taltavex.Audiometer.NOAHModule.Properties
{
    /// <summary>
    /// The module's user-scoped application settings; "local" holds the audiometer's local
    /// settings as bytes, null until they are first saved.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        [UserScopedSetting]
        public byte[] local
        {
            get { return (byte[])this["local"]; }
            set { this["local"] = value; }
        }
    }
}
