/*
 * Presents a user record contract as a read-only IUserRecord view whose names are fetched from the
 * contract on each read. The ContractHandle field holds a lifetime token on the contract while
 * this adapter lives.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.UserRecord
{
	internal class UserRecordContractToViewHostAdapter : IUserRecord
	{
		private IUserRecordContract _contract;
        private ContractHandle _handle;
			   
		public UserRecordContractToViewHostAdapter(IUserRecordContract contract)
		{
			_contract = contract;
            _handle = new ContractHandle(contract);
		}

        public string FullName
		{
			get
			{
                return _contract.FullName;
			}

		}

        public string UserName
		{
			get
			{
                return _contract.UserName;
			}

		}

	    internal IUserRecordContract GetSourceContract()
	    {
	        return _contract;
	    }
	}
}
