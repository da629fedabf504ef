using System;
using System.ComponentModel;
using Taltavex.Audiometer.DataLayer;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Services.Interfaces;
using Taltavex.Audiometer.Logic.Services.Interfaces;

namespace Taltavex.Audiometer.Logic.Services
{
    /// <summary>
    /// Holds the session's measurement: the host loads and stores it, the windows show and change
    /// it.
    /// </summary>
    public class SessionDataService : PersistenceOperations, ISessionDataProvider, ISessionDataPersistenceOperations
    {
        public TaltavexAudiometerData Data { get; private set; }

        public event CancelEventHandler DataChanging;

        public event EventHandler DataChanged;

        public event EventHandler LoadNewActionRequested;

        public void Load(byte[] data)
        {
            Data = data == null ? new TaltavexAudiometerData() : SerializationUtils.DeserializeFromByteArray<TaltavexAudiometerData>(data);
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UnloadData()
        {
            Data = null;
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool ChangeData(Action<TaltavexAudiometerData> change)
        {
            var args = new CancelEventArgs();
            DataChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                return false;
            }

            change(Data);
            DataChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool Save()
        {
            return RequestSave(SerializationUtils.SerializeToByteArray(Data));
        }

        public void LoadNewMeasurement()
        {
            LoadNewActionRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
