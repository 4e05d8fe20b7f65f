/*
 * Code-behind for a WPF dialog whose data is expected to be a CalculationData. The handlers work
 * on the bound data: re-displaying converted text box values, re-selecting combo box items, and
 * running CalculateCnom on a button click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EC2.Data;

namespace EC7.Views
{
    /// <summary>
    /// Interaction logic for StructureClassDialog.xaml
    /// </summary>
    public partial class StructureClassDialog : Window
    {
        public StructureClassDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The owner must not be null, because its Background is read to give the dialog the same
        /// look.
        /// </summary>
        public StructureClassDialog(Window owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this.Background = owner.Background;
        }

        private void TextBox_LostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            TextBox senderTextBox = sender as TextBox;

            if (senderTextBox != null)
            {
                var bindingExpression = senderTextBox.GetBindingExpression(TextBox.TextProperty);

                if (bindingExpression != null)
                {
                    var senderBinding = bindingExpression.ParentBinding;

                    if (senderBinding != null && senderBinding.Converter != null)
                    {
                        // Runs the typed text through the binding's own converter, and the cast
                        // requires that converter to return a double.
                        double value = (double)senderBinding.Converter.ConvertBack(senderTextBox.Text, typeof(double), null, null);

                        // A numeric result makes UpdateTarget re-read the bound source, so the box
                        // shows the source's formatted value; NaN leaves the typed text unchanged.
                        if (!double.IsNaN(value))
                            bindingExpression.UpdateTarget();
                    }
                }
            }
        }

        private void ComboBoxItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ComboBoxItem comboBoxItem = sender as ComboBoxItem;

            if (comboBoxItem != null && comboBoxItem.IsSelected)
            {
                // Clearing and setting the selection again lets a click on the item already
                // selected still pass through a selection change.
                comboBoxItem.IsSelected = false;
                comboBoxItem.IsSelected = true;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Any other DataContext, including null, makes the click do nothing.
            if (this.DataContext is CalculationData)
            {
                (this.DataContext as CalculationData).CalculateCnom();
            }
        }
    }
}
