/*
 * Reads and writes string settings kept as key/value rows in the shared context's
 * CentralSettingsSet, keyed by the enum member's name. SetValue only changes tracked entities, and
 * nothing reaches the database until SaveSettings calls SaveChanges.
 */
using System.Linq;
using Taltavex.Racoon.Data.Settings.Interfaces;
using Taltavex.Racoon.Data.Services.Interfaces;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.Settings.Implementation
{
    public class RacoonCentralSettingsManager : IRacoonCentralSettingsManager
    {
        [Microsoft.Practices.Unity.Dependency]
        public IConnectionProvider Connection { get; set; }

        public string GetValue(CentalSettingID key)
        {
            var obj = Connection.Context.CentralSettingsSet.Where(cs => cs.Key == key.ToString()).FirstOrDefault();
            if (obj == null) { return null; }
            return obj.Value;
        }

        public void SetValue(CentalSettingID key, string value)
        {
            var settings = Connection.Context.CentralSettingsSet;
            var setting = settings.Where(cs => cs.Key == key.ToString()).FirstOrDefault();
            // A missing key gets a new row added to the set, so SetValue works as an
            // insert-or-update.
            if (setting == null) { setting = new CentralSetting() { Key = key.ToString() }; settings.AddObject(setting); }
            setting.Value = value;
        }

        public void SaveSettings()
        {
            Connection.Context.SaveChanges();
        }
    }
}
