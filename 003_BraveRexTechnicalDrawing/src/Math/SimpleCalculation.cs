/*
 * Classifies how a line segment relates to an axis-aligned rectangle: where it crosses the edges,
 * whether each end lies inside, and whether an end coincides with a crossing.
 * CheckRelationBetweenLineAndRectangle reorders both inputs and turns the segment and each edge
 * into a LineFormula. It intersects them with CalculateCrossPoint and keeps a crossing only when
 * tolerance checks put it on both lines, between the segment's ends and inside the rectangle. The
 * class holds no state, and every helper works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace BraveRex.TechnicalDrawing.Math
{
  public class SimpleCalculation
  {
    /// <summary>
    /// Corners and segment ends may come in any order, since both are reordered first. Throws when
    /// more than two distinct crossings survive.
    /// </summary>
    public LineAgainstRectangleRelation CheckRelationBetweenLineAndRectangle(PointF rectanglePointA, PointF rectanglePointB,
      PointF linePointA, PointF linePointB)
    {
      PointF leftmostPoint;
      List<PointF> intersectionPoints;

      LineAgainstRectangleRelation result;

      // Puts the smaller X first, so the fLinePoint1/2 flags refer to this order rather than the
      // caller's.
      if (linePointA.X > linePointB.X)
      {
        leftmostPoint = linePointB;
        linePointB = linePointA;
        linePointA = leftmostPoint;
      }

      // Afterwards rectanglePointA has the largest Y and smallest X, and rectanglePointB has the
      // smallest Y and largest X.
      NormalizeRectangle(ref rectanglePointA, ref rectanglePointB);

      result = new LineAgainstRectangleRelation();

      var lineFormula = CreateLineFormula(linePointA, linePointB);

      // The corners run in order around the rectangle, so consecutive entries, wrapping back to
      // the first, form its edges.
      List<PointF> rectanglePoints = new List<PointF>()
      {
        rectanglePointA, 
        new PointF(rectanglePointB.X, rectanglePointA.Y),
        rectanglePointB, 
        new PointF(rectanglePointA.X, rectanglePointB.Y),
      };

      intersectionPoints = new List<PointF>();

      // Each edge follows the same pattern. A crossing is kept only if it lies on both lines
      // within tolerance, strictly between the segment's ends in X or in Y, and inside the
      // rectangle with 0.002 slack.
      var leftLineOfRectangle = CreateLineFormula(new PointF(rectanglePointA.X, rectanglePointB.Y), rectanglePointA);
      var hLeftCrossPoint = CalculateCrossPoint(lineFormula, leftLineOfRectangle);

      if (IsPointOnLine(lineFormula, hLeftCrossPoint) && IsPointOnLine(leftLineOfRectangle, hLeftCrossPoint)
        && hLeftCrossPoint.HasValue && PointIsOnLineSlightlyVariated(hLeftCrossPoint, linePointA, linePointB)
        && IsPointWithinRectangle(hLeftCrossPoint, rectanglePointA, rectanglePointB))
      {
        intersectionPoints.Add(hLeftCrossPoint.Value);
      }

      var topLineOfRectangle = CreateLineFormula(rectanglePointA, new PointF(rectanglePointB.X, rectanglePointA.Y));
      var hTopCrossPoint = CalculateCrossPoint(lineFormula, topLineOfRectangle);

      if (IsPointOnLine(lineFormula, hTopCrossPoint) && IsPointOnLine(topLineOfRectangle, hTopCrossPoint)
        && hTopCrossPoint.HasValue && PointIsOnLineSlightlyVariated(hTopCrossPoint, linePointA, linePointB)
        && IsPointWithinRectangle(hTopCrossPoint, rectanglePointA, rectanglePointB))
      {
        intersectionPoints.Add(hTopCrossPoint.Value);
      }

      var rightLineOfRectangle = CreateLineFormula(new PointF(rectanglePointB.X, rectanglePointA.Y), rectanglePointB);
      var hRightCrossPoint = CalculateCrossPoint(lineFormula, rightLineOfRectangle);

      if (IsPointOnLine(lineFormula, hRightCrossPoint) && IsPointOnLine(rightLineOfRectangle, hRightCrossPoint)
        && hRightCrossPoint.HasValue && PointIsOnLineSlightlyVariated(hRightCrossPoint, linePointA, linePointB)
        && IsPointWithinRectangle(hRightCrossPoint, rectanglePointA, rectanglePointB))
      {
        intersectionPoints.Add(hRightCrossPoint.Value);
      }

      var bottomLineOfRectangle = CreateLineFormula(new PointF(rectanglePointA.X, rectanglePointB.Y), rectanglePointB);
      var hBottomCrossPoint = CalculateCrossPoint(lineFormula, bottomLineOfRectangle);

      if (IsPointOnLine(lineFormula, hBottomCrossPoint) && IsPointOnLine(bottomLineOfRectangle, hBottomCrossPoint)
        && hBottomCrossPoint.HasValue && PointIsOnLineSlightlyVariated(hBottomCrossPoint, linePointA, linePointB)
        && IsPointWithinRectangle(hBottomCrossPoint, rectanglePointA, rectanglePointB))
      {
        intersectionPoints.Add(hBottomCrossPoint.Value);
      }

      // A segment through a corner yields that point from two edges, so any point within 0.002 of
      // an earlier one is dropped. The order stays left, top, right, bottom, so IntersectionPointA
      // need not be the crossing nearest linePointA.
      intersectionPoints = intersectionPoints.Where((p, i) => !intersectionPoints.Take(i).Any(q => IsPointAtEnd(q, p))).ToList();

      if (intersectionPoints.Count > 2)
      {
        throw new Exception();
      }

      if (intersectionPoints.Count >= 1)
      {
        result.IntersectionPointA = intersectionPoints[0];
      }

      if (intersectionPoints.Count >= 2)
      {
        result.IntersectionPointB = intersectionPoints[1];
      }

      result.fLinePoint1Inside = CheckIfPointIsInside(rectanglePoints, linePointA);
      result.fLinePoint2Inside = CheckIfPointIsInside(rectanglePoints, linePointB);

      result.fLinePoint1AtEnd = IsPointAtEnd(result.IntersectionPointA, linePointA);
      result.fLinePoint2AtEnd = IsPointAtEnd(result.IntersectionPointB, linePointB);

      return result;
    }

    /// <summary>
    /// Requires the point to lie strictly between a and b in X or in Y, so a crossing exactly at a
    /// segment end fails. Example: with a=(0,0) and b=(10,5), (4,2) passes and (0,0) fails.
    /// </summary>
    private bool PointIsOnLineSlightlyVariated(PointF? FindedPoint, PointF a, PointF b)
    {
      if (FindedPoint.HasValue)
      {
        if ((a.X < FindedPoint.Value.X && FindedPoint.Value.X < b.X)
          || (a.X > FindedPoint.Value.X && FindedPoint.Value.X > b.X))
        {
          return true;
        }

        if ((a.Y < FindedPoint.Value.Y && FindedPoint.Value.Y < b.Y)
         || (a.Y > FindedPoint.Value.Y && FindedPoint.Value.Y > b.Y))
        {
          return true;
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// A formula is either vertical, where only X is meaningful and GetXFromY returns it whatever y
    /// is, or it follows y = Slope * x + Offset.
    /// </summary>
    private struct LineFormula
    {
      bool isVertical;
      float slope;
      float offset;
      float x;

      public bool IsVertical {
        get { return isVertical; }
        set { isVertical = value; }
      }

      public float Slope {
        get { return slope; }
        set { slope = value; }
      }

      public float Offset {
        get { return offset; }
        set { offset = value; }
      }

      public float X {
        get { return x; }
        set { x = value; }
      }

      public float GetYFromX(float x)
      {
        return this.Slope * x + this.Offset;
      }

      public float GetXFromY(float y)
      {
        return this.X;
      }
    }

    /// <summary>
    /// Any X difference below 1e-8 means a vertical line at b.X, including when a == b. Slope and
    /// offset are computed first, and the infinity or NaN from a zero difference is then discarded.
    /// Example: (1,2),(3,6) gives slope 4/2=2 and offset 2*-1+2=0.
    /// </summary>
    private LineFormula CreateLineFormula(PointF a, PointF b)
    {
      float c = 0.00000001f;
      float d = b.X - a.X;
      float e = b.Y - a.Y;
      float f = e / d;
      float g = e / d * -a.X + a.Y;
      var result = new LineFormula();

      if (System.Math.Abs(d) < c)
      {
        result.IsVertical = true;
        result.X = b.X;
      }
      else
      {
        result.Slope = f;
        result.Offset = g;
        result.IsVertical = false;
      }

      return result;
    }

    private void AddPointIfOnPolygonBorder(List<PointF> polygon, List<PointF> listOfPoints, PointF? point)
    {
      if (point.HasValue && IsPointOnPolygonBorder(polygon, point.Value))
      {
        listOfPoints.Add(point.Value);
      }
    }

    /// <summary>
    /// Uses exact equality. It is true when a's X matches some vertex and its Y lies within all
    /// vertices' Y range, or when its Y matches some vertex and its X lies within their X range.
    /// For corners (0,0) and (10,10), (0,5) is on the border and (5,5) is not.
    /// </summary>
    private bool IsPointOnPolygonBorder(List<PointF> polygon, PointF a)
    {
      bool vertexAtOrBelow = false;
      bool vertexAtOrAbove = false;
      bool vertexAtOrRight = false;
      bool vertexAtOrLeft = false;

      foreach (var vertex in polygon)
      {
        if (a.X == vertex.X)
        {
          foreach (var other in polygon)
          {
            vertexAtOrBelow = vertexAtOrBelow || a.Y >= other.Y;
            vertexAtOrAbove = vertexAtOrAbove || a.Y <= other.Y;
          }
        }

        if (a.Y == vertex.Y)
        {
          foreach (var other in polygon)
          {
            vertexAtOrRight = vertexAtOrRight || a.X <= other.X;
            vertexAtOrLeft = vertexAtOrLeft || a.X >= other.X;
          }
        }
      }

      if ((vertexAtOrBelow && vertexAtOrAbove) || (vertexAtOrRight && vertexAtOrLeft))
        return true;

      return false;
    }

    /// <summary>
    /// Two vertical lines give null. Equal non-vertical slopes divide by zero, and the resulting
    /// infinite or NaN point fails the later comparisons. Example: y=2x with edge y=10 gives
    /// x=(0-10)/(0-2)=5, y=10.
    /// </summary>
    private PointF? CalculateCrossPoint(LineFormula a, LineFormula b)
    {
      float x = 0;
      float y = 0;

      if (!a.IsVertical & !b.IsVertical)
      {
        x = (a.Offset - b.Offset) / (b.Slope - a.Slope);
        y = a.GetYFromX(x);
      }
      else if (a.IsVertical & !b.IsVertical)
      {
        x = a.X;
        y = b.GetYFromX(x);
      }
      else if (!a.IsVertical & b.IsVertical)
      {
        x = b.X;
        y = a.GetYFromX(x);
      }
      else
      {
        return null;
      }

      return new PointF(x, y);
    }

    /// <summary>
    /// Vertical formulas compare X exactly, which crossings meet because CalculateCrossPoint copies
    /// the stored X. Otherwise Y must be within 0.002, exclusive.
    /// </summary>
    private bool IsPointOnLine(LineFormula a, PointF? pointOnRight)
    {
      float variation = 0.002f;
      float acceptedDouble;

      if (!pointOnRight.HasValue)
        return false;

      if (a.IsVertical)
      {
        return a.GetXFromY(pointOnRight.Value.Y) == pointOnRight.Value.X;
      }

      acceptedDouble = a.GetYFromX(pointOnRight.Value.X);

      return acceptedDouble < pointOnRight.Value.Y + variation && acceptedDouble > pointOnRight.Value.Y - variation;
    }

    /// <summary>
    /// Needs normalized corners, with topLeft bounding Y from above and bottomRight from below.
    /// </summary>
    private bool IsPointWithinRectangle(PointF? point, PointF topLeft, PointF bottomRight)
    {
      float variation = 0.002f;

      if (!point.HasValue)
        return false;

      return point.Value.X >= topLeft.X - variation && point.Value.X <= bottomRight.X + variation
        && point.Value.Y <= topLeft.Y + variation && point.Value.Y >= bottomRight.Y - variation;
    }

    private bool IsPointAtEnd(PointF? nullablePoint, PointF a)
    {
      float variation = 0.002f;
      bool withinX;
      bool withinY;

      if (!nullablePoint.HasValue)
        return false;

      withinX = (nullablePoint.Value.X >= a.X - variation) &
        (nullablePoint.Value.X <= a.X + variation);

      withinY = (nullablePoint.Value.Y >= a.Y - variation) &
        (nullablePoint.Value.Y <= a.Y + variation);

      if (withinX && withinY)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Example: a=(10,0), b=(0,10) becomes a=(0,10), b=(10,0).
    /// </summary>
    private static void NormalizeRectangle(ref PointF a, ref PointF b)
    {
      float c, d;

      if (a.Y < b.Y)
      {
        c = a.Y;
        a = new PointF(a.X, b.Y);
        b = new PointF(b.X, c);
      }

      if (a.X > b.X)
      {
        d = a.X;
        a = new PointF(b.X, a.Y);
        b = new PointF(d, b.Y);
      }
    }

    /// <summary>
    /// Counts rays cast to the right, even-odd: each non-horizontal edge that spans a.Y and crosses
    /// at or right of a.X adds one. Skipping horizontal edges also avoids dividing by zero. With
    /// corners (0,10),(10,10),(10,0),(0,0), (5,5) counts only the right edge and is inside, while
    /// (-1,5) counts both and is outside. A point on the left edge also counts both, so it reads as
    /// outside.
    /// </summary>
    private bool CheckIfPointIsInside(List<PointF> polygon, PointF a)
    {
      int j = 0;

      for (int i = 0; i < polygon.Count; i++)
      {
        PointF point1 = polygon[i];
        PointF point2 = polygon[(i + 1) % polygon.Count];

        if (a.Y >= System.Math.Min(point1.Y, point2.Y)
          && a.Y <= System.Math.Max(point1.Y, point2.Y)
          && a.X <= System.Math.Max(point1.X, point2.X)
          && point1.Y != point2.Y)
        {
          double resultIntersection = ((a.Y - point1.Y) * (point2.X - point1.X) / (point2.Y - point1.Y) + point1.X);
          if (point1.X == point2.X || a.X <= resultIntersection)
            ++j;
        }
      }

      if (j % 2 == 0)
        return false;
      else
        return true;
    }
  }
}
