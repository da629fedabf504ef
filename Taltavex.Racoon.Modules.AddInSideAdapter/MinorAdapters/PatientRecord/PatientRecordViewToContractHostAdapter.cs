/*
 * Exposes an add-in IPatientRecord view as an IPatientRecordContract for the other side of the
 * pipeline. Each property reads the view live with no caching. Sex is converted by a numeric cast
 * into the contract enum. ContractBase supplies IContract lifetime behavior. GetSourceView allows
 * PatientRecordHostAdapter to hand back the original view.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.PatientRecord
{
	public class PatientRecordViewToContractHostAdapter : ContractBase, IPatientRecordContract
	{
		private IPatientRecord _view;

		public PatientRecordViewToContractHostAdapter(IPatientRecord view)
		{
			_view = view;
		}

        public string FirstName
		{
			get
			{
                // String values, null included, are forwarded unchanged from the view.
                return _view.FirstName;
			}

		}

        public string SecondName
		{
			get
			{
                return _view.SecondName;
			}

		}

        public string LastName
		{
			get
			{
                return _view.LastName;
			}

		}

        public DateTime? DateOfBirth
		{
			get
			{
                // A null birth date in the view stays null on the contract side.
                return _view.DateOfBirth;
			}

		}

        public Taltavex.Racoon.Modules.Contract.Sex Sex
		{
			get
			{
                // The view enum is converted to the contract enum by integer value, so both enums
                // must keep matching numbers for each member. A value without a counterpart still
                // crosses as a bare number.
                return (Taltavex.Racoon.Modules.Contract.Sex)_view.Sex;
			}

		}

        public string Address
		{
			get
			{
                return _view.Address;
			}

		}

        public string City
		{
			get
			{
                return _view.City;
			}

		}

        public string State
		{
			get
			{
                return _view.State;
			}

		}

        public string Country
		{
			get
			{
                return _view.Country;
			}

		}

        public string PostalCode
		{
			get
			{
                return _view.PostalCode;
			}

		}

        public string CellPhoneNumber
		{
			get
			{
                return _view.CellPhoneNumber;
			}

		}

        public string HomePhoneNumber
		{
			get
			{
                return _view.HomePhoneNumber;
			}

		}

        public string OfficePhoneNumber
		{
			get
			{
                return _view.OfficePhoneNumber;
			}

		}

        public string Email
		{
			get
			{
                return _view.Email;
			}

		}

        public string IdentificationNumber
		{
			get
			{
                return _view.IdentificationNumber;
			}

		}

        public string Comments
		{
			get
			{
                return _view.Comments;
			}

		}

        public string CompanyName
		{
			get
			{
                return _view.CompanyName;
			}

		}

	    internal IPatientRecord GetSourceView()
	    {
	        return _view;
	    }
	}
}
