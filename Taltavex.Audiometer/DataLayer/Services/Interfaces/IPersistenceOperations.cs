using System;
using Taltavex.Audiometer.Records;

namespace Taltavex.Audiometer.DataLayer.Services.Interfaces
{
    /// <summary>
    /// The measurement as the host stores it: Load hands it in (null starts a new, empty one),
    /// SaveRequested hands it out and the host answers with SaveCompleted.
    /// </summary>
    public interface ISessionDataPersistenceOperations
    {
        event EventHandler<SaveRequestedEventArgs> SaveRequested;

        /// <summary>
        /// Raised when the user asks for a new measurement; the host then loads one.
        /// </summary>
        event EventHandler LoadNewActionRequested;

        void Load(byte[] data);

        void SaveCompleted(bool success);
    }

    /// <summary>
    /// The user settings as the host stores them; null data loads the defaults.
    /// </summary>
    public interface IUserSettingsPersistenceOperations
    {
        event EventHandler<SaveRequestedEventArgs> SaveRequested;

        void Load(byte[] data);

        void SaveCompleted(bool success);
    }

    /// <summary>
    /// The settings kept on this machine; null data loads the defaults.
    /// </summary>
    public interface ILocalSettingsPersistenceOperations
    {
        event EventHandler<SaveRequestedEventArgs> SaveRequested;

        void Load(byte[] data);
    }
}
