/*
 * Draws a Kxx chart from the result collection, using WPF shapes, text blocks and lines held in
 * the fields below. DrawChart scans every result's Kxx value and derives the horizontal axis
 * length in maxX. If the values allow a finite length, it calls a fixed chain of drawing steps.
 * ComputeAxisLength covers the case where all values are zero or positive. DrawAxes styles the two
 * axis lines before placing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using BIMCommonUtils.Controls;
using BIMCommonUtils.Converters.Units;

using GeoSoilDatabase.Tables;
using GeoSoilProfile.Ground.GroundObjects;
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer
{
   public partial class KxChart
   {
      private ObservableCollection<KResults> results;
      private ObservableCollection<kResults> kResultItems;
      private List<LightweightParameterTextBlock> parameterLabels;
      private List<LevelLine> levelLines;
      private List<TextBlock> axisLabels;
      private List<TextBlock> valueLabels;
      private List<TextBlock> titleLabels;
      private List<Ellipse> pointMarkers;
      private List<Line> gridLines;
      private List<Line> tickLines;
      private List<Line> levelMarkLines;
      private List<Polygon> arrowHeads;
      private List<Polyline> arrowPolylines;
      private List<Line> secondaryLines;
      private List<Polygon> secondaryArrowHeads;
      private List<Polyline> secondaryPolylines;
      private Line verticalAxisLine;
      private Line horizontalAxisLine;
      private List<double> depths;
      private Dictionary<int, double> topPositions;
      private Dictionary<int, double> bottomPositions;
      private Rectangle background;
      private Path chartPath;
      private LightweightParameterTextBlock minValueLabel;
      private LightweightParameterTextBlock maxValueLabel;
      private double chartWidth;
      private double chartHeight;
      private double scaleGap;
      /// <summary>
      /// Horizontal axis length, in units of the value divided by scaleGap; DrawChart sets it
      /// through ComputeAxisLength or directly, and it gates whether anything is drawn.
      /// </summary>
      private double maxX;
      private double offsetY;
      /// <summary>
      /// One dash pattern instance, assigned to both axis lines in StyleAxisLines.
      /// </summary>
      private DoubleCollection dashArray;
      private Polyline legendLine;
      private Polyline legendDashedLine;
      private Polyline legendArrowLine;
      private Polygon legendArrowHead;
      private ViewerSettings settings;
      private RobotUnitSettings unitSettings;
      private ChartMode chartMode;
      public ChartMode ChartMode
      {
         get { return chartMode; }
         set { chartMode = value; }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]

      private void DrawChart(List<LevelLine> mainLevelLines)
      {
         // tt turns false on the first NaN Kxx, which stops the scan and skips all drawing; iu
         // turns false if any value scanned before that is negative.
         bool tt = true;
         bool iu = true;
         // An empty collection leaves both flags true, so the length comes from ComputeAxisLength.
         for (int ia = 0; ia < results.Count; ia++)
         {
            if (Double.IsNaN(results[ia].Kxx))
            {
               tt = false;
               break;
            }
            if (results[ia].Kxx < 0)
            {
               iu = false;
            }
         }
         if (tt)
         {
            if (iu)
            {
               ComputeAxisLength();
            }
            else
            {
               // With a negative value present, the length is the largest Kxx over scaleGap plus
               // 10. For example, a max of -30 with a gap of 2 gives -5. Max cannot see an empty
               // sequence here, because iu is false only after at least one element was read.
               maxX = results.Select(result => result.Kxx).Max() / scaleGap + 10;
            }
            // A division that overflows, such as a nonzero maximum over a zero scaleGap, makes
            // maxX infinite and nothing is drawn.
            if (!Double.IsInfinity(maxX))
            {
               // A positive length is required only when all values are zero or positive; with
               // negatives, even a zero or negative maxX still draws.
               if (maxX > 0 || !iu)
               {
                  // The same mainLevelLines list feeds both the level lines and, after the arrows,
                  // their labels.
                  DrawAxes();
                  DrawGrid();
                  DrawScale();
                  DrawScaleLabels();
                  DrawTicks();
                  DrawValueCurve();
                  DrawPointMarkers();
                  DrawValueLabels();
                  DrawLevelLines(mainLevelLines);
                  DrawArrows();
                  DrawLevelLabels(mainLevelLines);
                  DrawLegend();
               }
            }
         }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]

      private void ComputeAxisLength()
      {
         // With all results zero or positive, the axis length is the largest value over the scale
         // gap plus 10, as with negative results; e.g. max 300 and gap 2 give 160.
         maxX = GetMaxValue() / scaleGap + 10;
         // Exactly 10 means the largest value divided down to zero, so a default length of 100 is
         // used instead.
         if (maxX == 10)
         {
            maxX = 100;
         }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]

      private void DrawAxes()
      {
         // Styling comes first, then placement.
         StyleAxisLines();
         PlaceAxisLines();
      }
      [MethodImpl(MethodImplOptions.NoInlining)]

      private void StyleAxisLines()
      {
         verticalAxisLine.StrokeDashArray = dashArray;
         verticalAxisLine.Stroke = (Brush)settings.chartTextBrush;
         // A Z-index of 100 keeps the axis above panel siblings that have a lower index.
         Panel.SetZIndex(verticalAxisLine, 100);
         verticalAxisLine.StrokeThickness = 1;
         horizontalAxisLine.StrokeDashArray = dashArray;
         horizontalAxisLine.Stroke = (Brush)settings.chartTextBrush;
         Panel.SetZIndex(horizontalAxisLine, 100);
         horizontalAxisLine.StrokeThickness = 1;
      }
   }
}
