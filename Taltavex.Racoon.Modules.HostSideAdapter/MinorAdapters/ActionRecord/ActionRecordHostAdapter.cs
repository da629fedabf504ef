/*
 * Converts action records between their contract and view forms, in both directions. Each
 * conversion first unwraps an adapter of the opposite direction and returns the object inside it.
 * A record that crosses the boundary and comes back is therefore the original, not an adapter over
 * an adapter.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ActionRecord
{
    public class ActionRecordHostAdapter
    {
        internal static IActionRecord ContractToViewAdapter(IActionRecordContract contract)
        {
            // Unwrapping needs a local object of exactly this adapter type. A proxy to another
            // AppDomain, or any other implementation, gets a new wrapper.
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
