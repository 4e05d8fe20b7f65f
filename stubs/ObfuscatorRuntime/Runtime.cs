// Stand-in for the obfuscator's runtime (start-up hook, metadata-token resolver, string guard),
// under the names its callers use. It decodes nothing: the guard's string helper hands its text
// back unchanged, so a check that depends on a hidden value does not pass.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Core.Bootstrap
{
    public static class StartupHost
    {
        public static void Initialize()
        {
        }
    }
}

namespace Core.Metadata
{
    public static class MetadataResolver
    {
        // A type token of the calling assembly.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return Assembly.GetCallingAssembly().ManifestModule.ResolveType(token).TypeHandle;
        }
    }
}

namespace Localization
{
    public static class GuardHelper
    {
        public static string INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO(string text, string key)
        {
            return text;
        }

        // Stops the calling thread for good.
        public static void ce4DmfsmSrOT856tDgfrkMb()
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
