/*
 * Supplies the test frequencies, in Hz, offered per range and per output type. The static
 * constructor builds one 19-value master list and derives from it the Standard subset (up to 8000)
 * and the High subset (from 8000), which share 8000. Every lookup reads these cached arrays.
 * Output-type limits are fixed in two switches and applied as a filter over the master list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Taltavex.Audiometer.Common
{
	public static class FrequencySets
	{
		private static readonly SortedList<FrequencyRange, int[]> _ranges;

		static FrequencySets()
		{
			_ranges = new SortedList<FrequencyRange, int[]>();
			int[] frequencies = new int[19]
			{
				125,
				250,
				500,
				750,
				1000,
				1500,
				2000,
				3000,
				4000,
				6000,
				8000,
				9000,
				10000,
				11200,
				12500,
				14000,
				16000,
				18000,
				20000
			};
			_ranges[FrequencyRange.Full] = frequencies;
			_ranges[FrequencyRange.Standard] = (from f in frequencies
				where f <= 8000
				select f).ToArray();
			_ranges[FrequencyRange.High] = (from f in frequencies
				where f >= 8000
				select f).ToArray();
		}

		public static int GetDefaultFrequency(OutputType output)
		{
			if (output == OutputType.AirHighFrequency)
			{
				return 11200;
			}
			return 1000;
		}

		public static int[] GetAllFrequencies(FrequencyRange range)
		{
			// Returns the cached array itself, not a copy, so callers must not modify it; a range
			// with no entry throws KeyNotFoundException.
			return _ranges[range];
		}

		public static int[] GetAllFrequencies(OutputType output)
		{
			// Example: Bone keeps 250 to 8000, which is ten values.
			return _ranges[FrequencyRange.Full].Where((int r) => r >= GetMinimum(output) && r <= GetMaximum(output)).ToArray();
		}

		public static int GetMinimum(FrequencyRange range)
		{
			return GetAllFrequencies(range).Min();
		}

		public static int GetMaximum(FrequencyRange range)
		{
			return GetAllFrequencies(range).Max();
		}

		public static int GetMinimum(OutputType output)
		{
			switch (output)
			{
			case OutputType.AirHeadphones:
				return 125;
			case OutputType.AirHighFrequency:
				return 125;
			case OutputType.AirInsert:
				return 125;
			case OutputType.Bone:
				return 250;
			case OutputType.FreeField:
				return 125;
			default:
				throw new InvalidOperationException("Unsupported output type.");
			}
		}

		public static int GetMaximum(OutputType output)
		{
			switch (output)
			{
			case OutputType.AirHeadphones:
				return 8000;
			case OutputType.AirHighFrequency:
				return 20000;
			case OutputType.AirInsert:
				return 8000;
			case OutputType.Bone:
				return 8000;
			case OutputType.FreeField:
				return 8000;
			default:
				throw new InvalidOperationException("Unsupported output type.");
			}
		}

		/// <summary>
		/// Any output other than AirHighFrequency, even an unsupported one, gets Standard without
		/// throwing.
		/// </summary>
		public static FrequencyRange GetDefaultRange(OutputType output)
		{
			return output switch
			{
				OutputType.AirHighFrequency => FrequencyRange.High, 
				_ => FrequencyRange.Standard, 
			};
		}

		public static bool IsOctaveFrequency(int frequency)
		{
			// Integer division comes first: 1000/125 = 8 and log2 8 = 3, so it is an octave;
			// 750/125 = 6 and log2 6 ≈ 2.58, so it is not.
			double num = Math.Log(frequency / 125, 2.0);
			return Math.Round(num) == num;
		}
	}
}
