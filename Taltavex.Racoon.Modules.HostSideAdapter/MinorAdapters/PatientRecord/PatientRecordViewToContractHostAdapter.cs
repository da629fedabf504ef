/*
 * Exposes a host IPatientRecord as an IPatientRecordContract for the add-in side. Each read-only
 * property forwards to the wrapped view when it is read. Strings and the nullable birth date are
 * returned as they are, and Sex is converted to the contract enum by its number. The adapter
 * stores no values of its own, so the contract always shows the view's current values.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.PatientRecord
{
    /// <summary>
    /// ContractBase gives this class the IContract lifetime and remoting behaviour. That lets it be
    /// passed across the boundary and held through a ContractHandle, the same way the
    /// contract-to-view adapters here hold their contracts.
    /// </summary>
    public class PatientRecordViewToContractHostAdapter : ContractBase, IPatientRecordContract
    {
        /// <summary>
        /// This is the adapter's only state. Every member reads through it, and GetSourceView
        /// returns it when PatientRecordHostAdapter unwraps this adapter.
        /// </summary>
        private IPatientRecord _view;

        /// <summary>
        /// The view is stored as given, and no copy of the patient data is taken. Later changes to
        /// the view therefore show through every property.
        /// </summary>
        public PatientRecordViewToContractHostAdapter(IPatientRecord view)
        {
            _view = view;
        }

        public string FirstName
        {
            get
            {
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
                return _view.DateOfBirth;
            }
        }

        /// <summary>
        /// Declared as the contract-side Sex and converted from the view's Sex by numeric value, so
        /// both enums must keep the same numbers for the same members.
        /// </summary>
        public Taltavex.Racoon.Modules.Contract.Sex Sex
        {
            get
            {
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

        /// <summary>
        /// Kontrakt nemohl odkazovat na vsechny tridy bez kruhove zavislosti.
        /// </summary>
        internal IPatientRecord GetSourceView()
        {
            return _view;
        }
    }
}
