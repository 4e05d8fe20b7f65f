/*
 * Computes eight points along start–end, including a zigzag pair around a gap centred on the
 * segment, all scaled by height.
 */
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Media
{
  public static class GeometryCalculator
  {
    private static readonly RotateTransform rotate_transform = new RotateTransform(-90.0);

    public static Point[] CalculateDiscontinuityLine(Point start, Point end, double height)
    {
      var result = new Point[8];

      var v = end - start;
      var direction = VectorExtensions.Normalise(v);
      var offset = direction * height;
      var halfOffset = offset / 2.0;
      // The offset rotated by the -90° transform and rounded gives the sideways arm of the zigzag.
      var discontinuityLineDirectionVector = VectorExtensions.Round(TransformExtensions.Transform(rotate_transform, offset), Constants.RoundFactor);
      // Leaves a gap of 1.5 × height at the middle: start (0,0), end (10,0) and height 2 put the
      // break ends at x 3.5 and 6.5.
      var segment = v - halfOffset * 3.0;
      var discontinuityLineStart = start + segment / 2.0;
      var discontinuityLineEnd = end - segment / 2.0;
      var pt2 = discontinuityLineStart + halfOffset + discontinuityLineDirectionVector;
      var pt3 = discontinuityLineEnd - halfOffset - discontinuityLineDirectionVector;
      result[0] = start;
      result[1] = start - offset;
      result[2] = discontinuityLineStart;
      result[3] = pt2;
      result[4] = pt3;
      result[5] = discontinuityLineEnd;
      result[6] = end + offset;
      result[7] = end;
      return result;
    }

  }
}
