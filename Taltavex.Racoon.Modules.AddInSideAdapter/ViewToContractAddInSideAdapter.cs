/*
 * Exposes an add-in's IModule view to the host as IRacoonModuleContract, so that host calls made
 * through the contract reach the add-in's module object. Each contract member forwards to the view
 * member of the same name. Strings, Guids, bools, integers and window handles pass through
 * unchanged, while contract-typed arguments are first turned into views by the matching host
 * adapters. Every call goes to the one view held since construction.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Windows;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.InitializationData;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ActionRecord;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonCallback;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonState;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ResourceRecord;
using Taltavex.Racoon.Modules.Contract;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter
{
    /// <summary>
    /// This attribute lets the System.AddIn pipeline discover the class as the add-in-side adapter
    /// when it builds the activation path.
    /// </summary>
    [AddInAdapter]
    public class ViewToContractAddInSideAdapter : ContractBase, IRacoonModuleContract
    {
        private AddInView.IModule _view;

        public ViewToContractAddInSideAdapter(AddInView.IModule view)
        {
            _view = view;
        }

        #region IRacoonModuleContract Members

        public void Initialize(IInitializationDataContract args)
        {
            _view.Initialize(InitializationDataHostAdapter.ContractToViewAdapter(args));
        }

        public void SetLanguage(string languageId)
        {
            _view.SetLanguage(languageId);
        }

        public string GetModuleName(string languageId)
        {
            return _view.GetModuleName(languageId);
        }

        public INativeHandleContract CreatePreviewControl()
        {
            // The module's WPF element is converted to an INativeHandleContract so the control can
            // be shown across the add-in isolation boundary.
            return FrameworkElementAdapters.ViewToContractAdapter(_view.CreatePreviewControl());
        }

        public bool SupportsPrintPreview()
        {
            return _view.SupportsPrintPreview();
        }

        public void SaveResourceCompleted(Guid id)
        {
            _view.SaveResourceCompleted(id);
        }

        public void LoadResourceCompleted(Guid taskId, Int32 recordId, IResourceRecordContract recordContract)
        {
            _view.LoadResourceCompleted(taskId, recordId, ResourceRecordHostAdapter.ContractToViewAdapter(recordContract));
        }

        public void SaveSessionDataCompleted(bool success)
        {
            _view.SaveSessionDataCompleted(success);
        }

        public void SaveUserSettingsCompleted(bool success)
        {
            _view.SaveUserSettingsCompleted(success);
        }

        public void UnloadAction()
        {
            _view.UnloadAction();
        }

        public void Clenaup()
        {
            _view.Clenaup();
        }

        public void LoadAction(IActionRecordContract action, AccessMode mode, IRacoonStateContract stateContract, IRacoonCallbackContract callbackContract)
        {
            // The AccessMode cast maps by underlying numeric value, so the contract enum and the
            // view enum must keep matching values.
            _view.LoadAction(ActionRecordHostAdapter.ContractToViewAdapter(action), (AddInView.AccessMode)mode, RacoonStateHostAdapter.ContractToViewAdapter(stateContract), RacoonCallbackHostAdapter.ContractToViewAdapter(callbackContract));
        }

        public void ShowPrintPreview(IntPtr owner)
        {
            _view.ShowPrintPreview(owner);
        }

        public void ShowWindow(IntPtr owner)
        {
            _view.ShowWindow(owner);
        }

        #endregion
    }
}
