/*
 * Exposes a SpinTextBox to UI Automation as a Spinner whose value lies in a range. The peer
 * answers RangeValue pattern requests with itself and reads the range, step sizes and value
 * straight from the owning control. It lets clients set the value within bounds, and the owner
 * calls RaiseValuePropertyChangedEvent to announce changes. The static helpers take Object
 * arguments and cast them, so an argument of the wrong type throws InvalidCastException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Runtime.CompilerServices;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace BraveRex.Controls.Internal {
    class SpinTextBoxAutomationPeer : RangeBaseAutomationPeer, IRangeValueProvider {

        public SpinTextBoxAutomationPeer(SpinTextBox owner) : base(owner) { }

        protected override String GetClassNameCore() {
 return "SpinTextBox"; }

        protected override AutomationControlType GetAutomationControlTypeCore() {
 return AutomationControlType.Spinner; }

        /// <summary>
        /// The peer answers only RangeValue itself; every other pattern request goes to the base
        /// class.
        /// </summary>
        public override Object GetPattern(PatternInterface patternInterface) {

            if (patternInterface == PatternInterface.RangeValue) {

                return this; }
            return base.GetPattern(patternInterface); }

        /// <summary>
        /// Both the old and the new value are passed, so clients that listen for ValueProperty
        /// changes receive the pair.
        /// </summary>
        internal void RaiseValuePropertyChangedEvent(Double oldValue, Double newValue) {

            RaisePropertyChangedEvent(RangeValuePatternIdentifiers.ValueProperty, oldValue, newValue); }

        /// <summary>
        /// A disabled control is reported as read-only, which matches the SetValue check that
        /// refuses changes while the control is disabled.
        /// </summary>
        Boolean IRangeValueProvider.IsReadOnly => !IsEnabled(); 

        Double IRangeValueProvider.LargeChange => (Double)Owner.LargeChange; 

        Double IRangeValueProvider.Maximum => (Double)Owner.Maximum; 
        Double IRangeValueProvider.Minimum => (Double)Owner.Minimum;

        /// <summary>
        /// The checks run in order: a disabled control throws ElementNotEnabledException before the
        /// range is examined. The bounds are inclusive: with Minimum 0 and Maximum 10, a value of
        /// 10 is stored, while 10.5 throws ArgumentOutOfRangeException and the control keeps its
        /// old value.
        /// </summary>
        void IRangeValueProvider.SetValue(Double value) {
            if (!IsEnabled())
                throw new ElementNotEnabledException();
            Double doubleValue = (Double)value;
            if (doubleValue < Owner.Minimum)
                throw new ArgumentOutOfRangeException("value");
            if (doubleValue > Owner.Maximum)
                throw new ArgumentOutOfRangeException("value");
            Owner.Value = doubleValue; }

        Double IRangeValueProvider.SmallChange => (Double)Owner.SmallChange; 

        Double IRangeValueProvider.Value => (Double)Owner.Value; 

        /// <summary>
        /// This casts the base Owner, which is the SpinTextBox given to the constructor.
        /// </summary>
        private SpinTextBox Owner => (SpinTextBox)base.Owner;
        internal static Boolean AlwaysTrue() {
 return true; } 
		internal static Boolean AlwaysFalse() {
 return false; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetPatternOf(Object e, PatternInterface @as) {

			return ((RangeBaseAutomationPeer)e).GetPattern(@as); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaisePropertyChanged(Object e, Object @as, Object by, Object @do) {

			((AutomationPeer)e).RaisePropertyChangedEvent((AutomationProperty)@as, by, @do); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean IsPeerEnabled(Object e) {
			
			return ((AutomationPeer)e).IsEnabled(); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetLargeChange(Object e) {

			return ((RangeBase)e).LargeChange; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetMinimum(Object e) {

			return ((RangeBase)e).Minimum; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetMaximum(Object e) {
			
			return ((RangeBase)e).Maximum; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRangeValue(Object e, Double @as) {

			((RangeBase)e).Value = @as; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetSmallChange(Object e) {

			return ((RangeBase)e).SmallChange; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetOwner(Object e) {

			return ((UIElementAutomationPeer)e).Owner; }
    }

}
