/*
 * Presents a patient record contract as the read-only IPatientRecord view. Every property fetches
 * its value from the contract on each access. Sex is the only member that needs conversion, done
 * as a numeric cast between the contract and view enums. The ContractHandle field keeps the
 * contract alive while this adapter lives. PatientRecordHostAdapter uses GetSourceContract to
 * unwrap an instance rather than wrap it again.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.PatientRecord
{
	internal class PatientRecordContractToViewHostAdapter : IPatientRecord
	{
		private IPatientRecordContract _contract;
        /// <summary>
        /// Releasing the ContractHandle would drop the lifetime token, letting the contract side
        /// dispose the record while this view still refers to it.
        /// </summary>
        private ContractHandle _handle;
			   
		public PatientRecordContractToViewHostAdapter(IPatientRecordContract contract)
		{
			_contract = contract;
            _handle = new ContractHandle(contract);
		}

        public string FirstName
		{
			get
			{
                // Strings come back exactly as the contract supplies them, null included; no
                // trimming or defaulting is done.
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

        public DateTime? DateOfBirth
		{
			get
			{
                // A missing birth date passes through as null rather than being replaced with a
                // default date.
                return _contract.DateOfBirth;
			}

		}

        public Taltavex.Racoon.Modules.AddInView.Sex Sex
		{
			get
			{
                // The cast maps by underlying integer value, not by name, so the contract and view
                // Sex enums must keep identical numeric values. A value with no matching view
                // member passes through as an unnamed enum value.
                return (Taltavex.Racoon.Modules.AddInView.Sex)_contract.Sex;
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

	    internal IPatientRecordContract GetSourceContract()
	    {
	        return _contract;
	    }
	}
}
