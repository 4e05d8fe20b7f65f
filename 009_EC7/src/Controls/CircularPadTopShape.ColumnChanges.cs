using System.Windows;

namespace EC7.Controls;

/// <summary>
/// Represents a circular pad top shape.
/// </summary>
public partial class CircularPadTopShape : PadTopShape {
  /// <summary>
  ///  Recalculates the column rectangle when l1 changes.
  /// </summary>
  /// <param name="oldValue">Previous value of l1.</param>
  /// <param name="newValue">New value of l1.</param>
  protected override void Onl1Changed(double oldValue, double newValue) {
    base.Onl1Changed(oldValue, newValue);
    ColumnRect = CalculateRectColumn(data.R, data.ex1, data.ey, newValue, data.b1);
  }

  /// <summary>
  ///  Recalculates the column rectangle when b1 changes.
  /// </summary>
  /// <param name="oldValue">Previous value of b1.</param>
  /// <param name="newValue">New value of b1.</param>
  protected override void Onb1Changed(double oldValue, double newValue) {
    // The base handler runs before ColumnRect is recalculated from the new b1.
    base.Onb1Changed(oldValue, newValue);
    ColumnRect = CalculateRectColumn(data.R, data.ex1, data.ey, data.l1, newValue);
  }

  /// <summary>
  ///  Moves the column, round or rectangular, when ex1 changes.
  /// </summary>
  protected override void Onex1Changed(double oldValue, double newValue) {
    base.Onex1Changed(oldValue, newValue);
    if (isCircCol) ColumnCirc = CalculateCircColumn(data.R, newValue, data.ey, data.r1);
    else ColumnRect = CalculateRectColumn(data.R, newValue, data.ey, data.l1, data.b1);
  }

  /// <summary>
  ///  Moves the column, round or rectangular, when ey changes.
  /// </summary>
  protected override void OneyChanged(double oldValue, double newValue) {
    base.OneyChanged(oldValue, newValue);
    if (isCircCol) ColumnCirc = CalculateCircColumn(data.R, data.ex1, newValue, data.r1);
    else ColumnRect = CalculateRectColumn(data.R, data.ex1, newValue, data.l1, data.b1);
  }
}
