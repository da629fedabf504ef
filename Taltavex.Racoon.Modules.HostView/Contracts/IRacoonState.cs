using System.Collections.Generic;

namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// The host's current user, patient, logo and the patient's action history.
    /// </summary>
    public interface IRacoonState
    {
        IUserRecord CurrentUser { get; }
        IPatientRecord CurrentPatient { get; }
        string LogoPath { get; }
        IList<IActionRecord> History { get; }
    }
}
