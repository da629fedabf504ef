/*
 * Exposes an add-in-side IActionRecord view as an IActionRecordContract so it can be handed across
 * the pipeline. Every member reads the view live, and the data type is converted to contract form
 * on each access. ContractBase supplies the IContract lifetime handling. GetSourceView lets
 * ActionRecordHostAdapter return the original view instead of wrapping this object.
 */
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using System.AddIn.Pipeline;
using System;
using System.AddIn.Contract;
using Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.DataType;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.ActionRecord
{
	public class ActionRecordViewToContractHostAdapter : ContractBase, IActionRecordContract
	{
		private IActionRecord _view;

		public ActionRecordViewToContractHostAdapter(IActionRecord view)
		{
			_view = view;
		}

        public int ID
		{
			get
			{
				return _view.ID;
			}
		}

        public DateTime CreatedAt
		{
			get
			{
                return _view.CreatedAt;
			}

		}

        public DateTime ModifiedAt
		{
			get
			{
                return _view.ModifiedAt;
			}

		}

        public IDataTypeContract SessionDataType
		{
			get
			{
                // Passing a view that itself wraps a contract gives back that contract rather than
                // a new adapter.
                return DataTypeHostAdapter.ViewToContractAdapter (_view.SessionDataType);
			}

		}

        public byte[] SessionData
		{
			get
			{
                return _view.SessionData;
			}

		}

        public byte[] UserSettings
		{
			get
			{
                return _view.UserSettings;
			}

		}

	    internal IActionRecord GetSourceView()
	    {
	        return _view;
	    }
	}
}
