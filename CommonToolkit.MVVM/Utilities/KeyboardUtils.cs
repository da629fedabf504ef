using System.Runtime.InteropServices;

namespace CommonToolkit.MVVM.Utilities
{
    /// <summary>
    /// Switches the Windows accessibility shortcut keys (Shift five times for sticky keys, Num Lock
    /// held for toggle keys, right Shift held for filter keys). Turning them off keeps the user's
    /// settings, turning them on puts those settings back; a feature that is on stays as it is.
    /// </summary>
    public static class KeyboardUtils
    {
        private const uint SPI_GETFILTERKEYS = 0x0032;
        private const uint SPI_SETFILTERKEYS = 0x0033;
        private const uint SPI_GETTOGGLEKEYS = 0x0034;
        private const uint SPI_SETTOGGLEKEYS = 0x0035;
        private const uint SPI_GETSTICKYKEYS = 0x003A;
        private const uint SPI_SETSTICKYKEYS = 0x003B;

        private const uint FEATURE_ON = 0x00000001;
        private const uint HOTKEYACTIVE = 0x00000004;
        private const uint CONFIRMHOTKEY = 0x00000008;

        [StructLayout(LayoutKind.Sequential)]
        private struct FlagsParameter
        {
            public uint Size;
            public uint Flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FilterKeysParameter
        {
            public uint Size;
            public uint Flags;
            public uint WaitMilliseconds;
            public uint DelayMilliseconds;
            public uint RepeatMilliseconds;
            public uint BounceMilliseconds;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(uint action, uint size, ref FlagsParameter parameter, uint winIni);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(uint action, uint size, ref FilterKeysParameter parameter, uint winIni);

        private static FlagsParameter? _stickyKeys;
        private static FlagsParameter? _toggleKeys;
        private static FilterKeysParameter? _filterKeys;

        public static void ToggleAccessibilityShortcutKeys(bool allowKeys)
        {
            if (!allowKeys && !_stickyKeys.HasValue)
            {
                var sticky = ReadFlags(SPI_GETSTICKYKEYS);
                var toggle = ReadFlags(SPI_GETTOGGLEKEYS);
                var filter = new FilterKeysParameter { Size = (uint)Marshal.SizeOf(typeof(FilterKeysParameter)) };
                SystemParametersInfo(SPI_GETFILTERKEYS, filter.Size, ref filter, 0);
                _stickyKeys = sticky;
                _toggleKeys = toggle;
                _filterKeys = filter;

                WriteFlags(SPI_SETSTICKYKEYS, WithoutShortcut(sticky));
                WriteFlags(SPI_SETTOGGLEKEYS, WithoutShortcut(toggle));
                if ((filter.Flags & FEATURE_ON) == 0)
                {
                    filter.Flags &= ~(HOTKEYACTIVE | CONFIRMHOTKEY);
                    SystemParametersInfo(SPI_SETFILTERKEYS, filter.Size, ref filter, 0);
                }
            }
            else if (allowKeys && _stickyKeys.HasValue)
            {
                WriteFlags(SPI_SETSTICKYKEYS, _stickyKeys.Value);
                WriteFlags(SPI_SETTOGGLEKEYS, _toggleKeys.Value);
                var filter = _filterKeys.Value;
                SystemParametersInfo(SPI_SETFILTERKEYS, filter.Size, ref filter, 0);
                _stickyKeys = null;
            }
        }

        private static FlagsParameter ReadFlags(uint action)
        {
            var parameter = new FlagsParameter { Size = (uint)Marshal.SizeOf(typeof(FlagsParameter)) };
            SystemParametersInfo(action, parameter.Size, ref parameter, 0);
            return parameter;
        }

        private static void WriteFlags(uint action, FlagsParameter parameter)
        {
            SystemParametersInfo(action, parameter.Size, ref parameter, 0);
        }

        private static FlagsParameter WithoutShortcut(FlagsParameter parameter)
        {
            if ((parameter.Flags & FEATURE_ON) == 0)
                parameter.Flags &= ~(HOTKEYACTIVE | CONFIRMHOTKEY);
            return parameter;
        }
    }
}
