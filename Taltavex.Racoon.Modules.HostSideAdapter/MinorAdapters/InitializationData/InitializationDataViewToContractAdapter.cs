/*
 * Exposes a host IInitializationData as a contract. LocalSettings reads and Log calls are
 * forwarded to the view at call time. ContractBase provides the lifetime handling that contract
 * objects require.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using System.Diagnostics;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.InitializationData
{
    public class InitializationDataViewToContractAdapter : ContractBase, IInitializationDataContract
    {
        private IInitializationData _view;

        public InitializationDataViewToContractAdapter(IInitializationData view)
        {
            _view = view;
        }

        public byte[] LocalSettings
        {
            get
            {
                return _view.LocalSettings;
            }
        }

        public void Log(TraceEventType eventType, string message)
        {
            _view.Log(eventType, message);
        }

        /// <summary>
        /// Used by InitializationDataHostAdapter to unwrap this adapter back to the original view.
        /// </summary>
        internal IInitializationData GetSourceView()
        {
            return _view;
        }
    }
}
