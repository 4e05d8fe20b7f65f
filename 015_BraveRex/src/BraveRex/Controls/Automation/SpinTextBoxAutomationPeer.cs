/*
 * Exposes a SpinTextBox to UI Automation as a spinner that supports the RangeValue pattern.
 * Automation clients read the value, limits and step sizes straight from the owning control.
 * Writes go through SetValue, which checks the enabled state and the range before it assigns the
 * control's Value. The control can call RaiseValuePropertyChangedEvent to tell listening clients
 * that its value changed.
 */
namespace BraveRex.Controls.Automation
{
    using BraveRex.Controls;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;

    /// <summary>
    /// The peer builds on RangeBaseAutomationPeer but reads every range property from the
    /// SpinTextBox it wraps.
    /// </summary>
    internal class SpinTextBoxAutomationPeer : RangeBaseAutomationPeer, IRangeValueProvider
    {
        internal SpinTextBoxAutomationPeer(SpinTextBox owner)
            : base(owner)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetClassNameCore()
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(562);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Spinner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object GetPattern(PatternInterface patternInterface)
        {
            // Returning this makes the peer itself the RangeValue provider, so clients reach the
            // explicit interface members below. Any other pattern request falls through to the
            // base peer.
            if (patternInterface == PatternInterface.RangeValue)
            {
                return this;
            }
            else
            {
                return base.GetPattern(patternInterface);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseValuePropertyChangedEvent(double oldValue, double newValue)
        {
            // Clients receive both values, for example old 3 and new 4, under the standard
            // RangeValue Value property identifier.
            this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.ValueProperty, oldValue, newValue);
        }

        bool IRangeValueProvider.IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read-only status follows only the enabled state, the same condition SetValue
                // checks first.
                return !this.IsEnabled();
            }
        }

        double IRangeValueProvider.LargeChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return OwningSpinTextBox.LargeChange;
            }
        }

        double IRangeValueProvider.Maximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return OwningSpinTextBox.Maximum;
            }
        }

        double IRangeValueProvider.Minimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return OwningSpinTextBox.Minimum;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IRangeValueProvider.SetValue(double value)
        {
            // This check runs before the range check, so a disabled control throws
            // ElementNotEnabledException even for an out-of-range value.
            if (!this.IsEnabled())
            {
                throw new ElementNotEnabledException();
            }

            // Both bounds are inclusive: with Minimum 0 and Maximum 10, a value of 10 is accepted
            // and 10.5 throws.
            if (value < OwningSpinTextBox.Minimum || value > OwningSpinTextBox.Maximum)
            {
                throw new ArgumentOutOfRangeException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(588));
            }

            OwningSpinTextBox.Value = value;
        }

        double IRangeValueProvider.SmallChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return OwningSpinTextBox.SmallChange;
            }
        }

        double IRangeValueProvider.Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return OwningSpinTextBox.Value;
            }
        }

        private SpinTextBox OwningSpinTextBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The cast holds because the only constructor takes a SpinTextBox as the owner.
                return (SpinTextBox) this.Owner;
            }
        }
    }
}
