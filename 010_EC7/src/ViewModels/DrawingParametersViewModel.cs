/*
 * Holds the inputs of a foundation element's technical-drawing page and turns them into a drawing
 * project. The constructor ties the view model to the element's TechnicalDrawModel, preselects the
 * dowel diameter and sets which dowel group boxes are visible for the foundation geometry. Bound
 * properties raise change notifications, and the derived anchorage lengths are re-announced
 * whenever their inputs change. GenerateTechnicalDraw picks a converter by connection type and
 * column count, feeds it the inputs and opens the result. SaveProject stores a project back on the
 * element, which turns ShowTechnicalDrawEnabled true, and ShowTechnicalDraw trims that stored
 * project in place before opening it again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using EC7.Models;
using EC7.Data;
using EC7.Commands;
using BraveRex.TechnicalDrawing;
using EC7.DrawingDataConversions;

namespace EC7.ViewModels
{
  /// <summary>
  /// Most inputs live only in this view model's fields and start at their defaults (0 or null); the
  /// technical draw model is the one object shared with the element.
  /// </summary>
  public class DrawingParametersViewModel : BaseViewModel
  {
    /// <summary>
    /// Foundation geometry of the element, read in the constructor to choose which group boxes are
    /// shown.
    /// </summary>
    GeometryModel gm;
    /// <summary>
    /// In this property all the data requiered for the techncial drawing is stored.
    /// </summary>
    public TechnicalDrawModel technicalDrawModel;

    ReinforcementModel bm;

    /// <summary>
    /// DiameterCollection returns this list directly, so callers get this same instance.
    /// </summary>
    List<int> arrayOfDiameters;

    /// <summary>
    /// The technical-drawing page of the element: the foundation and reinforcement it draws, the
    /// draw saved with the element, and the dowel inputs that apply to this foundation.
    /// </summary>
    public DrawingParametersViewModel(MainModel model)
    {
      gm = model.FoundationModel;
      bm = model.ReinforcementModel;
      // The ?? assignment creates a TechnicalDrawModel and stores it on the element when the
      // element has none, so this view model and the element refer to the same instance and a
      // project saved through SaveProject stays on the element.
      technicalDrawModel = model.ElementModel.TechnicalDrawModel ?? (model.ElementModel.TechnicalDrawModel = new TechnicalDrawModel());
      // Dowel diameters offered, in millimetres (the EN 10080 bar series); the main bottom bar
      // of the reinforcement parameters is preselected.
      arrayOfDiameters = new List<int> { 8, 10, 12, 14, 16, 20, 25, 28, 32, 40 };
      // The bar diameter is scaled by 1000 and rounded rather than truncated: 0.012 * 1000 can
      // come out just below 12 in floating point, and a plain cast would then give 11. The backing
      // field is set directly, so no notification is raised, and the value is stored even if it is
      // not one of the listed diameters.
      selectedDiameter = (int)Math.Round(model.ReinforcementParamModel.ReinforcementParameters.BotXDiam * 1000);
      // The visibilities are computed once, from the geometry as it is at this moment;
      // SetGroupBoxVisibility is public and static, so it has to be called again to refresh them.
      SetGroupBoxVisibility(this, gm);
    }

    public List<int> DiameterCollection
    {
      get
      {
        return arrayOfDiameters;
      }
    }

    /// <summary>
    /// Holds the diameter value itself, as preselected in the constructor, and both anchorage
    /// lengths and the stirrup offsets in GenerateTechnicalDraw are multiplied by it.
    /// </summary>
    int selectedDiameter;
    /// <summary>
    /// Index of selected diamater.
    /// </summary>
    public int SelectedDiameter
    {
      get
      {
        return selectedDiameter;
      }
      set
      {
        selectedDiameter = value;
        OnPropertyChanged("SelectedDiameter");
        // Both anchorage lengths are computed from this value, so their notifications are raised
        // here as well; without them the bound lengths would keep showing the old numbers.
        OnPropertyChanged("AnchorageLengthInFoundation");
        OnPropertyChanged("AnchorageLengthInColumn");
      }
    }

    /// <summary>
    /// Read for one-column rectangular connections and for circular connections under a
    /// non-circular column.
    /// </summary>
    int rodsNumberH;
    /// <summary>
    /// Number of dowels in H column.
    /// </summary>
    public int RodsNumberH
    {
      get
      {
        return rodsNumberH;
      }
      set
      {
        rodsNumberH = value;
        OnPropertyChanged("RodsNumberH");
      }
    }

    int rodsNumberB;
    /// <summary>
    /// Number of dowels in B column.
    /// </summary>
    public int RodsNumberB
    {
      get
      {
        return rodsNumberB;
      }
      set
      {
        rodsNumberB = value;
        OnPropertyChanged("RodsNumberB");
      }
    }

    /// <summary>
    /// The left and right counts are read only for rectangular connections with two columns.
    /// </summary>
    int rodsNubmerHInTheLeft;
    /// <summary>
    /// Accounts the number of dowels in height for left selection.
    /// </summary>
    public int RodsNumberHInTheLeft
    {
      get
      {
        return rodsNubmerHInTheLeft;
      }
      set
      {
        rodsNubmerHInTheLeft = value;
        OnPropertyChanged("RodsNumberHInTheLeft");
      }
    }

    int rodsNubmerBInTheLeft;
    /// <summary>
    /// Accounts the number of dowels in width for left selection.
    /// </summary>
    public int RodsNumberBInTheLeft
    {
      get
      {
        return rodsNubmerBInTheLeft;
      }
      set
      {
        rodsNubmerBInTheLeft = value;
        OnPropertyChanged("RodsNumberBInTheLeft");
      }
    }

    int rodsNumberHInTheRight;
    /// <summary>
    /// Accounts the number of dowels in height for right selection.
    /// </summary>
    public int RodsNumberHInTheRight
    {
      get
      {
        return rodsNumberHInTheRight;
      }
      set
      {
        rodsNumberHInTheRight = value;
        OnPropertyChanged("RodsNumberHInTheRight");
      }
    }

    int rodsNumberBInTheRight;
    /// <summary>
    /// Accounts the number of dowels in width for right selection.
    /// </summary>
    public int RodsNumberBInTheRight
    {
      get
      {
        return rodsNumberBInTheRight;
      }
      set
      {
        rodsNumberBInTheRight = value;
        OnPropertyChanged("RodsNumberBInTheRight");
      }
    }

    /// <summary>
    /// Read only when both the connection and the column are circular.
    /// </summary>
    int rodsNumberInCircular;
    /// <summary>
    /// Accounts the number of dowels in a circular conection.
    /// </summary>
    public int RodsNumberInCircular
    {
      get
      {
        return rodsNumberInCircular;
      }
      set
      {
        rodsNumberInCircular = value;
        OnPropertyChanged("RodsNumberInCircular");
      }
    }

    /// <summary>
    /// Multiplied by 10 and cast to float before it reaches the strip converter, so 15 becomes 150.
    /// </summary>
    double spacingDowelsInStripFoundation;
    /// <summary>
    /// Accounts the spacing of dowels in strip foundation.
    /// </summary>
    public double SpacingDowelsInStripFoundation
    {
      get
      {
        return spacingDowelsInStripFoundation;
      }
      set
      {
        spacingDowelsInStripFoundation = value;
        OnPropertyChanged("SpacingDowelsInStripFoundation");
      }
    }

    /// <summary>
    /// Passed unchanged to every converter as the stirrup diameter; it is not mapped through
    /// DiameterCollection.
    /// </summary>
    int selectedStirrupsDiameter;
    /// <summary>
    /// Index of selected diamater.
    /// </summary>
    public int SelectedStirrupsDiameter
    {
      get
      {
        return selectedStirrupsDiameter;
      }
      set
      {
        selectedStirrupsDiameter = value;
        OnPropertyChanged("SelectedStirrupsDiameter");
      }
    }

    int selectedKindOfStirrupIndex;
    /// <summary>
    /// Computed on each read from the index, so it has no backing field and raises no notification
    /// of its own; GenerateTechnicalDraw reads it only when the command runs.
    /// </summary>
    public KindOfStirrups SelectedKindOfStirrup
    {
      get
      {
        //The order of list inside this enum.
        return (KindOfStirrups)SelectedKindOfStirrupIndex;
      }
    }

    /// <summary>
    /// Index of selected kind of stirrup in converter.
    /// </summary>
    public int SelectedKindOfStirrupIndex
    {
      get
      {
        return selectedKindOfStirrupIndex;
      }
      set
      {
        selectedKindOfStirrupIndex = value;
        OnPropertyChanged("SelectedKindOfStirrupIndex");
      }
    }

    int selectedTypeOfAnchorageIndex;
    /// <summary>
    /// Index selected in TypeOfAnchorage combobox. 
    /// </summary>
    public int SelectedTypeOfAnchorageIndex
    {
      get
      {
        return selectedTypeOfAnchorageIndex;
      }
      set
      {
        selectedTypeOfAnchorageIndex = value;
        OnPropertyChanged("SelectedTypeOfAnchorageIndex");
      }
    }

    /// <summary>
    /// Like SelectedKindOfStirrup, this casts the index on each read; an index outside the enum's
    /// defined values still casts without error.
    /// </summary>
    public KindOfAnchorage SelectedAnchorageType
    {
      get
      {
        return (KindOfAnchorage)SelectedTypeOfAnchorageIndex;
      }
    }

    int numberOfBarsToAnchorageInFoundation;
    /// <summary>
    /// Accounts the number of dowel diameters which will take to achieve the minimum anchorage in Footing segment.
    /// </summary>
    public int NumberOfBarsToAnchorageInFoundation
    {
      get
      {
        return numberOfBarsToAnchorageInFoundation;
      }
      set
      {
        numberOfBarsToAnchorageInFoundation = value;
        OnPropertyChanged("NumberOfBarsToAnchorageInFoundation");
        // Only the foundation length depends on this count, so only that length is re-announced.
        OnPropertyChanged("AnchorageLengthInFoundation");
      }
    }

    int numberOfBarsToAnchorageInColumn;
    /// <summary>
    /// Accounts the number of dowel diameters which will take to achieve the minimum anchorage in Column Segment.
    /// </summary>
    public int NumberOfBarsToAnchorageInColumn
    {
      get
      {
        return numberOfBarsToAnchorageInColumn;
      }
      set
      {
        numberOfBarsToAnchorageInColumn = value;
        OnPropertyChanged("NumberOfBarsToAnchorageInColumn");
        OnPropertyChanged("AnchorageLengthInColumn");
      }
    }

    public double AnchorageLengthInFoundation
    {
      get
      {
        // The int product is divided by 10.0, so the fraction is kept. For example, 33 bars of
        // diameter 12 give 396 / 10 = 39.6.
        return NumberOfBarsToAnchorageInFoundation * SelectedDiameter / 10.0;
      }
    }

    public double AnchorageLengthInColumn
    {
      get
      {
        // This follows the same rule as the foundation length: 40 bars of diameter 16 give 640 /
        // 10 = 64.0.
        return NumberOfBarsToAnchorageInColumn * SelectedDiameter / 10.0;
      }
    }

    /// <summary>
    /// Shows the group boxes of the dowel inputs that apply to the given foundation.
    /// </summary>
    public static void SetGroupBoxVisibility(DrawingParametersViewModel drawingParametersViewModel, GeometryModel geometryModel)
    {
      // Each of the four flags is set in both branches, so every call fully overwrites the
      // previous visibilities.
      if (geometryModel.eColumnType == EColumnType.Two)
      {
        drawingParametersViewModel.DowelsForTwoColumnsVisibility = Visibility.Visible;
      }
      else
      {
        drawingParametersViewModel.DowelsForTwoColumnsVisibility = Visibility.Collapsed;
      }

      // Circular dowels need both a circular column and a circular connection. A circular
      // connection under a non-circular column falls through to the rectangular test below.
      bool circularDowels = geometryModel.isCircCol && geometryModel.eConnectionType == EConnectionType.Circular;
      if (circularDowels)
      {
        drawingParametersViewModel.NumberOfDowelsForCircularVisibility = Visibility.Visible;
      }
      else
      {
        drawingParametersViewModel.NumberOfDowelsForCircularVisibility = Visibility.Collapsed;
      }

      // The H/B counts show only for a single-column pad foundation that has neither a strip
      // connection nor circular dowels. With two columns the left/right box is shown instead, and
      // strip connections get the spacing box.
      if (geometryModel.SuperiorSelection == SuperiorSelection.PadFoundation
        && geometryModel.eColumnType == EColumnType.One
        && geometryModel.eConnectionType != EConnectionType.Strip
        && !circularDowels)
      {
        drawingParametersViewModel.NumberOfDowelsForRectangularVisibility = Visibility.Visible;
      }
      else
      {
        drawingParametersViewModel.NumberOfDowelsForRectangularVisibility = Visibility.Collapsed;
      }

      if (geometryModel.eConnectionType == EConnectionType.Strip)
      {
        drawingParametersViewModel.SpacingOfDowelsForStripVisibility = Visibility.Visible;
      }
      else
      {
        drawingParametersViewModel.SpacingOfDowelsForStripVisibility = Visibility.Collapsed;
      }
    }

    public bool ShowTechnicalDrawEnabled
    {
      get
      {
        // This is true only once a project has been stored; SaveProject raises the change so a
        // reader sees the new value.
        return null == technicalDrawModel.Project ? false : true;
      }
    }

    /// <summary>
    /// Show technical draw command
    /// </summary>
    public ICommand ShowTechnicalDraw
    {
      get
      {
        // A new command object is built on each read of the property.
        return new DelegateCommand(() =>
        {
          // The foundation is read from the application's main project when the command runs, not
          // from the gm field captured at construction.
          GeometryModel foundationModel = App.mainProject.Data.Element.ElementModel.FoundationModel;
          bool elementHasTwoColumns = foundationModel.eColumnType == EColumnType.Two;
          int viewsPerDraw = 0;
          // Sets the number of views one draw holds: 5 for two-column rectangular connections, 3
          // for other rectangular and for circular connections, and 2 for strips.
          switch (foundationModel.eConnectionType)
          {
            case EConnectionType.Circular:
              viewsPerDraw = 3;
              break;
            case EConnectionType.Rectangular:
              viewsPerDraw = elementHasTwoColumns ? 5 : 3;
              break;
            case EConnectionType.Strip:
              viewsPerDraw = 2;
              break;
          }

          CProject project = technicalDrawModel.Project;
          // Counts how many whole draws beyond the first the view list holds. With 6 views and 3
          // per draw this is 6 / 3 - 1 = 1. With 3 views it is 0 and with 2 views it is -1, and in
          // both cases nothing is trimmed.
          int extraDraws = project.coViews.Count / viewsPerDraw - 1;
          if (extraDraws > 0)
          {
            // Keeps the leading share of views: with 6 views and one extra draw, 6 / 2 = 3 views
            // are kept and the last 3 are removed. Integer division rounds the share down.
            int viewsToKeep = project.coViews.Count / (extraDraws + 1);
            project.coViews.RemoveRange(viewsToKeep, project.coViews.Count - viewsToKeep);

            for (int viewIndex = 0; viewIndex < viewsToKeep; viewIndex++)
            {
              // Each kept view's element list is cut to the same leading share, so 40 elements
              // become 20.
              int elementsToKeep = project.coViews[viewIndex].coElements.Count / (extraDraws + 1);
              project.coViews[viewIndex].coElements.RemoveRange(elementsToKeep, project.coViews[viewIndex].coElements.Count - elementsToKeep);
            }

            // Pens shrink by the same share: with 5 pens and one extra draw, 5 / 2 = 2 are kept
            // and 3 are removed.
            int pensToKeep = project.coPens.Count / (extraDraws + 1);
            // With fewer pens than draws the share is 0, and trimming is skipped.
            if (pensToKeep > 0)
            {
              project.coPens.RemoveRange(pensToKeep, project.coPens.Count - pensToKeep);
            }

            int brushesToKeep = project.coBrushes.Count / (extraDraws + 1);
            // This uses the same guard as for pens. A share of 0 skips trimming.
            if (brushesToKeep > 0)
            {
              project.coBrushes.RemoveRange(brushesToKeep, project.coBrushes.Count - brushesToKeep);
            }
          }
          // The project is trimmed in place, so the stored TechnicalDrawModel.Project keeps the
          // shortened lists afterwards. Unlike GenerateTechnicalDraw, no save callback is passed
          // here.
          CFormApp.ShowDialog(project);
        });
      }
    }

    /// <summary>
    /// Command generate technical draw
    /// </summary>
    public ICommand GenerateTechnicalDraw
    {
      get
      {
        return new DelegateCommand(() =>
        {
          if (technicalDrawModel.Project != null)
          {
            // When a project is already stored, the user must confirm with OK before it is
            // replaced; any other answer leaves the command with nothing changed.
            if (MessageBox.Show(EC7.Properties.Resources.DoYouWantToLoseCurrentDraw, EC7.Properties.Resources.GenerateTechnicalDraw, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) != MessageBoxResult.OK)
            {
              return;
            }
          }

          // The title flag passed to every converter is always true.
          bool drawTitle = true;
          string paperFormat;
          CDrawingDataConverter converter;
          string title;
          float verticalRebardist;
          float horizontalRebardist;
          float anchorageLenghInFooting;
          float anchorageLenghInColumn;

          GeometryModel foundationModel = App.mainProject.Data.Element.ElementModel.FoundationModel;
          bool elementHasTwoColumns = foundationModel.eColumnType == EColumnType.Two;

          paperFormat = SelectedPaperFormatName;
          // A null paper format becomes the empty string before it reaches the converter.
          if (paperFormat == null)
          {
            paperFormat = "";
          }
          title = DrawTitle;
          // Each stirrup offset is multiplied by the dowel diameter, so an upper offset of 2.5
          // with diameter 12 gives 30. The upper offset feeds the vertical distance and the below
          // offset feeds the horizontal one.
          verticalRebardist = (float)UpperStirrupOffset * SelectedDiameter;
          horizontalRebardist = (float)BelowStirrupOffset * SelectedDiameter;
          // This scales the length back up by 10. With 33 bars of diameter 12 the result is 396.
          anchorageLenghInFooting = ((float)AnchorageLengthInFoundation * 10);
          anchorageLenghInColumn = ((float)AnchorageLengthInColumn * 10);

          EConnectionType connectionType = foundationModel.eConnectionType;
          // Rectangular connections pass the left and right counts when there are two columns and
          // the plain H/B counts otherwise.
          if (connectionType == EConnectionType.Rectangular)
          {
            if (elementHasTwoColumns == true)
            {
              converter = new CDrawingDataConverter_PadRectangular(
                paperFormat, 
                drawTitle,
                title,
                (float)MainViewPortScale, (float)SectionViewPortScale,
                SelectedDiameter,
                RodsNumberHInTheLeft,
                RodsNumberBInTheLeft,
                RodsNumberHInTheRight,
                RodsNumberBInTheRight,
                SelectedKindOfStirrup, NumberOfStirrups, SelectedStirrupsDiameter,
                verticalRebardist, horizontalRebardist,
                SelectedAnchorageType, anchorageLenghInColumn, anchorageLenghInFooting);
            }
            else
            {
              converter = new CDrawingDataConverter_PadRectangular(
                paperFormat,
                drawTitle,
                title,
                (float)MainViewPortScale, (float)SectionViewPortScale,
                SelectedDiameter,
                RodsNumberH,
                RodsNumberB,
                SelectedKindOfStirrup, NumberOfStirrups, SelectedStirrupsDiameter,
                verticalRebardist, horizontalRebardist,
                SelectedAnchorageType, anchorageLenghInColumn, anchorageLenghInFooting);
            }
          }
          else if (connectionType == EConnectionType.Circular)
          {
            // A circular connection under a circular column passes the single circular count.
            // Under any other column it passes the H and B counts, which matches the group box
            // shown for that case.
            if (foundationModel.isCircCol)
            {
              converter = new CDrawingDataConverter_PadCircular(
                paperFormat,
                drawTitle,
                title,
                (float)MainViewPortScale, (float)SectionViewPortScale,
                SelectedDiameter,
                RodsNumberInCircular,
                SelectedKindOfStirrup, NumberOfStirrups, SelectedStirrupsDiameter,
                verticalRebardist, horizontalRebardist,
                SelectedAnchorageType, anchorageLenghInColumn, anchorageLenghInFooting);
            }
            else
            {
              converter = new CDrawingDataConverter_PadCircular(
                paperFormat,
                drawTitle,
                title,
                (float)MainViewPortScale, (float)SectionViewPortScale,
                SelectedDiameter,
                RodsNumberH,
                RodsNumberB,
                SelectedKindOfStirrup, NumberOfStirrups, SelectedStirrupsDiameter,
                verticalRebardist, horizontalRebardist,
                SelectedAnchorageType, anchorageLenghInColumn, anchorageLenghInFooting);
            }
          }
          else if (connectionType == EConnectionType.Strip)
          {
            // The strip converter takes the scaled dowel spacing in place of dowel counts.
            converter = new CDrawingDataConverter_Stripe(
              paperFormat,
              drawTitle,
              title,
              (float)MainViewPortScale, (float)SectionViewPortScale,
              SelectedDiameter,
              (float)SpacingDowelsInStripFoundation * 10,
              SelectedKindOfStirrup, NumberOfStirrups, SelectedStirrupsDiameter,
              verticalRebardist, horizontalRebardist,
              SelectedAnchorageType, anchorageLenghInColumn, anchorageLenghInFooting);
          }
          else
          {
            // Any connection type other than these three stops the command with
            // NotSupportedException before a dialog opens.
            throw new NotSupportedException();
          }
          
          // SaveProject is handed over together with the converted project; SaveProject stores
          // whatever project it receives on the element.
          CFormApp.ShowDialog(converter.Convert(), SaveProject);
        });
      }
    }

    Visibility numberOfDowelsForRectangularVisibility;
    /// <summary>
    /// SetGroupBoxVisibility is the only code in this class that writes the four visibility
    /// properties.
    /// </summary>
    public Visibility NumberOfDowelsForRectangularVisibility
    {
      get
      {
        return numberOfDowelsForRectangularVisibility; 
      }
      set
      {
        numberOfDowelsForRectangularVisibility = value;
        OnPropertyChanged("NumberOfDowelsForRectangularVisibility");
      }
    }

    Visibility numberOfDowelsForCircularVisibility;
    public Visibility NumberOfDowelsForCircularVisibility
    {
      get
      {
        return numberOfDowelsForCircularVisibility;
      }
      set
      {
        numberOfDowelsForCircularVisibility = value;
        OnPropertyChanged("NumberOfDowelsForCircularVisibility");
      }
    }

    Visibility dowelsForTwoColumnsVisibility;
    public Visibility DowelsForTwoColumnsVisibility
    {
      get
      {
        return dowelsForTwoColumnsVisibility;
      }
      set
      {
        dowelsForTwoColumnsVisibility = value;
        OnPropertyChanged("DowelsForTwoColumnsVisibility");
      }
    }

    Visibility spacingOfDowelsForStripVisibility;
    public Visibility SpacingOfDowelsForStripVisibility
    {
      get
      {
        return spacingOfDowelsForStripVisibility;
      }
      set
      {
        spacingOfDowelsForStripVisibility = value;
        OnPropertyChanged("SpacingOfDowelsForStripVisibility");
      }
    }

    string drawTitle;
    public string DrawTitle
    {
      get
      {
        return drawTitle;
      }
      set
      {
        drawTitle = value;
        OnPropertyChanged("DrawTitle");
      }
    }


    public List<string> PaperFormatList
    {
      get
      {
        // GetPaperNames may be called twice per read; a null result becomes an empty list, so
        // callers never receive null.
        return null == CFormApp.GetPaperNames() ? new List<string>() : CFormApp.GetPaperNames();
      }
    }

    string selectedPaperFormatName;
    public string SelectedPaperFormatName
    {
      get
      {
        return selectedPaperFormatName;
      }
      set
      {
        selectedPaperFormatName = value;
        OnPropertyChanged("SelectedPaperFormatName");
      }
    }

    /// <summary>
    /// Both viewport scales are cast to float and passed unchanged to every converter.
    /// </summary>
    double mainViewPortScale;
    public double MainViewPortScale
    {
      get
      {
        return mainViewPortScale;
      }
      set
      {
        mainViewPortScale = value;
        OnPropertyChanged("MainViewPortScale");
      }
    }

    double sectionViewPortScale;
    public double SectionViewPortScale
    {
      get
      {
        return sectionViewPortScale;
      }
      set
      {
        sectionViewPortScale = value;
        OnPropertyChanged("SectionViewPortScale");
      }
    }

    double upperStirrupOffset;
    public double UpperStirrupOffset
    {
      get
      {
        return upperStirrupOffset;
      }
      set
      {
        upperStirrupOffset = value;
        OnPropertyChanged("UpperStirrupOffset");
      }
    }

    int numberOfStirrups;
    /// <summary>
    /// Passed unchanged to every converter, whatever its value.
    /// </summary>
    public int NumberOfStirrups
    {
      get
      {
        return numberOfStirrups;
      }
      set
      {
        numberOfStirrups = value;
        OnPropertyChanged("NumberOfStirrups");
      }
    }

    double belowStirrupOffset;
    public double BelowStirrupOffset
    {
      get
      {
        return belowStirrupOffset;
      }
      set
      {
        belowStirrupOffset = value;
        OnPropertyChanged("BelowStirrupOffset");
      }
    }

    public void SaveProject(CProject project)
    {
      // This replaces the element's stored project. Raising ShowTechnicalDrawEnabled afterwards
      // lets that flag turn true once the first project is saved.
      technicalDrawModel.Project = project;
      OnPropertyChanged("ShowTechnicalDrawEnabled");
    }
  }
}
