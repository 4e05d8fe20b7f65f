using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using BraveRex.Media;
using System;
using System.Windows;

namespace EC7.Controls {
  #region SquarePadTopShapeBase
  /// <summary>
  /// Square pad top shape.
  /// </summary>
  public abstract class SquarePadTopShapeBaseImpl : SquarePadTopShapeBase {
    #region Dimension names
    protected const string b1DimensionName = "b1";
    protected const string l1DimensionName = "l1";
    protected const string ex1DimensionName = "ex1";
    protected const string eyDimensionName = "ey";
    #endregion Dimension names
    private readonly CrossGeometry column1CenterCross = new CrossGeometry();
    #region Dimensions
    protected Dimension b1Dimension;
    protected Dimension l1Dimension;
    protected Dimension ex1Dimension;
    protected Dimension eyDimension;
    #endregion Dimensions
    // The sides (-1 or 1) ex1 and ey last lay on; 0 until they first leave zero.
    private int ex1Side, eySide;
    /// <summary>The cross marking column 1's centre is the decoration the DXF export writes.</summary>
    protected SquarePadTopShapeBaseImpl() {
      decorations.Add(new GeometryShapePart(NameHolder.decorationName, column1CenterCross) { Pen = AxialLinePen });
    }
    #region ReinitializeDimensionsOnex1Changed
    /// <summary>
    /// Recreates the ey and b1 dimensions after the sign of ex1 has changed.
    /// </summary>
    protected virtual void ReinitializeDimensionsOnex1Changed(int newValueSign) {
      dimensions.Clear();
      ObservableDimensionCollection columnDimensions = dimensionDrawer.Dimensions;
      // Read before removal so the recreated ey dimension can keep its mirrored state when ex1
      // turns negative.
      bool eyDimensionIsMirrored = eyDimension.IsMirrored;
      // The old ey and b1 dimensions are dropped here and recreated below against the pin points
      // on the side the column now lies on.
      columnDimensions.Remove(eyDimension);
      columnDimensions.Remove(b1Dimension);

      LabelShapePart ex1DimensionLabel = dimensionLabels.FindByName(ex1DimensionName);
      LabelShapePart eyDimensionLabel = dimensionLabels.FindByName(eyDimensionName);
      LabelShapePart b1DimensionLabel = dimensionLabels.FindByName(b1DimensionName);
      dimensionLabels.FindByName(l1DimensionName);

      // Flipping toggles the mirror state, so this relies on being called only once per sign
      // change.
      ex1Dimension.IsMirrored = !ex1Dimension.IsMirrored;

      // Negative ex1: ey runs from the column centre to the pad centre and b1 is measured on the
      // column's left edge; positive ex1 reverses ey and uses the right edge.
      if(newValueSign < 0) {
        ex1DimensionLabel.ShiftDirection = ShiftDirection.FromLeft;
        eyDimension = CreateDimension<Dimension>(CreateDimension, columnDimensions, eyDimensionName, eyDimensionLabel, column1CenterPinPoint, centerPinPoint, new Vector(0, 1));
        eyDimension.IsMirrored = eyDimensionIsMirrored;
        b1Dimension = CreateDimension<Dimension>(CreateDimension, columnDimensions, b1DimensionName, b1DimensionLabel,
          column1BottomLeftPinPoint, column1TopLeftPinPoint, null);
      } else {
        ex1DimensionLabel.ShiftDirection = ShiftDirection.FromRight;
        eyDimension = CreateDimension<Dimension>(CreateDimension, columnDimensions, eyDimensionName, eyDimensionLabel, centerPinPoint, column1CenterPinPoint, new Vector(0, 1));
        b1Dimension = CreateDimension<Dimension>(CreateDimension, columnDimensions, b1DimensionName, b1DimensionLabel,
          column1TopRightPinPoint, column1BottomRightPinPoint, null);
      }
    }
    #endregion ReinitializeDimensionsOnex1Changed
    #region Onex1Changed
    /// <summary>
    /// Recalculates the column rectangle and its dimensions when the sign of ex1 changes.
    /// </summary>
    protected override void Onex1Changed(double oldValue, double newValue) {
      int newValueSign = Math.Sign(newValue);
      int oldValueSign = Math.Sign(oldValue);

      // Hiding is done by clearing pen and label brush rather than removing the dimension, so it
      // can be shown again later without rebuilding.
      if (newValueSign == 0 && oldValueSign != 0) {
        // Hide ex1 dimension if ex1 is zero
        dimensions.FindByName(ex1DimensionName)?.Pen = null;
        dimensionLabels.FindByName(ex1DimensionName)?.Foreground = null;
      }

      if (newValueSign != 0 && oldValueSign == 0) {
        dimensions.FindByName(ex1DimensionName)?.Pen = DimensionPen;
        dimensionLabels.FindByName(ex1DimensionName)?.Foreground = Foreground;
      }

      // A move to the other side of the pad centre than the column last lay on (through zero
      // or not) rebuilds the rectangle and the ey and b1 dimensions; otherwise the base handler
      // alone applies the change.
      if (newValueSign != 0 && newValueSign != ex1Side) {
        ex1Side = newValueSign;
        column1Rect = SquarePadTopShapeBase.CalculateColumn1Rect(data.L, data.B, data.ex1, data.ey, data.l1, data.b1);
        UpdateColumn1Section(column1Rect);
        // The ey and b1 dimensions are rebuilt only if they were made; the column follows either way.
        if (eyDimension != null) ReinitializeDimensionsOnex1Changed(newValueSign);
        // Must follow the reinitialisation so the drawer lays out the newly created dimensions.
        dimensionDrawer.Initialize();
      } else {
        base.Onex1Changed(oldValue, newValue);
      }
    }
    #endregion Onex1Changed
    #region OneyChanged
    protected override void OneyChanged(double oldValue, double newValue) {
      int newValueSign = Math.Sign(newValue);
      int oldValueSign = Math.Sign(oldValue);

      if (newValueSign == 0 && oldValueSign != 0) {
        // Hide ey dimension if ey is zero
        dimensions.FindByName(eyDimensionName)?.Pen = null;
        dimensionLabels.FindByName(eyDimensionName)?.Foreground = null;
      }

      if (newValueSign != 0 && oldValueSign == 0) {
        dimensions.FindByName(eyDimensionName)?.Pen = DimensionPen;
        dimensionLabels.FindByName(eyDimensionName)?.Foreground = Foreground;
      }

      // For ey only the mirror state and label shift directions change; no dimensions are
      // recreated, and the base handler still runs afterwards.
      if(newValueSign != 0 && eySide != newValueSign && eyDimension != null) {
        eySide = newValueSign;
        LabelShapePart eyDimensionLabel = dimensionLabels.FindByName(eyDimensionName);
        LabelShapePart b1DimensionLabel = dimensionLabels.FindByName(b1DimensionName);
        // Toggled, so this depends on firing exactly once per sign change.
        eyDimension.IsMirrored = !eyDimension.IsMirrored;

        if (newValueSign < 0) {
          eyDimensionLabel.ShiftDirection = ShiftDirection.FromRight;
          b1DimensionLabel.ShiftDirection = ShiftDirection.FromLeft;
        } else {
          eyDimensionLabel.ShiftDirection = ShiftDirection.FromLeft;
          b1DimensionLabel.ShiftDirection = ShiftDirection.FromRight;
        }
      }

      base.OneyChanged(oldValue, newValue);
    }
    #endregion OneyChanged
    #region OnColumn1RectChanged
    protected override void OnColumn1RectChanged(Rect oldValue, Rect newValue) {
      UpdateColumn1Section(newValue);
      // Passing false lets the drawer update the layout without reinitialising the dimensions.
      dimensionDrawer.UpdateLayout(false);
    }

    /// <summary>
    /// The centre cross is moved after the dimensions and section so all parts follow the same
    /// rectangle.
    /// </summary>
    private void UpdateColumn1Section(Rect data) {
      column1Geometry.Rect = data;
      UpdateColumn1Dimensions();
      UpdateSection1();
      column1CenterCross.Center = data.GetCenter();
    }
    #endregion OnColumn1RectChanged 
  }
}
#endregion SquarePadTopShapeBase
