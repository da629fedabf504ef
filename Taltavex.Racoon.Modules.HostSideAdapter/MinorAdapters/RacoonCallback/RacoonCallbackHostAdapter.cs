/*
 * Converts the callback between its contract and view forms. Each direction first looks for a
 * local adapter of the other direction and returns the object inside it, so a callback passed out
 * and back is the same instance. Otherwise it wraps the argument in a new adapter.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonCallback
{
    public class RacoonCallbackHostAdapter
    {
        internal static IRacoonCallback ContractToViewAdapter(IRacoonCallbackContract contract)
        {
            // The out-of-AppDomain check comes first, so a proxy is never cast to the adapter
            // class.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                contract.GetType().Equals(typeof(RacoonCallbackViewToContractHostAdapter)))
            {
                return ((RacoonCallbackViewToContractHostAdapter)contract).GetSourceView();
            }

            return new RacoonCallbackContractToViewHostAdapter(contract);
        }

        internal static IRacoonCallbackContract ViewToContractAdapter(IRacoonCallback view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(RacoonCallbackContractToViewHostAdapter)))
            {
                return ((RacoonCallbackContractToViewHostAdapter)view).GetSourceContract();
            }

            return new RacoonCallbackViewToContractHostAdapter(view);
        }
    }
}
