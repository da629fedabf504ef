/*
 * Contract that holds the selected action and raises an event when the selection changes.
 */
using System;
using System.Windows;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.State.Interfaces
{
    public interface IActionState
    {
        RacoonAction SelectedAction { get; set; }

        event EventHandler<SelectedActionChangedEventArgs> SelectedActionChanged;
    }
}
