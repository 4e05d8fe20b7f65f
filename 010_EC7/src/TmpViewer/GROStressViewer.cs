/*
 * Draws a stress-against-depth diagram over the formation line of the soil view, from a list the
 * caller supplies through SetStressesSettlementList. Each measure pass or ReDraw call rebuilds the
 * drawing: it removes the previous shape and the tracked lines and labels, then adds a blue
 * two-series StressesShape. For each depth it also adds a connecting line and two rounded value
 * labels. Horizontal scale comes from the widest stress, vertical scale from the view model's
 * formation level.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using EC7.Models;
using GeoSoilProfile.SoilViewer;
using EC7.ViewModels;

namespace EC7.TmpViewer
{
    public class GROStressViewer : GROViewer
    {
        /// <summary>
        /// Shape from the last draw; it is removed by reference before a new one is built.
        /// </summary>
        StressesShape objStressesShape;
        List<StressesSettlement> _StressesSettlementList;
        /// <summary>
        /// Lines and labels added by the last draw, kept so the next draw can remove them; the
        /// shape itself is not in this list.
        /// </summary>
        List<UIElement> _stressElements = new List<UIElement>();

        /// <summary>
        /// Drawing runs on every measure pass, so the stress elements are rebuilt whenever layout
        /// measures the control.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            DrawStresses();
            return base.MeasureOverride(constraint);
        }
        public void ReDraw()
        {
            DrawStresses();
        }

        /// <summary>
        /// Only stores the reference; nothing is drawn until ReDraw or the next measure pass.
        /// </summary>
        public void SetStressesSettlementList(List<StressesSettlement> st)
        {
            _StressesSettlementList = st;
        }

        private void DrawStresses()
        {
            // These early returns come before the removal below, so any earlier diagram stays on
            // screen.
            if (ModuleLicense.Checker.IsRestricted(1036))
                return;
            if (formationLine == null)
                return;
            if (_StressesSettlementList == null)
                return;
            if (_StressesSettlementList.Count < 1)
                return;

            if (this.Children.Contains(objStressesShape))
                this.Children.Remove(objStressesShape);
            foreach (UIElement oElement in _stressElements)
                this.Children.Remove(oElement);
            _stressElements.Clear();

            LevelLine lineFormation = formationLine;
            // Returns after the old elements were cleared, so the diagram disappears when the
            // formation line is at or above the top.
            if (!(lineFormation.YCoord > 0))
                return;

            SoilViewModel objSVw = null;
            SoilParametersViewModel objSPVw = DataContext as SoilParametersViewModel;
            if (objSPVw != null)
                objSVw = objSPVw.SoilViewModel;
            else
                objSVw = DataContext as SoilViewModel;
            if (objSVw == null)
                return;

            PointCollection objSigmaSiPoint = new PointCollection();
            PointCollection objSigmaDiPoint = new PointCollection();

            objStressesShape = new StressesShape();
            objStressesShape.StrokeThickness = 1;
            objStressesShape.Stroke = Brushes.Blue;

            Point origin = new Point((lineFormation.X1 + lineFormation.X2) / 2, lineFormation.YCoord);

            double maxVal = 0.0;
            foreach (StressesSettlement ostress in _StressesSettlementList)
                maxVal = Math.Max(maxVal, Math.Max(Math.Abs(ostress.sigmazdi), Math.Abs(ostress.sigmazsi)));

            // With X1=100, X2=500 and maxVal=200 the scale is 400/4/200 = 0.5, so the largest
            // stress reaches 100 px from the centre.
            double nCalcWidth = (lineFormation.X2 - lineFormation.X1) / 4 / maxVal;
            // Maps depth 0 to y=30 and the formation level to the line: YCoord=330 and
            // FormationLevel=-6 give 50 px per depth unit. A zero level falls back to the whole
            // span per unit.
            double nCalchight = (lineFormation.YCoord - 30) / Math.Abs(objSVw.FormationLevel);
            if (double.IsNaN(nCalchight) || double.IsInfinity(nCalchight))
                nCalchight = lineFormation.YCoord - 30;

            foreach (StressesSettlement ostress in _StressesSettlementList)
            {
                double y = 30 + Math.Abs(ostress.Z) * nCalchight;
                objSigmaSiPoint.Add(new Point(origin.X + ostress.sigmazsi * nCalcWidth, y));
                objSigmaDiPoint.Add(new Point(origin.X + ostress.sigmazdi * nCalcWidth, y));
            }
            objStressesShape.SiPoint = objSigmaSiPoint;
            objStressesShape.DiPoint = objSigmaDiPoint;

            this.Children.Add(objStressesShape);
            // Numbering starts high so the stress graphics draw above children with lower z
            // indices.
            int nZIndex = 100001;
            Panel.SetZIndex(objStressesShape, nZIndex);

            // Both point collections have one entry per list item in list order, so j also indexes
            // the list.
            for (int j = 0; j < objSigmaSiPoint.Count; j++)
            {
                nZIndex++;
                Line line = new Line();
                line.X1 = objSigmaSiPoint[j].X;
                line.Y1 = objSigmaSiPoint[j].Y;
                line.X2 = objSigmaDiPoint[j].X;
                line.Y2 = objSigmaDiPoint[j].Y;
                line.Stroke = Brushes.Blue;
                Panel.SetZIndex(line, nZIndex);
                Children.Add(line);
                _stressElements.Add(line);
                nZIndex++;

                TextBlock txtSi = new TextBlock();
                txtSi.Foreground = Brushes.Blue;
                txtSi.Text = MathExtensions.Round(_StressesSettlementList[j].sigmazsi, 1).ToString();
                Canvas.SetTop(txtSi, objSigmaSiPoint[j].Y);
                // Right-anchoring puts the Si label to the left of its point; the Di label below
                // is left-anchored to the right of its own.
                Canvas.SetRight(txtSi, this.Width - objSigmaSiPoint[j].X);
                Panel.SetZIndex(txtSi, nZIndex);
                Children.Add(txtSi);
                _stressElements.Add(txtSi);

                TextBlock txtDi = new TextBlock();
                txtDi.Text = MathExtensions.Round(_StressesSettlementList[j].sigmazdi, 1).ToString();
                txtDi.Foreground = Brushes.Blue;
                Canvas.SetTop(txtDi, objSigmaDiPoint[j].Y);
                Canvas.SetLeft(txtDi, objSigmaDiPoint[j].X);
                Panel.SetZIndex(txtDi, nZIndex);
                Children.Add(txtDi);
                _stressElements.Add(txtDi);
            }
        }
    }

}
