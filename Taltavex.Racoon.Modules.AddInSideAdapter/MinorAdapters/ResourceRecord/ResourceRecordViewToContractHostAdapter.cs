/*
 * Exposes an IResourceRecord view as an IResourceRecordContract. Each member reads the view on
 * access. FileType is converted into the contract enum by numeric cast. ContractBase gives the
 * contract lifetime support.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ResourceRecord
{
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

        public Taltavex.Racoon.Modules.Contract.FileType FileType
		{
			get
			{
                // The conversion relies on both FileType enums sharing numeric values; a value
                // without a contract member still passes as a number.
                return (Taltavex.Racoon.Modules.Contract.FileType)_view.FileType;
			}

		}

	    internal IResourceRecord GetSourceView()
	    {
	        return _view;
	    }
	}
}
