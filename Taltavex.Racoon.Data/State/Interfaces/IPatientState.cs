/*
 * Contract for a patient session: start, end, an open flag, the current patient, with events and
 * change notifications.
 */
using System;
using System.ComponentModel;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.State.Interfaces
{
    public interface IPatientState : INotifyPropertyChanged
    {
        void StartSession(Patient patient);
        void EndSession();

        bool IsSessionOpened { get;}
        Patient CurrentPatient { get; }

        event EventHandler SessionStarted;
        event EventHandler SessionEnded;
    }
}
