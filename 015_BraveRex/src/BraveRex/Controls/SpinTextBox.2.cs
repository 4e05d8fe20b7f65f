using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

using BraveRex.Controls.Input;

namespace BraveRex.Controls
{
	/// <summary>
	/// Represents a <see cref="T:System.Windows.Controls.TextBox">TextBox</see> control with increment and decrement buttons.
	/// </summary>
	[TemplatePart(Name = TextBoxPartName, Type = typeof(TextBox))]
	[TemplatePart(Name = ButtonUpPartName, Type = typeof(RepeatButton))]
	[TemplatePart(Name = ButtonDownPartName, Type = typeof(RepeatButton))]
	[DefaultProperty("Value"), DefaultEvent("ValueChanged")]
	public partial class SpinTextBox : RangeBase
	{
		#region Template parts

		private const string ButtonUpPartName = "PART_ButtonUp";
		private const string ButtonDownPartName = "PART_ButtonDown";

		private TextBox _textBox;
		private RepeatButton _increaseButton;
		private RepeatButton _decreaseButton;

		private string _lastText;
		private bool _isUpdating;

        const string TextBoxPartName = "PART_TextBox";

		private const string IncreaseCommandName = "IncreaseCommand";
		private const string DecreaseCommandName = "DecreaseCommand";

		private const double DefaultValue = 0d; // Same default as RangeBase.ValueProperty
		private const double DefaultMinimum = 0d;
		private const double DefaultMaximum = double.MaxValue;
		private const double DefaultSmallChange = 1d;
		private const double DefaultLargeChange = 100d;
		private const int DefaultDecimalPlaces = 0;

		#endregion Template parts

		#region IsReadOnly

		/// <summary>
		/// Identifies the <see cref="IsReadOnly"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty = TextBoxBase.IsReadOnlyProperty.AddOwner(typeof(SpinTextBox));

		/// <summary>
		/// Gets or sets a value indicating whether a <see cref="T:BraveRex.Controls.SpinTextBox">SpinTextBox</see> is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		#endregion IsReadOnly

		#region DecimalPlaces

		/// <summary>
		/// Identifies the <see cref="DecimalPlaces"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DecimalPlacesProperty = DependencyProperty.Register(nameof(DecimalPlaces), typeof(int), typeof(SpinTextBox), new UIPropertyMetadata(DefaultDecimalPlaces, OnDecimalPlacesChanged, OnCoerceDecimalPlaces));

		/// <summary>
		/// Gets or sets the numer of decimal places to round the value when pressing the increament or decreament button.
		/// </summary>
		[Category("Behavior"), Bindable(true)]
		public int DecimalPlaces
		{
			get { return (int)GetValue(DecimalPlacesProperty); }
			set { SetValue(DecimalPlacesProperty, value); }
		}

		private static object OnCoerceDecimalPlaces(DependencyObject d, object value)
		{
			var spinTextBox = d as SpinTextBox;
			if (spinTextBox != null && value != null)
			{
				return spinTextBox.OnCoerceDecimalPlaces((int)value);
			}
			return value;
		}

		/// <summary>
		/// Core implementation of CoerceDecimalPlaces.
		/// </summary>
		protected virtual object OnCoerceDecimalPlaces(int value)
		{
			// A negative count is rejected with UnsetValue, so Math.Round in the coercions never
			// receives a negative digit count, which would throw.
			if (value >= 0)
			{
				return value;
			}
			return DependencyProperty.UnsetValue;
		}

		private static void OnDecimalPlacesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		#endregion DecimalPlaces

		#region IncreaseCommand

		private static RoutedCommand _increaseCommand;

		/// <summary>
		/// Gets a custom command that increases the value by the <see cref="P:System.Windows.Controls.Primitives.RangeBase.SmallChange">SmallChange</see> amount.
		/// </summary>
		public static RoutedCommand IncreaseCommand
		{
			get { return _increaseCommand; }
		}

		#region LargeIncrease

		protected virtual void OnIncreaseSmall()
		{
			var temp = Decimals(SmallChange);
			// Snaps down to a multiple of the step, then adds one step, so the result is always on
			// the step grid. Example: Value 2.3, step 1 gives (2 + 1) * 1 = 3, not 3.3. The result
			// is capped at Maximum before the Value coercion runs.
			var result = Math.Round((Math.Floor(Value / temp) + 1) * temp, DecimalPlaces);
			Value = Math.Min(result > Value ? result : result + temp, Maximum);
		}

		protected virtual void OnDecreaseSmall()
		{
			var temp = Decimals(SmallChange);
			// Mirror of the increase: snaps up to a multiple of the step, then takes one step off.
			// Example: Value 2.3, step 1 gives (3 - 1) * 1 = 2. The result is floored at Minimum.
			var result = Math.Round((Math.Ceiling(Value / temp) - 1) * temp, DecimalPlaces);
			Value = Math.Max(result < Value ? result : result - temp, Minimum);
		}

		protected virtual void OnIncreaseLarge()
		{
			var temp = Decimals(LargeChange);
			var result = Math.Round((Math.Floor(Value / temp) + 1) * temp, DecimalPlaces);
			Value = Math.Min(result > Value ? result : result + temp, Maximum);
		}

		protected virtual void OnDecreaseLarge()
		{
			var temp = Decimals(LargeChange);
			var result = Math.Round((Math.Ceiling(Value / temp) - 1) * temp, DecimalPlaces);
			Value = Math.Max(result < Value ? result : result - temp, Minimum);
		}

		/// <summary>
		/// Returns the effective step: the change scaled by the modifier keys, with a floor at one
		/// unit of the last decimal place.
		/// </summary>
		private double Decimals(double change)
		{
			double factor, step;

			factor = UnitChangeAssist();
			step = change * factor;

			// The step never goes below one unit of the last kept decimal, because a smaller step
			// would be rounded away by the Value coercion and the value would not move. Example:
			// DecimalPlaces 2 with Shift held and SmallChange 0.01 gives 0.005, which is raised to
			// 0.01.
			step = Math.Max(step, Math.Pow(10, -DecimalPlaces));

			return step;
		}

		/// <summary>
		/// Reads the modifier keys when the step happens. Only exact combinations match, so
		/// Ctrl+Shift falls through to 1. Ctrl gives 10, Shift gives 0.5, and Alt+Ctrl gives 1.
		/// </summary>
		private static double UnitChangeAssist()
		{
			double factor;
			ModifierKeys modifiers = Keyboard.Modifiers;

			// With Ctrl held and SmallChange 1, one press moves by 10. With Shift held, it moves
			// by 0.5.
			if (modifiers == ModifierKeys.Control)
				factor = 10;
			else if (modifiers == (ModifierKeys.Alt | ModifierKeys.Control))
			{
				factor = 1;
			}
			else if (modifiers == ModifierKeys.Shift)
			{
				factor = 0.5;
			}
			else
			{
				factor = 1;
			}
			return factor;
		}

		private static void OnConmIncreaseSmall(object sender, ExecutedRoutedEventArgs e)
		{
            var spinTextBox = sender as SpinTextBox;
            spinTextBox?.OnIncreaseSmall();
		}

		private static void OnConmDecreaseSmall(object sender, ExecutedRoutedEventArgs e)
		{
            var spinTextBox = sender as SpinTextBox;
            spinTextBox?.OnDecreaseSmall();
		}

		#endregion LargeIncrease

		#endregion IncreaseCommand

		#region DecreaseCommand

		private static RoutedCommand _decreaseCommand;

		/// <summary>
		/// Gets a custom command that decreases the value by the <see cref="P:System.Windows.Controls.Primitives.RangeBase.SmallChange">SmallChange</see> amount.
		/// </summary>
		public static RoutedCommand DecreaseCommand
		{
			get { return _decreaseCommand; }
		}

		#endregion DecreaseCommand

		static SpinTextBox()
		{
			#region Default style key property

			DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata(typeof(SpinTextBox)));

			#endregion Default style key property

			#region Property change meta data

			// The metadata overrides the coercion so that every assignment to Value is rounded and
			// clamped, including assignments from bindings.
			ValueProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata() { AffectsRender = true, CoerceValueCallback = OnCoerceValue });
			MinimumProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata() { DefaultValue = DefaultMinimum, CoerceValueCallback = OnCoerceMinimum }); // 0
			MaximumProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata() { DefaultValue = DefaultMaximum, CoerceValueCallback = OnCoerceMaximum }); // double.MaxValue
			SmallChangeProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata((double)DefaultSmallChange)); // 1
			LargeChangeProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata((double)DefaultLargeChange)); // Used when the user presses the PageUp/PageDown keys

			#endregion Property change meta data

			#region TabNavigation

			// With Once, Tab enters the control one time and then moves past it, instead of
			// walking through the text box and both buttons.
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata(KeyboardNavigationMode.Once));
			KeyboardNavigation.ControlTabNavigationProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata(KeyboardNavigationMode.Once));

			#endregion TabNavigation

			#region RoutedCommand

			_increaseCommand = new RoutedCommand(IncreaseCommandName, typeof(SpinTextBox));
			CommandManager.RegisterClassCommandBinding(typeof(SpinTextBox), new CommandBinding(IncreaseCommand, OnConmIncreaseSmall));
			CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(IncreaseCommand, new KeyGesture(Key.Up)));
			CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(IncreaseCommand, new MouseWheelGesture(MouseWheelDirection.WheelUp)));

			_decreaseCommand = new RoutedCommand(DecreaseCommandName, typeof(SpinTextBox));
			CommandManager.RegisterClassCommandBinding(typeof(SpinTextBox), new CommandBinding(DecreaseCommand, OnConmDecreaseSmall));
			CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(DecreaseCommand, new KeyGesture(Key.Down)));
			CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(DecreaseCommand, new MouseWheelGesture(MouseWheelDirection.WheelDown)));

			#endregion RoutedCommand

			#region Event

			// This handler is registered with handledEventsToo set to true, so it also runs when
			// the inner TextBox has already handled the key. Up and Down are also class-bound to
			// the commands, so a maintainer should check that the two paths do not both step on
			// one press.
			EventManager.RegisterClassHandler(typeof(SpinTextBox), Keyboard.KeyDownEvent, new KeyEventHandler(OnKeyDown), true);
			EventManager.RegisterClassHandler(typeof(SpinTextBox), GotFocusEvent, new RoutedEventHandler(OnConmGotFocus));

			#endregion Event
		}

		/// <summary>
		/// Core implementation of CoerceValue.
		/// </summary>
		internal static object OnCoerceValue(DependencyObject d, object value)
		{
			var spinTextBox = (SpinTextBox)d;
            // Rounding comes before clamping, so the stored value always has DecimalPlaces
            // decimals and lies in [Minimum, Maximum]. Minimum and Maximum are already rounded by
            // their own coercions, so the clamp cannot add extra decimals.
            var temp = Math.Round((double)value, spinTextBox.DecimalPlaces);
            return Math.Max(Math.Min(temp, spinTextBox.Maximum), spinTextBox.Minimum);
		}

		/// <summary>
		/// Core implementation of CoerceMinimum.
		/// </summary>
		private static object OnCoerceMinimum(DependencyObject d, object value)
		{
			var spinTextBox = (SpinTextBox)d;
			// Minimum is rounded the same way as Value, so a clamp to Minimum still gives a value
			// on the decimal grid.
			return Math.Round((double)value, spinTextBox.DecimalPlaces);
		}

		/// <summary>
		/// Core implementation of CoerceMaximum.
		/// </summary>
		private static object OnCoerceMaximum(DependencyObject d, object value)
		{
			var spinTextBox = (SpinTextBox)d;
			var rounded = Math.Round((double)value, spinTextBox.DecimalPlaces);
			// Maximum is kept at or above Minimum, so the clamp in OnCoerceValue always has a
			// non-empty range.
			return Math.Max(rounded, spinTextBox.Minimum);
		}

		/// <summary>
		/// Class handler for the <see cref="System.Windows.Input.Keyboard.KeyDownEvent"/> attached event.
		/// </summary>
		private static void OnKeyDown(object sender, KeyEventArgs e)
		{
			var spinTextBox = sender as SpinTextBox;

			// Increment value by LargeChange when user presses PageUp/PageDown key.
			// Increment value by SmallChange when user presses Up/Down key.
			if (spinTextBox != null)
			{
				Key key = e.Key;
				switch (key)
				{
					case Key.Up:
						spinTextBox.OnIncreaseSmall();
						break;
					case Key.Down:
						spinTextBox.OnDecreaseSmall();
						break;
					// Key.Next is PageDown and Key.Prior is PageUp. These keys step by
					// LargeChange.
					case Key.Next:
						spinTextBox.OnDecreaseLarge();
						break;
					case Key.Prior:
						spinTextBox.OnIncreaseLarge();
						break;
					default:
						return;
				}
				// The step has been taken here, so the class input binding must not take it again.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Core implementation of GotFocus.
		/// </summary>
		private static void OnConmGotFocus(object sender, RoutedEventArgs e)
		{
			SpinTextBox spinTextBox;

			// If the template has no text box, focus stays on the control itself. When the event
			// is already handled, it is left alone so that focus is not taken back from an inner
			// element.
			if (e.Handled || ((spinTextBox = (SpinTextBox)sender)._textBox == null))
			{
				return;
			}

			spinTextBox._textBox.Focus();
			e.Handled = true;
		}

		/// <summary>
		/// Invoked when internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.FrameworkElement.ApplyTemplate">ApplyTemplate</see>.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Search for template parts.
			_textBox = GetTemplateChild(TextBoxPartName) as TextBox;
			_increaseButton = GetTemplateChild(ButtonUpPartName) as RepeatButton;
			_decreaseButton = GetTemplateChild(ButtonDownPartName) as RepeatButton;

			// Bind
			if (_textBox != null)
			{
				// UpdateSourceTrigger is Explicit so that each keystroke goes through
				// OnTextBoxTextChanged for clamping before it reaches Value.
				_textBox.SetBinding(TextBox.TextProperty, new Binding(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(418)) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit, BindsDirectlyToSource = true });
				_textBox.SetBinding(IsEnabledProperty, new Binding(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(432)) { Source = this, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, BindsDirectlyToSource = true });
				_textBox.TextChanged += OnTextBoxTextChanged;
				_textBox.LostFocus += OnTextBoxLostFocus;
			}

			if (_increaseButton != null)
			{
				// Both buttons run the routed commands, so the modifier-key scaling also applies
				// to mouse clicks.
				_increaseButton.Command = IncreaseCommand;
				_increaseButton.SetBinding(IsEnabledProperty, new Binding(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(484)) { Source = this, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			}

			if (_decreaseButton != null)
			{
				_decreaseButton.Command = DecreaseCommand;
				_decreaseButton.SetBinding(IsEnabledProperty, new Binding(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(540)) { Source = this, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			}
		}

		/// <summary>
		/// Selects all text in the control.
		/// </summary>
		public void SelectAll()
		{
			if (_textBox == null)
			{
				return;
			}
            
			_textBox.SelectAll();
		}

		/// <summary>
		/// Core implementation of TextChanged.
		/// </summary>
		private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
		{
			// The text box raises TextChanged again when the binding writes back, so the last text
			// and the _isUpdating flag stop that re-entry from looping.
			if (String.Equals(_textBox.Text, _lastText))
				return;
			if (_isUpdating)
				return;

			_isUpdating = true;
			var b = (BindingExpression)_textBox.GetBindingExpression(TextBox.TextProperty);
			// Out-of-range numbers set Value to the nearest bound, and UpdateTarget then rewrites
			// the text to show that bound. Text in range is pushed through the binding, where the
			// Value coercion rounds it. Text below Minimum is left alone while the user is typing,
			// since more digits may bring it into range. Text in range is not rewritten until the
			// control loses focus, so a trailing decimal point survives.
			bool parsed = double.TryParse(_textBox.Text, out double d);
			if (parsed && d < Minimum && _textBox.IsKeyboardFocusWithin)
			{
			}
			else if (parsed)
			{
				if (d < Minimum)
					Value = Minimum;
				else if (d > Maximum)
				{
					Value = Maximum;
				}
				else
				{
					b.UpdateSource();
				}
				if (d < Minimum || d > Maximum)
					b.UpdateTarget();
			}
			else
			{
				// Text that does not parse is still pushed, so the binding's own conversion
				// handles it. The text is not rewritten until the control loses focus.
				b.UpdateSource();
			}
			_lastText = _textBox.Text;
			_isUpdating = false;
		}

		/// <summary>
		/// Core implementation of LostFocus.
		/// </summary>
		private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
		{
			var temp = ((BindingExpression)_textBox.GetBindingExpression(TextBox.TextProperty));
			// Leaving the text box rewrites the text from Value, which replaces unparsed or partly
			// typed input with the coerced number.
			temp.UpdateTarget();
		}

		#region AutomationPeer

		/// <summary>
		/// Returns class-specific <see cref="T:System.Windows.Automation.Peers.RangeBaseAutomationPeer">RangeBaseAutomationPeer</see> subclass to represent the <see cref="T:BraveRex.Controls.SpinTextBox">SpinTextBox</see>.
		/// </summary>
		/// <returns>A <see cref="T:System.Windows.Automation.Peers.RangeBaseAutomationPeer">RangeBaseAutomationPeer</see> for the <see cref="T:BraveRex.Controls.SpinTextBox">SpinTextBox</see> object.</returns>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new RangeBaseAutomationPeer(this);
		}

		#endregion AutomationPeer

		public SpinTextBox() : base()
		{
			// An empty start means the first real text change is never skipped by the equality
			// check in OnTextBoxTextChanged.
			_lastText = string.Empty;
			cg(this);
		}

	}
}
