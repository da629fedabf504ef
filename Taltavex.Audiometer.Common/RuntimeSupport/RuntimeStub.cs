/*
 * RuntimeStub.Initialize returns at once. MetadataTokenResolver turns metadata tokens into runtime
 * type and field handles, resolving them against the first module of its own assembly.
 */
using System;
using MetadataSupport;
namespace RuntimeSupport
{
    internal class RuntimeStub
    {
        private static bool initialized;

        internal static void Initialize()
        {
            return;
        }
    }
}
namespace MetadataSupport
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Captured once when the class is initialized; tokens passed in must come from this
        /// module.
        /// </summary>
        internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }
}
