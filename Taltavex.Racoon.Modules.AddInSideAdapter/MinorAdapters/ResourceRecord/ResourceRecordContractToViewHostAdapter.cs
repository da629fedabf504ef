/*
 * Wraps a resource record contract as the IResourceRecord view. Path and metadata strings are read
 * live from the contract, and FileType is converted by numeric cast. The ContractHandle field
 * keeps the contract alive, and GetSourceContract lets ResourceRecordHostAdapter unwrap it.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ResourceRecord
{
	public class ResourceRecordContractToViewHostAdapter : IResourceRecord
	{
		private IResourceRecordContract _contract;
        private ContractHandle _handle;
			   
		public ResourceRecordContractToViewHostAdapter(IResourceRecordContract contract)
		{
			_contract = contract;
            _handle = new ContractHandle(_contract);
		}

        public string LocalPath
		{
			get
			{
                return _contract.LocalPath;
			}

		}

        public string Metadata
		{
			get
			{
                return _contract.Metadata;
			}

		}

        public Taltavex.Racoon.Modules.AddInView.FileType FileType
		{
			get
			{                
                // The cast maps contract FileType to view FileType by integer value, so both enums
                // must keep the same numbering for each member.
                return (Taltavex.Racoon.Modules.AddInView.FileType)_contract.FileType;
			}

		}

	    internal IResourceRecordContract GetSourceContract()
	    {
	        return _contract;
	    }
	}
}
