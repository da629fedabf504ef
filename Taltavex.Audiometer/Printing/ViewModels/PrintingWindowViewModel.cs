using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CommonToolkit.MVVM.Contract;
using MvvmFoundation.Wpf;
using Taltavex.Audiometer.Logic.Services.Interfaces;
using Taltavex.Audiometer.ViewModels;

namespace Taltavex.Audiometer.Printing.ViewModels
{
    /// <summary>
    /// Shows the measurement and prints the shown page through the print dialog.
    /// </summary>
    public class PrintingWindowViewModel : MeasurementViewModel, IPrintingWindowViewModel
    {
        private readonly IModalWindowManager _windowManager;

        public PrintingWindowViewModel(ISessionDataProvider sessionData, IPatientProvider patientProvider, ITranslationManager translation,
                                       IModalWindowManager windowManager)
            : base(sessionData, patientProvider, translation)
        {
            _windowManager = windowManager;

            PrintCommand = new RelayCommand<Visual>(Print);
            CloseCommand = new RelayCommand(() => _windowManager.CloseCurrentWindow(true));
        }

        public ICommand PrintCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }

        private void Print(Visual page)
        {
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
            {
                dialog.PrintVisual(page, Translation["Window_Printing"]);
            }
        }
    }
}
