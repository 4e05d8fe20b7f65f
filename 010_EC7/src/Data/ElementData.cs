/*
 * Describes one foundation element of a project for the shared element base. It owns an
 * ElementModel, fills in its material, reinforcement and design settings when created, and derives
 * the element's type, icon and default name from the model's foundation SelectionType. All three
 * derived members switch on that one value, so changing the selection changes them together. The
 * pile-cap kinds share one icon and one name, and any unlisted value falls back to a generic style
 * and name.
 */
using System;
using System.Windows;
using BraveRex.Data;
using EC7.ViewModels;
using EC7.Models;

namespace EC7.Data
{
  public class ElementData : ElementBase<ProjectData, GeneralData, ElementData, IssueData>
  {
    #region Fields
    /// <summary>
    /// Created at declaration so the constructor body can fill it in. The ElementModel setter may
    /// replace it, and a null model would make ElementType, IconBig and DefaultName throw when
    /// read, since each goes through FoundationModel.
    /// </summary>
    private ElementModel _element = new EC7.Models.ElementModel();

    #endregion Fields
    #region CreationProperties
    public ElementData()
      : base()
    {
      // The footing's concrete and its main bars are the first of the project's concrete and
      // reinforcement materials, until chosen; the bars' diameters, spacings and cover data start
      // at their defaults, and so do the sliding, eccentricity and optimisation settings.
      _element.FoundationModel.ConcreteMaterial = new MaterialSelector { Index = 0 };
      _element.ReinforcementParamModel.ReinforcementParameters = new DesignReinforcementParameters();
      // Must come after the line above: the index is set on the newly created parameters, and
      // setting it first would be lost when they are replaced.
      _element.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.Index = 0;
      _element.DesignParamModel.SlidingResistance = new DesignSlidingResistance();
      _element.DesignParamModel.LargeEccentricity = new DesignLargeEccentricity();
      _element.DesignParamModel.Optimization = new DesignOptimization();
      SetDefaultName();
    }
    #endregion Creation

    #region Properties
    public override Enum ElementType
    {
      // The selection is returned as an Enum, so callers comparing element types compare
      // SelectionTypes values.
      get { return _element.FoundationModel.SelectionType; }
    }
    public override Style IconSmall
    {
      // The small icon reuses the large style rather than having its own.
      get { return IconBig; }
    }

    public override Style IconBig
    {
      get
      {
        // Each case looks up a style in the application's resources, keyed by a resource string.
        // The as cast gives null if the found resource is not a Style. PileCapSimple,
        // PileCapPermuted and PileCap3 share one style.
        switch (_element.FoundationModel.SelectionType)
        {
          case SelectionTypes.CircPadOne:
            return App.Current.Resources[Properties.Resources.DesignCircularPadOneColumn] as Style;
          case SelectionTypes.PadOne:
            return App.Current.Resources[Properties.Resources.DesignPadOneColumn] as Style;
          case SelectionTypes.PadTwo:
            return App.Current.Resources[Properties.Resources.DesignPadForTwoColumns] as Style;
          case SelectionTypes.StepPadOne:
            return App.Current.Resources[Properties.Resources.DesignSteppedPadOneColumn] as Style;
          case SelectionTypes.StepPadTwo:
            return App.Current.Resources[Properties.Resources.DesignSteppedPadTwoColumns] as Style;
          case SelectionTypes.StepStrip:
            return App.Current.Resources[Properties.Resources.DesignSteppedStrip] as Style;
          case SelectionTypes.Strip:
            return App.Current.Resources[Properties.Resources.DesignStrip] as Style;
          case SelectionTypes.TrapezPadOne:
            return App.Current.Resources[Properties.Resources.DesignTrapezoidalPadOneColumn] as Style;
          case SelectionTypes.TrapezPadTwo:
            return App.Current.Resources[Properties.Resources.DesignTrapezoidalPadTwoColumns] as Style;
          case SelectionTypes.TrapezStrip:
            return App.Current.Resources[Properties.Resources.DesignTrapezoidalStrip] as Style;
          case SelectionTypes.PileCapSimple:
          case SelectionTypes.PileCapPermuted:
          case SelectionTypes.PileCap3:
            return App.Current.Resources[Properties.Resources.PileCaps] as Style;
          default:
            return App.Current.Resources[Properties.Resources.DesignType] as Style;
        }
      }
    }

    public override string DefaultName
    {
      get 
      { 
        // Uses the same cases as IconBig, each giving a localized name. The three pile-cap kinds
        // share one name, and unlisted selections get the no-name text.
        switch(_element.FoundationModel.SelectionType)
        {
          case SelectionTypes.CircPadOne:
            return Properties.Resources.Circularpadforonecolumn;
          case SelectionTypes.PadOne:
            return Properties.Resources.Padfoundationforonecolumn;
          case SelectionTypes.PadTwo:
            return Properties.Resources.Padfortwocolumns;
          case SelectionTypes.StepPadOne:
            return Properties.Resources.Steppedpadforonecolumn;
          case SelectionTypes.StepPadTwo:
            return Properties.Resources.Steppedpadfortwocolumns;
          case SelectionTypes.StepStrip:
            return Properties.Resources.Steppedstripfoundation;
          case SelectionTypes.Strip:
            return Properties.Resources.Stripfoundation;
          case SelectionTypes.TrapezPadOne:
            return Properties.Resources.Trapezoidalpadforonecolumn;
          case SelectionTypes.TrapezPadTwo:
            return Properties.Resources.Trapezoidalpadfortwocolumns;
          case SelectionTypes.TrapezStrip:
            return Properties.Resources.Trapezoidalstripfoundation;
          case SelectionTypes.PileCapSimple:
          case SelectionTypes.PileCapPermuted:
          case SelectionTypes.PileCap3:
            return Properties.Resources.PileCaps;
          default:
            return Properties.Resources.Noname;
        }
      }
    }

    /// <summary>
    /// The setter replaces the whole model without copying, so the defaults set in the constructor
    /// stay with the model that was replaced.
    /// </summary>
    public ElementModel ElementModel
    {
      get
      {
        return _element;
      }
      set
      {
        _element = value;
      }
    }
    #endregion
  }
}
