/*
 * Hooks a WPF window's Win32 message processing and raises RawKeyDown or RawKeyUp for key-down and
 * key-up messages, including the system-key variants, with fields decoded from the raw message
 * parameters. The hook is attached right away if the window is already loaded, and otherwise on
 * Loaded. Messages are never marked handled, so WPF still processes each key normally. Dispose
 * removes the hook and the Loaded subscription.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace CommonToolkit.MVVM.Utils
{
    internal class RawKeyHandler : IDisposable
    {
        /// <summary>
        /// The SYS variants arrive for keys pressed while Alt is held, and for F10.
        /// </summary>
        private const Int32 WM_KEYDOWN = 0x0100;
        private const Int32 WM_KEYUP = 0x0101;
        private const Int32 WM_SYSKEYDOWN = 0x0104;
        private const Int32 WM_SYSKEYUP = 0x0105;

        public RawKeyHandler(Window window)
        {
            _window = window;

            if (window.IsLoaded)
                AddHandler();
            else
                _window.Loaded += HandleWindowLoaded;
        }

        private void HandleWindowLoaded(Object sender, RoutedEventArgs e)
        {
            AddHandler();
        }

        private void AddHandler()
        {
            WindowInteropHelper helper = new WindowInteropHelper(_window);
            _source = HwndSource.FromHwnd(helper.Handle);
            // The delegate is kept in a field so the same instance can be passed to RemoveHook in
            // Dispose.
            _hook = new HwndSourceHook(WndProc);

            _source.AddHook(_hook);
        }

        private IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_KEYDOWN || msg == WM_KEYUP || msg == WM_SYSKEYDOWN || msg == WM_SYSKEYUP)
            {
                // Only the low 32 bits carry key data; on a 64-bit process a key-up lParam has bit
                // 31 set, which the unchecked narrowing keeps instead of overflowing.
                Int32 iLparam = (int)lParam.ToInt64();
                // Bits 16 to 23 hold the scan code. Example: lParam 0x001E0001 gives scanCode
                // 0x1E.
                Int32 scanCode = (iLparam >> 16) & 0xff;
                // Bit 24 flags an extended key, such as the right-hand Ctrl or Alt.
                Boolean isExtended = ((iLparam & 0x1000000) > 0);
                // Bit 30 is the previous key state, set when the key was already down. On key-up
                // messages it is always set, so IsRepeat is true for every key-up.
                Boolean isKeyRepeat = ((iLparam & 0x40000000) > 0);

                // wParam holds the virtual-key code, which is translated to a WPF Key.
                Key key = KeyInterop.KeyFromVirtualKey((int)wParam);

                RawKeyEventArgs args = new RawKeyEventArgs(scanCode, isExtended, isKeyRepeat, key);

                if (msg == WM_KEYDOWN || msg == WM_SYSKEYDOWN)
                {
                    if (RawKeyDown != null)
                        RawKeyDown(_window, args);
                }
                else
                {
                    if (RawKeyUp != null)
                        RawKeyUp(_window, args);
                }
            }
            
            // Returning zero without setting handled lets the message continue to the window's
            // normal processing.
            return IntPtr.Zero;
        }

        public event EventHandler<RawKeyEventArgs> RawKeyDown;
        public event EventHandler<RawKeyEventArgs> RawKeyUp;

        public void Dispose()
        {
            // Only the hook is removed; the source belongs to the window, which stays open. A
            // handler disposed before Loaded never got a source.
            if (_source != null)
                _source.RemoveHook(_hook);
            // If the handler was never subscribed, this removal does nothing.
            _window.Loaded -= HandleWindowLoaded;
        }

        private readonly Window _window;
        private HwndSource _source;
        private HwndSourceHook _hook;
    }
}
