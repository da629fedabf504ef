/*
 * Code-behind for the settings window; it loads its XAML and implements IWindow.
 */
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Infrastructure;

namespace Taltavex.Racoon.UI.Windows
{
    public partial class SettingsWindow : CommandWindow, IWindow
    {
        public SettingsWindow() => InitializeComponent();
    }
}
