/*
 * Converts initialization data between contract and view form. Before wrapping, each direction
 * tests whether its argument is a local adapter of the opposite kind. If so, it returns that
 * adapter's source object, so wrapping and then unwrapping yields the starting object. Any other
 * input, including a proxy from another domain, is wrapped in a new adapter.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.InitializationData
{
    public class InitializationDataHostAdapter
    {
        internal static IInitializationData ContractToViewAdapter(IInitializationDataContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                   contract.GetType().Equals(typeof(InitializationDataViewToContractAdapter)))
            {
                return ((InitializationDataViewToContractAdapter)contract).GetSourceView();
            }

            return new InitializationDataContractToViewHostAdapter(contract);
        }

        internal static IInitializationDataContract ViewToContractAdapter(IInitializationData view)
        {            
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(InitializationDataContractToViewHostAdapter)))
            {
                return ((InitializationDataContractToViewHostAdapter)view).GetSourceContract();
            }

            return new InitializationDataViewToContractAdapter(view);
        }
    }
}
