/*
 * Lets host code call back through a callback contract as an IRacoonCallback. Byte arrays,
 * strings, ids and Guids pass straight through. Data type and resource record arguments are first
 * converted to their contract form by their host adapters. The ContractHandle created in the
 * constructor keeps the contract alive.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ResourceRecord;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.RacoonCallback
{
    public class RacoonCallbackContractToViewHostAdapter : IRacoonCallback
    {
        private IRacoonCallbackContract _contract;
        private ContractHandle _handle;

        public RacoonCallbackContractToViewHostAdapter(IRacoonCallbackContract contract)
        {
            _contract = contract;
            // kontrakt muze byt jen rozhrani na objekt v adresovem prostoru hostitele
            // je proto nutne tento proxy objekt udrzet aby objekt
            // nebyl disposovan garbage kolektorem
            _handle = new ContractHandle(_contract);
        }

        public void SaveSessionData(byte[] data, IDataType type)
        {
            // The view type is converted before the call. A type that was itself a contract
            // adapter is handed back as its original contract.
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
            // The Guid is whatever the contract returns; this adapter does not wait for or track
            // the load.
            return _contract.LoadResourceAsync(resourceId);
        }

        public Guid SaveResourceAsync(IResourceRecord resource)
        {
            // A resource that arrived as a contract adapter is unwrapped to its original contract
            // rather than wrapped again.
            return _contract.SaveResourceAsync(ResourceRecordHostAdapter.ViewToContractAdapter(resource));
        }

        public void RemoveResource(int resourceId)
        {
            _contract.RemoveResource(resourceId);
        }

        public void CreateEmptyAction()
        {
            _contract.CreateEmptyAction();
        }

        internal IRacoonCallbackContract GetSourceContract()
        {
            return _contract;
        }
    }
}
