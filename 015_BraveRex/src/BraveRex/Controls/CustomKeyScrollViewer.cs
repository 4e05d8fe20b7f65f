/*
 * Replaces the ScrollViewer mouse-wheel handling so that the wheel scrolls vertically when the
 * held modifiers exactly equal VerticalScrollModifier and horizontally when they equal
 * HorisontalScrollModifier, without calling the base handler. Both settings are dependency
 * properties whose coerce callbacks reject a value equal to the other property. OnMouseWheel reads
 * Keyboard.Modifiers, picks the direction from the sign of Delta, and marks the event handled only
 * when ScrollInfo exists and one modifier matched.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace BraveRex.Controls
{
	/// <summary>
	/// This control uses some modifier key for horisontal scroll with mouse wheel instead of default 'Shift' key.
	/// </summary>
	/// <remarks>
	/// Users can specify two new dependency properties: <see cref="VerticalScrollModifier"/> and <see cref="HorisontalScrollModifier"/>.
	/// </remarks>
	public class CustomKeyScrollViewer : ScrollViewer
	{
		#region Constants

		/// <summary>
		/// With these defaults an unmodified wheel scrolls vertically and Shift plus wheel scrolls
		/// horizontally.
		/// </summary>
		private const ModifierKeys DefaultVerticalScrollModifier = ModifierKeys.None;
		private const ModifierKeys DefaultHorisontalScrollModifier = ModifierKeys.Shift;

		#endregion

		#region Dependency Property Declaration

		public static readonly DependencyProperty VerticalScrollModifierProperty
			= DependencyProperty.Register("VerticalScrollModifier",
			                              typeof (ModifierKeys),
			                              typeof (CustomKeyScrollViewer),
			                              new FrameworkPropertyMetadata(DefaultVerticalScrollModifier,
			                                                            VerticalScrollModifierChanged,
			                                                            CoerceVerticalScrollModifier));

		public static readonly DependencyProperty HorisontalScrollModifierProperty
			= DependencyProperty.Register("HorisontalScrollModifier",
			                              typeof(ModifierKeys),
			                              typeof(CustomKeyScrollViewer),
			                              new FrameworkPropertyMetadata(DefaultHorisontalScrollModifier,
			                                                            HorisontalScrollModifierChanged,
			                                                            CoerceHorisontalScrollModifier));

		#endregion

		#region Dependency Property Implementation: VerticalScrollModifierProperty

		private static object CoerceVerticalScrollModifier(DependencyObject d, object baseValue)
		{
			// When d is not a CustomKeyScrollViewer the value passes through unchanged; otherwise
			// the virtual hook decides, so subclasses can change the rule.
			var viewer = d as CustomKeyScrollViewer;
			if(viewer == null || baseValue == null)
				return baseValue;
			return viewer.OnCoerceVerticalScrollModifier((ModifierKeys)baseValue);
		}

		private static void VerticalScrollModifierChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		protected virtual object OnCoerceVerticalScrollModifier(ModifierKeys value)
		{
			// Returning UnsetValue makes WPF drop the new value and keep the current one; for
			// example, setting Shift while HorisontalScrollModifier is Shift leaves
			// VerticalScrollModifier unchanged.
			return value == HorisontalScrollModifier ? DependencyProperty.UnsetValue : value;
		}

		#endregion

		[Bindable(true)]
		[Category("Behavior")]
		public ModifierKeys VerticalScrollModifier
		{
			get { return (ModifierKeys) GetValue(VerticalScrollModifierProperty); }
			set { SetValue(VerticalScrollModifierProperty, value); }
		}

		#region Dependency Property Implementation: HorisontalScrollModifierProperty

		private static object CoerceHorisontalScrollModifier(DependencyObject d, object baseValue)
		{
			var viewer = d as CustomKeyScrollViewer;
			if (viewer == null || baseValue == null)
				return baseValue;
			return viewer.OnCoerceHorisontalScrollModifier((ModifierKeys)baseValue);
		}

		private static void HorisontalScrollModifierChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		protected virtual object OnCoerceHorisontalScrollModifier(ModifierKeys value)
		{
			// Mirrors the vertical rule: with the defaults, setting None here is rejected because
			// None is already the vertical modifier.
			return value == VerticalScrollModifier ? DependencyProperty.UnsetValue : value;
		}

		#endregion

		[Bindable(true)]
		[Category("Behavior")]
		public ModifierKeys HorisontalScrollModifier
		{
			get { return (ModifierKeys)GetValue(HorisontalScrollModifierProperty); }
			set { SetValue(HorisontalScrollModifierProperty, value); }
		}

		#region Event Handlers

		/// <see cref="System.Windows.FrameworkElement.OnMouseWheel"/>
		protected override void OnMouseWheel(MouseWheelEventArgs e)
		{
			// Skips events another handler has already consumed.
			if(e.Handled)
				return;

			// Keyboard.Modifiers is a flag combination and the checks below test equality, so
			// Control plus Shift matches neither default and the event is left unhandled.
			ModifierKeys currentModifier = Keyboard.Modifiers;

			if(ScrollInfo != null)
			{
				// A Delta of zero takes this branch and counts as wheel up.
				if(e.Delta >= 0) //up
				{
					// Wheel + vertical modifier => move up
					// Wheel + horisontal modifier => move right
					if (currentModifier == VerticalScrollModifier )
					{
						ScrollInfo.MouseWheelUp();
					}
					else if (currentModifier == HorisontalScrollModifier)
					{
						ScrollInfo.MouseWheelRight();
					}
					else
						return;
				}
				else //down
				{
					// Wheel + vertical modifier => move down
					// Wheel + horisontal modifier => move left
					if(currentModifier == VerticalScrollModifier)
					{
						ScrollInfo.MouseWheelDown();
					}
					else if(currentModifier == HorisontalScrollModifier)
					{
						ScrollInfo.MouseWheelLeft();
					}
					else
						return;
				}
				// Reached only after one of the four scroll calls; unmatched modifiers return
				// earlier, so the event stays unhandled.
				e.Handled = true;
			}
		}

		#endregion
	}
}
