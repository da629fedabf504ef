/*
 * Presents the state contract to host code as an IRacoonState. The current user, current patient
 * and history are adapted each time they are read, through the user, patient and action record
 * host adapters, so each read can yield a new adapter object. The logo path is returned as it is.
 * The ContractHandle keeps the contract alive for the adapter's lifetime.
 */
using System.AddIn.Pipeline;
using System.Collections.Generic;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.PatientRecord;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.UserRecord;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ActionRecord;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonState
{
    public class RacoonStateContractToViewHostAdapter : IRacoonState
    {
        private IRacoonStateContract _contract;
        private ContractHandle _handle;

        public RacoonStateContractToViewHostAdapter(IRacoonStateContract contract)
        {
            // kontrakt muze byt jen rozhrani na objekt v adresovem prostoru hostitele
            // je proto nutne tento objekt udrzet aby nebyl disposovan garbage kolektorem
            _contract = contract;
            _handle = new ContractHandle(_contract);
        }

        public IUserRecord CurrentUser
        {
            get
            {
                // Two reads may give two different adapter objects over the same contract, so
                // reference equality between reads does not hold.
                return UserRecordHostAdapter.ContractToViewAdapter(_contract.CurrentUser);
            }
        }

        public IPatientRecord CurrentPatient
        {
            get
            {
                return PatientRecordHostAdapter.ContractToViewAdapter(_contract.CurrentPatient);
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
                // Wraps the contract list instead of copying it. Items are turned into views with
                // ContractToViewAdapter as they are read, and back into contracts with
                // ViewToContractAdapter when they are written.
                return CollectionAdapters.ToIList<IActionRecordContract, IActionRecord>(
                    _contract.History,
                    ActionRecordHostAdapter.ContractToViewAdapter,
                    ActionRecordHostAdapter.ViewToContractAdapter);
            }
        }

        internal IRacoonStateContract GetSourceContract()
        {
            return _contract;
        }
    }
}
