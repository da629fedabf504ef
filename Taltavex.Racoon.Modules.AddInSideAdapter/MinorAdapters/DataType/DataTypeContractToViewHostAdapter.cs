/*
 * Wraps a data type contract as an IDataType view. Reads and writes of Format and Version go
 * straight to the contract, so a write through this view changes the contract's own values. The
 * ContractHandle field keeps a lifetime token on the contract while the adapter lives.
 * GetSourceContract lets DataTypeHostAdapter unwrap it.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.DataType
{
	public class DataTypeContractToViewHostAdapter : IDataType
	{
		private IDataTypeContract _contract;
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
