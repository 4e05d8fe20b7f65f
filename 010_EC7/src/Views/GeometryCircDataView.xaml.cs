/*
 * A user control for geometry input that switches between one set of "_circ" controls and two rows
 * of "_rect" controls according to the selection in comboBox1. The shared static flag
 * BaseRule.FreezValidation is raised in the constructor and on each data-context change, and
 * lowered once the control has loaded or rebound. A text box that loses focus while its binding
 * reports an error has its text reloaded from the bound source. In demo mode the material list and
 * H cannot be edited.
 */
using EC7.Validations;
using BraveRex;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace EC7.Views
{
    /// <summary>
    /// GeometryCircDataView.xaml 的交互逻辑
    /// </summary>
    public partial class GeometryCircDataView : UserControl
    {
        public GeometryCircDataView()
        {
            // The flag is raised before InitializeComponent, so it is already set while the XAML
            // bindings are created. The Loaded handler below lowers it.
            BaseRule.FreezValidation = true;
            InitializeComponent();
            // This runs after InitializeComponent because MaterialList and H only exist once the
            // XAML has been built.
            if (Workspace.IsEC7DemoMode) { MaterialList.IsEnabled = false; H.IsEnabled = false; }
        }

        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            BIMCommonUtils.Controls.BIMTextBox tb = sender as BIMCommonUtils.Controls.BIMTextBox;

            if (tb != null)
            {
                var bindingExpression = tb.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);
                if (bindingExpression != null)
                {
                    if (bindingExpression.HasError)

                    {
                        // UpdateTarget copies the source value back into the text and drops the
                        // invalid entry. For example, if the source holds 5 and "abc" failed
                        // validation, the box shows 5 again.
                        bindingExpression.UpdateTarget();
                    }
                }
            }
        }

        private void BIMCommonUtils_Loaded(object sender, RoutedEventArgs e)
        {

                BaseRule.FreezValidation = false;         
          
        }

        private void DataContext_Changed(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // A new data context freezes validation again while its values bind. The Loaded
            // handler clears the flag, or a queued call does so once a loaded panel has rebound.
            BaseRule.FreezValidation = true;
            if (IsLoaded)
            {
                Dispatcher.BeginInvoke(new System.Action(() => BaseRule.FreezValidation = false), System.Windows.Threading.DispatcherPriority.Loaded);
            }
        }

        private void changeway(object sender, RoutedEventArgs e)
        {
            UpdateRowVisibility();
        }

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateRowVisibility();
        }

        private void UpdateRowVisibility()
        {
            // SelectionChanged can fire while the XAML is still being built. Until comboBox1 is
            // loaded, the rows keep the visibility set in XAML.
            if (!comboBox1.IsLoaded) return;

            // Index 0 shows both "_rect" rows and hides the "_circ" row. Any other index,
            // including -1 when nothing is selected, does the reverse.
            if (comboBox1.SelectedIndex == 0)
            {
                lb_row1_circ.Visibility = Visibility.Collapsed;
                tx_row1_circ.Visibility = Visibility.Collapsed;
                tb_row1_circ.Visibility = Visibility.Collapsed;

                lb_row1_rect.Visibility = Visibility.Visible;
                tx_row1_rect.Visibility = Visibility.Visible;
                tb_row1_rect.Visibility = Visibility.Visible;
                lb_row2_rect.Visibility = Visibility.Visible;
                tx_row2_rect.Visibility = Visibility.Visible;
                tb_row2_rect.Visibility = Visibility.Visible;
            }
            else
            {
                lb_row1_circ.Visibility = Visibility.Visible;
                tx_row1_circ.Visibility = Visibility.Visible;
                tb_row1_circ.Visibility = Visibility.Visible;

                lb_row1_rect.Visibility = Visibility.Collapsed;
                tx_row1_rect.Visibility = Visibility.Collapsed;
                tb_row1_rect.Visibility = Visibility.Collapsed;
                lb_row2_rect.Visibility = Visibility.Collapsed;
                tx_row2_rect.Visibility = Visibility.Collapsed;
                tb_row2_rect.Visibility = Visibility.Collapsed;
            }
        }

        private void rbtn_isCircCol_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void rbtn_isCircCol_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void rbtn_isCircCol_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {

        }

    }
}
