/*
 * Code-behind for the session panel control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Taltavex.Racoon.UI.Panels
{
    public partial class SessionPanelView : UserControl
    {
        public SessionPanelView() => InitializeComponent();
    }
}
