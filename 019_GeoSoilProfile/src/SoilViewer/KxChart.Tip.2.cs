/*
 * Lays out the chart's three info markers, maps the current ChartMode to a Kxx or Kxy column and a
 * caption, and builds the hover tip text for a vertical pointer position. The tip first tries to
 * snap to an X tick near the pointer. Failing that, it interpolates linearly between the two
 * KxResults entries that bracket the depth. GetShapes returns every chart element in drawing
 * order. ChartMode, KxResults, _ScaleY, _OffsetY and CCLXticks are shared by all of these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        /// <summary>
        /// Reads ActualWidth and ActualHeight, which WPF leaves at zero until layout has run, so
        /// this must be called after the chart has been measured and arranged.
        /// </summary>
        private void KxChart_Loaded()
        {
            this._InfoPoints[0].SetValue(Canvas.LeftProperty,
                Chart_ImgSoilSymbol.ActualWidth + 35d);
            this._InfoPoints[0].SetValue(Canvas.TopProperty,
                (double)D_KxChart.GetValue(Canvas.TopProperty)
                + D_KxChart.ActualHeight);
            this._InfoPoints[1].SetValue(Canvas.LeftProperty,
                Chart_ImgSoilSymbol.ActualWidth + 2d);
            this._InfoPoints[1].SetValue(Canvas.TopProperty,
                (double)D_KxChart.GetValue(Canvas.TopProperty)
                + D_KxChart.ActualHeight + 35d);
            this._InfoPoints[2].SetValue(Canvas.LeftProperty,
                Chart_ImgSoilSymbol.ActualWidth + 16d);
            this._InfoPoints[2].SetValue(Canvas.TopProperty,
                (double)D_KxChart.GetValue(Canvas.TopProperty)
                + D_KxChart.Height + 17d);
        }

        /// <summary>
        /// Ks reads the Kxx column and Kw reads the Kxy column, so the four modes use only two data
        /// columns; any other mode falls back to Kxx.
        /// </summary>
        private double Get_LableValue(int i)
        {
            switch (ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.KxResults[i].Kxx;
                case Resource.ChartMode.Kxy:
                    return this.KxResults[i].Kxy;
                case Resource.ChartMode.Ks:
                    return this.KxResults[i].Kxx;
                case Resource.ChartMode.Kw:
                    return this.KxResults[i].Kxy;
                default:
                    return this.KxResults[i].Kxx;
            }
        }

        /// <summary>
        /// Uses the same mode-to-column mapping as Get_LableValue, but reads _KxResult rather than
        /// KxResults.
        /// </summary>
        private double GetInfoPointOfsetX(int i)
        {
            switch (ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this._KxResult[i].Kxx;
                case Resource.ChartMode.Kxy:
                    return this._KxResult[i].Kxy;
                case Resource.ChartMode.Ks:
                    return this._KxResult[i].Kxx;
                case Resource.ChartMode.Kw:
                    return this._KxResult[i].Kxy;
                default:
                    return this._KxResult[i].Kxx;
            }
        }

        /// <summary>
        /// Enumerable.Max throws InvalidOperationException on an empty double sequence, so
        /// KxResults must hold at least one entry.
        /// </summary>
        private double Get_MaxKx()
        {
            switch (ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return KxResults.Select(r => r.Kxx).Max();
                case Resource.ChartMode.Kxy:
                    return KxResults.Select(r => r.Kxy).Max();
                case Resource.ChartMode.Ks:
                    return KxResults.Select(r => r.Kxx).Max();
                case Resource.ChartMode.Kw:
                    return KxResults.Select(r => r.Kxy).Max();
                default :
                    return KxResults.Select(r => r.Kxx).Max();
            }
        }
      
        /// <summary>
        /// Each mode has its own caption entry, and any unlisted mode falls back to a separate
        /// default entry.
        /// </summary>
        private string Get_LableText()
        {
            switch (ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return StringTable[1099];
                case Resource.ChartMode.Kxy:
                    return StringTable[1118];
                case Resource.ChartMode.Ks :
                    return StringTable[1120];
                case Resource.ChartMode.Kw :
                    return StringTable[1121];
                default :
                    return StringTable[1106];
            }
        }

        /// <summary>
        /// Converts a pointer Y in canvas units into tip text that combines the depth, the mode
        /// caption and the value at that depth.
        /// </summary>
        public string GenerateTip(double newY)
        {
            double _Y, lineTest;
            Point spt, ept;
            double xValue;

            // The displayed depth uses newY plus 0.25, while the tick test below runs at the
            // caller's value plus 0.7 in total.
            newY += 0.25;
            // The first out receives the negated Z and the second receives the column value, so
            // only _Y is used in the tip and lineTest is discarded.
            if (GetMiddleElevAndKx(newY + 0.45, out lineTest, out _Y))
            {
                return String.Format(StringTable[1264],
                           (newY / this._ScaleY).GetDisplayWithUnit(this._Units.Unit_Y),
                           Get_LableText(),
                           _Y.GetDisplayWithUnit(this._Units.Unit_X));
            }
            // Dividing by _ScaleY turns canvas units into the depth units that the negated Z
            // values use.
            _Y = newY / this._ScaleY;

            spt = Get_PtOnCurveY1(_Y);
            ept = Get_PtOnCurveY2(_Y);
            // _Y now holds the distance below the upper bracketing point.
            _Y -= spt.X;

            // Linear interpolation with the offset rounded to two decimals, e.g. spt=(2,10),
            // ept=(4,20), depth 3: 10 + 1.00*(20-10)/(4-2) = 15.
            xValue = spt.Y + Math.Round(_Y, 2) * (ept.Y - spt.Y) / (ept.X - spt.X);

            return String.Format(StringTable[1258],
                       (newY / this._ScaleY).GetDisplayWithUnit(this._Units.Unit_Y),
                       Get_LableText(),
                       xValue.GetDisplayWithUnit(this._Units.Unit_X));
        }


        /// <summary>
        /// Returns the first X tick whose Y1 lies within 0.5 of iY + _OffsetY. Tick i maps to
        /// KxResults[i+1], so KxResults needs at least one more entry than the index of any tick
        /// that matches.
        /// </summary>
        private bool GetMiddleElevAndKx(double iY, out double Kx, out double Y)
        {
            for (int i = 0; i < this.CCLXticks.Count; i++)
            {
                if (Math.Abs(iY - this.CCLXticks[i].Y1 + this._OffsetY) < 0.5)
                {
                    Kx = -this.KxResults[i + 1].Z;
                    Y = this.Get_LableValue(i + 1);
                    return true;
                }
            }
            Kx = 0;
            Y = 0;
            return false;
        }

        /// <summary>
        /// Finds the first entry at index 1 or above whose depth (-Z) exceeds pY and returns the
        /// entry before it as (depth, value). This is the upper end of the interpolation span.
        /// </summary>
        private Point Get_PtOnCurveY1(double pY)
        {
            for (int i = 0; i < this.KxResults.Count; i++)
            {
                if (i > 0 && -this.KxResults[i].Z > pY)
                {
                    return new Point(-this.KxResults[i - 1].Z,
                        this.Get_LableValue(i - 1));
                }
            }
            // With no deeper entry, both lookups return (0,0).
            return new Point();
        }

        /// <summary>
        /// Returns the first entry of any index whose depth exceeds pY as (depth, value). This is
        /// the lower end of the span paired with Get_PtOnCurveY1.
        /// </summary>
        private Point Get_PtOnCurveY2(double pY)
        {
            for (int i = 0; i < this.KxResults.Count; i++)
            {
                if (-this.KxResults[i].Z > pY)
                {
                    return new Point(-this.KxResults[i].Z,
                        this.Get_LableValue(i));
                }
            }
            return new Point();
        }

        /// <summary>
        /// Each later element is drawn above the earlier ones, so list position sets the stacking.
        /// </summary>
        public List<FrameworkElement> GetShapes()
        {//The order of these shape does matter.Please don't change
            List<FrameworkElement> retList = new List<FrameworkElement>();
            retList.Add(this.ID_EdrawArea);//drawArea should be contained at the bottom of all pic, for view tips, show and so on.
            retList.Add(this.Chart_ImgSoilSymbol);
            for (int i = 0; i < this.CCLSoilLevels.Count; i++)
            {
                retList.Add(this.CCLSoilLevels[i]);
            }
            for (int i = 0; i < this.BLTxt_SoilTypes.Count; i++)
            {
                retList.Add(this.BLTxt_SoilTypes[i]);
            }
            for (int i = 0; i < this.CCLXticks.Count; i++)
            {
                retList.Add(this.CCLXticks[i]);
            }
            for (int i = 0; i < this._LineUpDowns.Count; i++)
            {
                foreach (FrameworkElement loutPut in
                    this._LineUpDowns[i].GetLevelLineShapes())
                {
                    retList.Add(loutPut);
                }
            }
            for (int i = 0; i < this.CCLYticks.Count; i++)
            {
                retList.Add(this.CCLYticks[i]);
            }
            for (int i = 0; i < this.CCLGW.Count; i++)
            {
                retList.Add(this.CCLGW[i]);
            }
            if (ChartMode == Resource.ChartMode.Ks || ChartMode == Resource.ChartMode.Kw)
            {
                for (int i = 0; i < this.BLTxt_MasterCoefK0X.Count; i++)
                {
                    retList.Add(this.BLTxt_MasterCoefK0X[i]);
                }

                // Adds one fewer K0Y label than exist, each paired by index with a dashed line, so
                // CCLKxsTxtDashedLine needs at least Count-1 entries.
                for (int i = 0; i < (this.BLTxt_MasterCoefK0Y.Count - 1); i++)
                {
                    retList.Add(this.BLTxt_MasterCoefK0Y[i]);
                    retList.Add(this.CCLKxsTxtDashedLine[i]);
                }
            }

            // PGX_Xs and CCLKxsLines are paired by index, so CCLKxsLines must be at least as long
            // as PGX_Xs.
            for (int i = 0; i < this.PGX_Xs.Count; i++)
            {
                retList.Add(this.PGX_Xs[i]);
                retList.Add(this.CCLKxsLines[i]);
            }

            for (int i = 0; i < this.PGX_ForHalfYs.Count; i++)
            {
                retList.Add(this.PGX_ForHalfYs[i]);
            }

            for (int i = 0; i < this.BLYRectanglesSurrounding.Count; i++)
            {
                retList.Add(this.BLYRectanglesSurrounding[i]);
            }
            // _InfoPoints must hold at least three markers, the same three positioned in
            // KxChart_Loaded.
            for (int i = 0; i < 3; i++)
            {
                retList.Add(this._InfoPoints[i ]);
            }

            retList.Add(this.GEdtMinKx);
            retList.Add(this.GEdgKx);
            
            // The last Kxs line is added a second time here, so it also appears after the edit
            // elements and above the markers.
            if (this.CCLKxsLines.Count > 0)
            { retList.Add(this.CCLKxsLines.Last()); }
            retList.Add(this.Canvas_ViewTips);//contained at the top to let it shown above other shapes.
            retList.Add(this.D_KxChart);

            return retList;
        }

    }
}
