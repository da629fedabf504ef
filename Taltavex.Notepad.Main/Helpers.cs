/*
 * Resolves a relative path against the folder of the executing assembly, not the working
 * directory.
 */
using System.IO;
using System.Reflection;

namespace Taltavex.Notepad.Main
{
	public static class Helpers
	{
		public static string GetAbsolutePath(string relativePath)
		{
			string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			return Path.Combine(assemblyLocation, relativePath);
		}
	}
}
