/*
 * A numeric spin box: a RangeBase whose template supplies a text box and up and down repeat
 * buttons, with Value kept rounded to DecimalPlaces and clamped between Minimum and Maximum by
 * coerce callbacks. Steps arrive by two routes that meet in the OnIncrease and OnDecrease methods:
 * the buttons and class input bindings raise the static routed commands, and a class KeyDown
 * handler maps arrow and page keys directly. Each step snaps Value to a grid sized by SmallChange
 * or LargeChange, scaled by the held modifier keys. Typed text flows the other way, through an
 * explicit two-way binding that OnTextBoxChanged pushes by hand, and losing focus re-reads Value
 * into the text. Nothing is wired until OnApplyTemplate runs, so focus forwarding and SelectAll do
 * nothing before then.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using BraveRex.Controls.Input;

namespace BraveRex.Controls
{
	[TemplatePart(Name = NTextBoxPart, Type = typeof(TextBox))]
	[TemplatePart(Name = NButtonUpPart, Type = typeof(RepeatButton))]
	[TemplatePart(Name = NButtonDownPart, Type = typeof(RepeatButton))]
	[DefaultProperty("Value")]
	[DefaultEvent("ValueChanged")]
	public class SpinTextBox : RangeBase
	{
		/// <summary>
		/// Template part names. A template must give its text box and buttons these names, or
		/// OnApplyTemplate leaves the matching field null and that part is not wired.
		/// </summary>
		private const string NButtonUpPart = "PART_ButtonUp";
		private const string NButtonDownPart = "PART_ButtonDown";
		private const string NTextBoxPart = "PART_TextBox";
		/// <summary>
		/// Names passed to the RoutedCommand constructors in RegisterCommands.
		/// </summary>
		private const string NIncreaseCommand = "IncreaseCommand";
		private const string NDecreaseCommand = "DecreaseCommand";
		/// <summary>
		/// Minimum defaults to 0 and Maximum to double.MaxValue, which leaves the range open
		/// upward.
		/// </summary>
		private const double DefaultMinimum = DefaultValue;
		private const double DefaultValue = 0;
		private const double DefaultMaximum = double.MaxValue;
		private const double DefaultSmallChange = 1;
		/// <summary>
		/// LargeChange is used only by PageUp and PageDown in OnKeyDown.
		/// </summary>
		private const double DefaultLargeChange = 100;
		private const int DefaultDecimalPlaces = 0;
		/// <summary>
		/// Template parts stay null until OnApplyTemplate finds them.
		/// </summary>
		private TextBox _TextBoxPart;
		private RepeatButton _ButtonUpPart;
		private RepeatButton _ButtonDownPart;
		/// <summary>
		/// Text last handled by OnTextBoxChanged. A TextChanged whose text still matches it is
		/// skipped.
		/// </summary>
		private string _Value;
		/// <summary>
		/// True while OnTextBoxChanged writes Value or refreshes the text, so TextChanged events
		/// raised by those writes return early.
		/// </summary>
		private bool _IgnoreUpdate;

		public bool IsReadOnly
		{
			get { return (bool) GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// AddOwner makes this control share the TextBoxBase IsReadOnly identifier and default
		/// instead of registering a new property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty =
			TextBoxBase.IsReadOnlyProperty.AddOwner(typeof (SpinTextBox));

		[SuppressMessage(
			"Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity",
			Justification = "Those calls are simple and used to do all sort of property overriding.")]
		static SpinTextBox()
		{
			DefaultStyleKeyProperty
				.OverrideMetadata(typeof (SpinTextBox), new FrameworkPropertyMetadata(typeof (SpinTextBox)));
			// Value is rounded and clamped on every set; see CoerceValue.
			ValueProperty
				.OverrideMetadata(
					typeof (SpinTextBox),
					new FrameworkPropertyMetadata { AffectsRender = true, CoerceValueCallback = CoerceValue });
			MinimumProperty
				.OverrideMetadata(
					typeof (SpinTextBox),
					new FrameworkPropertyMetadata(DefaultMinimum) { CoerceValueCallback = CoerceMinimum });
			MaximumProperty
				.OverrideMetadata(
					typeof (SpinTextBox),
					new FrameworkPropertyMetadata(DefaultMaximum) { CoerceValueCallback = CoerceMaximum });
			SmallChangeProperty.OverrideMetadata(typeof (SpinTextBox), new FrameworkPropertyMetadata(DefaultSmallChange));
			LargeChangeProperty.OverrideMetadata(typeof (SpinTextBox), new FrameworkPropertyMetadata(DefaultLargeChange));
			// The change callback is empty, so Value, Minimum and Maximum only pick up a new
			// DecimalPlaces when they are next coerced.
			DecimalPlacesProperty =
				DependencyProperty.Register("DecimalPlaces", typeof (int), typeof (SpinTextBox),
				                            new UIPropertyMetadata(DefaultDecimalPlaces,
				                                                   DecimalPlacesChanged,
				                                                   CoerceDecimalPlaces));
			// Once makes the control and its template children act as a single tab stop.
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof (SpinTextBox),
			                                                          new FrameworkPropertyMetadata(KeyboardNavigationMode
			                                                                                        	.Once));
			KeyboardNavigation.ControlTabNavigationProperty.OverrideMetadata(typeof (SpinTextBox),
			                                                                 new FrameworkPropertyMetadata(
			                                                                 	KeyboardNavigationMode.Once));
			// The final true makes OnKeyDown run even when an inner element, such as the
			// template's text box, has already marked the key handled.
			EventManager.RegisterClassHandler(typeof (SpinTextBox), Keyboard.KeyDownEvent, new KeyEventHandler(OnKeyDown),
			                                  true);
			RegisterCommands();
			// Focus that lands on the control itself is passed on to the text box by
			// GotFocusHandler.
			EventManager
				.RegisterClassHandler(typeof (SpinTextBox),
				                      GotFocusEvent,
				                      new RoutedEventHandler(GotFocusHandler));
		}

		/// <summary>
		/// Values on other types, or null, pass through unchanged. Otherwise the virtual
		/// OnCoerceDecimalPlaces decides, so a subclass can impose its own limits.
		/// </summary>
		private static object CoerceDecimalPlaces(DependencyObject e, object baseValue)
		{
			if (e is SpinTextBox && baseValue != null)
				return ((SpinTextBox) e).OnCoerceDecimalPlaces((int) baseValue);
			return baseValue;
		}

		private static void DecimalPlacesChanged(DependencyObject e, DependencyPropertyChangedEventArgs args) {}

		[SuppressMessage(
			"Microsoft.Contracts", "ReviewImplicitFieldUseInCtorCctor",
			Justification = "The value of the property is ignored anyway")]
		protected virtual object OnCoerceDecimalPlaces(int value)
		{
			// Returning UnsetValue makes WPF reject a negative count and keep the previous one.
			// Math.Round, used by every coerce and step method here, throws for a negative digit
			// count.
			return value >= 0 ? value : DependencyProperty.UnsetValue;
		}

		[Bindable(true)]
		[Category("Behavior")]
		public int DecimalPlaces
		{
			get { return (int) GetValue(DecimalPlacesProperty); }
			set { SetValue(DecimalPlacesProperty, value); }
		}

		public static readonly DependencyProperty DecimalPlacesProperty;

		/// <summary>
		/// Static routed commands shared by all instances. The buttons and input bindings raise
		/// them, and the class command binding turns them into small steps.
		/// </summary>
		public static RoutedCommand IncreaseCommand
		{
			get { return _IncreaseCommand; }
		}

		public static RoutedCommand DecreaseCommand
		{
			get { return _DecreaseCommand; }
		}

		private static RoutedCommand _IncreaseCommand;
		private static RoutedCommand _DecreaseCommand;

		/// <summary>
		/// Small steps come from the arrow keys, the wheel gestures and the buttons; large steps
		/// come only from PageUp and PageDown.
		/// </summary>
		protected virtual void OnIncreaseSmall()
		{
			Value = StepUp(GetFactor(SmallChange));
		}

		protected virtual void OnDecreaseSmall()
		{
			Value = StepDown(GetFactor(SmallChange));
		}

		protected virtual void OnIncreaseLarge()
		{
			Value = StepUp(GetFactor(LargeChange));
		}

		protected virtual void OnDecreaseLarge()
		{
			Value = StepDown(GetFactor(LargeChange));
		}

		private double StepUp(double factor)
		{
			// Steps snap to the grid of factor rather than adding it. For example, Value 3.7 with
			// factor 1 gives Floor(3.7)+1 = 4, not 4.7. A result that rounds back onto Value, as
			// 0.3 / 0.1 floors to 2, takes one more step. The result never exceeds Maximum.
			var result = Math.Round((Math.Floor(Value/factor) + 1)*factor, DecimalPlaces);
			return Math.Min(result > Value ? result : result + factor, Maximum);
		}

		private double StepDown(double factor)
		{
			// Mirror of StepUp. Value 3.7 with factor 1 gives Ceiling(3.7)-1 = 3, and Value 3
			// gives 2. A result that rounds to Value or above takes one more step down, and the
			// result never goes below Minimum.
			var result = Math.Round((Math.Ceiling(Value/factor) - 1)*factor, DecimalPlaces);
			return Math.Max(result < Value ? result : result - factor, Minimum);
		}

		private double GetFactor(double step)
		{
			// The step is multiplied by the modifier factor, then floored at one unit of the last
			// shown decimal place so that rounding cannot erase it. With SmallChange 1, Ctrl gives
			// 10 and Shift gives 0.5. With DecimalPlaces 0, however, the floor 10^0 = 1 turns
			// Shift's 0.5 back into 1.
			var factor = step*GetModifierState();
			return Math.Max(factor, Math.Pow(10, -DecimalPlaces));
		}

		private static double GetModifierState()
		{
			const double increases = 0.5;
			const double steps = 1.0;
			const double large = 10.0;

			// Modifiers are read when each step is taken, so pressing a key while a RepeatButton
			// repeats changes the step size mid-hold. Only Ctrl alone (x10) and Shift alone (x0.5)
			// change the step. Alt, Ctrl+Alt and every other combination fall through to x1.
			switch (Keyboard.Modifiers)
			{
				case ModifierKeys.None:
					return steps;
				case ModifierKeys.Control:
					return large;
				case ModifierKeys.Alt:
					return steps;
				case ModifierKeys.Alt | ModifierKeys.Control:
					return steps;
				case ModifierKeys.Shift:
					return increases;
			}
			return steps;
		}

		/// <summary>
		/// Both command handlers take small steps only. The as-cast with ?. turns the call into a
		/// no-op if sender is not a SpinTextBox.
		/// </summary>
		private static void IncreaseCommandHandler(object sender, ExecutedRoutedEventArgs e)
		{
			(sender as SpinTextBox)?.OnIncreaseSmall();
		}

		private static void DecreaseCommandHandler(object sender, ExecutedRoutedEventArgs e)
		{
			(sender as SpinTextBox)?.OnDecreaseSmall();
		}

		[SuppressMessage(
			"Microsoft.Contracts",
			"ReviewImplicitFieldUseInCtorCctor",
			Justification = "The value of the static field is not relevant for the static mouse gestures")]
		private static void RegisterCommands()
		{
			// The input bindings below map Up, Down and the wheel gestures onto these commands for
			// every instance. The Up and Down keys are also caught directly by OnKeyDown.
			_IncreaseCommand = new RoutedCommand(NIncreaseCommand, typeof (SpinTextBox));
			_DecreaseCommand = new RoutedCommand(NDecreaseCommand, typeof (SpinTextBox));
			CommandManager.RegisterClassCommandBinding(typeof (SpinTextBox),
			                                           new CommandBinding(_IncreaseCommand, IncreaseCommandHandler));
			CommandManager.RegisterClassCommandBinding(typeof (SpinTextBox),
			                                           new CommandBinding(_DecreaseCommand, DecreaseCommandHandler));
			CommandManager.RegisterClassInputBinding(typeof (SpinTextBox),
			                                         new InputBinding(_IncreaseCommand, new KeyGesture(Key.Up)));
			CommandManager.RegisterClassInputBinding(typeof (SpinTextBox),
			                                         new InputBinding(_IncreaseCommand,
			                                                          new MouseWheelGesture(MouseWheelDirection.WheelUp)));
			CommandManager.RegisterClassInputBinding(typeof (SpinTextBox),
			                                         new InputBinding(_DecreaseCommand, new KeyGesture(Key.Down)));
			CommandManager.RegisterClassInputBinding(typeof (SpinTextBox),
			                                         new InputBinding(_DecreaseCommand,
			                                                          new MouseWheelGesture(MouseWheelDirection.WheelDown)));
		}

		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new Internal.SpinTextBoxAutomationPeer(this);
		}

		static object CoerceMinimum(DependencyObject e, object baseValue)
		{
			var that = (SpinTextBox) e;
			// Minimum is only rounded here. The rule Minimum <= Maximum is kept by CoerceMaximum.
			return Math.Round((double) baseValue, that.DecimalPlaces);
		}

		static object CoerceMaximum(DependencyObject e, object baseValue)
		{
			var that = (SpinTextBox) e;
			// Example: with Minimum 10, a requested Maximum of 5 is coerced to 10.
			var result = Math.Round((double) baseValue, that.DecimalPlaces);
			return Math.Max(result, that.Minimum);
		}

		static object CoerceValue(DependencyObject e, object baseValue)
		{
			var that = (SpinTextBox) e;
			// Example with DecimalPlaces 1, Minimum 0 and Maximum 10: 12.345 rounds to 12.3, then
			// clamps to 10. Math.Round rounds halves to even, so with DecimalPlaces 0 a Value of
			// 2.5 becomes 2.
			var value = Math.Round((double) baseValue, that.DecimalPlaces);
			return Math.Max(Math.Min(value, that.Maximum), that.Minimum);
		}

		private static void OnKeyDown(object sender, KeyEventArgs e)
		{
			var w = sender as SpinTextBox;
			if (w == null) return;
			// Any key not listed returns without marking the event handled, leaving it to other
			// handlers.
			switch (e.Key)
			{
				case Key.PageUp:
					w.OnIncreaseLarge();
					break;
				case Key.PageDown:
					w.OnDecreaseLarge();
					break;
				case Key.Up:
					w.OnIncreaseSmall();
					break;
				case Key.Down:
					w.OnDecreaseSmall();
					break;
				default:
					return;
			}
			// The step has been taken here, so the class input binding must not take it again.
			e.Handled = true;
		}

		/// <summary><see cref="Control.GotFocus" />
		/// routed event handler.</summary>
		/// <param name="sender">The object that inherited the event. For class handlers, this is the registering class.</param>
		/// <param name="e">Event data for the event.</param>
		[SuppressMessage(
			"Microsoft.Contracts",
			"ReviewImplicitFieldUseOnStaticMethod",
			Justification = "The faulty behavior fails silently")]
		private static void GotFocusHandler(object sender, RoutedEventArgs e)
		{
			// A class handler registered for SpinTextBox always gets a SpinTextBox as sender, so
			// the hard cast holds.
			var ctrl = (SpinTextBox) sender;

			// An event that is already handled, including one this method marked after moving
			// focus, is left alone.
			if (e.Handled) return;
			if (ctrl._TextBoxPart == null)
				return; // apply template has never been run. Cannot find corresponding visual tree

			ctrl._TextBoxPart.Focus();
			e.Handled = true;
		}

		[SuppressMessage(
			"Microsoft.Contracts",
			"ReviewImplicitFieldUseInCtorCctor",
			Justification =
				"The ctor relies on the changed callbacks to be invoked for aligning the settings for the internal value container"
			)]
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Parts missing from the template come back null and are skipped below.
			_TextBoxPart = GetTemplateChild(NTextBoxPart) as TextBox;
			_ButtonDownPart = GetTemplateChild(NButtonDownPart) as RepeatButton;
			_ButtonUpPart = GetTemplateChild(NButtonUpPart) as RepeatButton;
			if (_TextBoxPart != null)
			{
				BindingOperations
					.SetBinding(_TextBoxPart, IsEnabledProperty,
					            new Binding("IsEnabled")
					            {
					            	Source = this,
					            	Mode = BindingMode.OneWay,
					            	UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
					            	BindsDirectlyToSource = true
					            });
				// With an Explicit trigger, typed text reaches Value only through the UpdateSource
				// calls in OnTextBoxChanged. Changes to Value still flow into the text at once.
				_TextBoxPart.SetBinding(TextBox.TextProperty,
				                        new Binding("Value")
				                        {
				                        	Source = this,
				                        	Mode = BindingMode.TwoWay,
				                        	UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
				                        	BindsDirectlyToSource = true
				                        });
				_TextBoxPart.TextChanged += OnTextBoxChanged;
				_TextBoxPart.LostFocus += OnTextBoxLostFocus;
			}
			if (_ButtonUpPart != null)
			{
				// While held, the repeat button raises IncreaseCommand again and again, and each
				// time takes a small step through the class command binding.
				_ButtonUpPart.Command = _IncreaseCommand;
				_ButtonUpPart.SetBinding(IsEnabledProperty,
				                         new Binding("IsEnabled")
				                         {
				                         	Source = this,
				                         	Mode = BindingMode.OneWay,
				                         	UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				                         });
			}
			if (_ButtonDownPart != null)
			{
				_ButtonDownPart.Command = _DecreaseCommand;
				_ButtonDownPart.SetBinding(IsEnabledProperty,
				                           new Binding("IsEnabled")
				                           {
				                           	Source = this,
				                           	Mode = BindingMode.OneWay,
				                           	UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				                           });
			}
		}

		/// <summary>
		/// Does nothing until a template with a text box has been applied.
		/// </summary>
		public void SelectAll()
		{
			if (_TextBoxPart == null)
				return;
			_TextBoxPart.SelectAll();
		}

		/// <summary>
		/// Propagate changes of the textbox to the Value property on every change
		/// </summary>
		[SuppressMessage(
			"Microsoft.Contracts",
			"ReviewImplicitFieldUseOnStaticMethod",
			Justification =
				"This method is only used as an event callback. This situation fails silently anyway, so that the break point would be annoying"
			)]
		private void OnTextBoxChanged(object sender, TextChangedEventArgs e)
		{
			// Runs after each edit and after each programmatic text change, including the one a
			// new Value writes through the binding.
			if (_TextBoxPart.Text == _Value)
				return;
			if (_IgnoreUpdate)
				return;
			_IgnoreUpdate = true;
			var be = _TextBoxPart.GetBindingExpression(TextBox.TextProperty);
			double newval;
			// Text that does not parse is still pushed to the binding. The binding's conversion
			// decides the outcome, and the typed text is left as it is until focus is lost. Text
			// below Minimum is left alone while the user is typing, since more digits may bring it
			// into range.
			if (!double.TryParse(_TextBoxPart.Text, out newval))
			{
				be.UpdateSource();
			}
			else if (newval >= Minimum || !_TextBoxPart.IsKeyboardFocusWithin)
			{
				// An out-of-range number is replaced by the nearest bound. UpdateTarget then shows
				// that bound instead of the typed text. Text in range is kept as typed until focus
				// is lost, so a trailing decimal point survives.
				if (newval > Maximum)
					Value = Maximum;
				else if (newval < Minimum)
					Value = Minimum;
				else
					be.UpdateSource();
				// Example with Maximum 100: typing 500 sets Value to 100. If Value was already
				// 100, the binding sees no change, and UpdateTarget is what replaces 500 with 100.
				if (newval > Maximum || newval < Minimum)
					be.UpdateTarget();
			}
			// Stored after the writes above, so _Value holds the text as finally shown, and the
			// next TextChanged carrying that same text is skipped.
			_Value = _TextBoxPart.Text;
			_IgnoreUpdate = false;
		}

		/// <summary>
		/// To assure that the textbox gets refreshed on every change (the
		/// BackingStore changes even if the value is not applied due to errors)
		/// </summary>
		private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
		{
			// Rewrites the text from Value and drops leftovers. With DecimalPlaces 0, a typed 3.7
			// that Value coerced to 4 now shows 4. Below-Minimum text left while typing is
			// replaced by the current Value.
			var be = _TextBoxPart.GetBindingExpression(TextBox.TextProperty);
			be.UpdateTarget();
		}
	}
}
