/*
 * Maps a bool to a WPF Visibility in two ways: true is always Visible, while false gives Hidden,
 * which keeps the layout space, or Collapsed, which frees it.
 */
using System.Windows;

namespace CommonToolkit.WPF.Utils
{
    public static class Conversions
    {
        public static Visibility BoolToVisibilityHidden(bool isVisible)
        {
            if (isVisible)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Hidden;
            }
        }
        public static Visibility BoolToVisibilityCollapsed(bool isVisible)
        {
            if (isVisible)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
    }
}
