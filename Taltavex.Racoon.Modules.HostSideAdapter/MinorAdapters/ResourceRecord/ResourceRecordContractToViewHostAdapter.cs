/*
 * Presents a resource record contract to host code as an IResourceRecord. LocalPath and Metadata
 * are read from the contract on each access, and FileType is converted to the host enum by its
 * number. The ContractHandle keeps the contract alive while the adapter exists.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ResourceRecord
{
    public class ResourceRecordContractToViewHostAdapter : IResourceRecord
    {
        private IResourceRecordContract _contract;
        /// <summary>
        /// Must outlive every forwarded call, because releasing it lets go of the contract's
        /// lifetime token.
        /// </summary>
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

        public Taltavex.Racoon.Modules.HostView.FileType FileType
        {
            get
            {
                // Converted from the contract's value by number, so both FileType enums must keep
                // the same numbers for the same members.
                return (Taltavex.Racoon.Modules.HostView.FileType)_contract.FileType;
            }
        }

        /// <summary>
        /// Lets ResourceRecordHostAdapter unwrap this adapter back to its contract.
        /// </summary>
        internal IResourceRecordContract GetSourceContract()
        {
            return _contract;
        }
    }
}
