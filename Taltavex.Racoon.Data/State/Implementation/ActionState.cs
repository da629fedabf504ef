/*
 * Holds the currently selected action and announces each change through SelectedActionChanged,
 * passing both the old and the new action. Once Unity has injected PatientState, Initialize
 * subscribes to SessionEnded, so ending a patient session clears the selection and raises the
 * event.
 */
using System;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.State.Interfaces;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.State.Implementation
{
    public class ActionState : IActionState
    {
        private RacoonAction selectedAction;

        public RacoonAction SelectedAction
        {
            get
            {
                return this.selectedAction;
            }
            set
            {
                // Assigning a value that is not different under != raises no event.
                if (value != this.selectedAction)
                {
                    // The arguments are built before the field is overwritten so PreviousAction
                    // gets the old value; switching from action A to B yields previous A and
                    // current B.
                    var e = new SelectedActionChangedEventArgs(selectedAction, value);

                    this.selectedAction = value;

                    if (this.SelectedActionChanged != null)
                        this.SelectedActionChanged(this, e);
                }
            }
        }

        public event EventHandler<SelectedActionChangedEventArgs> SelectedActionChanged;

        private IPatientState patientState;
        
        [Dependency]
        public IPatientState PatientState 
        {
            get { return this.patientState; } 
            set { this.patientState = value; }
        }

        [InjectionMethod]
        public void Initialize()
        {
            // Unity calls this after property injection, so PatientState is already set here.
            this.PatientState.SessionEnded += new EventHandler((a, b) => SelectedAction=null);
        }
    }
}
