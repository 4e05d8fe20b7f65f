/*
 * Static geometry helpers for drawing on a canvas: rescaling a point about an anchor, measuring a
 * TextBlock's natural size, and placing evenly spaced points on a circle; the methods share no
 * state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
   
namespace BraveRex.OldControls
{
    public class DrawCanvasUtils
    {
        public static void ModifyTransPoint(Point insP, Point transPoint, double scaleFack)
        {
          Point BTransPoint = transPoint;
          // Example: insP (10,10), transPoint (4,6), scaleFack 2 give offsets (12,8), so the new
          // point is (-2,2).
          double CrTransX = (insP.X - BTransPoint.X) * scaleFack; 
          double CrTransY = (insP.Y - BTransPoint.Y) * scaleFack;
          BTransPoint.X = insP.X - CrTransX;  
          BTransPoint.Y = insP.Y - CrTransY;
          transPoint = BTransPoint;
        }
        public static void GetTextBlockSize(TextBlock tb, ref double textLength, ref double textHeight)
        {
          TextBlock sample = new TextBlock();
          Size sample2;
          sample = tb;
          // Since sample now refers to tb, tb itself is measured; infinite available space yields
          // its unwrapped natural size in DesiredSize.
          sample.Measure(
            new Size(Double.PositiveInfinity, Double.PositiveInfinity));
          sample2 = sample.DesiredSize;
          textLength = sample2.Width;
          textHeight = sample2.Height;
        }
        public static List<Point> GetCirclePoints(double radius, 
            double rotAng, Point center, int count) 
        {
          List<Point> PointsList = new List<Point>();
          PointsList.Clear();
          // Формула приведения градус радианы: 
          // Если номер точки начать на прямой (центр, точка)
          double deltaAngl = Math.PI * 2 / count;
          // Converts degrees to radians, so rotAng sets where the first point lies.
          double CurAngl = rotAng / 180 * Math.PI;
          Point CrPoint = new Point(0, 0);
          for (int i = 0; i < count; i++)
          {
            // Example: radius 1, center (0,0), rotAng 0, count 4 give (1,0), (0,1), (-1,0),
            // (0,-1); count 0 returns an empty list.
            CrPoint.X = center.X + radius * Math.Cos(CurAngl);
            CrPoint.Y = center.Y + radius * Math.Sin(CurAngl);
            { 
              PointsList.Add(new Point(CrPoint.X, CrPoint.Y));
              CurAngl += deltaAngl;
            }
          }
          return PointsList;
        }

    }
    #region GridControl

    public struct cvsAxis
    {
    }
    #endregion
}
