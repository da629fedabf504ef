using System;
using System.Diagnostics;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Data passed to the add-in on initialization.
	/// </summary>
	public interface IInitializationData
	{
		/// <summary>
		/// Gets locally stored data.
		/// </summary>
		byte[] LocalSettings { get;}

		/// <summary>
		/// Writes a message to the host log at the given trace level.
		/// </summary>
		void Log(TraceEventType eventType, String message);
	}
}
