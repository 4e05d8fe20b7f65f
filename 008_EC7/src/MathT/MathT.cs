/*
 * Plane-geometry helpers on System.Windows.Point with Y pointing up: output scaling, quadrant
 * tests, arc sampling, line and circle intersections, extents, and polygon area and centroid.
 * GetQuadrant feeds IsInTheRange and IsReverseOrder, and GetAppropriatePts combines those two to
 * pick the circle points lying between two bounds. CalcPolygonCentroid falls back on
 * CalcPolygonArea when it is given a zero area. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace EC7.MathT {
  public class MathT {
    /// <summary>
    /// Scales dftMaxOutput by dftCurrent / dftRange, so max 10, range 4 and current 2 give 5. With
    /// fSharpDrop, a current that rounds to exactly the range returns dftMaxOutput without
    /// dividing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double CalcMiddleOutput(double dftMaxOutput, double dftRange, double dftCurrent, bool fSharpDrop) {
      if (fSharpDrop) {
        if (System.MathExtensions.Round(dftCurrent, 4) == dftRange) {
          return dftMaxOutput;
        } else {
          return dftMaxOutput * dftCurrent / dftRange;
        }
      } else {
        return dftMaxOutput * dftCurrent / dftRange;
      }
    }
    /// <summary>
    /// Tests ptN against pt1 and pt2 using the quadrant ptN lies in around pt0. It passes if its X
    /// lies between their X values, or else if its Y lies between their Y values, and each quadrant
    /// sets the bound order. In quadrant 1 that means X in [pt2.X, pt1.X] or Y in [pt1.Y, pt2.Y].
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsInTheRange(Point pt0, Point pt1, Point pt2, Point ptN) {
      switch (GetQuadrant(pt0, ptN)) {
        case 1:
          if (ptN.X <= pt1.X && ptN.X >= pt2.X) return true;
          return ptN.Y >= pt1.Y && ptN.Y <= pt2.Y;
        case 2:
          if (ptN.X <= pt1.X && ptN.X >= pt2.X) return true;
          return ptN.Y <= pt1.Y && ptN.Y >= pt2.Y;
        case 3:
          if (ptN.X >= pt1.X && ptN.X <= pt2.X) return true;
          return ptN.Y <= pt1.Y && ptN.Y >= pt2.Y;
        case 4:
          if (ptN.X >= pt1.X && ptN.X <= pt2.X) return true;
          return ptN.Y >= pt1.Y && ptN.Y <= pt2.Y;
      }
      return false;
    }
    /// <summary>
    /// Adds to OutputPts the CirclePts that IsInTheRange accepts, taking at most two runs. With fCC
    /// the first run is appended and the second is inserted in order at the front, so points
    /// ordered around a circle whose range crosses the list start come out tail first. Without fCC
    /// each point goes to index 0, which reverses the selection. The same list is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<Point> GetAppropriatePts(List<Point> OutputPts, List<Point> CirclePts, Point pt0, Point pt1, Point pt2, bool fCC) {
      bool fReverse = false;
      int ic = 0;
      int qc = 0;
      fReverse = IsReverseOrder(pt0, pt1, pt2);
      if (fReverse) {
        Point tmp = pt1;
        pt1 = pt2;
        pt2 = tmp;
      }
      ic = 0;
      qc = CirclePts.Count;
      while (ic < qc && !IsInTheRange(pt0, pt1, pt2, CirclePts[ic])) ic++;
      while (ic < qc && IsInTheRange(pt0, pt1, pt2, CirclePts[ic])) {
        if (fCC) {
          OutputPts.Add(CirclePts[ic]);
        } else {
          OutputPts.Insert(0, CirclePts[ic]);
        }
        ic++;
      }
      while (ic < qc && !IsInTheRange(pt0, pt1, pt2, CirclePts[ic])) ic++;
      int icOutput = 0;
      while (ic < qc && IsInTheRange(pt0, pt1, pt2, CirclePts[ic])) {
        if (fCC) {
          OutputPts.Insert(icOutput++, CirclePts[ic]);
        } else {
          OutputPts.Insert(0, CirclePts[ic]);
        }
        ic++;
      }
      return OutputPts;
    }
    /// <summary>
    /// Quadrants count counterclockwise from the upper right: 1 is right and up, 2 left and up, 3
    /// left and down, 4 right and down. Ties go up or right, so a point straight above origin is in
    /// quadrant 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetQuadrant(Point origin, Point pt) {
      bool fAbove = origin.Y <= pt.Y;
      if (origin.X <= pt.X) {
        return fAbove ? 1 : 4;
      }
      return fAbove ? 2 : 3;
    }

    /// <summary>
    /// Returns false only when pt2's quadrant directly follows pt1's counterclockwise (1 to 2, 2 to
    /// 3, 3 to 4, 4 to 1). Any other pair, the same quadrant included, counts as reversed. pt1 in 4
    /// with pt2 in 1 gives false; pt1 in 2 with pt2 in 1 gives true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsReverseOrder(Point pt0, Point pt1, Point pt2) {
      int qFirst = GetQuadrant(pt0, pt1);
      int qSecond = GetQuadrant(pt0, pt2);
      if (qFirst < 4) {
        if (qSecond == qFirst + 1) return false;
      } else if (qFirst != 4 || qSecond == 1) {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Appends qParts + 1 points on the arc of radius r around p0, starting at Alpha degrees and
    /// sweeping Beta degrees counterclockwise. Alpha 0, Beta 90, qParts 2 and r 1 about the origin
    /// give (1,0), (0.707,0.707) and (0,1). A nonpositive part count, zero sweep or zero radius
    /// returns false and adds nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CalcBowSegments(List<Point> Pts, Point p0, double r, double Alpha, double Beta, int qParts) {
      double dfltBeta, dftAlpha, dfltX, dfltY;
      if (qParts <= 0 || Beta == 0 || r == 0) {
        return false;
      }
      Beta %= 360;
      // A whole multiple of 360 becomes a full circle, whose last point repeats the first.
      if (Beta == 0) Beta = 360;
      Alpha %= 360;
      // A negative sweep becomes a positive one starting where it ended. Alpha 30 with Beta -60
      // becomes Alpha 330 with Beta 60.
      if (Beta < 0) {
        Alpha = (Alpha + Beta) % 360;
        Beta = -Beta;
      }
      double distBeta = Beta / qParts;
      if (Alpha < 0) Alpha = 360 + Alpha;
      dfltX = 0;
      dfltY = 0;
      dftAlpha = Alpha;
      for (; qParts-- != 0;) {
        if (Alpha == 90 || Alpha == 270) { dfltX = 0; dfltY = Alpha == 90 ? r : -r; }
        else
          if (Alpha == 180 || Alpha == 0) { dfltX = Alpha == 0 ? r : -r; dfltY = 0; }
          else {
            // Folds Alpha to its first-quadrant reference angle, and the branches below restore
            // the signs; 150 degrees uses 30 and negates X.
            dfltBeta = Alpha < 90 ? Alpha : Alpha < 180 ? 180 - Alpha : Alpha < 270 ? Alpha - 180 : 360 - Alpha;
            dfltBeta *= System.Math.PI / 180d;
            dfltX = r * System.Math.Cos(dfltBeta);
            dfltY = r * System.Math.Sin(dfltBeta);
            if (Alpha < 90) { }
            else if (Alpha < 180) { dfltX = -dfltX; }
            else if (Alpha < 270) { dfltX = -dfltX; dfltY = -dfltY; }
            else if (Alpha < 360) { dfltY = -dfltY; }
          }
        Pts.Add(new Point(dfltX + p0.X, dfltY + p0.Y));
        Alpha += distBeta;
        if (Alpha < 0) Alpha = 360 - Alpha;
        Alpha %= 360;
      }
      // The end point comes from the start angle plus the full sweep rather than the stepped
      // Alpha, so rounding from summing distBeta cannot shift it.
      Alpha = (dftAlpha + Beta) % 360;
      if (Alpha == 90 || Alpha == 270) { dfltX = 0; dfltY = Alpha == 90 ? r : -r; }
      else
        if (Alpha == 180 || Alpha == 0) { dfltX = Alpha == 0 ? r : -r; dfltY = 0; }
        else {
          dfltBeta = Alpha < 90 ? Alpha : Alpha < 180 ? 180 - Alpha : Alpha < 270 ? Alpha - 180 : 360 - Alpha;
          dfltBeta *= System.Math.PI / 180d;
          dfltX = r * System.Math.Cos(dfltBeta);
          dfltY = r * System.Math.Sin(dfltBeta);
          if (Alpha < 90) { }
          else if (Alpha < 180) { dfltX = -dfltX; }
          else if (Alpha < 270) { dfltX = -dfltX; dfltY = -dfltY; }
          else if (Alpha < 360) { dfltY = -dfltY; }
        }
      Pts.Add(new Point(dfltX + p0.X, dfltY + p0.Y));
      return true;
    }
    /// <summary>
    /// Lines are y = Ax + B, so y = 2x + 1 and y = -x + 4 meet at x = 3/3 = 1, y = 3. Parallel
    /// distinct lines give null; identical lines reach 0/0 and give a NaN point.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Point? CalcIntersection(CLine Line1, CLine Line2) {
      // Each line is read as y = Direction * x + y0. The field named y0 holds the intercept here.
      double A1 = Line1.Direction;
      double B1 = Line1.y0;
      double A2 = Line2.Direction;
      double B2 = Line2.y0;
      if (A1 == A2 && B1 != B2) {
        return null;
      } else {
        double x = (B2 - B1) / (A1 - A2);
        return new Point(x, A1 * x + B1);
      }
    }
    public class CLine {
      public double Direction;
      public double x0;
      public double y0;
      /// <summary>
      /// Builds the line of slope Direction through (x0, 0); slope 2 through (3, 0) gives intercept
      /// -6. The bool only sets this overload apart from the next one.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CLine(double Direction, double x0, bool fNothing) {
        double y0 = -Direction * x0;

        this.Direction = Direction;
        this.x0 = x0;
        this.y0 = y0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CLine(double Direction, bool fNothing, double y0) {
        double x0 = -(y0 / Direction);

        this.Direction = Direction;
        this.x0 = x0;
        this.y0 = y0;
      }
      /// <summary>
      /// Takes the slope and intercept from two points: (0,1) to (2,5) gives slope 2 and intercept
      /// 1.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CLine(double Direction, double x0, double y0, double x1, double y1) {
        double dy = y1 - y0;
        double deltaX = x1 - x0;
        double A = dy / deltaX;
        double B = A * -x0 + y0;
        this.Direction = A;
        this.x0 = B;
        this.y0 = B;
      }
    }
    /// <summary>
    /// Substituting y = Ax + y0 into x² + y² = r² gives roots p ± q. Only roots with Y &gt;= 0 are
    /// kept, or roots with Y &lt;= 0 when fUseNegative is set. A 0, y0 0 and r 2 yield (2,0) and
    /// (-2,0). A line that misses the circle makes q NaN, so no comparison holds and the list comes
    /// back empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<Point> CalcIntersection(CLine Line, CCircle Circle, bool fUseNegative = false) {
      List<Point> result = new List<Point>();
      double A = Line.Direction;
      double y0 = Line.y0;
      double dfltRay = Circle.r;
      double p = -(A * y0 / (A * A + 1));
      double q = System.Math.Pow(A * A * dfltRay * dfltRay - y0 * y0 + dfltRay * dfltRay, 0.5) / (A * A + 1);
      var pt0 = new Point(p + q, A * (p + q) + y0);
      var pt1 = new Point(p - q, A * (p - q) + y0);
      if (!fUseNegative) {
        if (pt0.Y >= 0) result.Add(pt0);
        if (pt1.Y >= 0) result.Add(pt1);
      } else {
        if (pt0.Y <= 0) result.Add(pt0);
        if (pt1.Y <= 0) result.Add(pt1);
      }
      return result;
    }
    /// <summary>
    /// Only widens the ref bounds to enclose the points, so repeated calls accumulate extents over
    /// several lists. A null or empty list leaves both bounds unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CalculationExtremumPoint(List<Point> points, ref Point minimumPoint, ref Point maximumPoint) {
      if (points != null && points.Count > 0) {
        double x1 = double.MaxValue, y1 = double.MaxValue;
        double x2 = double.MinValue, y2 = double.MinValue;
        foreach (Point p in points) {
          if (p.X < x1) x1 = p.X;
          if (p.Y < y1) y1 = p.Y;
          if (p.X > x2) x2 = p.X;
          if (p.Y > y2) y2 = p.Y;
        }
        if (x1 < minimumPoint.X) minimumPoint.X = x1;
        if (y1 < minimumPoint.Y) minimumPoint.Y = y1;
        if (x2 > maximumPoint.X) maximumPoint.X = x2;
        if (y2 > maximumPoint.Y) maximumPoint.Y = y2;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double Distance(double x, double y) {
      return System.Math.Sqrt(x * x + y * y);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double Distance(Point point) {
      return System.Math.Sqrt(point.X * point.X + point.Y * point.Y);
    }
    /// <summary>
    /// Shoelace sum of X_i * (Y_prev - Y_next), wrapping at both ends, then halved and made
    /// positive. The unit square sums to -2 and returns 1. Fewer than three points give 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double CalcPolygonArea(List<Point> Pts) {
      int qPts;
      double polygon;
      qPts = Pts.Count;
      if (qPts < 3) return 0;
      // Vertex 0 wraps to the last point. qPts then drops so the loop covers vertices 1 to n-2 and
      // leaves ic at n-1 for the closing term.
      polygon = Pts[0].X * (Pts[--qPts].Y - Pts[1].Y);
      --qPts;
      int ic = 0;
      while (ic++ < qPts) {
        polygon += Pts[ic].X * (Pts[ic - 1].Y - Pts[ic + 1].Y);
      }
      return System.Math.Abs((polygon + Pts[ic].X * (Pts[ic - 1].Y - Pts[0].Y)) / 2.0);
    }
    /// <summary>
    /// Returns the point at fraction Area1 / (Area1 + Area2) along the way from p1 toward p2, with
    /// Area1 reused to hold that fraction. Area1 1 and Area2 3 land a quarter of the way along.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Point CalcMiddleCentroid(Point p1, Point p2, double Area1, double Area2) {
      return new Point(p1.X + (p2.X - p1.X) * (Area1 = Area1 / (Area2 + Area1)), p1.Y + (p2.Y - p1.Y) * Area1);
    }
    /// <summary>
    /// Sums (x_i + x_next) times the edge cross product over every edge, starting with the closing
    /// edge, and divides by six times the area. Returns null for fewer than three points or zero
    /// area, and a zero Area argument is replaced by CalcPolygonArea. The unit square gives (0.5,
    /// 0.5).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Point? CalcPolygonCentroid(List<Point> Pts, double Area) {
      Point result = new Point(0, 0);
      double term;
      double signedSum;
      int qPts;
      qPts = Pts.Count;
      if (qPts < 3) return null;
      if (Area == 0) if ((Area = CalcPolygonArea(Pts)) == 0) return null;
      Point r1 = new Point(), r2 = default(Point);
      --qPts;
      term = Pts[qPts].X * Pts[0].Y - Pts[0].X * Pts[qPts].Y;
      result.X = (Pts[0].X + Pts[qPts].X) * term;
      result.Y = (Pts[0].Y + Pts[qPts].Y) * term;
      signedSum = term;
      int ic = 0;
      while (ic < qPts) {
        r1 = Pts[ic];
        r2 = Pts[++ic];
        term = r1.X * r2.Y - r2.X * r1.Y;
        result.X += (r1.X + r2.X) * term;
        result.Y += (r1.Y + r2.Y) * term;
        signedSum += term;
      }
      result.X /= Area * 6;
      result.Y /= Area * 6;
      // CalcPolygonArea returns an unsigned area while this sum is signed by vertex order. Flipping
      // the signs when the vertex order disagrees with the sign of Area makes up for that.
      if (signedSum * Area < 0) {
        result.X = -result.X;
        result.Y = -result.Y;
      }
      return result;
    }
    public class CCircle {
      public double r;
      public double xOrigin;
      public double yOrigin;
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CCircle(double r, double x, double y) {
        this.r = r;
        xOrigin = x;
        yOrigin = y;
      }
    }
  }
}
