/*
 * Exposes an IDataType view as an IDataTypeContract. Getters and setters for Format and Version
 * forward directly to the view, so contract-side writes land on it. DataTypeHostAdapter uses
 * GetSourceView to recover the view.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.DataType
{
	public class DataTypeViewToContractAdapter : ContractBase, IDataTypeContract
	{
		private IDataType _view;
		
		public DataTypeViewToContractAdapter(IDataType view)
		{
			_view = view;
		}

        public int Format
		{
			get
			{
                return _view.Format;
			}

			set
			{
				_view.Format = value;
			}

		}

        public int Version
		{
			get
			{
                return _view.Version;
			}

			set
			{
				_view.Version = value;
			}

		}

	    internal IDataType GetSourceView()
	    {
	        return _view;
	    }
	}
}
