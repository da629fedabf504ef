using System;
using Taltavex.Audiometer.DataLayer.Services.Interfaces;
using Taltavex.Audiometer.Records;
using Taltavex.Audiometer.Settings.Interfaces;

namespace Taltavex.Audiometer.DataLayer
{
    /// <summary>
    /// Hands data to the host through SaveRequested; the host answers with SaveCompleted before
    /// its handler returns.
    /// </summary>
    public abstract class PersistenceOperations
    {
        private bool _saveSucceeded;

        public event EventHandler<SaveRequestedEventArgs> SaveRequested;

        public void SaveCompleted(bool success)
        {
            _saveSucceeded = success;
        }

        /// <summary>
        /// Returns whether the host reported the data as stored.
        /// </summary>
        protected bool RequestSave(byte[] data)
        {
            _saveSucceeded = false;
            SaveRequested?.Invoke(this, new SaveRequestedEventArgs(data));
            return _saveSucceeded;
        }
    }

    /// <summary>
    /// Loads a settings manager from the host's bytes and hands them back when the manager
    /// unloads its settings.
    /// </summary>
    public abstract class SettingsPersistence<T> : PersistenceOperations where T : ISettingsCollection
    {
        private readonly ISettingsManager<T> _manager;

        protected SettingsPersistence(ISettingsManager<T> manager)
        {
            _manager = manager;
            _manager.SaveRequested += (s, e) => RequestSave(e.Data);
        }

        public void Load(byte[] data)
        {
            _manager.LoadSettings(data);
        }
    }

    public class UserSettingsPersistence : SettingsPersistence<UserSettingsCollection>, IUserSettingsPersistenceOperations
    {
        public UserSettingsPersistence(IUserSettingsManager manager) : base(manager)
        {
        }
    }

    public class LocalSettingsPersistence : SettingsPersistence<LocalSettingsCollection>, ILocalSettingsPersistenceOperations
    {
        public LocalSettingsPersistence(ILocalSettingsManager manager) : base(manager)
        {
        }
    }
}
