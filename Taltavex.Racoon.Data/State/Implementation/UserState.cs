/*
 * Holds the logged-in user. LogIn requires that nobody is logged in and LogOut requires that
 * someone is; otherwise each throws InvalidOperationException. Both set LoggedUser, which raises
 * change notifications for LoggedUser and IsAdmin, and only afterwards fire UserLoggedIn or
 * UserLoggedOut.
 */
using System;
using Taltavex.Racoon.Data.State.Interfaces;
using Taltavex.Racoon.Domain.Model;
using Taltavex.Racoon.Infrastructure;

namespace Taltavex.Racoon.Data.State.Implementation
{
    public class UserState : ObservableObjectBase, IUserState
    {
        private User loggedUser;

        public User LoggedUser
        {
            get { return this.loggedUser; }
            // Unlike CurrentPatient, there is no equality check, so every assignment notifies both
            // properties.
            private set
            {
                this.loggedUser = value;
                this.RaisePropertyChanged("LoggedUser");
                this.RaisePropertyChanged("IsAdmin");
            }
        }

        public event EventHandler UserLoggedIn;

        public event EventHandler UserLoggedOut;

        public bool IsAdmin
        {
            // Returns false when nobody is logged in and true only when the user's ID equals 1.
            get { return this.LoggedUser!=null && this.LoggedUser.ID == 1; }
        }

        public void LogIn(User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");
            
            if (this.loggedUser != null)
                throw new InvalidOperationException("User already logged in");
            
            this.LoggedUser = user;

            if (this.UserLoggedIn != null)
                this.UserLoggedIn(this, EventArgs.Empty);
        }

        /// <summary>
        /// PatientState handles UserLoggedOut, so any open session ends during this call.
        /// </summary>
        public void LogOut()
        {
            if (this.loggedUser == null)
                throw new InvalidOperationException("There is no LoggedUser!");
            
            this.LoggedUser = null;

            if (this.UserLoggedOut != null) 
                this.UserLoggedOut(this, EventArgs.Empty);
        }
    }
}
