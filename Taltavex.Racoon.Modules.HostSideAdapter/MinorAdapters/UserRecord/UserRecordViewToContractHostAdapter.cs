/*
 * Exposes a host-side user record view as an IUserRecordContract, answering each property by
 * reading the wrapped view on every call.
 */
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.UserRecord
{

	public class UserRecordViewToContractHostAdapter : ContractBase, IUserRecordContract
	{
		private IUserRecord _view;

		public UserRecordViewToContractHostAdapter(IUserRecord view)
		{
			_view = view;
		}

		public string FullName
		{
			get { return _view.FullName; }
		}

		public string UserName
		{
			get { return _view.UserName; }
		}

		/// <summary>
		/// Returns the same view object given to the constructor rather than a new wrapper.
		/// </summary>
		internal IUserRecord GetSourceView()
		{
			return _view;
		}
	}
}
