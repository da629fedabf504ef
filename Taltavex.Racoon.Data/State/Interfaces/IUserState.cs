/*
 * Contract for the logged-in user, with log-in and log-out calls, an admin flag, and events for
 * both transitions.
 */
using System;
using System.ComponentModel;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.State.Interfaces
{
    public interface IUserState : INotifyPropertyChanged
    {
        void LogIn(User user);
        void LogOut();

        User LoggedUser { get; }
        bool IsAdmin { get; }

        event EventHandler UserLoggedIn;
        event EventHandler UserLoggedOut;
    }
}
