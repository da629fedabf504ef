/*
 * Presents a state contract as the IRacoonState view. On each property read it converts the
 * current user, current patient and action history into view form. The user and patient go through
 * their host adapters, which may unwrap rather than wrap. The history list is adapted with a pair
 * of converters, one for each direction. The ContractHandle field holds the contract's lifetime
 * token while this adapter exists.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.PatientRecord;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ActionRecord;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.UserRecord;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonState
{
	public class RacoonStateContractToViewHostAdapter : IRacoonState
	{
		private IRacoonStateContract _contract;
        private ContractHandle _handle;
			   
		public RacoonStateContractToViewHostAdapter(IRacoonStateContract contract)
		{
			_contract = contract;
		    _handle = new ContractHandle(_contract);
		}

		public IUserRecord CurrentUser
		{
			get
			{
                // A new user view is built on every read unless the contract is a local wrapper
                // around a view.
                return UserRecordHostAdapter.ContractToViewAdapter(_contract.CurrentUser);
			}

		}

		public IPatientRecord CurrentPatient
		{
			get
			{
                return PatientRecordHostAdapter.ContractToViewAdapter (_contract.CurrentPatient);
			}

		}

		public string LogoPath
		{
			get
			{
                return _contract.LogoPath;
			}
			
		}

		public IList<IActionRecord> History
		{
            get
            {
                // Each read builds a new list adapter over the contract's list. Both converters
                // are supplied so that elements can be turned into views when read and back into
                // contracts when written.
                return CollectionAdapters.ToIList<IActionRecordContract, IActionRecord>(_contract.History, ActionRecordHostAdapter.ContractToViewAdapter, ActionRecordHostAdapter.ViewToContractAdapter);
            }
		}


	    internal IRacoonStateContract GetSourceContract()
	    {
	        return _contract;
	    }
    }

}
