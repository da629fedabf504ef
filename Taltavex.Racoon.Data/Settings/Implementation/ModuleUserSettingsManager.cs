/*
 * Caches the logged-in user's per-module settings as decompressed byte arrays keyed by module ID,
 * while the user entity stores them compressed. CacheSettings must run after login and before
 * GetValue or SetValue, which throw otherwise. The logout handler subscribed in Initialize clears
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Unity;

using Taltavex.Racoon.Data.State.Interfaces;
using Taltavex.Racoon.Data.Settings.Interfaces;
using Taltavex.Racoon.Domain.Model;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Data.Helpers;

namespace Taltavex.Racoon.Data.Settings.Implementation
{
    public class ModuleUserSettingsManager : IModuleUserSettingsManager
    {
        private Dictionary<int, byte[]> settingsCache;


        [Dependency]
        public IUserState User { get; set; }

        [Dependency]
        public IConnectionProvider Connection { get; set; }


        [InjectionMethod]
        public void Initialize()
        {
            User.UserLoggedOut += OnLoggedOut;
        }

        public void CacheSettings()
        {
            // A null Data stays null instead of being decompressed, and ToDictionary throws if two
            // settings share a module ID.
            settingsCache = User.LoggedUser.ModuleSettings.ToDictionary(s => s.ModuleID, s => (s.Data == null) ? null : CompressionUtils.Decompress(s.Data));
        }

        public byte[] GetValue(int moduleID)
        {
            if(settingsCache == null)
            {
                throw new InvalidOperationException("Cache is not initialized.");
            }

            if(settingsCache.ContainsKey(moduleID))
            {
                return settingsCache[moduleID];
            }
            else
            {
                // A module with no stored setting reads as null, the same as one whose stored Data
                // is null.
                return null;
            }
        }

        public void SetValue(int moduleID, byte[] plainSettings)
        {
            if(settingsCache == null)
            {
                throw new InvalidOperationException("Cache is not initialized.");
            }

            var compressedData = CompressionUtils.Compress(plainSettings);
            var moduleSettings = User.LoggedUser.ModuleSettings;

            var setting = moduleSettings.Where(s => s.ModuleID == moduleID).FirstOrDefault();
            if(setting == null)
            {
                // The first save for a module creates its setting and adds it to the user's
                // collection.
                setting = new ModuleSetting() { ModuleID = moduleID };
                moduleSettings.Add(setting);
            }
            setting.Data = compressedData;
            Connection.Context.SaveChanges();

            // The cache takes the uncompressed input only after SaveChanges returns, so if the
            // save fails the cache keeps its old value.
            settingsCache[moduleID] = plainSettings;
        }

        private void OnLoggedOut(object sender, EventArgs e)
        {
            settingsCache = null;
        }
    }
}
