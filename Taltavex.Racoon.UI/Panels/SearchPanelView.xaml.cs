/*
 * Code-behind for the search panel control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Taltavex.Racoon.UI.Panels
{
    public partial class SearchPanelView : UserControl
    {
        public SearchPanelView() => InitializeComponent();
    }
}
