using System.Collections.Generic;
using CommonToolkit.MVVM.Contract;
using MvvmFoundation.Wpf;
using Taltavex.Audiometer.Logic.Services.Interfaces;

namespace Taltavex.Audiometer.ViewModels
{
    /// <summary>
    /// The patient and the curves of the loaded measurement as text, kept up to date with both.
    /// </summary>
    public abstract class MeasurementViewModel : ObservableObject, IWindowViewModel
    {
        protected MeasurementViewModel(ISessionDataProvider sessionData, IPatientProvider patientProvider, ITranslationManager translation)
        {
            SessionData = sessionData;
            PatientProvider = patientProvider;
            Translation = translation;

            SessionData.DataChanged += (s, e) => RaisePropertyChanged("Curves");
            PatientProvider.PropertyChanged += (s, e) => RaisePropertyChanged("Patient");
        }

        public ITranslationManager Translation { get; private set; }

        public bool IsWindowOpened { protected get; set; }

        public string Patient
        {
            get
            {
                var patient = PatientProvider.Current;
                return string.Format("{0}, {1} {2}   {3}   {4:d}", patient.LastName, patient.FirstName, patient.MiddleName, patient.IdentificationNumber, patient.DateOfBirth);
            }
        }

        public List<CurveItem> Curves
        {
            get { return CurveItem.FromData(SessionData.Data); }
        }

        protected ISessionDataProvider SessionData { get; private set; }

        private IPatientProvider PatientProvider { get; set; }
    }
}
