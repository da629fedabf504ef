/*
 * Lists, fetches, adds, deletes and updates User records through the shared entity context from
 * the injected connection provider, and checks a user name and password pair. Each write first
 * checks the argument and its entity state. Add and update also reject a user name that another
 * user ID already holds. Every write commits at once with SaveChanges. If SaveChanges throws, the
 * user is passed to the matching call on the injected undo service and the exception is rethrown.
 * Both dependencies are property-injected and must be set before any method runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Practices.Unity;

using Taltavex.Racoon.Domain.Model;
using Taltavex.Racoon.Data.Repository.Interfaces;
using Taltavex.Racoon.Data.Services.Interfaces;


namespace Taltavex.Racoon.Data.Repository.Implementation
{
    public class UserOperations : IUserOperations
    {
        [Dependency]
        public IConnectionProvider Connection { get; set; }

        [Dependency]
        public IUndoOperations UndoOperations { get; set; }


        public List<User> GetAllUsers()
        {
            return Connection.Context.UserSet.ToList();
        }

        public void AddUser(User user)
        {
            if(user == null)
            {
                throw new ArgumentNullException("user");
            }

            // Only a user the context is not yet tracking can be added; an attached user in any
            // state is rejected.
            if(user.EntityState != EntityState.Detached)
            {
                throw new InvalidOperationException("User is already atached.");
            }

            if(IsUserNameExists(user))
            {
                throw new UserNameExistsException(user.UserName);
            }

            // One clock reading feeds both timestamps, so a new user's creation and modification
            // times are equal.
            var time = DateTime.Now;
            user.CreationTime = time;
            user.ModificationTime = time;
            Connection.Context.UserSet.AddObject(user);
            try
            {
                Connection.Context.SaveChanges();
            }
            catch(Exception)
            {
                UndoOperations.UndoAdd(user);
                throw;
            }
        }

        public void RemoveUser(User user)
        {
            if(user == null)
            {
                throw new ArgumentNullException("user");
            }

            // Deletion needs a tracked user with no pending edits, so Added, Modified and Detached
            // users are rejected here.
            if(user.EntityState != EntityState.Unchanged)
            {
                throw new InvalidOperationException("User is not attached.");
            }

            Connection.Context.UserSet.DeleteObject(user);
            
            try
            {
                Connection.Context.SaveChanges();
            }
            catch(Exception)
            {
                UndoOperations.UndoDelete(user);
                throw;
            }
        }

        public void UpdateUser(User user)
        {
            if(user == null)
            {
                throw new ArgumentNullException("user");
            }

            // Unchanged is accepted as well as Modified, and SaveChanges still runs to store the
            // new modification time.
            if(user.EntityState != EntityState.Modified && user.EntityState != EntityState.Unchanged)
            {
                throw new InvalidOperationException("User is not attached.");
            }

            if(IsUserNameExists(user))
            {
                throw new UserNameExistsException(user.UserName);
            }

            user.ModificationTime = DateTime.Now;
            try
            {
                Connection.Context.SaveChanges();
            }
            catch(Exception)
            {
                UndoOperations.UndoUpdate(user);
                throw;
            }
        }
      

        public bool IsValidUserNameAndPassword(string username, string password)
        {
            // An unknown user name gives false rather than an exception; the password is compared
            // only when a row matches.
            var result = Connection.Context.UserSet.Where(u => u.UserName == username).FirstOrDefault();

            if( result == null )
            {
                return false;
            }

            return result.Password == password;
        }

        public User GetUser(string username)
        {
            return Connection.Context.UserSet.Where(u => u.UserName == username).FirstOrDefault();
        }
        


        /// <summary>
        /// Collects the IDs of users with this name and drops the user's own ID, so a user may keep
        /// its name. For example, user 5 renamed to a name held by user 7 gives {7}, which is a
        /// clash, while user 5 keeping its name gives an empty set.
        /// </summary>
        private bool IsUserNameExists(User user)
        {
            var ids = Connection.Context.UserSet.Where(u => u.UserName == user.UserName).Select(u => u.ID);
            var result = ids.Except(new List<int>() { user.ID });
            return result.Any();
        }
    }
}
