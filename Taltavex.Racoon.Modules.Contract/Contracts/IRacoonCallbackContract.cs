/*
 * Defines both sides of the host and module exchange. The host calls the module contract to
 * initialize it, set its language, show its windows and load or unload an action. LoadAction hands
 * the module a callback, which the module uses to save session data and settings and to load, save
 * or remove resources. Saves and resource requests are answered later through the matching
 * Completed methods on the module contract. Each resource request returns a Guid that identifies
 * its completion.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace Taltavex.Racoon.Modules.Contract.Contracts {

    public interface IRacoonCallbackContract : IContract {
        
        // Session
        void SaveSessionData(byte[] data, IDataTypeContract type);
        void SaveUserSettings(byte[] data);
        void SaveLocalSettings(byte[] data);
        void CreateEmptyAction();

        // Resource
        Guid LoadResourceAsync(int resourceId); // returns Guid of ResourceOperationCompleted event argument
        Guid SaveResourceAsync(IResourceRecordContract resource);// returns Guid of ResourceOperationCompleted event argument
        string GenerateLocalPath();
        void RemoveResource(int resourceId);    
    }

    [AddInContract]
    public interface IRacoonModuleContract : IContract {
        void Initialize(IInitializationDataContract args);
        void SetLanguage(string languageId);
        string GetModuleName(string languageId);

        INativeHandleContract CreatePreviewControl();
        void ShowWindow(IntPtr owner);
        void ShowPrintPreview(IntPtr owner);

        bool SupportsPrintPreview();

        void LoadAction(IActionRecordContract action, AccessMode mode, IRacoonStateContract stateContract,
                        IRacoonCallbackContract callbackContract);
        void SaveSessionDataCompleted(bool success);
        void SaveUserSettingsCompleted(bool success);

        void LoadResourceCompleted(Guid taskId, int recordId, IResourceRecordContract recordContract);
        void SaveResourceCompleted(Guid id);

        void UnloadAction();
        void Clenaup();
    }
}
