using System;
using Taltavex.Racoon.Common;

namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// Describes the current patient.
    /// </summary>
    public interface IPatientRecord
    {
        string FirstName { get; }
        string SecondName { get; }
        string LastName { get; }
        DateTime? DateOfBirth { get; }
        Sex Sex { get; }
        string Address { get; }
        string City { get; }
        string State { get; }
        string Country { get; }
        string PostalCode { get; }
        string CellPhoneNumber { get; }
        string HomePhoneNumber { get; }
        string OfficePhoneNumber { get; }
        string Email { get; }
        string IdentificationNumber { get; }
        string Comments { get; }
        string CompanyName { get; }
    }
}
