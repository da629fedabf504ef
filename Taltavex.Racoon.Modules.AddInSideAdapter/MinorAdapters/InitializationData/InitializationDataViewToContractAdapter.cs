/*
 * Exposes an IInitializationData view as an IInitializationDataContract by forwarding
 * LocalSettings and Log to it on each call. ContractBase provides the contract lifetime support,
 * and GetSourceView lets InitializationDataHostAdapter return the view unwrapped.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using System.Diagnostics;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.InitializationData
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

	    internal IInitializationData GetSourceView()
	    {
	        return _view;
	    }
	}
}
