/*
 * Exposes an add-in IRacoonState view as an IRacoonStateContract. On every read, the current user
 * and patient are converted to contracts through their host adapters. The history list is adapted
 * into an IListContract. ContractBase supplies the contract lifetime behavior. GetSourceView lets
 * RacoonStateHostAdapter recover the view.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ActionRecord;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.PatientRecord;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.UserRecord;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonState
{
	public class RacoonStateViewToContractHostAdapter : ContractBase, IRacoonStateContract
	{
		private IRacoonState _view;
		
		public RacoonStateViewToContractHostAdapter(IRacoonState view)
		{
			_view = view;
		}

		public IUserRecordContract CurrentUser
		{
			get
			{
                return UserRecordHostAdapter.ViewToContractAdapter(_view.CurrentUser);
			}

		}

		public IPatientRecordContract CurrentPatient
		{
			get
			{
                return PatientRecordHostAdapter.ViewToContractAdapter(_view.CurrentPatient);
			}

		}

		public string LogoPath
		{
			get
			{
                return _view.LogoPath;
			}
		}

		public IListContract<IActionRecordContract> History
		{
            get
            {
                // The converter order mirrors the contract-to-view adapter: view-to-contract
                // converts elements going out, and contract-to-view converts them coming in. Every
                // read of History yields a fresh list contract.
                return CollectionAdapters.ToIListContract<IActionRecord, IActionRecordContract>(_view.History, ActionRecordHostAdapter.ViewToContractAdapter, ActionRecordHostAdapter.ContractToViewAdapter);
            }
		}

	    internal IRacoonState GetSourceView()
	    {
	        return _view;
	    }
	}

}
