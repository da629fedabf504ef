/*
 * Loads assemblies by name from the directory of the executing assembly, returning null for
 * resource and serializer assemblies or when loading throws, so a resolve handler can report
 * failure instead of raising.
 */
using System.IO;
using System.Reflection;

namespace Taltavex.Audiometer.Initialization
{
    internal class FileUtils
    {        
        public static string GetAbsolutePath(string relativePath)
        {
            string dllDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(dllDir, relativePath);
        }

        public static Assembly LoadAssembly(string name)
        {
            // Keeps only the simple name before the first comma, so "Foo, Culture=neutral" becomes
            // "Foo.dll".
            string path = name.Split(',')[0] + ".dll";
            if (path.EndsWith(".resources.dll") || path.EndsWith(".XmlSerializers.dll"))
            {
                return null;
            }

            string absolutePath = GetAbsolutePath(path);
            try
            {
                return Assembly.LoadFrom(absolutePath);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
