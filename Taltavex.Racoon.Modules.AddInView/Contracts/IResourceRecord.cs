using System;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	/// <summary>
	/// Describes a resourse.
	/// </summary>
	public interface IResourceRecord
	{
		/// <summary>
		/// Gets the path of the file.
		/// </summary>
		String LocalPath { get;}

		/// <summary>
		/// Gets module-specific information about the file.
		/// </summary>
		String Metadata { get;}

		/// <summary>
		/// Gets file type.
		/// </summary>
		FileType FileType { get;}
	}
}
