using System;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Represents callback object that allows the AddIn to take some actions with the RacoonDesktop core.
	/// </summary>
	public interface IRacoonCallback
	{
		/// <summary>
		/// Saves session data.
		/// </summary>
		/// <param name="data">Session data.</param>
		/// <param name="type">Data type.</param>
		void SaveSessionData(byte[] data, IDataType type);

		/// <summary>
		/// Saves user-specific data.
		/// </summary>
		/// <param name="data">User-specific data.</param>
		void SaveUserSettings(byte[] data);

		/// <summary>
		/// Saves module-specific data for the machine.
		/// </summary>
		/// <param name="data">Module-specific data.</param>
		void SaveLocalSettings(byte[] data);

		/// <summary>
		/// Creates another action.
		/// </summary>
		void CreateEmptyAction();

		/// <summary>
		/// Generates temporary module-specific file name.
		/// </summary>
		String GenerateLocalPath();

		/// <summary>
		/// Loads a resource asyncronously.
		/// </summary>
		/// <param name="resourceId">The the resource ID in the database.</param>
		/// <returns>Task ID.</returns>
		Guid LoadResourceAsync(int resourceId);

		/// <summary>
		/// Saves a resource asynchronously.
		/// </summary>
		Guid SaveResourceAsync(IResourceRecord resource);

		/// <summary>
		/// Marks a resource as deleted.
		/// </summary>
		void RemoveResource(int resourceId);
	}
}
