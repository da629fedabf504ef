/*
 * Contract through which the notepad hands saved bytes to its host and signals that a save
 * happened.
 */
using System;

namespace Taltavex.Notepad.Main
{
	public interface INotepadCallback
	{
		void SaveSessionData( byte[] data );
		byte[] Data { get; set; }
		event EventHandler SaveRequested;
	}
}
