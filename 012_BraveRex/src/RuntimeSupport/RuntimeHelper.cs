/*
 * Turns metadata tokens of the assembly that holds RuntimeHelper into runtime type and field
 * handles. The static constructor first calls Initializer.Initialize. It then resolves the first
 * module of this assembly and stores that module's handle in CurrentModule. GetTypeHandle and
 * GetFieldHandle both read CurrentModule, so the first use of the class fills it before either
 * lookup runs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Startup;

namespace RuntimeSupport
{
    internal partial class RuntimeHelper
    {
        /// <summary>
        /// Shared module handle that every token lookup resolves against.
        /// </summary>
        internal static ModuleHandle CurrentModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(Int32 token)
        {
            // The token's top byte names its metadata table, for example 0x02000001 for the first
            // TypeDef row.
            return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(Int32 token)
        {
            return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeHelper() { EnsureInitialized(); EnsureInitialized(this); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeHelper() { EnsureInitialized(); CurrentModule = GetModuleHandle(((Module[])GetModules(TypeFromHandle(typeof(RuntimeHelper).TypeHandle).Assembly))[0]); }

        internal static Boolean AlwaysTrue()
        {
            return 3 > 0;
        }

        internal static Boolean AlwaysFalse()
        {
            return 1 < 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static void EnsureInitialized() { Initializer.Initialize(); }
        /// <summary>
        /// Each helper wraps one framework call and casts its object argument, so the static
        /// constructor chains them: type handle to Type, Type's assembly to module array, first
        /// module to ModuleHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Type TypeFromHandle(RuntimeTypeHandle b) { return Type.GetTypeFromHandle(b); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Object GetModules(Object b) { return ((Assembly)b).GetModules(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static ModuleHandle GetModuleHandle(Object b) { return ((Module)b).ModuleHandle; }
    }
}
