using System;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Contains info about an action
	/// </summary>
	public interface IActionRecord
	{
		/// <summary>
		/// Get unique ID of the action.
		/// </summary>
		int ID { get;}

		/// <summary>
		/// Gets information when the action was created.
		/// </summary>
		DateTime CreatedAt { get;}

		/// <summary>
		/// Gets information when the action was last modified.
		/// </summary>
		DateTime ModifiedAt { get;}

		/// <summary>
		/// Gets the type of session data.
		/// </summary>
		IDataType SessionDataType { get;}

		/// <summary>
		/// Gets the session-specific data.
		/// </summary>
		byte[] SessionData { get;}

		/// <summary>
		/// Gets the user settings of an action.
		/// </summary>
		byte[] UserSettings { get;}
	}
}
