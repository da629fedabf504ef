/*
 * Shuffles a list in place with a Fisher-Yates pass driven by one shared Random.
 */
using System;
using System.Collections.Generic;

namespace Taltavex.Audiometer.Common
{
	public static class ExtensionMethods
	{
		private static Random rng = new Random();

		public static void Shuffle<T>(this IList<T> list)
		{
			int num = list.Count;
			while (num > 1)
			{
				num--;
				// Picks from 0..num inclusive, so an item may stay where it is.
				int index = rng.Next(num + 1);
				T value = list[index];
				list[index] = list[num];
				list[num] = value;
			}
		}
	}
}
