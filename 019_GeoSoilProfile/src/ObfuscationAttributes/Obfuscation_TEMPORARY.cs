/*
 * Support types that hold bookkeeping rather than program logic. There is a multi-target attribute
 * holding three boolean flags, a hook class whose Initialize and Trace do nothing, and a resolver
 * that caches its assembly's first module handle and turns integer metadata tokens into runtime
 * type and field handles. Members marked NoInlining stay real calls that the JIT will not fold
 * into their callers.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ObfuscationAttributes
{
    //--------------------------------------------------------------------------------------------------------------------------
    // ATTRIBUTE: Generic attribute.
    //--------------------------------------------------------------------------------------------------------------------------
    [ComVisible(true)]
    [AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Parameter | System.AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    internal sealed class ObfuscationOptionAttribute : System.Attribute
    {
        /// <summary>
        /// The three private flags have no meaning in this class and are reached only through the
        /// paired Get and Set methods below.
        /// </summary>
        private bool flag1;
        private bool flag2;
        private bool flag3;

        [MethodImpl(MethodImplOptions.NoInlining)] public bool GetFlag1 () { return flag1; }
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetFlag1(bool value) { flag1 = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public bool GetFlag2() { return flag2; }
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetFlag2(bool value) { flag2 = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public bool GetFlag3() { return flag3; }
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetFlag3(bool value) { flag3 = value; }

        static internal bool AlwaysTrue() {return true;}
        static internal bool AlwaysFalse() {return false;}
        /// <summary>
        /// Forwards to the hook Initialize, whose body is empty, so the call has no visible effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void EnsureInitialized() {ObfuscationRuntime.RuntimeHooks.Initialize();}
    }
}

namespace ObfuscationRuntime
{
    partial class RuntimeHooks
    {
        static bool initialized;
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void Initialize() {;}

        [MethodImpl(MethodImplOptions.NoInlining)] internal static void Trace(string message) {;}

        [MethodImpl(MethodImplOptions.NoInlining)] public RuntimeHooks() {Register(this);}

        [MethodImpl(MethodImplOptions.NoInlining)] static RuntimeHooks() {;}
    }
}

namespace ObfuscationModule
{
    partial class ModuleResolver
    {
        /// <summary>
        /// Set once by the static constructor; the token lookups below resolve against this module.
        /// </summary>
        internal static ModuleHandle moduleHandle;
        /// <summary>
        /// Converts a metadata token into a type handle within the cached module; a token that
        /// names no type there makes the runtime throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static RuntimeTypeHandle ResolveTypeHandle(int token) {return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);}
        [MethodImpl(MethodImplOptions.NoInlining)] internal static RuntimeFieldHandle ResolveFieldHandle(int token) {return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);}
        /// <summary>
        /// Runs the hook initializer first, then hands the new instance to Register.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public ModuleResolver() {EnsureInitialized();Register(this);}

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleResolver()
        {
            ObfuscationRuntime.RuntimeHooks.Initialize();
            // Index 0 picks the first entry from GetModules, so the lookups only see types and
            // fields of that module. The object casts are needed because GetAssemblyModules
            // returns object.
            moduleHandle = ((Module)((object[])GetAssemblyModules(GetTypeFromHandle(typeof(ModuleResolver).TypeHandle).Assembly))[0]).ModuleHandle;
        }

        static internal bool AlwaysTrue() {return true;}
        static internal bool AlwaysFalse() {return false;}
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void EnsureInitialized() {ObfuscationRuntime.RuntimeHooks.Initialize();}
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) {return Type.GetTypeFromHandle(handle);}
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAssemblyModules(object assembly) {return ((Assembly)assembly).GetModules();}
    }
}
