/*
 * Presents a patient record contract to host code as an IPatientRecord. Every property is
 * read-only and reads the contract at the moment of access. Each read may therefore cost a call
 * across the boundary, and two reads can return different values if the contract changes in
 * between. Strings and the nullable birth date pass through unchanged, while Sex is converted from
 * the contract's enum by its number. The ContractHandle taken in the constructor keeps the
 * contract alive for the adapter's lifetime. GetSourceContract lets PatientRecordHostAdapter
 * unwrap the adapter again.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Common;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.PatientRecord
{
    /// <summary>
    /// The class has no access modifier, so it is internal to this assembly.
    /// PatientRecordHostAdapter creates it when it wraps a contract.
    /// </summary>
    class PatientRecordContractToViewHostAdapter : IPatientRecord
    {
        private IPatientRecordContract _contract;
        /// <summary>
        /// Kept for the adapter's whole lifetime to hold the contract's lifetime token. Dropping it
        /// could let _contract be released while properties still forward to it.
        /// </summary>
        private ContractHandle _handle;

        public PatientRecordContractToViewHostAdapter(IPatientRecordContract contract)
        {
            _contract = contract;
            // Preservation.
            _handle = new ContractHandle(contract);
        }

        public string FirstName
        {
            get
            {
                return _contract.FirstName;
            }
        }

        public string SecondName
        {
            get
            {
                return _contract.SecondName;
            }
        }

        public string LastName
        {
            get
            {
                return _contract.LastName;
            }
        }

        /// <summary>
        /// A null from the contract passes through as null; no default date is substituted.
        /// </summary>
        public DateTime? DateOfBirth
        {
            get
            {
                return _contract.DateOfBirth;
            }
        }

        public Taltavex.Racoon.Common.Sex Sex
        {
            get
            {
                // The enum is converted by its numeric value, so the contract's Sex and
                // Taltavex.Racoon.Common.Sex must keep the same numbers for the same members.
                return (Taltavex.Racoon.Common.Sex)_contract.Sex;
            }
        }

        public string Address
        {
            get
            {
                return _contract.Address;
            }
        }

        public string City
        {
            get
            {
                return _contract.City;
            }
        }

        public string State
        {
            get
            {
                return _contract.State;
            }
        }

        public string Country
        {
            get
            {
                return _contract.Country;
            }
        }

        public string PostalCode
        {
            get
            {
                return _contract.PostalCode;
            }
        }

        public string CellPhoneNumber
        {
            get
            {
                return _contract.CellPhoneNumber;
            }
        }

        public string HomePhoneNumber
        {
            get
            {
                return _contract.HomePhoneNumber;
            }
        }

        public string OfficePhoneNumber
        {
            get
            {
                return _contract.OfficePhoneNumber;
            }
        }

        public string Email
        {
            get
            {
                return _contract.Email;
            }
        }

        public string IdentificationNumber
        {
            get
            {
                return _contract.IdentificationNumber;
            }
        }

        public string Comments
        {
            get
            {
                return _contract.Comments;
            }
        }

        public string CompanyName
        {
            get
            {
                return _contract.CompanyName;
            }
        }

        /// <summary>
        /// Kontrakt nemohl odkazovat na vsechny tridy bez kruhove zavislosti.
        /// </summary>
        internal IPatientRecordContract GetSourceContract()
        {
            return _contract;
        }
    }
}
