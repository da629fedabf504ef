using CommonToolkit.MVVM.Infrastructure;

namespace Taltavex.Audiometer.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : CommandWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
