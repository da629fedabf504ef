/*
 * Loads assemblies the runtime cannot find from resources embedded in the assembly that holds
 * MetadataTokenResolver. Register builds one resolver, and its constructor hooks OnAssemblyResolve
 * to the current AppDomain's AssemblyResolve event. Each request is cut to its short name, hashed
 * with MD5 and looked up as a resource named by a fixed prefix plus the Base64 hash. The resource
 * bytes go through Assembly.Load and are cached by short name, so later requests for that name
 * reuse the cached assembly.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using RuntimeSupport;
using MetadataSupport;
using System.Text;

namespace AssemblyLoading
{
    internal class EmbeddedAssemblyResolver
    {
        /// <summary>
        /// Synchronized and built with the resolver, so concurrent resolve requests share one
        /// cache and never lose an entry.
        /// </summary>
        private Hashtable loadedAssemblies = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Guards Register so that only its first call creates and subscribes a resolver.
        /// </summary>
        private static bool registered;

        public EmbeddedAssemblyResolver()
        {
            AppDomain appDomain = AppDomain.CurrentDomain;
            // The event's delegate holds the resolver, which keeps it alive after Register drops
            // its reference.
            appDomain.AssemblyResolve += OnAssemblyResolve;
        }

        internal static void Register()
        {
            if (registered == false)
            {
                registered = true;
                new EmbeddedAssemblyResolver();
            }

            return;
        }

        private Assembly OnAssemblyResolve(object source, ResolveEventArgs e)
        {
            // Keyed by short assembly name.
            if (loadedAssemblies == null)
            {
                loadedAssemblies = new Hashtable();
            }

            // Loads only on a cache miss; a hit goes straight to the lookup below.
            if (loadedAssemblies[GetShortName(e.Name.Trim())] == null)
            {
                try
                {
                    RSACryptoServiceProvider.UseMachineKeyStore = true;
                    MD5 md5 = new MD5CryptoServiceProvider();

                    // Hashes the UTF-16 bytes of the short name, so version or culture text in the
                    // request does not change the resource name.
                    byte[] nameBytes = Encoding.Unicode.GetBytes(GetShortName(e.Name.Trim()));
                    var nameHash = Convert.ToBase64String(md5.ComputeHash(nameBytes));
                    Stream manifestResourceStream = typeof(MetadataTokenResolver).Assembly.GetManifestResourceStream("aT0m067Nf" + nameHash);
                    if (manifestResourceStream != null)
                    {
                        BinaryReader binaryReader;
                        try
                        {
                            binaryReader = new BinaryReader(manifestResourceStream);
                            binaryReader.BaseStream.Position = 0L;
                            byte[] assemblyBytes = new byte[manifestResourceStream.Length];
                            binaryReader.Read(assemblyBytes, 0, assemblyBytes.Length);
                            binaryReader.Close();
                            Assembly assembly = Assembly.Load(assemblyBytes);
                            // Keyed by the loaded assembly's own short name; a duplicate key
                            // throws, and the catch discards the error.
                            loadedAssemblies.Add(GetShortName(assembly.FullName.Trim()), assembly);
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            string requestedName = "";
            string shortName = "";
            Assembly requestedAssembly = null;
            try
            {
                requestedName = e.Name.Trim();
                shortName = GetShortName(requestedName);
                if (loadedAssemblies[shortName] != null)
                {
                    requestedAssembly = (Assembly)loadedAssemblies[shortName];
                }
            }
            catch
            {
            }

            // Null when nothing was found or loading failed, which leaves the runtime to report
            // the missing assembly.
            return requestedAssembly;
        }

        private string GetShortName(string assemblyName)
        {
            string shortName = assemblyName.Trim();
            int commaIndex = shortName.IndexOf(',');
            if (commaIndex >= 0)
            {
                shortName = shortName.Substring(0, commaIndex);
            }

            return shortName;
        }
    }
}
