/*
 * Stores each module's local settings as a compressed byte blob in a file whose path PathProvider
 * derives from the module ID. SetValue compresses and writes, and GetValue reads and decompresses.
 */
using Taltavex.Racoon.Data.Settings.Interfaces;
using System.IO;
using Taltavex.Racoon.Data.Helpers;

namespace Taltavex.Racoon.Data.Settings.Implementation
{
    public class ModuleLocalSettingsManager : IModuleLocalSettingsManager
    {
        public byte[] GetValue(int moduleID)
        {
            string settingsPath = PathProvider.GetModuleLocalSettingsPath(moduleID);
            // A module that never saved settings has no file, so callers get null instead of an
            // error.
            if (!File.Exists(settingsPath)) { return null; }
            return CompressionUtils.Decompress(FileUtils.ReadBytesFromFile(settingsPath));
        }

        public void SetValue(int moduleID, byte[] value)
        {
            string settingsPath = PathProvider.GetModuleLocalSettingsPath(moduleID);
            byte[] data = CompressionUtils.Compress(value);
            FileUtils.SaveBytesToFile(settingsPath, data);
        }
    }
}
