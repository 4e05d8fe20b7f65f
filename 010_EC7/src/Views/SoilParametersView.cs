using BIMCommonUtils.Controls;
using EC7.Validations;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using BraveRex;
using GeoSoilDatabase;
using EC7.TmpViewer;
using GeoSoilDatabase.DB;
using GeoSoilProfile;

namespace EC7.Views
{
  /// <summary>
  /// Interaction logic for SoilParametersView.xaml
  /// </summary>
  public partial class SoilParametersView : UserControl, IComponentConnector
  {

    #region Properties

    private CommandReference _frozzingLayerCommand;

    internal Grid mainGrid;

    internal GeoSoilMethodChooser geoSoilMethodChooser;

    internal GeoSoilDataGrid dataGridGeoSoil;

    internal GROViewer snapCanvas;

    private bool _contentLoaded;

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

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (_contentLoaded)
      {
        return;
      }
      _contentLoaded = true;
      Uri resourceLocater = new Uri("/CommonComponentsEC7;component/commoncomponents/views/soilparametersview.xaml", UriKind.Relative);
      Application.LoadComponent(this, resourceLocater);
      return;

    }

    #region Component Connector

    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          {
            ((SoilParametersView)target).Loaded += new RoutedEventHandler(this.GeoSoilMethodChooser_Loaded);
            ((SoilParametersView)target).DataContextChanged += new DependencyPropertyChangedEventHandler(this.GeoSoilMethodChooser_DataContextChanged);
          }
          return;
        case 2:
          this.mainGrid = (Grid)target;
          return;
        case 3:
          this.geoSoilMethodChooser = (GeoSoilMethodChooser)target;
          return;
        case 4:
          this.dataGridGeoSoil = (GeoSoilDataGrid)target;
          return;
        case 5:
          ((BIMTextBox)target).LostFocus += new RoutedEventHandler(this.BIMTextBox_LostFocus);
          return;
        case 6:
          ((BIMTextBox)target).LostFocus += new RoutedEventHandler(this.BIMTextBox_LostFocus);
          return;
        case 7:
          ((BIMTextBox)target).LostFocus += new RoutedEventHandler(this.BIMTextBox_LostFocus);
          return;
        case 8:
          ((BIMTextBox)target).LostFocus += new RoutedEventHandler(this.BIMTextBox_LostFocus);
          return;
        case 9:
          ((BIMTextBox)target).LostFocus += new RoutedEventHandler(this.BIMTextBox_LostFocus);
          return;
        case 10:
          this.snapCanvas = (GROViewer)target;
          return;

        default:
          break;

      }
      this._contentLoaded = true;
    }
    #endregion
  }
}
