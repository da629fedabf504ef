/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Taltavex.Racoon.UI.Controls
{
    public partial class MainMenuView : UserControl
    {
        public MainMenuView() => InitializeComponent();
    }
}
