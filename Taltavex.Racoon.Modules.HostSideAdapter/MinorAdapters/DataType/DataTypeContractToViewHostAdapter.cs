/*
 * Presents a contract-side data type to host code as an IDataType. Reads and writes of Format and
 * Version both go to the contract, so setting a value here changes the contract object itself. A
 * ContractHandle keeps the contract alive for as long as the adapter lives.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType
{
    public class DataTypeContractToViewHostAdapter : IDataType
    {
        private IDataTypeContract _contract;
        /// <summary>
        /// Must stay referenced for the adapter's whole lifetime, because it holds the token that
        /// keeps _contract alive.
        /// </summary>
        private ContractHandle _handle;

        public DataTypeContractToViewHostAdapter(IDataTypeContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(_contract);
        }

        public int Format
        {
            get
            {
                return _contract.Format;
            }
            set
            {
                _contract.Format = value;
            }
        }

        public int Version
        {
            get
            {
                return _contract.Version;
            }
            set
            {
                _contract.Version = value;
            }
        }

        internal IDataTypeContract GetSourceContract()
        {
            return _contract;
        }
    }
}
