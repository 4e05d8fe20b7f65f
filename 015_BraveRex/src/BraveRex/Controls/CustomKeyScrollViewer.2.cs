/*
 * Extends the WPF ScrollViewer so the mouse wheel scrolls vertically or horizontally depending on
 * which modifier keys are held. Two dependency properties hold the modifier combination for each
 * axis, defaulting to no modifier for vertical and Shift for horizontal. Coercion callbacks route
 * through virtual instance methods that reject a value equal to the other axis's modifier, keeping
 * the two combinations distinct. OnMouseWheel compares the current keyboard modifiers exactly
 * against both properties, drives the matching ScrollInfo wheel methods, and marks the event
 * handled only when one of them matched.
 */
namespace BraveRex.Controls
{
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Controls;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

    public class CustomKeyScrollViewer : ScrollViewer
    {
        #region Fields (4) 

        private const ModifierKeys DefaultHorisontalScrollModifier = ModifierKeys.Shift;
        private const ModifierKeys DefaultVerticalScrollModifier = ModifierKeys.None;
		
		public static readonly DependencyProperty VerticalScrollModifierProperty;
		public static readonly DependencyProperty HorisontalScrollModifierProperty;

        #endregion Fields 

        #region Constructors (1) 

		/// <summary>
		/// Registers both dependency properties once per type; the metadata defaults (None for
		/// vertical, Shift for horizontal) already differ, which fits the distinctness rule the
		/// coercion enforces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        static CustomKeyScrollViewer()
        {
			VerticalScrollModifierProperty = DependencyProperty.Register(
				@"VerticalScrollModifier",
				typeof(ModifierKeys),
				typeof(CustomKeyScrollViewer),
				new FrameworkPropertyMetadata(
						ModifierKeys.None,
						new PropertyChangedCallback(OnVerticalScrollModifierChanged),
						new CoerceValueCallback(CoerceVerticalScrollModifierValue))
				);
			HorisontalScrollModifierProperty = DependencyProperty.Register(
				@"HorisontalScrollModifier", 
				typeof(ModifierKeys), 
				typeof(CustomKeyScrollViewer), 
				new FrameworkPropertyMetadata(
						ModifierKeys.Shift,
						new PropertyChangedCallback(OnHorisontalScrollModifierChanged),
						new CoerceValueCallback(CoerceHorisontalScrollModifierValue))
				);
		}

        #endregion Constructors 

        #region Properties (2) 

        [Category("Behavior")]
        [Bindable(true)]
        public ModifierKeys HorisontalScrollModifier
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ModifierKeys)GetValue(HorisontalScrollModifierProperty); }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(HorisontalScrollModifierProperty, value); }
        }

        [Category("Behavior")]
        [Bindable(true)]
        public ModifierKeys VerticalScrollModifier
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ModifierKeys)GetValue(VerticalScrollModifierProperty); }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(VerticalScrollModifierProperty, value); }
        }

        #endregion Properties 

        #region Methods (3) 

        // Protected Methods (2) 

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual object OnCoerceHorisontalScrollModifier(ModifierKeys value)
        {
            // Returning UnsetValue makes WPF reject the new value and keep the previous one; e.g.
            // with vertical at None, setting horizontal to None leaves it at Shift.
            if (value != VerticalScrollModifier)
                return value;

            return DependencyProperty.UnsetValue;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual object OnCoerceVerticalScrollModifier(ModifierKeys value)
        {
            // Mirror rule: with horizontal at Shift, setting vertical to Shift is rejected and
            // vertical keeps its prior value.
            if (value != HorisontalScrollModifier)
                return value;

            return DependencyProperty.UnsetValue;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // A handler earlier on the route already consumed the wheel, so this viewer does not
            // scroll as well.
            if (e.Handled)
                return;

            // With no scroll info there is nothing to scroll, and the event is left unhandled for
            // other handlers.
            if (ScrollInfo == null)
                return;

            ModifierKeys modifiers = Keyboard.Modifiers;

            // The comparison is exact, so Ctrl+Shift matches neither the default None nor Shift
            // and the event continues unhandled; the vertical check is tried first.
            if (modifiers == VerticalScrollModifier)
            {
                // A negative delta scrolls down; zero falls into the up branch.
                if (e.Delta < 0)
                    ScrollInfo.MouseWheelDown();
                else
                    ScrollInfo.MouseWheelUp();

            }
            else
			if (modifiers == HorisontalScrollModifier)
			{
				if (e.Delta < 0)
					ScrollInfo.MouseWheelLeft();
				else
					ScrollInfo.MouseWheelRight();
			}
			else return;

            // Set only after a scroll, which stops the routed event from reaching enclosing scroll
            // viewers; the base ScrollViewer wheel handling is never invoked here.
            e.Handled = true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private static object CoerceHorisontalScrollModifierValue(
			DependencyObject d, 
			object baseValue)
		{
			// Forwards coercion to the instance's virtual hook so subclasses can change the rule;
			// a non-viewer object or a null value passes through unchanged.
			CustomKeyScrollViewer viewer = d as CustomKeyScrollViewer;

            if (viewer == null)
                return baseValue;

			if (baseValue == null)
                return baseValue;

			return viewer.OnCoerceHorisontalScrollModifier((ModifierKeys)baseValue);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private static object CoerceVerticalScrollModifierValue(
			DependencyObject d, 
			object baseValue)
		{
			CustomKeyScrollViewer viewer = d as CustomKeyScrollViewer;

			if (viewer == null)
				return baseValue;

			if (baseValue == null)
                return baseValue;

			return viewer.OnCoerceVerticalScrollModifier((ModifierKeys)baseValue);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnHorisontalScrollModifierChanged(
			DependencyObject d, 
			DependencyPropertyChangedEventArgs args)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnVerticalScrollModifierChanged(
			DependencyObject d, 
			DependencyPropertyChangedEventArgs args)
        {
        }

        #endregion Methods 
    }
}
