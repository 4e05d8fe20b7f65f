/*
 * Code-behind for a user control that exposes one bindable brush, TextForeground, which defaults
 * to black so its XAML can colour text through a binding without any code here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace resourcesGui.Controls
{
    public partial class FloatingServerControl : UserControl
    {
        /// <summary>
        /// Registering the property, rather than using a plain CLR property, is what lets XAML
        /// bind, style or animate TextForeground.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty = DependencyProperty.Register(nameof(TextForeground), typeof(Brush), typeof(FloatingServerControl), new PropertyMetadata(Brushes.Black));

        public Brush TextForeground
        {
            get => (Brush)GetValue(TextForegroundProperty);
            set => SetValue(TextForegroundProperty, value);
        }

        public FloatingServerControl()
        {
            InitializeComponent();
        }
    }
}
