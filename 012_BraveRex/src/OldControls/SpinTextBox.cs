/*
 * A numeric spin box built on RangeBase: a templated text box shows Value, and up and down repeat
 * buttons raise two class-wide routed commands. The static constructor registers DecimalPlaces,
 * the commands with their key and wheel gestures, and coercion that rounds Minimum, Maximum and
 * Value to DecimalPlaces and keeps Value between the limits. The buttons, the wheel, the arrow
 * keys and Page Up and Page Down all go through StepUp or StepDown, with a step size scaled by the
 * held modifier keys. Typed text reaches Value only through explicit binding updates in
 * OnTextChanged, and losing focus rewrites the text from the confirmed Value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using BraveRex.Controls.Input;

namespace BraveRex.OldControls
{
    /// <summary>
    /// The template is expected to supply these three named parts; any of them may be absent, and
    /// OnApplyTemplate then leaves the matching field null.
    /// </summary>
    [TemplatePart(Name = NUP, Type = typeof(RepeatButton))]
    [TemplatePart(Name = NDOWN, Type = typeof(RepeatButton))]
    [TemplatePart(Name = NTEXT, Type = typeof(TextBox))]
    [DefaultProperty("Value")]
    [DefaultEvent("ValueChanged")]
    public class SpinTextBox : RangeBase
    {
        private const string NUP = "PART_ButtonUp";
        private const string NDOWN = "PART_ButtonDown";
        private const string NTEXT = "PART_TextBox";

        private TextBox textTb;
        private RepeatButton repeatTbUp;
        private RepeatButton repeatTbDown;
        /// <summary>
        /// Last text OnTextChanged processed; the same text arriving again is ignored.
        /// </summary>
        private string userInput;
        /// <summary>
        /// Set while OnTextChanged writes Value or refreshes the text, so the TextChanged events
        /// those writes raise do not re-enter the handler.
        /// </summary>
        private bool debounce;

        public static readonly DependencyProperty IsReadOnlyProperty;
        public static readonly DependencyProperty DecimalPlacesProperty;

        private static RoutedCommand increaseCommand;
        private static RoutedCommand decreaseCommand;

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public int DecimalPlaces
        {
            get { return (int)GetValue(DecimalPlacesProperty); }
            set { SetValue(DecimalPlacesProperty, value); }
        }

        static void DPCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) { }

        /// <summary>
        /// Validation for DecimalPlaces: accepts zero and any positive count and rejects negatives.
        /// </summary>
        static bool IsNonZero(object value)
        {
            int val = (int)value;
            return val >= 0;
        }

        public static RoutedCommand IncreaseCommand
        {
            get { return increaseCommand; }
        }
        public static RoutedCommand DecreaseCommand
        {
            get { return decreaseCommand; }
        }

        public SpinTextBox()
        {
            userInput = string.Empty;
        }

        protected virtual void OnIncreaseSmall()
        {
            // Small steps start from SmallChange and large steps from LargeChange, each scaled by
            // RoundStepSize before snapping.
            Value = StepUp(RoundStepSize(SmallChange));
        }

        protected virtual void OnDecreaseSmall()
        {
            Value = StepDown(RoundStepSize(SmallChange));
        }

        protected virtual void OnIncreaseLarge()
        {
            Value = StepUp(RoundStepSize(LargeChange));
        }

        protected virtual void OnDecreaseLarge()
        {
            Value = StepDown(RoundStepSize(LargeChange));
        }

        double StepUp(double stepsize)
        {
            // Snaps up to the next multiple of the step rather than adding the step, so an
            // off-grid value lands on the grid. With step 5 and Value 7, Floor(1.4) + 1 = 2 gives
            // 10, and Maximum then caps it. A result that rounds back onto Value, as 0.3 / 0.1
            // floors to 2, takes one more step.
            double result = Math.Round((Math.Floor(Value / stepsize) + 1) * stepsize, DecimalPlaces);
            return Math.Min(result > Value ? result : result + stepsize, Maximum);
        }

        double StepDown(double stepsize)
        {
            // Mirror of StepUp that snaps down to the previous multiple. With step 5 and Value 7,
            // Ceiling(1.4) - 1 = 1 gives 5; with Value 10, Ceiling(2) - 1 = 1 also gives 5.
            // Minimum then floors the result.
            double result = Math.Round((Math.Ceiling(Value / stepsize) - 1) * stepsize, DecimalPlaces);
            return Math.Max(result < Value ? result : result - stepsize, Minimum);
        }

        double RoundStepSize(double val)
        {
            // Ctrl multiplies the step by ten, Shift halves it, and any other state, Ctrl+Alt
            // included, leaves it as is. Only an exact match counts, so Ctrl+Shift falls to the
            // default.
            Func<double> stepsize = () =>
            {
                ModifierKeys modifiers = System.Windows.Input.Keyboard.Modifiers;

                switch (modifiers)
                {
                    case ModifierKeys.Control:
                        return 10;
                    case ModifierKeys.Alt | ModifierKeys.Control:
                        return 1;
                    case ModifierKeys.Shift:
                        return 0.5;
                    default:
                        return 1;
                }
            };

            double s = stepsize();
            double result = val * s;
            // The step is never smaller than one unit of the last decimal place. With
            // DecimalPlaces 0 and Shift held, SmallChange 1 gives 0.5, which is raised to 1; with
            // DecimalPlaces 1 it stays 0.5.
            result = Math.Max(result, Math.Pow(10, -DecimalPlaces));

            return result;
        }

        /// <summary>
        /// Class command handler for IncreaseCommand, reached from the up button, the Up key
        /// binding and the wheel-up gesture. Senders that are not a SpinTextBox are ignored.
        /// </summary>
        static void NIncreaseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SpinTextBox spintb = sender as SpinTextBox;
            if (spintb == null)
                return;

            spintb.OnIncreaseSmall();
        }

        static void NDecreaseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SpinTextBox spintb = sender as SpinTextBox;
            if (spintb == null)
                return;

            spintb.OnDecreaseSmall();
        }

        static void StaticConstruct()
        {
            // These bindings apply to every SpinTextBox. OnApplyTemplate points the up and down
            // buttons at these same command objects.
            increaseCommand = new RoutedCommand("IncreaseCommand", typeof(SpinTextBox));
            CommandManager.RegisterClassCommandBinding(typeof(SpinTextBox), new CommandBinding(increaseCommand, NIncreaseExecuted));
            CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(increaseCommand, new KeyGesture(Key.Up)));
            CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(increaseCommand, new MouseWheelGesture(MouseWheelDirection.WheelUp)));

            decreaseCommand = new RoutedCommand("DecreaseCommand", typeof(SpinTextBox));
            CommandManager.RegisterClassCommandBinding(typeof(SpinTextBox), new CommandBinding(decreaseCommand, NDecreaseExecuted));
            CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(decreaseCommand, new KeyGesture(Key.Down)));
            CommandManager.RegisterClassInputBinding(typeof(SpinTextBox), new InputBinding(decreaseCommand, new MouseWheelGesture(MouseWheelDirection.WheelDown)));
        }

        static SpinTextBox()
        {
            IsReadOnlyProperty = TextBoxBase.IsReadOnlyProperty.AddOwner(typeof(SpinTextBox));

            // Registered before the coercion overrides below, which read DecimalPlaces on the
            // instance. The default of 0 keeps Value whole unless it is changed.
            DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(SpinTextBox), new FrameworkPropertyMetadata(0, DPCallback), IsNonZero);

            StaticConstruct();

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinTextBox), new FrameworkPropertyMetadata(typeof(SpinTextBox)));

            // Minimum defaults to 0 and Maximum to double.MaxValue, so a control with no limits
            // set accepts only non-negative values.
            MinimumProperty.OverrideMetadata(typeof(SpinTextBox),
                new FrameworkPropertyMetadata(0d, null,
                    new CoerceValueCallback(NMinimumCoerce)));
            MaximumProperty.OverrideMetadata(typeof(SpinTextBox),
                new FrameworkPropertyMetadata(double.MaxValue, null,
                    new CoerceValueCallback(NMaximumCoerce)));

            SmallChangeProperty.OverrideMetadata(typeof(SpinTextBox),
              new FrameworkPropertyMetadata(1d));

            LargeChangeProperty.OverrideMetadata(typeof(SpinTextBox),
                new FrameworkPropertyMetadata(100d));

            ValueProperty.OverrideMetadata(typeof(SpinTextBox),
                new FrameworkPropertyMetadata
                {
                    AffectsRender = true,
                    CoerceValueCallback = new CoerceValueCallback(NValueCoerce)
                });

            // Tab moves into the control once and then on, rather than through each template part.
            KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(SpinTextBox),
                new FrameworkPropertyMetadata(KeyboardNavigationMode.Once));
            KeyboardNavigation.ControlTabNavigationProperty.OverrideMetadata(typeof(SpinTextBox),
                new FrameworkPropertyMetadata(KeyboardNavigationMode.Once));

            // The true argument makes OnKeyDown run even when a child, such as the inner text box,
            // has already marked the key handled.
            EventManager.RegisterClassHandler(typeof(SpinTextBox), Keyboard.KeyDownEvent, new KeyEventHandler(OnKeyDown), true);
            EventManager.RegisterClassHandler(typeof(SpinTextBox), UIElement.GotFocusEvent, new RoutedEventHandler(OnGotFocus));
        }

        /// <summary>
        /// Rounds before clamping, so the result is both a value the text can show and inside the
        /// limits. With DecimalPlaces 1, Minimum 0 and Maximum 10, 12.34 rounds to 12.3 and clamps
        /// to 10, and 3.46 becomes 3.5.
        /// </summary>
        internal static object NValueCoerce(DependencyObject d, object value)
        {
            var obj = (SpinTextBox)d;

            double val = (double)value;
            val = Math.Round(val, obj.DecimalPlaces);
            val = Math.Max(Math.Min(val, obj.Maximum), obj.Minimum);

            return val;
        }

        static object NMinimumCoerce(DependencyObject d, object value)
        {
            SpinTextBox obj = (SpinTextBox)d;

            return Math.Round((double)value, obj.DecimalPlaces);
        }

        /// <summary>
        /// Keeps Maximum no lower than Minimum after rounding, so the clamp in NValueCoerce has a
        /// usable range.
        /// </summary>
        static object NMaximumCoerce(DependencyObject d, object value)
        {
            var obj = (SpinTextBox)d;

            double val = Math.Round((double)value, obj.DecimalPlaces);
            val = Math.Max(val, obj.Minimum);

            return val;
        }

        /// <summary>
        /// Up and Down take a small step, Page Down (Key.Next) a large step down and Page Up
        /// (Key.Prior) a large step up. Right and every other key return unhandled, so the inner
        /// text box still moves its caret or takes the character.
        /// </summary>
        static void OnKeyDown(object sender, KeyEventArgs e)
        {
            SpinTextBox textBox = sender as SpinTextBox;
            if (textBox == null)
                return;

            var key = e.Key;

            switch (key)
            {
                case Key.Up:
                    textBox.OnIncreaseSmall();
                    break;

                case Key.Down:
                    textBox.OnDecreaseSmall();
                    break;

                case Key.Right:
                    return;

                case Key.Next:
                    textBox.OnDecreaseLarge();
                    break;

                case Key.Prior:
                    textBox.OnIncreaseLarge();
                    break;

                default:
                    return;
            }

            // The step has been taken here, so the class input binding must not take it again.
            e.Handled = true;
        }

        /// <summary>
        /// Passes focus on to the inner text box so typing goes straight into it. It does nothing
        /// before the template supplies that box, or when another handler has already taken the
        /// event.
        /// </summary>
        static void OnGotFocus(object sender, RoutedEventArgs e)
        {
            SpinTextBox textBox = (SpinTextBox)sender;

            if (e.Handled || textBox.textTb == null)
                return;

            textBox.textTb.Focus();

            e.Handled = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Get a reference to the editing textbox.
            textTb = GetTemplateChild(NTEXT) as TextBox;
            if (textTb != null)
            {
                // Text follows Value, but with the Explicit trigger typed text reaches Value only
                // when OnTextChanged calls UpdateSource. This lets it leave partial or
                // out-of-range input alone.
                Binding b = new Binding("Value");
                b.Source = this;
                b.Mode = BindingMode.TwoWay;
                b.BindsDirectlyToSource = true;
                b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                textTb.SetBinding(TextBox.TextProperty, b);

                b = new Binding("IsEnabled");
                b.Source = this;
                b.Mode = BindingMode.OneWay;
                b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                b.BindsDirectlyToSource = true;
                textTb.SetBinding(TextBox.IsEnabledProperty, b);

                // These handlers are attached only when the text part exists, which is why they
                // use textTb without a null check.
                textTb.TextChanged += new TextChangedEventHandler(OnTextChanged);
                textTb.LostFocus += new RoutedEventHandler(OnLostFocus);
            }

            repeatTbUp = GetTemplateChild(NUP) as RepeatButton;

            if (repeatTbUp != null)
            {
                // The buttons raise the class commands, so a click steps exactly like the Up and
                // Down keys.
                repeatTbUp.Command = increaseCommand;

                Binding b = new Binding("IsEnabled");
                b.Source = this;
                b.Mode = BindingMode.TwoWay;
                b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                repeatTbUp.SetBinding(IsEnabledProperty, b);
            }

            repeatTbDown = GetTemplateChild(NDOWN) as RepeatButton;

            if (repeatTbDown != null)
            {
                repeatTbDown.Command = decreaseCommand;

                Binding b = new Binding("IsEnabled");
                b.Source = this;
                b.Mode = BindingMode.OneWay;
                b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                repeatTbDown.SetBinding(IsEnabledProperty, b);
            }
        }

        /// <summary>
        /// Does nothing until a template with a text part has been applied.
        /// </summary>
        public void SelectAll()
        {
            if (textTb != null)
            {
                textTb.SelectAll();
            }
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips text that was already processed and the changes its own updates below cause.
            if (textTb.Text == userInput || debounce)
                return;

            debounce = true;

            // We want validation to happen as the input changes.
            // So we immediately update the Source of the binding.
            BindingExpression binding = textTb.GetBindingExpression(TextBox.TextProperty);

            // Make sure that new value is within the Min- and Max-range.
            double tmpVal;
            // Text that does not parse is still pushed to the source, so the binding's own
            // conversion and validation handle it. Text that parses but lies out of range is
            // replaced with the limit, and the box shows that limit at once. Text below Minimum
            // is left alone while the user is typing, since more digits may bring it into range.
            // Text in range is kept as typed until focus is lost, so a trailing decimal point
            // survives.
            if (!double.TryParse(textTb.Text, out tmpVal))
            {
                binding.UpdateSource();
            }
            else if (tmpVal < Minimum && textTb.IsKeyboardFocusWithin)
            {
            }
            else if (tmpVal < Minimum)
            {
                Value = Minimum;
                binding.UpdateTarget();
            }
            else if (tmpVal > Maximum)
            {
                Value = Maximum;
                binding.UpdateTarget();
            }
            else
            {
                binding.UpdateSource();
            }

            // Update the internal, intermediate store which holds the value
            // while the user is typing.
            userInput = textTb.Text;
            debounce = false;
        }

        /// <summary>
        /// Text below Minimum that was left as typed, or in-range text kept with a trailing point,
        /// is replaced here by the confirmed Value. With Minimum 10, typing 5 leaves the box
        /// showing 5 and Value unchanged until focus leaves; then the box shows Value again.
        /// </summary>
        void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // When we lose focus, update the Text representation with 
            // the confirmed value.
            BindingExpression binding = textTb.GetBindingExpression(TextBox.TextProperty);
            binding.UpdateTarget();
        }

        /// <summary>
        /// RangeBaseAutomationPeer exposes Minimum, Maximum and Value to UI automation clients
        /// through the range value pattern.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new RangeBaseAutomationPeer(this);
        }
    }
}
