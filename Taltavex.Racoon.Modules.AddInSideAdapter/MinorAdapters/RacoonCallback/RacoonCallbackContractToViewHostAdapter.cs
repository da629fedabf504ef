/*
 * Lets add-in code call host services through the IRacoonCallback view by forwarding each call to
 * an IRacoonCallbackContract. Plain arguments and results such as byte arrays, ids, paths and
 * Guids pass through unchanged. Data type and resource record arguments are first converted to
 * contract form by their host adapters. The ContractHandle field keeps the callback contract alive
 * for the adapter's lifetime.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.DataType;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ResourceRecord;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.RacoonCallback
{
	public class RacoonCallbackContractToViewHostAdapter : IRacoonCallback
	{
		private IRacoonCallbackContract _contract;
        private ContractHandle _handle;
			   
		public RacoonCallbackContractToViewHostAdapter(IRacoonCallbackContract contract)
		{
			_contract = contract;
            _handle = new ContractHandle(_contract);
		}

		public void SaveSessionData(byte[] data, IDataType type)
		{
            // The view data type is converted before the call. If it wraps a contract, that
            // original contract is passed rather than a new adapter.
            _contract.SaveSessionData(data, DataTypeHostAdapter.ViewToContractAdapter(type));
		}

		public void SaveUserSettings(byte[] data)
		{
			_contract.SaveUserSettings(data);
		}

		public void SaveLocalSettings(byte[] data)
		{
			_contract.SaveLocalSettings(data);
		}
		
		public string GenerateLocalPath()
		{
			return _contract.GenerateLocalPath();
		}

		public Guid LoadResourceAsync(int resourceId)
		{
			// The Guid is produced by the contract and returned as is; this adapter does not track
			// the load it identifies.
			return _contract.LoadResourceAsync(resourceId);
		}
		
        public Guid SaveResourceAsync(IResourceRecord resource)
		{
			// The resource view is turned into contract form first, reusing its source contract
			// when it is a local contract-to-view adapter.
			return _contract.SaveResourceAsync(ResourceRecordHostAdapter.ViewToContractAdapter (resource));
		}
		
		public void CreateEmptyAction()
		{
			_contract.CreateEmptyAction();
		}

		public void RemoveResource(int resourceId)
		{
			_contract.RemoveResource(resourceId);
		}

	    internal IRacoonCallbackContract GetSourceContract()
	    {
	        return _contract;
	    }
	}
}
