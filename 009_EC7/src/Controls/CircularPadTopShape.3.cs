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
    // The new l1 goes in the fourth argument, ahead of data.Wall, while Onb1Changed passes
    // data.Wall fourth and the new b1 fifth, so keep this order in step with Body's parameters.
    ColumnRect = Body(data.any, data.dpc, data.BodyR, newValue, data.Wall);
  }

  /// <summary>
  ///  Recalculates the column rectangle when b1 changes.
  /// </summary>
  /// <param name="oldValue">Previous value of b1.</param>
  /// <param name="newValue">New value of b1.</param>
  protected override void Onb1Changed(double oldValue, double newValue) {
    // The base handler runs before ColumnRect is recalculated from the new b1.
    base.Onb1Changed(oldValue, newValue);
    ColumnRect = Body(data.any, data.dpc, data.BodyR, data.Wall, newValue);
  }
}
