/*
 * Exposes an add-in IRacoonCallback view as an IRacoonCallbackContract by forwarding every call to
 * the view. Contract-typed arguments are converted to views before the call: the data type through
 * DataTypeHostAdapter and the resource record through ResourceRecordHostAdapter. ContractBase
 * provides the lifetime handling, and GetSourceView lets RacoonCallbackHostAdapter return the
 * original view.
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
	public class RacoonCallbackViewToContractHostAdapter : ContractBase, IRacoonCallbackContract
	{
		private IRacoonCallback _view;

		public RacoonCallbackViewToContractHostAdapter(IRacoonCallback view)
		{
			_view = view;
		}

        public void SaveSessionData(byte[] data, IDataTypeContract type)
        {
            // The incoming data type contract becomes a view before reaching the callback. A local
            // view-to-contract adapter yields its original view.
            _view.SaveSessionData(data, DataTypeHostAdapter.ContractToViewAdapter(type));
        }

		public void SaveUserSettings(byte[] data)
		{
			_view.SaveUserSettings(data);
		}

	    public void SaveLocalSettings(byte[] data)
	    {
	        _view.SaveLocalSettings(data);
	    }

	    public string GenerateLocalPath()
		{
			return _view.GenerateLocalPath();
		}

		public Guid LoadResourceAsync(int resourceId)
		{
			return _view.LoadResourceAsync(resourceId);
		}
		
        public Guid SaveResourceAsync(IResourceRecordContract resource)
		{
            // The resource contract is wrapped as a view, or unwrapped when it is a local
            // view-to-contract adapter. The Guid from the view is returned unchanged.
            return _view.SaveResourceAsync(ResourceRecordHostAdapter.ContractToViewAdapter(resource));
		}

        public void RemoveResource(int resourceId)
		{
			_view.RemoveResource(resourceId);
		}

		public void CreateEmptyAction()
		{
			_view.CreateEmptyAction();
		}

	    internal IRacoonCallback GetSourceView()
	    {
	        return _view;
	    }
	}
}
