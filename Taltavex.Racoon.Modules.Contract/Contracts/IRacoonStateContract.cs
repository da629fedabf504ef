/*
 * Gives a module the host's current context: the user, patient, logo path and action history.
 */
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.Contract.Contracts {

    public interface IRacoonStateContract : IContract {
        IUserRecordContract CurrentUser { get; }
        IPatientRecordContract CurrentPatient { get; }
        string LogoPath { get; }
        IListContract<IActionRecordContract> History { get; }
    }
}
