/*
 * Builds the hover tip text and the element list for a depth chart of K results held by the rest
 * of this partial class. GenerateTip converts a vertical canvas position into a depth. It snaps to
 * a layer boundary when that position is near a scale line, and otherwise interpolates between the
 * two neighbouring entries of firstAxisResults. ChartMode decides which result component is read
 * and which unit label is shown. PositionLegendLabels lays out three legend labels, and GetShapes
 * collects the chart's visual elements into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionLegendLabels()
        {
            // The labels start at the bottom edge of zeroLineBar, so that bar needs Canvas.Top set
            // first; an unset Canvas.Top reads as NaN in WPF. Offsets relative to
            // secondAxisLine.X1 are (35, 0) for label 0, (16, 17) for label 2 and (2, 35) for
            // label 1, which forms a diagonal step, and legendLabels must hold at least three
            // entries.
            double top = (double)this.zeroLineBar.GetValue(Canvas.TopProperty) + this.zeroLineBar.ActualHeight;
            this.legendLabels[0].SetValue(Canvas.LeftProperty, this.secondAxisLine.X1 + 35.0);
            this.legendLabels[0].SetValue(Canvas.TopProperty, top);
            this.legendLabels[1].SetValue(Canvas.LeftProperty, this.secondAxisLine.X1 + 2.0);
            this.legendLabels[1].SetValue(Canvas.TopProperty, top + 35.0);
            this.legendLabels[2].SetValue(Canvas.LeftProperty, this.secondAxisLine.X1 + 16.0);
            this.legendLabels[2].SetValue(Canvas.TopProperty, top + 17.0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetResultValue(int index)
        {
            // Kxx and Ks read the Kxx component, Kxy and Kw read Kxy, and any other mode falls
            // back to Kxx.
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.firstAxisResults[index].Kxx;
                case Resource.ChartMode.Kxy:
                    return this.firstAxisResults[index].Kxy;
                case Resource.ChartMode.Ks:
                    return this.firstAxisResults[index].Kxx;
                case Resource.ChartMode.Kw:
                    return this.firstAxisResults[index].Kxy;
                default:
                    return this.firstAxisResults[index].Kxx;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetAlternateResultValue(int index)
        {
            // Uses the same mode-to-component mapping as GetResultValue, but reads the lowercase
            // fields of secondAxisResults.
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.secondAxisResults[index].kxx;
                case Resource.ChartMode.Kxy:
                    return this.secondAxisResults[index].kxy;
                case Resource.ChartMode.Ks:
                    return this.secondAxisResults[index].kxx;
                case Resource.ChartMode.Kw:
                    return this.secondAxisResults[index].kxy;
                default:
                    return this.secondAxisResults[index].kxx;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetMaxResultValue()
        {
            // Uses the same mode mapping over firstAxisResults; Enumerable.Max throws
            // InvalidOperationException when the list is empty.
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.firstAxisResults.Select(k => k.Kxx).Max();
                case Resource.ChartMode.Kxy:
                    return this.firstAxisResults.Select(k => k.Kxy).Max();
                case Resource.ChartMode.Ks:
                    return this.firstAxisResults.Select(k => k.Kxx).Max();
                case Resource.ChartMode.Kw:
                    return this.firstAxisResults.Select(k => k.Kxy).Max();
                default:
                    return this.firstAxisResults.Select(k => k.Kxx).Max();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetUnitLabel()
        {
            // Each mode has its own bracketed label, and any unlisted mode gets a separate default
            // label; GenerateTip appends this label after the value.
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return "[fqlc]";
                case Resource.ChartMode.Kxy:
                    return "[fqf]";
                case Resource.ChartMode.Ks:
                    return "[fbmulc]";
                case Resource.ChartMode.Kw:
                    return "[fts]";
                default:
                    return "[fqfc]";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GenerateTip(double newY)
        {
            double boundaryDepth;
            double boundaryValue;
            // The position is shifted before use, and the boundary test adds a further 0.45, so
            // the boundary check effectively looks 0.70 below the raw position.
            newY += 0.25;
            if (this.TryGetBoundaryValue(newY + 0.45, out boundaryDepth, out boundaryValue))
            {
                // The format puts depth first, then the value, then the unit; depth is rounded to
                // RobotLength digits and the value to RobotStress digits.
                return string.Format("{0}: {2} {1}", Math.Round(newY / this.depthScale, this.chartUnits.RobotLength), this.GetUnitLabel(), Math.Round(boundaryValue, this.chartUnits.RobotStress));
            }
            // From here the position is not near a boundary, so the value is interpolated linearly
            // between the last result above the depth and the first result below it.
            double depth = newY / this.depthScale;
            Point lower = this.FindLowerPoint(depth);
            Point upper = this.FindUpperPoint(depth);
            depth -= lower.X;
            // Worked example: lower = (2, 10), upper = (4, 20) and depth 3 give an offset of 1, so
            // the value is 10 + 1 * (20 - 10) / (4 - 2) = 15. The offset is rounded to two
            // decimals before scaling.
            double value = lower.Y + Math.Round(depth, 2) * (upper.Y - lower.Y) / (upper.X - lower.X);
            return string.Format("{0}: {2} {1}", Math.Round(newY / this.depthScale, this.chartUnits.RobotLength), this.GetUnitLabel(), Math.Round(value, this.chartUnits.RobotStress));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool TryGetBoundaryValue(double y, out double boundaryDepth, out double boundaryValue)
        {
            // Scale line i is matched to result i + 1, so firstAxisResults needs at least one more
            // entry than scaleLines.
            for (int i = 0; i < this.scaleLines.Count; i++)
            {
                // A hit means y lies within half a unit of the scale line's Y1 minus
                // chartTopOffset; the first matching line wins.
                if (Math.Abs(y - this.scaleLines[i].Y1 + this.chartTopOffset) < 0.5)
                {
                    // Layer depths are stored as negative Z, so negating Z gives a
                    // positive depth.
                    boundaryDepth = -this.firstAxisResults[i + 1].Z;
                    boundaryValue = this.GetResultValue(i + 1);
                    return true;
                }
            }
            boundaryDepth = 0.0;
            boundaryValue = 0.0;
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Point FindLowerPoint(double depth)
        {
            // Index 0 is skipped, so the returned point is always the entry just before the first
            // result deeper than depth; it is (0, 0) when no such entry exists.
            for (int i = 0; i < this.firstAxisResults.Count; i++)
            {
                if (i > 0 && -this.firstAxisResults[i].Z > depth)
                {
                    return new Point(-this.firstAxisResults[i - 1].Z, this.GetResultValue(i - 1));
                }
            }
            return default(Point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Point FindUpperPoint(double depth)
        {
            // Returns the first result whose depth, taken as -Z, exceeds the given depth, or (0,
            // 0) if none does.
            for (int i = 0; i < this.firstAxisResults.Count; i++)
            {
                if (-this.firstAxisResults[i].Z > depth)
                {
                    return new Point(-this.firstAxisResults[i].Z, this.GetResultValue(i));
                }
            }
            return default(Point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FrameworkElement> GetShapes()
        {
            // Elements are added in a fixed order: axes, grid, curve, scale and level lines,
            // segment labels, mode-specific masks, springs, labels, background, legend, then the
            // end markers.
            List<FrameworkElement> list = new List<FrameworkElement>();
            list.Add(this.firstAxisLine);
            list.Add(this.secondAxisLine);
            for (int i = 0; i < this.gridPoints.Count; i++)
            {
                list.Add(this.gridPoints[i]);
            }
            for (int i = 0; i < this.curveLines.Count; i++)
            {
                list.Add(this.curveLines[i]);
            }
            for (int i = 0; i < this.scaleLines.Count; i++)
            {
                list.Add(this.scaleLines[i]);
            }
            for (int i = 0; i < this.chartLevelLines.Count; i++)
            {
                foreach (FrameworkElement item in this.chartLevelLines[i].GetLevelLineShapes())
                {
                    list.Add(item);
                }
            }
            for (int i = 0; i < this.segmentStartLabels.Count; i++)
            {
                list.Add(this.segmentStartLabels[i]);
            }
            for (int i = 0; i < this.segmentEndLabels.Count; i++)
            {
                list.Add(this.segmentEndLabels[i]);
            }
            if (this.ChartMode == Resource.ChartMode.Ks || this.ChartMode == Resource.ChartMode.Kw)
            {
                for (int i = 0; i < this.leaderLines.Count; i++)
                {
                    list.Add(this.leaderLines[i]);
                }
                // The loop stops at Count - 1, so the last mask spring and its arrow are left out;
                // maskArrows must be at least as long as that range.
                for (int i = 0; i < this.maskSprings.Count - 1; i++)
                {
                    list.Add(this.maskSprings[i]);
                    list.Add(this.maskArrows[i]);
                }
            }
            // Springs and arrows are paired by index, so arrows needs at least as many entries as
            // springs.
            for (int i = 0; i < this.springs.Count; i++)
            {
                list.Add(this.springs[i]);
                list.Add(this.arrows[i]);
            }
            for (int i = 0; i < this.observedValueLabels.Count; i++)
            {
                list.Add(this.observedValueLabels[i]);
            }
            for (int i = 0; i < this.backgroundLines.Count; i++)
            {
                list.Add(this.backgroundLines[i]);
            }
            for (int i = 0; i < 3; i++)
            {
                list.Add(this.legendLabels[i]);
            }
            list.Add(this.firstParameterLabel);
            list.Add(this.secondParameterLabel);
            // The final arrow is added again here, so when arrows is non-empty its last element
            // appears twice in the list.
            if (this.arrows.Count > 0)
            {
                list.Add(this.arrows.Last());
            }
            list.Add(this.endMarkerPath);
            list.Add(this.zeroLineBar);
            return list;
        }
    }
}
