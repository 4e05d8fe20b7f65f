/*
 * Code-behind for the import dialog: every constructor clears BaseRule.FreezValidation before
 * InitializeComponent and sets a data context, either the window or an ARSA import object. The
 * owner variant also copies the owner's background. On losing focus, a text box with a binding
 * error is refilled from its source.
 */
using EC7.Validations;
using BIMCommonUtils.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace EC7.Views
{
    /// <summary>
    /// Interaction logic for ImportReactionWindow.xaml
    /// </summary>
    public partial class ImportReactionWindow
    {
        public ImportReactionWindow()
        {
            // Cleared before InitializeComponent, so the flag is already false when the XAML
            // bindings are created.
            BaseRule.FreezValidation = false;
            DataContext = this;
            InitializeComponent();
        }

        public ImportReactionWindow(ImportFromARSA.ImportReactionFromARSA import)
        {
            // The import object, not the window, becomes the binding source.
            DataContext = import;
            BaseRule.FreezValidation = false;
            InitializeComponent();
        }

        public ImportReactionWindow(Window owner)
        {
            BaseRule.FreezValidation = false;
            DataContext = this;
            InitializeComponent();
            this.Owner = owner;
            var p = owner.Background;
            // The dialog takes the owner's background brush.
            this.Background = p;
        }

        #region Events

        private void AverageDistanceTextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            BIMTextBox textBox =  sender as BIMTextBox;
            if (textBox == null)
            {
                return;
            }
            BindingExpression be = textBox.GetBindingExpression(BIMTextBox.TextProperty);
            // UpdateTarget rewrites the text from the bound source property, so the rejected input
            // is replaced.
            if (be != null &&  be.HasError == true)
            {
                be.UpdateTarget();
            }

        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        #endregion
    }
}
