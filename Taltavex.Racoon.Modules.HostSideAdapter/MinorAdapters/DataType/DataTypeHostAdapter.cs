/*
 * Converts data type objects between contract and view form, and the two conversions undo each
 * other. An adapter of the opposite direction that lives in this AppDomain is unwrapped to its
 * source. Anything else is wrapped in a new adapter.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType
{
    public class DataTypeHostAdapter
    {
        internal static IDataType ContractToViewAdapter(IDataTypeContract contract)
        {
            // The contract-side class checked here is DataTypeViewToContractAdapter, which has no
            // "Host" in its name. It matches the type that ViewToContractAdapter creates below.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) &&
                contract.GetType().Equals(typeof(DataTypeViewToContractAdapter)))
            {
                return ((DataTypeViewToContractAdapter)contract).GetSourceView();
            }

            return new DataTypeContractToViewHostAdapter(contract);
        }

        internal static IDataTypeContract ViewToContractAdapter(IDataType view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) &&
                view.GetType().Equals(typeof(DataTypeContractToViewHostAdapter)))
            {
                return ((DataTypeContractToViewHostAdapter)view).GetSourceContract();
            }

            return new DataTypeViewToContractAdapter(view);
        }
    }
}
