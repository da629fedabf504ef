/*
 * Holds key data decoded from a window message: the hardware scan code, the extended-key and
 * repeat flags, and the WPF Key mapped from the virtual-key code. Values are set once in the
 * constructor.
 */
using System;
using System.Windows.Input;

namespace CommonToolkit.MVVM.Utils
{
    public class RawKeyEventArgs : EventArgs
    {
        public RawKeyEventArgs(Int32 scanCode, Boolean isExtended, Boolean isRepeat, Key key)
        {
            ScanCode = scanCode;
            IsExtended = isExtended;
            IsRepeat = isRepeat;
            Key = key;
        }

        public Int32 ScanCode { get; private set; }
        public Boolean IsExtended { get; private set; }
        public Boolean IsRepeat { get; private set; }
        public Key Key { get; private set; } 
    }
}
