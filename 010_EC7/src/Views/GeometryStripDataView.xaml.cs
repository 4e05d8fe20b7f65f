using BIMCommonUtils.Controls;
using EC7.Validations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace EC7.Views
{
	public partial class GeometryStripDataView : UserControl
	{
		public GeometryStripDataView()
		{
			PrepareView(this);
			// Validation stays frozen while InitializeComponent creates the bindings and until
			// Loaded, so initial values raise no errors.
			BaseRule.FreezValidation = true;
			InitializeComponent();
			// Demo mode locks material and height.
			if (BraveRex.Workspace.IsEC7DemoMode)
			{
				MaterialList.IsEnabled = false;
				H.IsEnabled = false;
			}
		}

		private void TextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			BIMTextBox textBox = sender as BIMTextBox;
			if (textBox == null)
			{
				return;
			}
			BindingExpression expression = textBox.GetBindingExpression(TextBox.TextProperty);
			if (expression != null && expression.HasError)
			{
				// Invalid text is replaced by the bound source value when focus leaves.
				expression.UpdateTarget();
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			BaseRule.FreezValidation = false;
		}

		private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A new DataContext re-freezes validation during rebinding; a loaded view gets no
			// Loaded again, so a queued call clears the flag once the rebinding is processed.
			BaseRule.FreezValidation = true;
			if (IsLoaded)
			{
				Dispatcher.BeginInvoke(new System.Action(() => BaseRule.FreezValidation = false), System.Windows.Threading.DispatcherPriority.Loaded);
			}
		}
	}
}
