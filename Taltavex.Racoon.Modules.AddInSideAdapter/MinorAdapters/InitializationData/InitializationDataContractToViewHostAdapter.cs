/*
 * Wraps an initialization data contract as the IInitializationData view. The local settings bytes
 * are read live from the contract, and Log calls are forwarded to it. The ContractHandle field
 * holds the contract's lifetime token for as long as this adapter exists.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Diagnostics;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.InitializationData
{
	public class InitializationDataContractToViewHostAdapter : IInitializationData
	{
		private IInitializationDataContract _contract;
        private ContractHandle _handle;
			   
		public InitializationDataContractToViewHostAdapter(IInitializationDataContract contract)
		{
			_contract = contract;
            _handle = new ContractHandle(_contract);
		}

        public byte[] LocalSettings
		{
			get
			{
                return _contract.LocalSettings;
			}

		}

		public void Log(TraceEventType eventType, string message)
		{
			// The event type and message reach the contract as given; no filtering or formatting
			// happens here.
			_contract.Log(eventType, message);
		}

	    internal IInitializationDataContract GetSourceContract()
	    {
	        return _contract;
	    }
	}
}
