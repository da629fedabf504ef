/*
 * Converts patient records between contract and view form. A local adapter of the opposite
 * direction is unwrapped to the object it holds. A remote proxy, or any other implementation, is
 * wrapped in a new adapter created on each call.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.PatientRecord
{
    public class PatientRecordHostAdapter
    {
        internal static IPatientRecord ContractToViewAdapter(IPatientRecordContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                contract.GetType().Equals(typeof(PatientRecordViewToContractHostAdapter)))
            {
                return ((PatientRecordViewToContractHostAdapter)contract).GetSourceView();
            }

            return new PatientRecordContractToViewHostAdapter(contract);
        }

        internal static IPatientRecordContract ViewToContractAdapter(IPatientRecord view)
        {
            // Calls the internal GetSourceContract to hand back the contract that the view adapter
            // was built over.
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(PatientRecordContractToViewHostAdapter)))
            {
                return ((PatientRecordContractToViewHostAdapter)view).GetSourceContract();
            }

            return new PatientRecordViewToContractHostAdapter(view);
        }
    }
}
