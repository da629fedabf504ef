using System.ComponentModel;
using Taltavex.Audiometer.Records;

namespace Taltavex.Audiometer.Logic.Services.Interfaces
{
    /// <summary>
    /// The patient of the session; raises PropertyChanged when the host hands over another one.
    /// </summary>
    public interface IPatientProvider : INotifyPropertyChanged
    {
        PatientRecord Current { get; set; }
    }
}
