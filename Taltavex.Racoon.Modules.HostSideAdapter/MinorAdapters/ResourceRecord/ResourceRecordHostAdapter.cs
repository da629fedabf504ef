/*
 * Converts resource records between contract and view form for resources passed to and from the
 * callback. Given a local adapter of the opposite direction, each method returns the wrapped
 * source. Anything else is wrapped in a new adapter.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ResourceRecord
{
    public class ResourceRecordHostAdapter
    {
        internal static IResourceRecord ContractToViewAdapter(IResourceRecordContract contract)
        {
            // A proxy from another AppDomain is never cast; it always gets a new
            // ResourceRecordContractToViewHostAdapter.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                contract.GetType().Equals(typeof(ResourceRecordViewToContractHostAdapter)))
            {
                return ((ResourceRecordViewToContractHostAdapter)contract).GetSourceView();
            }

            return new ResourceRecordContractToViewHostAdapter(contract);
        }

        internal static IResourceRecordContract ViewToContractAdapter(IResourceRecord view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(ResourceRecordContractToViewHostAdapter)))
            {
                return ((ResourceRecordContractToViewHostAdapter)view).GetSourceContract();
            }

            return new ResourceRecordViewToContractHostAdapter(view);
        }
    }
}
