/*
 * Contract for managing users, checking a user name and password pair, and fetching one user by
 * name.
 */
using System;
using System.Collections.Generic;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.Repository.Interfaces
{
    public interface IUserOperations
    {
        List<User> GetAllUsers();

        void AddUser(User newUser);
        void RemoveUser(User userToRemove);
        void UpdateUser(User userToUpdate);

        bool IsValidUserNameAndPassword(String username, String password);

        User GetUser(String username);
    }
}
