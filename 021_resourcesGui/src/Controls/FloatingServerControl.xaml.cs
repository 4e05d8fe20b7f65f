/*
 * A WPF user control whose code-behind declares one dependency property, TextForeground, that its
 * markup, styles or callers can bind to; the visual tree itself comes from InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace resourcesGui.Controls
{
    /// <summary>
    /// Interaction logic for FloatingServerControl.xaml
    /// </summary>
    public partial class FloatingServerControl : UserControl
    {
        /// <summary>
        /// Registered with Brushes.Black as the default, so the text brush stays black unless a
        /// caller, binding or style sets TextForeground.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty = DependencyProperty.Register(nameof(TextForeground), typeof(Brush), typeof(FloatingServerControl), new PropertyMetadata(Brushes.Black));

        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        public FloatingServerControl()
        {
            InitializeComponent();
        }
    }
}
