/*
 * Tracks the patient whose session is open; a session counts as open exactly while CurrentPatient
 * is non-null. StartSession and EndSession must alternate and throw InvalidOperationException
 * otherwise. Each sets CurrentPatient first and only then raises SessionStarted or SessionEnded,
 * so handlers already see the new state. Initialize, run by Unity after UserState is injected,
 * closes any open session when the user logs out.
 */
using System;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.State.Interfaces;
using Taltavex.Racoon.Domain.Model;
using Taltavex.Racoon.Infrastructure;

namespace Taltavex.Racoon.Data.State.Implementation
{
    public class PatientState : ObservableObjectBase, IPatientState
    {
        private IUserState userState;

        [Dependency]
        public IUserState UserState
        {
            get { return this.userState; }
            set { this.userState = value; }
        }
       
        private Patient currentPatient;

        [InjectionMethod]
        public void Initialize()
        {
            // The check is needed because EndSession throws when no session is open; without it,
            // logging out with no patient selected would throw from inside UserState.LogOut.
            this.UserState.UserLoggedOut += new EventHandler((a, b) => { 
                            if (this.IsSessionOpened) 
                                this.EndSession(); 
                         });
        }

        public Patient CurrentPatient
        {
            get { return this.currentPatient; }
            // Notifications fire only on a real change, and WindowTitle is announced together with
            // CurrentPatient.
            private set
            {
                if (value != this.currentPatient)
                {
                    this.currentPatient = value;
                    this.RaisePropertyChanged("CurrentPatient");
                    this.RaisePropertyChanged("WindowTitle");
                }
            }
        }

        public void StartSession(Patient patient)
        {
            if (this.IsSessionOpened)
                throw new InvalidOperationException("Нельзя начать сессию, когда одна уже открыта!");
            
            this.CurrentPatient = patient;

            if (SessionStarted != null)
                SessionStarted(this, EventArgs.Empty);
        }

        public void EndSession()
        {
            if (!this.IsSessionOpened)
                throw new InvalidOperationException("Нельзя прекратить сессию, если она не открыта!");
            this.CurrentPatient = null;

            if (SessionEnded != null)
                SessionEnded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Derived from CurrentPatient, so it changes only through StartSession and EndSession.
        /// </summary>
        public bool IsSessionOpened
        {
            get { return this.CurrentPatient != null; }
        }

        public event EventHandler SessionStarted;

        public event EventHandler SessionEnded;
    }
}
