/*
 * Converts the state object between contract and view form. A local adapter of the opposite
 * direction is unwrapped through its internal getter, so a round trip gives back the original
 * object. Anything else, including a proxy from another AppDomain, gets a new adapter on each
 * call.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonState
{
    public class RacoonStateHostAdapter
    {
        internal static IRacoonState ContractToViewAdapter(IRacoonStateContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                contract.GetType().Equals(typeof(RacoonStateViewToContractHostAdapter)))
            {
                return ((RacoonStateViewToContractHostAdapter)contract).GetSourceView();
            }

            return new RacoonStateContractToViewHostAdapter(contract);
        }

        internal static IRacoonStateContract ViewToContractAdapter(IRacoonState view)
        {
            // Only the exact RacoonStateContractToViewHostAdapter type is unwrapped.
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(RacoonStateContractToViewHostAdapter)))
            {
                return ((RacoonStateContractToViewHostAdapter)view).GetSourceContract();
            }

            return new RacoonStateViewToContractHostAdapter(view);
        }
    }
}
