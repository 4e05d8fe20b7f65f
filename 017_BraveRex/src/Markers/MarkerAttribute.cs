/*
 * Defines an attribute that can be placed, repeatedly and without being inherited, on nearly any
 * code element, and that carries three boolean flags. Construction first goes through
 * Initializer.Initialize, then sets all three flags to true, so every new instance reads true for
 * each flag until a setter changes it. The getters and setters are plain method pairs over the
 * private fields rather than C# properties.
 */
namespace Markers
{
    using Bootstrap;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(true), AttributeUsage(AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Parameter | System.AttributeTargets.Delegate | System.AttributeTargets.Assembly, AllowMultiple=true, Inherited=false)]
    internal sealed partial class MarkerAttribute : Attribute
    {
        /// <summary>
        /// The false default of these fields is never seen by callers, because the constructor
        /// overwrites each one with true.
        /// </summary>
        private bool firstFlag;
        private bool secondFlag;
        private bool thirdFlag;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public bool GetFirstFlag()
        {
            return firstFlag;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetFirstFlag(bool value)
        {
            firstFlag = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public bool GetSecondFlag()
        {
            return secondFlag;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetSecondFlag(bool value)
        {
            secondFlag = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public bool GetThirdFlag()
        {
            return thirdFlag;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public void SetThirdFlag(bool value)
        {
            thirdFlag = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarkerAttribute()
        {
            // Initialization runs before any flag is assigned, so no flag is set until Initialize
            // has returned.
            EnsureInitialized();
            firstFlag = true;
            secondFlag = true;
            thirdFlag = true;
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        /// <summary>
        /// These predicates return fixed values, so any branch that tests them always takes the
        /// same path.
        /// </summary>
        internal static bool AlwaysTrue() => true;

        internal static bool AlwaysFalse() => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            Initializer.Initialize();
        }
    }
}
