/*
 * IsUnique enumerates its input twice and uses default equality; an empty sequence counts as
 * unique.
 */
using System.Collections.Generic;
using System.Linq;

namespace Taltavex.Audiometer.Common
{
	public static class Helpers
	{
		public static bool IsUnique<T>(IEnumerable<T> inputList)
		{
			return inputList.Distinct().Count() == inputList.Count();
		}

		public static bool IsNullOrEmpty<T>(IEnumerable<T> list)
		{
			return list == null || list.Count() == 0;
		}
	}
}
