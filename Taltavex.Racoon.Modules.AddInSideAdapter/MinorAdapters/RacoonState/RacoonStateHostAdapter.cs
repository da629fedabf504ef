/*
 * Converts state objects between contract and view form. Each direction checks whether its
 * argument is an in-domain adapter of the opposite kind and, if so, returns the object it wraps.
 * Otherwise the argument is wrapped in a new adapter, so a state passed out and back returns as
 * the same instance.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.UserRecord;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.PatientRecord;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonState
{
    public class RacoonStateHostAdapter
    {
        internal static IRacoonState ContractToViewAdapter(IRacoonStateContract contract)
        {
            // Comparing the exact type means a subclass of the adapter is not unwrapped; it is
            // wrapped again instead.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                   contract.GetType().Equals(typeof(RacoonStateViewToContractHostAdapter)))
            {
                return ((RacoonStateViewToContractHostAdapter)contract).GetSourceView();
            }

            return new RacoonStateContractToViewHostAdapter(contract);
        }

        internal static IRacoonStateContract ViewToContractAdapter(IRacoonState view)
        {            
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(RacoonStateContractToViewHostAdapter)))
            {
                return ((RacoonStateContractToViewHostAdapter)view).GetSourceContract();
            }

            return new RacoonStateViewToContractHostAdapter(view);
        }
    }
}
