/*
 * Draws a direction vector for the soil viewer as WPF shapes: a line from a start point plus a
 * filled triangular arrowhead. CVectorShape moves the start point by the given length in the
 * chosen direction, creates a line to that end point, and creates a CArrow whose base sits on the
 * end point. When fReverseY is true, "up" means a smaller Y, as on a screen canvas.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer {
  /// <summary>
  /// 箭头形状
  /// </summary>
  public class CArrow
  {
    public enum EDirection {
      EDir_Left = 0,
      EDir_Right = 1,
      EDir_Up = 2,
      EDir_Down = 3
    }
    /// <summary>
    /// The triangle is built once in the constructor, and GetShape hands out this same instance.
    /// </summary>
    protected Polygon shp = null;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CArrow (Color cBorder, Color cFill, double x0, double y0, double dftSize, EDirection eDirection, bool fReverseY = true) {
      shp = new Polygon ();
      shp.StrokeThickness = 1;
      shp.Stroke = new SolidColorBrush (cBorder);
      shp.Fill = new SolidColorBrush (cFill);
      // For left and right, the base spans 2*dftSize vertically. For up and down, the base spans
      // only dftSize horizontally. In each case the tip lies dftSize from (x0, y0).
      switch (eDirection) {
      case EDirection.EDir_Right:
        // Example: x0=10, y0=20, dftSize=5 gives the points (10,25), (15,20), (10,15), with the
        // tip 5 units to the right. fReverseY only swaps the order of the two base points.
        shp.Points.Add (new Point (x0, fReverseY ? y0 + dftSize : y0 - dftSize));
        shp.Points.Add (new Point (x0 + dftSize, y0));
        shp.Points.Add (new Point (x0, fReverseY ? y0 - dftSize : y0 + dftSize));
        break;
      case EDirection.EDir_Left:
        shp.Points.Add (new Point (x0, fReverseY ? y0 + dftSize : y0 - dftSize));
        shp.Points.Add (new Point (x0 - dftSize, y0));
        shp.Points.Add (new Point (x0, fReverseY ? y0 - dftSize : y0 + dftSize));
        break;
      case EDirection.EDir_Up:
        shp.Points.Add (new Point (x0 - dftSize / 2, y0));
        shp.Points.Add (new Point (x0, fReverseY ? y0 - dftSize : y0 + dftSize));
        shp.Points.Add (new Point (x0 + dftSize / 2, y0));
        break;
      case EDirection.EDir_Down:
        shp.Points.Add (new Point (x0 - dftSize / 2, y0));
        shp.Points.Add (new Point (x0, fReverseY ? y0 + dftSize : y0 - dftSize));
        shp.Points.Add (new Point (x0 + dftSize / 2, y0));
        break;
      default:
        // This is reached only by an enum value cast from an undefined integer.
        throw new System.Exception ();
      }
    }
    /// <summary>
    /// 获取箭头形状
    /// </summary>
    public FrameworkElement GetShape () {
      // The returned element is the stored polygon; the newly constructed FrameworkElement is
      // discarded.
      FrameworkElement fe = new FrameworkElement ();
      fe = shp;
      return fe;
    }
  }

  public class CVectorShape
  {
    protected CArrow _a = null;
    protected CLine _l = null;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CVectorShape (Color cBorder, Color cFill, double x0, double y0, double dftLength, double dftArrowSize, CArrow.EDirection eDirection, bool fReverseY = true) {
      // Example: start (0,0), length 30, EDir_Up with fReverseY gives the end point (0,-30).
      double x1 = x0;
      double y1 = y0;
      switch (eDirection) {
      case CArrow.EDirection.EDir_Right:
        x1 += dftLength;
        break;
      case CArrow.EDirection.EDir_Left:
        x1 -= dftLength;
        break;
      case CArrow.EDirection.EDir_Up:
        if (fReverseY)
          y1 -= dftLength;
        else
          y1 += dftLength;
        break;
      case CArrow.EDirection.EDir_Down:
        if (fReverseY)
          y1 += dftLength;
        else
          y1 -= dftLength;
        break;
      default:
        throw new System.Exception ();
      }
      _l = new CLine (cBorder, x0, y0, x1, y1);
      // The arrow is anchored at the line's end, so its tip extends dftArrowSize past the line.
      _a = new CArrow (cBorder, cFill, x1, y1, dftArrowSize, eDirection, fReverseY);
    }
    /// <summary>
    /// 取得形状
    /// </summary>
    public List<FrameworkElement> GetShapes () {
      List<FrameworkElement> lF = new List<FrameworkElement> ();
      // The list always holds two elements, the arrow first and the line second.
      lF.Add (_a.GetShape ());
      lF.Add (_l.GetShape ());
      return lF;
    }
  }
}
