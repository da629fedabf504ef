using System;
using System.Collections.Generic;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Contains complex and frequently used info about selected items in RacoonDesktop UI.
	/// </summary>
	public interface IRacoonState
	{
		/// <summary>
		/// Gets current user information.
		/// </summary>
		IUserRecord CurrentUser { get;}

		/// <summary>
		/// Gets current patient information.
		/// </summary>
		IPatientRecord CurrentPatient { get;}

		/// <summary>
		/// Gets logo path.
		/// </summary>
		String LogoPath { get;}

		/// <summary>
		/// Gets full action history of the current patient.
		/// </summary>
		IList<IActionRecord> History { get;}
	}
}
