using System;
using System.Runtime.InteropServices;

namespace Taltavex.Audiometer.NOAHModule.Utils
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Brings the window to the front and activates it.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
