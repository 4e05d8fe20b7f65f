/*
 * Chooses which of eight DataTemplates WPF uses to show each page's view model. The templates are
 * assigned through the properties, usually from markup. SelectTemplate checks the item's runtime
 * type against each view-model type in turn and returns the template of the first match. Geometry
 * serves both geometry and pile-cap data, and Design serves both design and reinforcement
 * parameters; any other item, or a template never assigned, gives null.
 */
using System.Windows.Controls;
using System.Windows;
using EC7.ViewModels;

namespace EC7.Views
{
  public class ViewTemplateSelector : DataTemplateSelector
  {
    #region Fields
    /// <summary>
    /// Each field is set only through its property and read by SelectTemplate. None has a default,
    /// so an unassigned one stays null.
    /// </summary>
    private DataTemplate _selectTemplate;
    private DataTemplate _geometryTemplate;
    private DataTemplate _loadsTemplate;
    private DataTemplate _ulsTemplate;
    private DataTemplate _slsTemplate;
    private DataTemplate _reinforcementTemplate;
    private DataTemplate _designTemplate;
    private DataTemplate _soilTemplate;
    #endregion Fields

    #region Properties

    public DataTemplate Select
    {
      get { return _selectTemplate; }
      set
      {
        _selectTemplate = value;
      }
    }
    public DataTemplate Geometry
    {
      get { return _geometryTemplate; }
      set
      {
        _geometryTemplate = value;
      }
    } 
    public DataTemplate Loads
    {
      get { return _loadsTemplate; }
      set
      {
        _loadsTemplate = value;
      }
    }
    public DataTemplate ULS
    {
      get { return _ulsTemplate; }
      set
      {
        _ulsTemplate = value;
      }
    }
    public DataTemplate SLS
    {
      get { return _slsTemplate; }
      set
      {
        _slsTemplate = value;
      }
    }

    public DataTemplate Reinforcment
    {
      get { return _reinforcementTemplate; }
      set
      {
        _reinforcementTemplate = value;
      }
    }
    public DataTemplate Design
    {
      get { return _designTemplate; }
      set
      {
        _designTemplate = value;
      }
    }
    public DataTemplate Soil
    {
      get { return _soilTemplate; }
      set
      {
        _soilTemplate = value;
      }
    }
    #endregion Properties

    #region Implementation
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // Checks run top to bottom and return at the first match, so a type derived from one tested
      // earlier gets that earlier template.
      if (item is SelectViewModel)
      {
        return _selectTemplate;
      }
      if(item is GeometryViewModel)
      {
        return Geometry;
      }
      if (item is PileCapDataViewModel)
      {
        return Geometry;
      }
      if (item is LoadsViewModel)
      {
        return Loads;
      }
      if (item is ULSViewModel)
      {
        return ULS;
      }
      if (item is SLSViewModel)
      {
        return SLS;
      }
      if (item is ReinforcmentViewModel)
      {
        return Reinforcment;
      }
      if (item is DesignParametersViewModel || item is ReinforcementParametersViewModel)
      {
        return Design;
      }
      if (item is SoilParametersViewModel)
      {
        return Soil;
      }

      // Returning null leaves WPF to show the item without a selected template.
      return null;
    }
    #endregion Implementation

  }
}
