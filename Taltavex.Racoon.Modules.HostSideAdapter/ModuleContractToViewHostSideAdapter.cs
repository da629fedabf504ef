/*
 * Presents an add-in's IRacoonModuleContract to the host as an IModule by forwarding every call to
 * the contract. Host view arguments are first wrapped by the matching minor adapter's
 * ViewToContractAdapter. Plain values such as strings, Guids, integers, booleans and window
 * handles pass through unchanged. The preview control travels the other way and is turned back
 * into a FrameworkElement. The contract handle taken at construction stays in a field for as long
 * as this adapter exists.
 */
using System;
using System.AddIn.Pipeline;
using System.Windows;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView;
using Taltavex.Racoon.Modules.HostView.Contracts;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ActionRecord;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.InitializationData;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonCallback;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonState;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ResourceRecord;

namespace Taltavex.Racoon.Modules.HostSideAdapter
{
	[HostAdapter]
	public class ModuleContractToViewHostSideAdapter : IModule
	{
		private IRacoonModuleContract _contract;
		/// <summary>
		/// A ContractHandle acquires a lifetime token on the contract, and holding it here keeps
		/// the add-in side from being released while the host still uses this adapter.
		/// </summary>
		private ContractHandle _handle;

		public ModuleContractToViewHostSideAdapter(IRacoonModuleContract contract)
		{
			_contract = contract;
			_handle = new ContractHandle(contract);
		}

		public void Initialize(IInitializationData args)
		{
			_contract.Initialize(InitializationDataHostAdapter.ViewToContractAdapter(args));
		}

		public void SetLanguage(string languageId)
		{
			_contract.SetLanguage(languageId);
		}

		public string GetModuleName(string languageId)
		{
			return _contract.GetModuleName(languageId);
		}

		public FrameworkElement CreatePreviewControl()
		{
			// The add-in returns a contract form of its control, so it has to be converted into a
			// FrameworkElement before host WPF code can display it.
			return FrameworkElementAdapters.ContractToViewAdapter(_contract.CreatePreviewControl());
		}

		public bool SupportsPrintPreview()
		{
			return _contract.SupportsPrintPreview();
		}

		public void SaveResourceCompleted(Guid id)
		{
			_contract.SaveResourceCompleted(id);
		}

		public void LoadResourceCompleted(Guid taskId, int recordId, IResourceRecord record)
		{
			// Only the record is adapted into a contract; taskId and recordId cross as plain
			// values.
			_contract.LoadResourceCompleted(taskId, recordId, ResourceRecordHostAdapter.ViewToContractAdapter(record));
		}

		public void SaveSessionDataCompleted(bool success)
		{
			_contract.SaveSessionDataCompleted(success);
		}

		public void SaveUserSettingsCompleted(bool success)
		{
			_contract.SaveUserSettingsCompleted(success);
		}

		public void UnloadAction()
		{
			_contract.UnloadAction();
		}

		public void Clenaup()
		{
			_contract.Clenaup();
		}

		/// <summary>
		/// Each host view argument is wrapped in its own contract adapter before it crosses, while
		/// mode is converted by its numeric value.
		/// </summary>
		public void LoadAction(IActionRecord action, AccessMode mode, IRacoonState state, IRacoonCallback callback)
		{
			_contract.LoadAction(ActionRecordHostAdapter.ViewToContractAdapter(action), (Contract.AccessMode)mode, RacoonStateHostAdapter.ViewToContractAdapter(state),
				RacoonCallbackHostAdapter.ViewToContractAdapter(callback));
		}

		/// <summary>
		/// The owner handle is forwarded as a raw IntPtr with no conversion, and ShowWindow below
		/// does the same.
		/// </summary>
		public void ShowPrintPreview(IntPtr owner)
		{
			_contract.ShowPrintPreview(owner);
		}

		public void ShowWindow(IntPtr owner)
		{
			_contract.ShowWindow(owner);
		}
	}
}
