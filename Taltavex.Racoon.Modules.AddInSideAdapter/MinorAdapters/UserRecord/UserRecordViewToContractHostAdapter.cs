/*
 * Presents an add-in-side IUserRecord view to the host as IUserRecordContract. Both properties
 * read the wrapped view on every access, and GetSourceView returns that same view.
 */
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Taltavex.Racoon.Modules.Contract.Contracts;

namespace Taltavex.Racoon.Modules.AddInSideAdapter.MinorAdapters.UserRecord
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
      /// Returns the exact instance given to the constructor, and is visible only inside this
      /// assembly.
      /// </summary>
      internal IUserRecord GetSourceView()
      {
          return _view;
      }
  }
}
