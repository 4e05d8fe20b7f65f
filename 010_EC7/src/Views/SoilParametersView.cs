using BIMCommonUtils.Controls;
using EC7.Validations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;

namespace EC7.Views
{
  /// <summary>
  /// Interaction logic for SoilParametersView.xaml
  /// </summary>
  public partial class SoilParametersView : UserControl, IComponentConnector
  {

    #region Properties

    private CommandReference _frozzingLayerCommand;

    #endregion

    #region Constructor

    public SoilParametersView()
    {
      BaseRule.FreezValidation = true;

      GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension = true;
      GeoCommonUtils.ProjectProperties.GetThis.WorkingLanguage = BraveRex.Culture.CurrentCulture.Name;

      InitializeComponent();

      _frozzingLayerCommand = (CommandReference)this.Resources[Properties.Resources.FFeezedLayerGeneratorCommandKey];
    }

    #endregion

    #region semi public methods
    public Canvas GetCanvas()
    {
      return snapCanvas;
    }
    #endregion

    #region events

    private void BIMTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      BIMTextBox txtBx = sender as BIMTextBox;

      if (txtBx != null)
      {
        BindingExpression binding = txtBx.GetBindingExpression(TextBox.TextProperty);

        if (binding != null)
        {
          if (binding.HasError)
          {
            binding.UpdateTarget();
          }
        }
      }
    }

    private void GeoSoilMethodChooser_Loaded(object sender, RoutedEventArgs e)
    {
      BaseRule.FreezValidation = false;
    }

    private void GeoSoilMethodChooser_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      BaseRule.FreezValidation = true;
      if (IsLoaded)
      {
        Dispatcher.BeginInvoke(new System.Action(() => BaseRule.FreezValidation = false), System.Windows.Threading.DispatcherPriority.Loaded);
      }
    }

    protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ComboBox sndr = e.OriginalSource as ComboBox;
      if (sndr == null)
      {
        return;
      }

      BindingExpression bind = sndr.GetBindingExpression(Selector.SelectedValueProperty);

      if (sndr.SelectedValue == null && e.AddedItems.Count == 0)
      {
        e.Handled = true;
        return;
      }

      GeoSoilDataModel currentItem = sndr.DataContext as GeoSoilDataModel;
      if (currentItem != null && e.AddedItems.Count > 0)
      {
        string path = bind.ParentBinding.Path.Path;
        if (currentItem.GetStringValue(path) != e.AddedItems[0] as string)
        {
          currentItem.SetPropertyValue(path, e.AddedItems[0]);
        }
      }

      e.Handled = true;
    }

    #endregion

    #region commands

    private void _eezeMenuItem_Click(object sender, MouseButtonEventArgs e)
    {
      _frozzingLayerCommand.Execute(null);
    }

    #endregion

    protected override void OnMouseEnter(MouseEventArgs e)
    {
      base.OnMouseEnter(e);

      GeoCommonUtils.ProjectProperties.GetThis.WorkingLanguage = BraveRex.Culture.CurrentCulture.Name;
    }
  }
}
