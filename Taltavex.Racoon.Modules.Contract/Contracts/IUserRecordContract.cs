/*
 * Identifies a user by full name and user name.
 */
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.Contract.Contracts {
    public interface IUserRecordContract : IContract {
        string FullName { get; }
        string UserName { get; }
    }
}
