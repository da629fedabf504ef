using System;
using System.AddIn.Pipeline;
using System.Windows;

namespace Taltavex.Racoon.Modules.AddInView
{
	/// <summary>
	/// Add-in side view of the module; its members mirror IRacoonModule except that the preview
	/// control is a FrameworkElement rather than a native handle contract.
	/// </summary>
	[AddInBase]
	public interface IModule
	{
		/// <summary>
		/// The first method that is called from the add-in
		/// </summary>
		void Initialize(Contracts.IInitializationData args);

		/// <summary>
		/// Use the specified language in this and future methods.
		/// </summary>
		/// <param name="languageId">Language id in format xx-XX</param>
		void SetLanguage(string languageId);

		/// <summary>
		/// Returns the module name in specified language.
		/// </summary>
		/// <param name="languageId">Language id in format xx-XX</param>
		/// <returns>Nonlocalizable <see cref="String"/> object.</returns>
		string GetModuleName(string languageId);

		/// <summary>
		/// Creates a control that previews the record.
		/// </summary>
		FrameworkElement CreatePreviewControl();

		/// <summary>
		/// Called from the RacoonDesktop when a new action is requested or an existing action shall be edited
		/// </summary>
		void ShowWindow(IntPtr owner);

		/// <summary>
		/// Opens print preview window for this action record
		/// </summary>
		/// <param name="owner">The handle of the owner window.</param>
		void ShowPrintPreview(IntPtr owner);

		/// <summary>
		/// Indicates if print preview is supported by this module
		/// </summary>
		/// <returns>Returns boolean value</returns>
		bool SupportsPrintPreview();

		/// <summary>
		/// Loads the record.
		/// </summary>
		/// <param name="action">The action record</param>
		/// <param name="mode">The operation that will be made.</param>
		/// <param name="state">The global state of the application. E.g. current user and patient.</param>
		/// <param name="callback">The callback object that allows the module to interact with the RacoonDesctop core.</param>
		void LoadAction(Contracts.IActionRecord action, AccessMode mode, Contracts.IRacoonState state, Contracts.IRacoonCallback callback);

		/// <summary>
		/// Handles completion of resource loading.
		/// </summary>
		/// <param name="taskId">Task ID of this operation.</param>
		/// <param name="recordId">Resource ID within the database.</param>
		/// <param name="record">The resource itself.</param>
		void LoadResourceCompleted(Guid taskId, int recordId, Contracts.IResourceRecord record);

		/// <summary>
		/// Handles save resuls.
		/// </summary>
		/// <param name="id">Task ID of this operation.</param>
		void SaveResourceCompleted(Guid id);

		/// <summary>
		/// Reports whether the session data passed to IRacoonCallback.SaveSessionData was saved;
		/// the pipeline contract IRacoonModule declares no matching member.
		/// </summary>
		void SaveSessionDataCompleted(bool success);

		/// <summary>
		/// Reports whether the data passed to IRacoonCallback.SaveUserSettings was saved; the
		/// pipeline contract IRacoonModule declares no matching member.
		/// </summary>
		void SaveUserSettingsCompleted(bool success);

		/// <summary>
		/// Unloads the record in case there is something cached.
		/// </summary>
		void UnloadAction();

		/// <summary>
		/// Called when the module shall release resources and disable any action with it.
		/// </summary>
		void Clenaup();
	}
}
