/*
 * Stores each saved byte array before raising SaveRequested, so handlers can read Data already
 * set.
 */
using System;

namespace Taltavex.Notepad.Main
{
	public class NotepadCallback : INotepadCallback
	{
		public byte[] Data { get; set; }

		public void SaveSessionData(byte[] data)
		{
			Data = data;
			if (SaveRequested != null)
				SaveRequested(this, null);
		}

		public event EventHandler SaveRequested;
	}
}
