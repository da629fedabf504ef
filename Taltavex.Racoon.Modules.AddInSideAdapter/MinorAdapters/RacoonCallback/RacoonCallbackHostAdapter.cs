/*
 * Converts callbacks between contract and view form. Each direction returns the wrapped object
 * when given a local adapter of the opposite type, and otherwise creates a new adapter around its
 * argument. This keeps a callback that crosses and returns from being wrapped twice.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonCallback
{
    public class RacoonCallbackHostAdapter
    {
        internal static IRacoonCallback ContractToViewAdapter(IRacoonCallbackContract contract)
        {
            // The in-domain check must come first: a proxy's type would not match, and casting it
            // is never attempted.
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
