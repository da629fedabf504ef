using System;

namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// Implemented by the host: what a module calls while an action is loaded.
    /// </summary>
    public interface IRacoonCallback
    {
        void SaveSessionData(byte[] data, IDataType type);
        void SaveUserSettings(byte[] data);
        void SaveLocalSettings(byte[] data);
        void CreateEmptyAction();
        string GenerateLocalPath();
        Guid LoadResourceAsync(int resourceId);
        Guid SaveResourceAsync(IResourceRecord resource);
        void RemoveResource(int resourceId);
    }
}
