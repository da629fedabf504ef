/*
 * Exposes a host IRacoonState as a state contract. The current user, current patient and history
 * are converted to contract form on every read through their host adapters. Those adapters hand
 * back the original contract when the view was already an adapter. The logo path is forwarded as
 * it is, and ContractBase supplies the lifetime handling of a contract.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.PatientRecord;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.UserRecord;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ActionRecord;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonState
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
                // Produces an IListContract over the view's list, with the converters swapped
                // relative to the contract-to-view side. Items go out through
                // ViewToContractAdapter and come in through ContractToViewAdapter.
                return CollectionAdapters.ToIListContract<IActionRecord, IActionRecordContract>(
                    _view.History,
                    ActionRecordHostAdapter.ViewToContractAdapter,
                    ActionRecordHostAdapter.ContractToViewAdapter);
            }
        }

        internal IRacoonState GetSourceView()
        {
            return _view;
        }
    }
}
