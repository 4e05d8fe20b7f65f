/*
 * Defines an attribute that can be applied more than once to assemblies, types, members,
 * parameters and delegates, and that is not inherited by derived types. It carries three flags,
 * stripAfterUse, exclude and applyToMembers, which are read and written only through Get/Set
 * method pairs. The constructor first runs the shared startup hook, then sets all three flags to
 * true, and only then passes the instance to InitializeInstance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 219
#pragma warning disable 169

namespace Annotations
{
	[ComVisible(true), AttributeUsage(AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true, Inherited = false)]
	internal sealed partial class ProcessingAttribute : Attribute
	{
		/// <summary>
		/// Each flag starts true in every instance because the only constructor sets it, and a Set
		/// call can change it afterwards.
		/// </summary>
		private bool stripAfterUse;
		private bool exclude;
		private bool applyToMembers;

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public Boolean GetStripAfterUse() {

			return stripAfterUse; }
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public void SetStripAfterUse(Boolean e) {

			stripAfterUse = e; }
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public Boolean GetExclude() {

			return exclude; }
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public void SetExclude(Boolean e) {

			exclude = e; }
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public Boolean GetApplyToMembers() {

			return applyToMembers; }
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public void SetApplyToMembers(Boolean e) {

			applyToMembers = e; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessingAttribute() {
			EnsureStarted();
			stripAfterUse = true;
			exclude = true;
			applyToMembers = true;
			InitializeInstance(this); }
        /// <summary>
        /// These return constants for callers that need a fixed true or false.
        /// </summary>
        internal static Boolean AlwaysTrue() {

			return true; }
		internal static Boolean AlwaysFalse() {

			return false; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureStarted() {
			ModuleStartup.StartupHook.Run(); }
	}

}
#pragma warning restore 219
#pragma warning restore 169
