using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.InteropServices;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Represents a contract for the Add-In Views pipeline.
	/// </summary>
	[AddInContract]
	public interface IRacoonModule
	{
		/// <summary>
		/// The first method that is called from the add-in
		/// </summary>
		void Initialize(IInitializationData args);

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
		INativeHandleContract CreatePreviewControl();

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
		void LoadAction(IActionRecord action, AccessMode mode, IRacoonState state, IRacoonCallback callback);

		/// <summary>
		/// Handles completion of resource loading.
		/// </summary>
		/// <param name="taskId">Task ID of this operation.</param>
		/// <param name="recordId">Resource ID within the database.</param>
		/// <param name="record">The resource itself.</param>
		void LoadResourceCompleted(Guid taskId, int recordId, IResourceRecord record);

		/// <summary>
		/// Handles save resuls.
		/// </summary>
		/// <param name="id">Task ID of this operation.</param>
		void SaveResourceCompleted(Guid id);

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
