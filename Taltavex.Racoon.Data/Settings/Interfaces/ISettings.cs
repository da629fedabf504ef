/*
 * Settings contracts: per-module values stored as byte arrays keyed by an integer module ID, and
 * string values keyed by an enum.
 */
namespace Taltavex.Racoon.Data.Settings.Interfaces
{
    public enum CentalSettingID
    {
        LastBackupTime
    }

    public interface IModuleSettingsManager
    {
        byte[] GetValue(int moduleID);
        void SetValue(int moduleID, byte[] value);
    }

    public interface IModuleUserSettingsManager : IModuleSettingsManager
    {
        void CacheSettings();
    }

    /// <summary>
    /// T is constrained to a value type, so enum keys such as LocalSettingID fit.
    /// </summary>
    public interface IRacoonSettingsManager<T> where T : struct
    {
        string GetValue(T key);
        void SetValue(T key, string value);

        void SaveSettings();
    }
}
