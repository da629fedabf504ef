/*
 * Carries the selected action before and after a change. ActionState fills it before updating its
 * field. Either value may be null, for example when a session ends.
 */
using System;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.State.Interfaces
{
    public class SelectedActionChangedEventArgs : EventArgs
    {
        public SelectedActionChangedEventArgs(RacoonAction previous, RacoonAction next)
        {
            this.PreviousAction = previous;
            this.CurrentAction = next;
        }

        public RacoonAction PreviousAction { get; private set; }

        public RacoonAction CurrentAction { get; private set; }
    }
}
