using System;
using System.ComponentModel;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;

namespace Taltavex.Audiometer.Logic.Services.Interfaces
{
    /// <summary>
    /// The measurement of the session, as the windows see it.
    /// </summary>
    public interface ISessionDataProvider
    {
        /// <summary>
        /// The loaded measurement; null while none is loaded.
        /// </summary>
        TaltavexAudiometerData Data { get; }

        /// <summary>
        /// Raised before the data is changed; a handler that sets Cancel keeps the data as it is.
        /// </summary>
        event CancelEventHandler DataChanging;

        /// <summary>
        /// Raised after the data was loaded, changed or unloaded.
        /// </summary>
        event EventHandler DataChanged;

        /// <summary>
        /// Applies the change unless a DataChanging handler cancels it; returns whether it did.
        /// </summary>
        bool ChangeData(Action<TaltavexAudiometerData> change);

        /// <summary>
        /// Hands the measurement to the host; returns whether the host stored it.
        /// </summary>
        bool Save();

        /// <summary>
        /// Asks the host to start a new measurement.
        /// </summary>
        void LoadNewMeasurement();

        void UnloadData();
    }
}
