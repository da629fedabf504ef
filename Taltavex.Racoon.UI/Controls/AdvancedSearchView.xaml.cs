using System.Windows.Controls;

namespace Taltavex.Racoon.UI.Controls
{
    public partial class AdvancedSearchView : UserControl
    {
        /// <summary>
        /// MainWindow focuses the first-name field; keep its name.
        /// </summary>
        public AdvancedSearchView()
        {
            InitializeComponent();
        }
    }
}
