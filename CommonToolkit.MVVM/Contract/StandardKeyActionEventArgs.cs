/*
 * Event argument types that all carry the window an event came from. Keyboard actions come wrapped
 * either with WPF's KeyEventArgs or with the hook-level RawKeyEventArgs, and each is tagged with a
 * KeyActionType. A separate type reports a change in a window's active state. All values are fixed
 * at construction.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace CommonToolkit.MVVM.Contract
{
    public class WindowEventArgs : System.EventArgs
    {
        public WindowEventArgs(Window window)
        {
            Window = window;
        }

        public Window Window { get; private set; }
    }

    public class StandardKeyActionEventArgs : WindowEventArgs
    {
        public StandardKeyActionEventArgs(Window sourceWindow, KeyEventArgs args, KeyActionType action)
            : base(sourceWindow)
        {
            Args = args;
            Action = action;
        }
        
        public KeyEventArgs Args { get; private set; }
        public KeyActionType Action { get; private set; }
    }

    public class RawKeyActionEventArgs : WindowEventArgs
    {
        /// <summary>
        /// Args here is the data decoded from the window message by RawKeyHandler, not a WPF routed
        /// key event, so it carries the scan code and the extended and repeat flags.
        /// </summary>
        public RawKeyActionEventArgs(Window sourceWindow, Utils.RawKeyEventArgs args, KeyActionType action)
            : base(sourceWindow)
        {
            Args = args;
            Action = action;
        }

        public Utils.RawKeyEventArgs Args { get; private set; }
        public KeyActionType Action { get; private set; }
    }

    public class WindowIsActiveChangedEventArgs : WindowEventArgs
    {
        public WindowIsActiveChangedEventArgs(Window window, bool isActive) : base(window)
        {
            IsActive = isActive;
        }

        public Boolean IsActive { get; private set; }
    }
}
