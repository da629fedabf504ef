using System;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Contains information about the user signed in the RacoonDesktop.
	/// </summary>
	public interface IUserRecord
	{
		/// <summary>
		/// Gets the fullname of the user.
		/// </summary>
		String FullName { get;}

		/// <summary>
		/// Gets the name of the system user.
		/// </summary>
		String UserName { get;}
	}
}
