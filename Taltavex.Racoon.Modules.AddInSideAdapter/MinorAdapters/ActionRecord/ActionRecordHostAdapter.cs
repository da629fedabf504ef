/*
 * Converts action records between contract and view form without stacking adapters on top of each
 * other. Each direction first checks whether its argument is a local instance of the opposite
 * adapter. If it is, the method returns the object that adapter wraps; otherwise it wraps the
 * argument in a new adapter.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ActionRecord
{
    public class ActionRecordHostAdapter
    {
        internal static IActionRecord ContractToViewAdapter(IActionRecordContract contract)
        {
            // Only an in-domain object can be cast to the adapter type, so proxies fail the first
            // test. The exact-type comparison also skips subclasses. Example: view V =
            // ContractToViewAdapter(C) passed to ViewToContractAdapter returns C itself.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                   contract.GetType().Equals(typeof(ActionRecordViewToContractHostAdapter)))
            {
                return ((ActionRecordViewToContractHostAdapter)contract).GetSourceView();
            }

            return new ActionRecordContractToViewHostAdapter(contract);
        }

        internal static IActionRecordContract ViewToContractAdapter(IActionRecord view)
        {            
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(ActionRecordContractToViewHostAdapter)))
            {
                return ((ActionRecordContractToViewHostAdapter)view).GetSourceContract();
            }

            return new ActionRecordViewToContractHostAdapter(view);
        }
    }
}
