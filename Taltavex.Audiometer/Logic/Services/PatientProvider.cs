using MvvmFoundation.Wpf;
using Taltavex.Audiometer.Logic.Services.Interfaces;
using Taltavex.Audiometer.Records;

namespace Taltavex.Audiometer.Logic.Services
{
    public class PatientProvider : ObservableObject, IPatientProvider
    {
        private PatientRecord _current = new PatientRecord();

        public PatientRecord Current
        {
            get { return _current; }
            set { _current = value; RaisePropertyChanged("Current"); }
        }
    }
}
