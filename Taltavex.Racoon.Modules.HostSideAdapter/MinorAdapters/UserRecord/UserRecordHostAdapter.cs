/*
 * Converts user records between contract and view form. A local adapter of the opposite direction
 * is unwrapped back to the object it was built over, so passing the current user out and back
 * yields the original. Any other argument is wrapped in a new adapter on each call.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.UserRecord
{
    public class UserRecordHostAdapter
    {
        internal static IUserRecord ContractToViewAdapter(IUserRecordContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                contract.GetType().Equals(typeof(UserRecordViewToContractHostAdapter)))
            {
                return ((UserRecordViewToContractHostAdapter)contract).GetSourceView();
            }

            return new UserRecordContractToViewHostAdapter(contract);
        }

        internal static IUserRecordContract ViewToContractAdapter(IUserRecord view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(UserRecordContractToViewHostAdapter)))
            {
                // Calls the adapter's internal GetSourceContract to return the contract it wraps.
                return ((UserRecordContractToViewHostAdapter)view).GetSourceContract();
            }

            return new UserRecordViewToContractHostAdapter(view);
        }
    }
}
