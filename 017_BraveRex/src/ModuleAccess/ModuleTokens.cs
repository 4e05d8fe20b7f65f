/*
 * Resolves metadata tokens to runtime type and field handles within the module of the assembly
 * that contains ModuleTokens. The static constructor calls Initializer.Initialize and then stores
 * that module's handle in moduleHandle, which both lookup methods read. The first access to the
 * class therefore fixes the module used for all later lookups.
 */
namespace ModuleAccess
{
    using Bootstrap;
    using System;
    using System.Runtime.CompilerServices;
    using System.Reflection;

    internal partial class ModuleTokens
    {
        internal static System.ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleTokens()
        {
            EnsureInitialized();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleTokens()
        {
            Initializer.Initialize();
            // GetModules returns the module array typed as object, so it is cast back to object[].
            // Index 0 is the assembly's first module, which is the only module in a single-module
            // assembly.
            moduleHandle = GetModuleHandle(((object[])GetModules(TypeFromHandle(typeof(ModuleTokens).TypeHandle).Assembly))[0]);
        }

        internal static bool AlwaysTrue() => true;

        internal static bool AlwaysFalse() => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            Initializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle(RuntimeTypeHandle value)
        {
            return Type.GetTypeFromHandle(value);
        }

        /// <summary>
        /// The parameter and the return value are typed as object, so callers must pass an Assembly
        /// and cast the result back to an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object value)
        {
            return ((Assembly) value).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle GetModuleHandle(object value)
        {
            return ((Module) value).ModuleHandle;
        }
    }
}
