/*
 * Converts patient records between contract and view form. A local adapter of the opposite
 * direction is unwrapped to its source; anything else gets a new adapter. For example, a contract
 * C wrapped as view V and then passed back through ViewToContractAdapter yields C again, not a
 * two-layer wrapper.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.PatientRecord
{
    public class PatientRecordHostAdapter
    {
        internal static IPatientRecord ContractToViewAdapter(IPatientRecordContract contract)
        {
            // The out-of-domain test comes first, so a remoting proxy is never type-compared or
            // cast.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                   contract.GetType().Equals(typeof(PatientRecordViewToContractHostAdapter)))
            {
                return ((PatientRecordViewToContractHostAdapter)contract).GetSourceView();
            }

            return new PatientRecordContractToViewHostAdapter(contract);
        }

        internal static IPatientRecordContract ViewToContractAdapter(IPatientRecord view)
        {            
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(PatientRecordContractToViewHostAdapter)))
            {
                return ((PatientRecordContractToViewHostAdapter)view).GetSourceContract();
            }

            return new PatientRecordViewToContractHostAdapter(view);
        }
    }
}
