/*
 * Lists an enum's members, leaving out the member whose value is zero.
 */
using System;
using System.Collections.Generic;

namespace Taltavex.Audiometer.Common
{
	public static class Enums
	{
		public static IEnumerable<T> Values<T>() where T : struct
		{
			foreach (T value in Enum.GetValues(typeof(T)))
			{
				// Unboxing to int works only for int-backed enums; other underlying types throw
				// InvalidCastException.
				if ((int)(object)value == 0)
				{
					continue;
				}
				yield return value;
			}
		}
	}
}
