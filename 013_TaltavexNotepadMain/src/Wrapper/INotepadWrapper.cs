using System;

namespace Taltavex.Notepad.Main.Wrapper
{
	public interface INotepadWrapper
	{
        void Setup(string language, Action<System.Diagnostics.TraceEventType, string> logMethod);

		/// <summary>
		/// Returns the last saved text, or null when nothing was saved.
		/// </summary>
		string ShowEditCommentWindow( string notes, bool readOnly );
	}
}
