using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ResourceRecord
{
    /// <summary>
    /// Exposes a host resource record as a contract; properties forward to the view on each read.
    /// </summary>
    public class ResourceRecordViewToContractHostAdapter : ContractBase, IResourceRecordContract
    {
        private IResourceRecord _view;

        public ResourceRecordViewToContractHostAdapter(IResourceRecord view)
        {
            _view = view;
        }

        public string LocalPath
        {
            get
            {
                return _view.LocalPath;
            }
        }

        public string Metadata
        {
            get
            {
                return _view.Metadata;
            }
        }

        /// <summary>
        /// Declared with the contract-side FileType and converted from the view's value by number,
        /// so both enums must keep the same numbers for the same members.
        /// </summary>
        public Taltavex.Racoon.Modules.Contract.FileType FileType
        {
            get
            {
                return (Taltavex.Racoon.Modules.Contract.FileType)_view.FileType;
            }
        }

        /// <summary>
        /// Returns the host view for unwrapping when this contract comes back.
        /// </summary>
        internal IResourceRecord GetSourceView()
        {
            return _view;
        }
    }
}
