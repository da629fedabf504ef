/*
 * Converts user records between contract and view form. When the argument is an in-domain adapter
 * of the opposite direction, the method returns the object it wraps; otherwise it creates a new
 * adapter. Thus a user passed out and back yields the same underlying instance rather than nested
 * wrappers.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.UserRecord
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
                return ((UserRecordContractToViewHostAdapter)view).GetSourceContract();
            }

            return new UserRecordViewToContractHostAdapter(view);
        }
    }
}
