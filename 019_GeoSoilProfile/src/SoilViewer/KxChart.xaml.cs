/*
 * Lays out the connector shapes, vertical bar and formula captions of a chart around node ellipses
 * that already have Canvas.Left and Canvas.Top set, so those positions must be assigned before
 * these methods run. PositionBranchElements places markers, labels, connector lines, arrows and
 * leaders beside every second node and below the last one, and the ChartMode selects which of
 * these collections it moves. PositionColumnBar stretches a grey bar from the first node to the
 * last node along axisLine. UpdateFormulaLabels builds each caption from a resource string
 * followed by a value from inputData.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeoSoilProfile.SoilViewer.Resource;
using GeoSoilDatabase;
using GeoCommonUtils;


namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        private void PositionBranchElements()
        {
            // c counts the visited nodes and indexes the per-branch collections. The loop visits
            // only odd indices, so five ellipses give e = 1 and 3, and c = 0 and 1.
            int c = 0;
            for (int e = 1; e < nodeEllipses.Count; e += 2)
            {
                Ellipse node = nodeEllipses[e];
                double nodeLeft = (double)node.GetValue(Canvas.LeftProperty);
                double nodeTop = (double)node.GetValue(Canvas.TopProperty);

                // In Ks and Kw modes each branch gets a marker and a label, both anchored 10 units
                // inside the node's right edge and half a unit below its vertical centre.
                if (ChartMode == ChartMode.Ks || ChartMode == ChartMode.Kw)
                {
                    pointMarkers[c].SetValue(Canvas.TopProperty, nodeTop + node.Height / 2 + 0.5);
                    pointMarkers[c].SetValue(Canvas.LeftProperty, nodeLeft + node.Width - 10);
                    pointLabels[c].SetValue(Canvas.TopProperty, nodeTop + node.Height / 2 + 0.5);
                    pointLabels[c].SetValue(Canvas.LeftProperty, nodeLeft + node.Width - 10);

                    // Once c passes the last connector line, the first arrow and leader are moved
                    // here instead. Later branches therefore overwrite earlier ones, and only the
                    // final such branch keeps them. For example, with two connector lines, c = 2
                    // and c = 3 both target index 0.
                    if (c >= connectorLines.Count)
                    {
                        arrowPolygons[0].SetValue(Canvas.TopProperty, nodeTop + node.Height / 2 + 0.5);
                        arrowPolygons[0].SetValue(Canvas.LeftProperty, nodeLeft + node.Width);
                        leaderPolylines[0].SetValue(Canvas.TopProperty, nodeTop + node.Height / 2 + 0.5);
                        leaderPolylines[0].SetValue(Canvas.LeftProperty, nodeLeft + node.Width + 1);
                    }
                    else
                    {
                        connectorLines[c].Y1 = nodeTop + node.Height / 2 + 0.05;
                        connectorLines[c].Y2 = nodeTop + node.Height / 2 + 0.05;
                        connectorLines[c].X1 = nodeLeft + node.Width;
                        // The connector runs horizontally for 51 units to the right of the node's
                        // right edge.
                        connectorLines[c].X2 = connectorLines[c].X1 + 51;
                    }
                }
                else
                {
                    // In other modes there is no connector: the arrow and leader for branch c
                    // start at the node's right edge.
                    arrowPolygons[c].SetValue(Canvas.TopProperty, nodeTop + node.Height / 2 + 0.5);
                    arrowPolygons[c].SetValue(Canvas.LeftProperty, nodeLeft + node.Width);
                    leaderPolylines[c].SetValue(Canvas.TopProperty, nodeTop + node.Height / 2 + 0.5);
                    leaderPolylines[c].SetValue(Canvas.LeftProperty, nodeLeft + node.Width + 1);
                }

                c++;
            }

            // The last ellipse anchors the bottom group, so nodeEllipses must be non-empty and
            // arrowPolygons must hold at least two items.
            Ellipse lastNode = nodeEllipses.Last();
            double lastLeft = (double)lastNode.GetValue(Canvas.LeftProperty);
            double lastTop = (double)lastNode.GetValue(Canvas.TopProperty);

            arrowPolygons[arrowPolygons.Count - 2].SetValue(Canvas.TopProperty, lastTop + lastNode.Height);
            arrowPolygons[arrowPolygons.Count - 2].SetValue(Canvas.LeftProperty, lastLeft + lastNode.Width / 2 + 0.5);
            // The last arrow and bottomMarker share a spot 15 units below the node and 14 units
            // left of its centre.
            arrowPolygons.Last().SetValue(Canvas.TopProperty, lastTop + lastNode.Height + 15);
            arrowPolygons.Last().SetValue(Canvas.LeftProperty, lastLeft + lastNode.Width / 2 + 0.5 - 14);
            leaderPolylines.Last().SetValue(Canvas.TopProperty, lastTop + lastNode.Height);
            leaderPolylines.Last().SetValue(Canvas.LeftProperty, lastLeft + lastNode.Width / 2 + 0.5);
            bottomMarker.SetValue(Canvas.TopProperty, lastTop + lastNode.Height + 15);
            bottomMarker.SetValue(Canvas.LeftProperty, lastLeft + lastNode.Width / 2 + 0.5 - 14);
        }

        private void PositionColumnBar()
        {
            double firstTop = (double)nodeEllipses[0].GetValue(Canvas.TopProperty);

            columnBar.Fill = new SolidColorBrush(Color.FromRgb(145, 145, 145));
            columnBar.Width = 9;
            // The height spans the top of the first node to the top of the last node plus 1.5.
            // With tops of 20 and 200, the height is 181.5 and the top is 21.5.
            columnBar.Height = (double)nodeEllipses.Last().GetValue(Canvas.TopProperty) - firstTop + 1.5;
            columnBar.SetValue(Canvas.TopProperty, firstTop + 1.5);
            // Subtracting half of the 9-unit width centres the bar on axisLine.X1.
            columnBar.SetValue(Canvas.LeftProperty, axisLine.X1 - 4.5);
            // A Z-index of 80 decides whether the bar draws above or below overlapping canvas
            // children.
            columnBar.SetValue(Panel.ZIndexProperty, 80);
        }

        private void UpdateFormulaLabels()
        {
            lowerFormula.SetValue(Canvas.LeftProperty, axisLine.X1 - 25);
            upperFormula.SetValue(Canvas.LeftProperty, referenceLine.X1 - 25);
            lowerFormula.SetValue(Canvas.TopProperty, -4d);
            upperFormula.SetValue(Canvas.TopProperty, -2d);

            // Each mode pairs two resource strings with input values. Ks uses RobotForceByLength
            // for the upper caption, and any mode not listed keeps its previous text.
            switch (ChartMode)
            {
                case ChartMode.Kxy:
                    lowerFormula.TextToParse = string.Concat(ResourceStrings.Get(1118), inputData.FirstValue.ToString());
                    upperFormula.TextToParse = string.Concat(ResourceStrings.Get(1138), inputData.SecondValue.ToString());
                    break;
                case ChartMode.Ks:
                    lowerFormula.TextToParse = string.Concat(ResourceStrings.Get(1158), inputData.FirstValue.ToString());
                    upperFormula.TextToParse = string.Concat(ResourceStrings.Get(1176), inputData.RobotForceByLength.ToString());
                    break;
                case ChartMode.Kw:
                    lowerFormula.TextToParse = string.Concat(ResourceStrings.Get(1194), inputData.FirstValue.ToString());
                    upperFormula.TextToParse = string.Concat(ResourceStrings.Get(1212), inputData.SecondValue.ToString());
                    break;
                case ChartMode.Kxx:
                    lowerFormula.TextToParse = string.Concat(ResourceStrings.Get(1078), inputData.FirstValue.ToString());
                    upperFormula.TextToParse = string.Concat(ResourceStrings.Get(1098), inputData.SecondValue.ToString());
                    break;
            }
        }
    }
}
