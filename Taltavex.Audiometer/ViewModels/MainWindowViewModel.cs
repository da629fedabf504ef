using System.Windows.Input;
using CommonToolkit.MVVM.Contract;
using MvvmFoundation.Wpf;
using Taltavex.Audiometer.Infrastructure.Commands;
using Taltavex.Audiometer.Logic.Services.Interfaces;
using Taltavex.Audiometer.ViewModels.Windows;

namespace Taltavex.Audiometer.ViewModels
{
    /// <summary>
    /// Shows the measurement and offers saving it, starting a new one, deleting a curve and
    /// closing the module.
    /// </summary>
    public class MainWindowViewModel : MeasurementViewModel, IMainWindowViewModel
    {
        private readonly ICommandAvailability _availability;
        private readonly IModalWindowManager _windowManager;

        public MainWindowViewModel(ISessionDataProvider sessionData, IPatientProvider patientProvider, ITranslationManager translation,
                                   ICommandAvailability availability, IModalWindowManager windowManager)
            : base(sessionData, patientProvider, translation)
        {
            _availability = availability;
            _windowManager = windowManager;

            SaveCommand = new RelayCommand(() => SessionData.Save(), () => SessionData.Data != null && !_availability.IsReadOnly);
            NewMeasurementCommand = new RelayCommand(SessionData.LoadNewMeasurement);
            DeleteCurveCommand = new RelayCommand(() => SessionData.ChangeData(SelectedCurve.Remove), () => SelectedCurve != null);
            CloseCommand = new RelayCommand(() => _windowManager.CloseCurrentWindow(true));
        }

        public CurveItem SelectedCurve { get; set; }

        public ICommand SaveCommand { get; private set; }

        public ICommand NewMeasurementCommand { get; private set; }

        public ICommand DeleteCurveCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }
    }
}
