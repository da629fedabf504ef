/*
 * Holds one public static integer, Scale, which any code can reassign.
 */
using System;
namespace Taltavex.Audiometer.Common.Constants
{
	public class AudioPsychoPhonology
	{
		public static Int32 Scale = 5;
	}
}
