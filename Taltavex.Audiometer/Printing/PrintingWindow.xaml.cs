using CommonToolkit.MVVM.Infrastructure;

namespace Taltavex.Audiometer.Printing
{
    /// <summary>
    /// Interaction logic for PrintingWindow.xaml
    /// </summary>
    public partial class PrintingWindow : CommandWindow
    {
        public PrintingWindow()
        {
            InitializeComponent();
        }
    }
}
