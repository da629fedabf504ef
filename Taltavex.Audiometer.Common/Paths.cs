/*
 * Builds fixed folder and file paths under the machine-wide application data folder, recomputed on
 * every read; nothing here creates the folders.
 */
using System;
using System.IO;

namespace Taltavex.Audiometer.Common
{
	public static class Paths
	{
		public static string SpeechTestsDirectory
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SpeechTests");
			}
		}

		public static string RacoonLicensePath
		{
			get
			{
				// The license file sits directly inside the Racoon data folder.
				return Path.Combine(RacoonDataPath, "license.lic");
			}
		}

		public static string RacoonDataPath
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Racoon");
			}
		}
	}
}
