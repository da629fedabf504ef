/*
 * Exposes a read-only patient record across the add-in boundary: name parts, birth date, sex,
 * address, phone numbers, email and other identifying details.
 */
using System;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.Contract.Contracts {

    public interface IPatientRecordContract : IContract {
        string FirstName { get; }
        string SecondName { get; }
        string LastName { get; }
        /// <summary>
        /// Null means no date of birth is set.
        /// </summary>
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
