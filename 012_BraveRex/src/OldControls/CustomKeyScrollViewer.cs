/*
 * A ScrollViewer whose mouse wheel scrolls vertically or horizontally depending on which modifier
 * keys are held. Two dependency properties hold the modifier combination for each direction. Their
 * coercion callbacks reject a new value equal to the other direction's current one. OnMouseWheel
 * reads the keyboard modifiers, compares them with both properties and calls the matching
 * IScrollInfo wheel method, leaving the event unhandled when neither matches.
 */
namespace BraveRex.OldControls {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class CustomKeyScrollViewer : ScrollViewer {
        private const ModifierKeys DefaultVerticalScrollModifier = ModifierKeys.None;
        private const ModifierKeys DefaultHorisontalScrollModifier = ModifierKeys.Shift;

        /* Dependency Properties */

        public static readonly DependencyProperty VerticalScrollModifierProperty = DependencyProperty.Register("VerticalScrollModifier",
          typeof(ModifierKeys), typeof(CustomKeyScrollViewer),
            new FrameworkPropertyMetadata(ModifierKeys.None,
              new PropertyChangedCallback(OnVerticalScrollModifierChanged),
                new CoerceValueCallback(CoerceVerticalScrollModifier)));

        public static readonly DependencyProperty HorisontalScrollModifierProperty = DependencyProperty.Register("HorisontalScrollModifier",
          typeof(ModifierKeys), typeof(CustomKeyScrollViewer),
            new FrameworkPropertyMetadata(ModifierKeys.Shift,
              new PropertyChangedCallback(OnHorisontalScrollModifierChanged),
                new CoerceValueCallback(CoerceHorisontalScrollModifier)));

        /// <summary>
        /// Routes coercion to the overridable instance method; for any object that is not this
        /// control the value passes through unchanged.
        /// </summary>
        private static object CoerceVerticalScrollModifier(DependencyObject d, object baseValue) {
            var viewer = d as CustomKeyScrollViewer;
            if (viewer != null)
                return viewer.OnCoerceVerticalScrollModifier((ModifierKeys) baseValue);
            return baseValue;
        }

        private static void OnVerticalScrollModifierChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        }

        protected virtual object OnCoerceVerticalScrollModifier(ModifierKeys value) {
            // Returning UnsetValue makes WPF reject the new value and keep the previous effective
            // one; for example, with Horisontal at Shift, setting Vertical to Shift leaves
            // Vertical at None.
            var sameAsOther = value == HorisontalScrollModifier;
            if (sameAsOther)
                return DependencyProperty.UnsetValue;
            return value;
        }

        public ModifierKeys VerticalScrollModifier {
            get {
                return (ModifierKeys) GetValue(VerticalScrollModifierProperty);
            }
            set {
                SetValue(VerticalScrollModifierProperty, value);
            }
        }

        private static object CoerceHorisontalScrollModifier(DependencyObject d, object baseValue) {
            var viewer = d as CustomKeyScrollViewer;
            if (viewer != null)
                return viewer.OnCoerceHorisontalScrollModifier((ModifierKeys) baseValue);
            return baseValue;
        }

        private static void OnHorisontalScrollModifierChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        }

        protected virtual object OnCoerceHorisontalScrollModifier(ModifierKeys value) {
            // Mirrors the vertical check; only the incoming value is tested, and the other
            // property is not coerced again here.
            var sameAsOther = value == VerticalScrollModifier;
            if (sameAsOther)
                return DependencyProperty.UnsetValue;
            return value;
        }

        public ModifierKeys HorisontalScrollModifier {
            get {
                return (ModifierKeys) GetValue(HorisontalScrollModifierProperty);
            }
            set {
                SetValue(HorisontalScrollModifierProperty, value);
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e) {
            // An event already handled elsewhere, or a viewer with no scrolling content, is left
            // alone.
            if (e.Handled)
                return;
            if (ScrollInfo == null)
                return;
            // Matching is exact equality on the whole flag set, so with the defaults Ctrl+Shift
            // matches neither direction and nothing scrolls.
            var modifiers = Keyboard.Modifiers;
            // A zero delta counts as upward.
            var up = e.Delta >= 0;
            // In the horizontal mode, wheel up scrolls right and wheel down scrolls left.
            if (up) {
                if (modifiers == VerticalScrollModifier)
                    ScrollInfo.MouseWheelUp();
                else if (modifiers == HorisontalScrollModifier)
                    ScrollInfo.MouseWheelRight();
                else
                    return;
            }
            else {
                if (modifiers == VerticalScrollModifier)
                    ScrollInfo.MouseWheelDown();
                else if (modifiers == HorisontalScrollModifier)
                    ScrollInfo.MouseWheelLeft();
                else
                    return;
            }
            // Set only after a scroll call, so unmatched combinations keep bubbling to parent
            // elements; base.OnMouseWheel is never called, so the default wheel scrolling never
            // runs.
            e.Handled = true;
        }
    }
}
