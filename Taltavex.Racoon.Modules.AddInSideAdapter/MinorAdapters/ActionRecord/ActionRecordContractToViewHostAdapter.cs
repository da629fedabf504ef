/*
 * Presents an action record contract as the IActionRecord view that add-in code reads. Each
 * property reads through to the contract on every access, so nothing is cached here. The session
 * data type is rewrapped through DataTypeHostAdapter. GetSourceContract lets
 * ActionRecordHostAdapter unwrap this adapter rather than wrap it a second time.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.DataType;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ActionRecord
{
	public class ActionRecordContractToViewHostAdapter : IActionRecord
	{
		private IActionRecordContract _contract;
        /// <summary>
        /// Holding the ContractHandle for the adapter's whole lifetime keeps a lifetime token on
        /// the contract, so the other side does not release it while this view is still reachable.
        /// </summary>
        private ContractHandle _handle;
			   
		public ActionRecordContractToViewHostAdapter(IActionRecordContract contract)
		{
			_contract = contract;
            _handle = new ContractHandle(contract);
		}

        public int ID
		{
			get
			{
				return _contract.ID;
			}
		}

        public DateTime CreatedAt
		{
			get
			{
				return _contract.CreatedAt;
			}

		}

        public DateTime ModifiedAt
		{
			get
			{
                return _contract.ModifiedAt;
			}

		}

        public IDataType SessionDataType
		{
			get
			{
                // Each read goes through DataTypeHostAdapter, which normally builds a fresh
                // wrapper. If the contract is a local view-to-contract adapter, it returns the
                // original view instead.
                return DataTypeHostAdapter.ContractToViewAdapter(_contract.SessionDataType);
			}

		}

        public byte[] SessionData
		{
			get
			{
                return _contract.SessionData;
			}

		}

        public byte[] UserSettings
		{
			get
			{
                return _contract.UserSettings;
			}

		}

	    internal IActionRecordContract GetSourceContract()
	    {
	        return _contract;
	    }
	}

}
