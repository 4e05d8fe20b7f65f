/*
 * Provides Run, the hook that ProcessingAttribute and TokenResolver call through EnsureStarted
 * before their own work, and Report, which takes a message. Both bodies are empty, as is the
 * static constructor, so each call returns at once without side effects.
 */
using System;
using System.Runtime.CompilerServices;

#pragma warning disable 649
#pragma warning disable 169

namespace ModuleStartup
{

    internal partial class StartupHook {

        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Run()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Report(String message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupHook()
        {
            InitializeInstance(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupHook()
            {
            }
            }
}

#pragma warning restore 649
#pragma warning restore 169
