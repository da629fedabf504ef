/*
 * Converts resource records between contract and view form. A local adapter of the opposite
 * direction is unwrapped to its source object; any other argument, including a proxy from another
 * domain, is wrapped in a new adapter. This way a resource that goes out and comes back keeps its
 * original identity.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ResourceRecord
{
    public class ResourceRecordHostAdapter
    {
        internal static IResourceRecord ContractToViewAdapter(IResourceRecordContract contract)
        {
            // Only an object in this domain whose exact type is the view-to-contract adapter is
            // unwrapped.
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
