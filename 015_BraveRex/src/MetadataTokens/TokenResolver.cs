/*
 * Turns metadata tokens into runtime type and field handles, resolving them against one module of
 * the assembly that contains TokenResolver. The static constructor runs the startup hook and
 * stores that module's handle. The runtime runs it before the first access to any static member,
 * so the handle is in place before a resolve call.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;


#pragma warning disable 219
#pragma warning disable 169

namespace MetadataTokens
{

    internal partial class TokenResolver
    {
        /// <summary>
        /// The static constructor sets this once. A token resolves only within this module, and a
        /// token that is not valid there makes the resolve call throw.
        /// </summary>
        internal static ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(Int32 token) {

            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(Int32 token) {

            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TokenResolver()
            {
                { EnsureStarted(); }

                // This takes the first element of the array from Assembly.GetModules and keeps its
                // ModuleHandle. The helpers pass values as Object, so each step casts back to the
                // expected type.
                moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly))[0]);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TokenResolver() { { EnsureStarted(); }

                { InitializeInstance((object)this); } }
        internal static Boolean AlwaysTrue() {

                return true; }
        internal static Boolean AlwaysFalse() {

                return false; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureStarted() {
            ModuleStartup.StartupHook.Run(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e) {

            return Type.GetTypeFromHandle(e); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object GetModules(Object e) {

            return ((Assembly)e).GetModules(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(Object e) {

            return ((Module)e).ModuleHandle; }
    }

}
#pragma warning restore 219
#pragma warning restore 169
