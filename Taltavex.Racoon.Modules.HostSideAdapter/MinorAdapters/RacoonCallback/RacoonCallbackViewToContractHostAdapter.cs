/*
 * Exposes a host IRacoonCallback as a callback contract and forwards every call to the view. The
 * two arguments that arrive in contract form, the data type and the resource record, are first
 * turned into views through their host adapters. All other arguments and return values pass
 * through unchanged. ContractBase supplies the contract lifetime handling.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ResourceRecord;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonCallback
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
            // A data type that started as a host view comes back as that same view instead of a
            // new wrapper.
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
            // The resource contract is adapted to a view for the host, and the returned Guid is
            // passed back unchanged.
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
