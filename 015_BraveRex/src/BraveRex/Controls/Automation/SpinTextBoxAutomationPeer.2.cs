/*
 * Exposes a spin control to UI Automation as a spinner with a range value. It answers RangeValue
 * pattern requests with itself and forwards the minimum, maximum, step sizes and current value to
 * the owning control. Writes through SetValue are checked against the enabled state and the bounds
 * before they are assigned.
 */
using System;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls.Primitives;

namespace BraveRex.Controls.Automation
{
    internal class SpinTextBoxAutomationPeer : RangeBaseAutomationPeer, IRangeValueProvider
    {
        public SpinTextBoxAutomationPeer(BraveRex.Controls.SpinTextBox e) : base((RangeBase)e)
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }

        protected override string GetClassNameCore()
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(562);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Spinner;
        }

        /// <summary>
        /// Returning this for RangeValue routes clients to the explicit IRangeValueProvider members
        /// below; every other pattern falls back to the base peer.
        /// </summary>
        public override object GetPattern(PatternInterface e)
        {
            if (e == PatternInterface.RangeValue)
            {
                return this;
            }
            return base.GetPattern(e);
        }

        /// <summary>
        /// Both values are passed so that clients listening for RangeValue Value changes receive
        /// the previous value and the current one.
        /// </summary>
        internal void RaiseValuePropertyChangedEvent(double oldValue, double newValue)
        {
            base.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.ValueProperty, oldValue, newValue);
        }

        /// <summary>
        /// Read-only status depends only on the enabled state, which matches the
        /// ElementNotEnabledException check in SetValue.
        /// </summary>
        bool IRangeValueProvider.IsReadOnly
        {
            get
            {
                return !base.IsEnabled();
            }
        }

        double IRangeValueProvider.LargeChange
        {
            get
            {
                // LargeChange is read from the SpinTextBox member itself, while the other members
                // go through the RangeBase cast.
                return this.OwningSpinTextBox.LargeChange;
            }
        }

        double IRangeValueProvider.Maximum
        {
            get
            {
                return ((RangeBase)this.OwningSpinTextBox).Maximum;
            }
        }

        double IRangeValueProvider.Minimum
        {
            get
            {
                return ((RangeBase)this.OwningSpinTextBox).Minimum;
            }
        }

        /// <summary>
        /// The bounds are inclusive. With Minimum 0 and Maximum 10, a value of 10 is assigned,
        /// while 10.5 throws ArgumentOutOfRangeException and leaves Value unchanged.
        /// </summary>
        void IRangeValueProvider.SetValue(double e)
        {
            if (!this.IsEnabled())
            {
                throw new ElementNotEnabledException();
            }
            double value = e;
            if (value < ((RangeBase)this.OwningSpinTextBox).Minimum)
            {
                throw new ArgumentOutOfRangeException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(588));
            }
            if (value > ((RangeBase)this.OwningSpinTextBox).Maximum)
            {
                throw new ArgumentOutOfRangeException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(588));
            }
            ((RangeBase)this.OwningSpinTextBox).Value = value;
        }

        double IRangeValueProvider.SmallChange
        {
            get
            {
                return ((RangeBase)this.OwningSpinTextBox).SmallChange;
            }
        }

        double IRangeValueProvider.Value
        {
            get
            {
                return ((RangeBase)this.OwningSpinTextBox).Value;
            }
        }

        /// <summary>
        /// Casts the peer's Owner, which is the element passed to the constructor.
        /// </summary>
        private BraveRex.Controls.SpinTextBox OwningSpinTextBox
        {
            get
            {
                return (BraveRex.Controls.SpinTextBox)((UIElementAutomationPeer)this).Owner;
            }
        }
    }
}
