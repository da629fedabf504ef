/*
 * Formats a nullable date using current-culture defaults, or returns empty for null.
 */
using System;

namespace Taltavex.Audiometer.Common
{
	public static class DateUtils
	{
		public static string FormatDate(DateTime? date)
		{
			if (date == null)
			{
				return string.Empty;
			}
			return string.Format("{0}", date.Value);
		}
	}
}
