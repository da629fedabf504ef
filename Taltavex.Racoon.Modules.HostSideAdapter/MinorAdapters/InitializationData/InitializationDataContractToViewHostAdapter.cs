/*
 * Presents an initialization data contract to host code. LocalSettings is read from the contract
 * on every access, and log calls are passed through unchanged. The ContractHandle field keeps the
 * contract alive while the adapter exists.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using System.Diagnostics;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.InitializationData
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

        /// <summary>
        /// TraceEventType is a framework type that both sides know, so it passes through without
        /// conversion.
        /// </summary>
        public void Log(TraceEventType eventType, string message)
        {
            _contract.Log(eventType, message);
        }

        internal IInitializationDataContract GetSourceContract()
        {
            return _contract;
        }
    }
}
