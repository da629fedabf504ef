/*
 * Converts data types between contract and view form, returning the wrapped object when handed a
 * local adapter of the opposite direction. This keeps repeated crossings, such as a view sent out
 * and then back, from piling up adapter layers.
 */
using System.Runtime.Remoting;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.DataType
{
    public class DataTypeHostAdapter
    {
        internal static IDataType ContractToViewAdapter(IDataTypeContract contract)
        {
            // The exact-type check fails for proxies, which live in another domain, and for any
            // subclass. Those cases fall through to a new wrapper.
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
