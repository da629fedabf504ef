/*
 * Implements IDataType as a plain mutable pair of format and version numbers.
 */
using System;
using Taltavex.Racoon.Modules.AddInView.Contracts;

namespace Taltavex.Racoon.Modules.AddInView
{
	public class DataType : IDataType
	{
		public DataType()
		{
		}

		public DataType(int format, int version)
		{
			this.Format = format;
			this.Version = version;
		}

		public int Format { get; set; }
		public int Version { get; set; }

		public override String ToString()
		{
			// Joins the two numbers with a colon, so format 2 and version 5 give "2:5".
			return string.Format("{0}:{1}", Format, Version);
		}
	}
}
