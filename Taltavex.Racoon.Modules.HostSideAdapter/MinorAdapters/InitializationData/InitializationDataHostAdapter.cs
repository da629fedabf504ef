/*
 * Converts initialization data between contract and view form for the host side. Before wrapping,
 * each method checks for a local adapter of the opposite direction and returns its source. As a
 * result, one object is never wrapped twice over on a round trip.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.InitializationData
{
    public class InitializationDataHostAdapter
    {
        internal static IInitializationData ContractToViewAdapter(IInitializationDataContract contract)
        {
            // The type must match exactly, so a subclass of the adapter is wrapped rather than
            // unwrapped.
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
