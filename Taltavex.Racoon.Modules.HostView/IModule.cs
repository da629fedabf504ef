using System;
using System.Windows;
using Taltavex.Racoon.Modules.HostView.Contracts;

namespace Taltavex.Racoon.Modules.HostView
{
    /// <summary>
    /// The host's view of a module, as the add-in view declares it; the host finds and activates
    /// modules through this type.
    /// </summary>
    public interface IModule
    {
        void Initialize(IInitializationData args);
        void SetLanguage(string languageId);
        string GetModuleName(string languageId);
        FrameworkElement CreatePreviewControl();
        void ShowWindow(IntPtr owner);
        void ShowPrintPreview(IntPtr owner);
        bool SupportsPrintPreview();
        void LoadAction(IActionRecord action, AccessMode mode, IRacoonState state, IRacoonCallback callback);
        void LoadResourceCompleted(Guid taskId, int recordId, IResourceRecord record);
        void SaveResourceCompleted(Guid id);
        void SaveSessionDataCompleted(bool success);
        void SaveUserSettingsCompleted(bool success);
        void UnloadAction();
        void Clenaup();
    }
}
