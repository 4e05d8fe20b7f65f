// The obfuscation runtime's registration hook that the constructors in Obfuscation_TEMPORARY.cs
// call; like the other hooks there it does nothing in this build.
using System.Runtime.CompilerServices;

namespace ObfuscationRuntime
{
    partial class RuntimeHooks
    {
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void Register(object instance) {;}
    }
}

namespace ObfuscationModule
{
    partial class ModuleResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void Register(object instance) {;}
    }
}
