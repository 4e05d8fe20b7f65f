/*
 * Draws a reinforcement annotation into an existing DXF drawing of a section outline. It adds two
 * solid bars, a horizontal and a vertical arrowed marker with end ticks, and three text labels
 * giving bar counts, diameters and spacings. Corner points come from the contour polyline, or from
 * the bounding square of the drawing's first circle when one exists. Every new entity copies its
 * colour and layer from the drawing's first text, so that text must exist before the call. Label
 * contents come from ReinforcementWorkModel and the CalcReinforcementModel bar counts, and the
 * top-layer parts are added only when IsVisibillity is Visible.
 */
using static EC7.Calculation.Calc;
using EC7.Common;
using EC7.Models;
using System;
using System.Linq;
using netDxf;
using netDxf.Entities;
using EC7.Properties;
using TextAlignment = netDxf.TextAlignment;
using Text = netDxf.Entities.Text;

namespace EC7.ViewModels
{
    public partial class ReinforcmentViewModel : BaseViewModel
    {
        /// <summary>
        /// Needs at least one Text entity in dxf and a polyline with enough vertexes for the chosen
        /// indexes. scale multiplies the cover and the solid thicknesses, but not textOffset or the
        /// label numbers. maxWidthRText returns the X of the outline's horizontal midpoint.
        /// </summary>
        private void DXFReinfromentReportView(DxfDocument dxf, Polyline contourPolyline, double scale, out double maxWidthRText)
        {
            double verticalOffset = 1.0 / 6.0;
            double horizontalOffset = 0.25;
            // Fixed gap in drawing units between each marker line and its label. It is not
            // multiplied by scale or tied to text height.
            double textOffset = 20;

            // The roles follow from use below: vertexes 0 and 1 give the top edge's left and right
            // ends, and the two bottom points give the lower corners.
            PolylineVertex startPoint = contourPolyline.Vertexes[0];
            PolylineVertex endPoint = contourPolyline.Vertexes[1];
            PolylineVertex bottomRightPoint;
            PolylineVertex bottomLeftPoint;
            // With more than five vertexes the bottom corners are read from indexes 6 and 7, so
            // such outlines need at least eight vertexes. Outlines of four or five vertexes use
            // indexes 2 and 3.
            if (contourPolyline.Vertexes.Count() > 5)
            {
                bottomRightPoint = contourPolyline.Vertexes[6];
                bottomLeftPoint = contourPolyline.Vertexes[7];
            }
            else
            {
                bottomRightPoint = contourPolyline.Vertexes[2];
                bottomLeftPoint = contourPolyline.Vertexes[3];
            }

            // First() throws InvalidOperationException on an empty collection. This text supplies
            // the colour, layer, style, height, width factor and rotation for every entity added
            // below.
            Text firstText = dxf.Texts.First();
            Circle circle = null;
            // Circles.First() throws when the drawing has no circle. The empty catch then leaves
            // circle null, so the polyline corners stay in use.
            try
            {
                circle = dxf.Circles.First();
            }
            catch
            {
            }
            // A circle replaces all four corners with its bounding square and zeroes both offsets.
            // Example: centre (0,0) and radius 500 give corners (-500,500), (500,500), (500,-500)
            // and (-500,-500). The horizontal marker then runs along y 500 and the vertical marker
            // along x 500.
            if (circle != null)
            {
                startPoint = new PolylineVertex(circle.Center.X - circle.Radius, circle.Center.Y + circle.Radius);
                endPoint = new PolylineVertex(circle.Center.X + circle.Radius, circle.Center.Y + circle.Radius);
                bottomRightPoint = new PolylineVertex(circle.Center.X + circle.Radius, circle.Center.Y - circle.Radius);
                bottomLeftPoint = new PolylineVertex(circle.Center.X - circle.Radius, circle.Center.Y - circle.Radius);
                verticalOffset = 0;
                horizontalOffset = 0;
            }

            // Width is measured along the top edge and height from the top-right to the
            // bottom-right corner. Example: width 1200 and height 600 turn the offsets into 300
            // horizontally and 100 vertically.
            double contourWidth = Math.Abs(endPoint.Location.X - startPoint.Location.X);
            double contourHeight = Math.Abs(bottomRightPoint.Location.Y - endPoint.Location.Y);
            horizontalOffset *= contourWidth;
            verticalOffset *= contourHeight;

            // Example: bottom-left X 0 and width 1200 return 600.
            maxWidthRText = bottomLeftPoint.Location.X + contourWidth / 2;
            // Cnom is scaled into drawing units and rounded to a whole number. Math.Round without
            // a mode rounds halves to even, so a product of 42.5 becomes 42.
            double cover = ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.Cnom;
            cover *= scale;
            cover = Math.Round(cover);
            double textHeight = firstText.Height;

            // The solids use the bottom diameters by default. When the top layer is shown, each
            // direction takes the larger of its bottom and top diameter. Example: BotXDiam 0.012
            // and TopXDiam 0.016 give 0.016, which is then multiplied by scale.
            double xDiameter = ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotXDiam;
            double yDiameter = ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYDiam;
            if (IsVisibillity == System.Windows.Visibility.Visible)
            {
                if (ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotXDiam < ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopXDiam)
                {
                    xDiameter = ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopXDiam;
                }
                if (ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYDiam < ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopYDiam)
                {
                    yDiameter = ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopYDiam;
                }
            }
            xDiameter *= scale;
            yDiameter *= scale;

            // The width and top-bars labels get a trailing space so the next part does not touch
            // them.
            string width = EC7.Properties.Resources.EPL_Width + " ";
            string barsTop = EC7.Properties.Resources.BarsTop + " ";
            string diameter = EC7.Properties.Resources.Diameter;
            string unit = EC7.Properties.Resources.Unit;
            string step = EC7.Properties.Resources.EPL_Step;
            // diameterText ends up equal to the Diameter resource, and spacingText is the unit
            // followed by the step label.
            string diameterText = string.Concat("", diameter, "");

            string[] sList = new string[5]
                 {
                 "",
                 unit,
                 "",
                 step,
                 ""
                 };
            string spacingText = string.Concat(sList);

            string xBarsText = "";
            string bottomBarsText = "";
            string topBarsText = "";

            // Circular sections show no bar count. The spacing comes from
            // DesignReinforcementParameters.BotXSpacing.
            if (ReinforcementWorkModel.GeometryModel.ConnectionType == EConnectionType.Circular)
            {
                // The circular form has no bar count and no diameter label. Diameter and spacing
                // are multiplied by 1000 and rounded. Example: BotXDiam 0.012 and BotXSpacing 0.15
                // give "12" and "150".
                string[] bList = new string[5]
                     {
                     width,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotXDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotXSpacing * 1000).ToString(),
                     ""
                     };
                xBarsText = string.Concat(bList);
            }
            else
            {
                // Other connection types place the bar count, reduced by one, after the width
                // label. string.Concat(object[]) converts each element with ToString, so the
                // number joins the text directly. Example: a bottomBarsX result of 9 writes 8.
                object[] bList = new object[9]
                     {
                     width,
                     "",
                     EC7.Calculation.Calc.CalcReinforcementModel.bottomBarsX(ReinforcementWorkModel) - 1,
                     "",
                     diameterText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotXDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotXSpacing * 1000).ToString(),
                     ""
                     };
                xBarsText = string.Concat(bList);
            }

            // When the top layer is shown, the top X part is appended to the same xBarsText,
            // starting directly after the bottom part with the barsTop label. This gives one label
            // carrying both layers.
            if (IsVisibillity == System.Windows.Visibility.Visible)
            {
                object[] tList = new object[9]
                     {
                     xBarsText,
                     "",
                     barsTop,
                     EC7.Calculation.Calc.CalcReinforcementModel.topBarsX(ReinforcementWorkModel) - 1,
                     diameterText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopXDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopXSpacing * 1000).ToString(),
                     ""
                     };
                xBarsText = string.Concat(tList);
            }

            // For Y bars, Circular and Strip produce the same count-free format. Every other type
            // includes bottomBarsY minus one.
            if (ReinforcementWorkModel.GeometryModel.ConnectionType == EConnectionType.Circular)
            {
                string[] hList = new string[5]
                     {
                     width,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYSpacing * 1000).ToString(),
                     ""
                     };
                bottomBarsText = string.Concat(hList);
            }
            else if (ReinforcementWorkModel.GeometryModel.ConnectionType == EConnectionType.Strip)
            {
                string[] hList = new string[5]
                     {
                     width,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYSpacing * 1000).ToString(),
                     ""
                     };
                bottomBarsText = string.Concat(hList);
            }
            else
            {
                object[] hList = new object[7]
                     {
                     width,
                     EC7.Calculation.Calc.CalcReinforcementModel.bottomBarsY(ReinforcementWorkModel) - 1,
                     diameterText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.BotYSpacing * 1000).ToString(),
                     ""
                     };
                bottomBarsText = string.Concat(hList);
            }

            if (IsVisibillity == System.Windows.Visibility.Visible)
            {
                object[] tList = new object[7]
                     {
                     barsTop,
                     EC7.Calculation.Calc.CalcReinforcementModel.topBarsY(ReinforcementWorkModel) - 1,
                     diameterText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopYDiam * 1000).ToString(),
                     spacingText,
                     Math.Round(ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters.TopYSpacing * 1000).ToString(),
                     ""
                     };
                topBarsText = string.Concat(tList);
            }

            // Label width is estimated as characters × text height × 0.9. Example: 30 characters
            // at height 2.5 give 67.5. maxYTextWidth uses the longer of the two labels beside the
            // horizontal marker, and xTextWidth sizes the leader under xBarsText.
            double maxYTextWidth = Math.Max(bottomBarsText.Length, topBarsText.Length) * firstText.Height * 0.9;
            double xTextWidth = xBarsText.Length * firstText.Height * 0.9;

            // The horizontal bar lies a quarter of the height above the bottom edge, spans between
            // the two cover lines and is xDiameter thick. Example: bottom corners (0,0) and
            // (1200,0), height 600 and cover 50 give (50,150) to (1150,150).
            dxf.AddEntity(CreateHorizontalSolid(
                new netDxf.Vector3f(bottomLeftPoint.Location.X + cover, bottomLeftPoint.Location.Y + contourHeight / 4, 0),
                new netDxf.Vector3f(bottomRightPoint.Location.X - cover, bottomLeftPoint.Location.Y + contourHeight / 4, 0),
                xDiameter, firstText.Color, firstText.Layer));

            // The vertical bar lies a quarter of the width in from the left edge and runs from one
            // cover below the top to one cover above the bottom. Example: top-left (0,600) and
            // cover 50 give x 300 from y 550 to y 50.
            dxf.AddEntity(CreateVerticalSolid(
                new netDxf.Vector3f(startPoint.Location.X + contourWidth / 4, startPoint.Location.Y - cover, 0),
                new netDxf.Vector3f(bottomLeftPoint.Location.X + contourWidth / 4, bottomLeftPoint.Location.Y + cover, 0),
                yDiameter, firstText.Color, firstText.Layer));

            netDxf.Entities.Line leaderLine = new netDxf.Entities.Line();
            leaderLine.Color = firstText.Color;
            leaderLine.Layer = firstText.Layer;
            leaderLine.Thickness = 1;
            leaderLine.StartPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X - maxYTextWidth, startPoint.Location.Y - verticalOffset, 0);
            leaderLine.EndPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover, startPoint.Location.Y - verticalOffset, 0);
            leaderLine.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(leaderLine);

            // This line and the next form an arrowhead at the right cover line, pointing right.
            // Each goes back left by half the text height and up or down by a fifth of it.
            // Example: height 2.5 gives ends 1.25 left and 0.5 up or down.
            netDxf.Entities.Line rightArrowUp = new netDxf.Entities.Line();
            rightArrowUp.Color = firstText.Color;
            rightArrowUp.Layer = firstText.Layer;
            rightArrowUp.Thickness = 1;
            rightArrowUp.StartPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover, startPoint.Location.Y - verticalOffset, 0);
            rightArrowUp.EndPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover - textHeight / 2, startPoint.Location.Y - verticalOffset + textHeight / 5, 0);
            rightArrowUp.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(rightArrowUp);

            netDxf.Entities.Line rightArrowDown = new netDxf.Entities.Line();
            rightArrowDown.Color = firstText.Color;
            rightArrowDown.Layer = firstText.Layer;
            rightArrowDown.Thickness = 1;
            rightArrowDown.StartPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover, startPoint.Location.Y - verticalOffset, 0);
            rightArrowDown.EndPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover - textHeight / 2, startPoint.Location.Y - verticalOffset - textHeight / 5, 0);
            rightArrowDown.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(rightArrowDown);

            // This mirrored pair draws the arrowhead at the left cover line, pointing left.
            netDxf.Entities.Line leftArrowUp = new netDxf.Entities.Line();
            leftArrowUp.Color = firstText.Color;
            leftArrowUp.Layer = firstText.Layer;
            leftArrowUp.Thickness = 1;
            leftArrowUp.StartPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X + cover, startPoint.Location.Y - verticalOffset, 0);
            leftArrowUp.EndPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X + cover + textHeight / 2, startPoint.Location.Y - verticalOffset + textHeight / 5, 0);
            leftArrowUp.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(leftArrowUp);

            netDxf.Entities.Line leftArrowDown = new netDxf.Entities.Line();
            leftArrowDown.Color = firstText.Color;
            leftArrowDown.Layer = firstText.Layer;
            leftArrowDown.Thickness = 1;
            leftArrowDown.StartPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X + cover, startPoint.Location.Y - verticalOffset, 0);
            leftArrowDown.EndPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X + cover + textHeight / 2, startPoint.Location.Y - verticalOffset - textHeight / 5, 0);
            leftArrowDown.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(leftArrowDown);

            // Ticks cross the horizontal marker at both cover lines, reaching one text height
            // above and below it.
            netDxf.Entities.Line leftTick = new netDxf.Entities.Line();
            leftTick.Color = firstText.Color;
            leftTick.Layer = firstText.Layer;
            leftTick.Thickness = 1;
            leftTick.StartPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X + cover, startPoint.Location.Y - verticalOffset + textHeight, 0);
            leftTick.EndPoint = new netDxf.Vector3f(bottomLeftPoint.Location.X + cover, startPoint.Location.Y - verticalOffset - textHeight, 0);
            leftTick.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(leftTick);

            netDxf.Entities.Line rightTick = new netDxf.Entities.Line();
            rightTick.Color = firstText.Color;
            rightTick.Layer = firstText.Layer;
            rightTick.Thickness = 1;
            rightTick.StartPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover, startPoint.Location.Y - verticalOffset + textHeight, 0);
            rightTick.EndPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - cover, startPoint.Location.Y - verticalOffset - textHeight, 0);
            rightTick.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(rightTick);

            // The vertical marker sits horizontalOffset left of the right edge. It runs from one
            // cover below the top down to half the height below the bottom edge, where the text
            // leader starts. Example: top-right (1200,600), offset 300, cover 50 and bottom 0 give
            // x 900 from y 550 to y -300.
            netDxf.Entities.Line verticalLine = new netDxf.Entities.Line();
            verticalLine.Color = firstText.Color;
            verticalLine.Layer = firstText.Layer;
            verticalLine.Thickness = 1;
            verticalLine.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset, endPoint.Location.Y - cover, 0);
            verticalLine.EndPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - horizontalOffset, bottomRightPoint.Location.Y - contourHeight / 2, 0);
            verticalLine.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(verticalLine);

            // This line and the next form the upward arrowhead at the top cover point. Each end is
            // half a text height lower and a fifth of a text height to one side.
            netDxf.Entities.Line topArrowLeft = new netDxf.Entities.Line();
            topArrowLeft.Color = firstText.Color;
            topArrowLeft.Layer = firstText.Layer;
            topArrowLeft.Thickness = 1;
            topArrowLeft.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset, endPoint.Location.Y - cover, 0);
            topArrowLeft.EndPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset - textHeight / 5, endPoint.Location.Y - cover - textHeight / 2, 0);
            topArrowLeft.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(topArrowLeft);

            netDxf.Entities.Line topArrowRight = new netDxf.Entities.Line();
            topArrowRight.Color = firstText.Color;
            topArrowRight.Layer = firstText.Layer;
            topArrowRight.Thickness = 1;
            topArrowRight.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset, endPoint.Location.Y - cover, 0);
            topArrowRight.EndPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset + textHeight / 5, endPoint.Location.Y - cover - textHeight / 2, 0);
            topArrowRight.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(topArrowRight);

            // These arrows point down at one cover above the bottom edge. X is taken from endPoint
            // and Y from bottomRightPoint.
            netDxf.Entities.Line bottomArrowLeft = new netDxf.Entities.Line();
            bottomArrowLeft.Color = firstText.Color;
            bottomArrowLeft.Layer = firstText.Layer;
            bottomArrowLeft.Thickness = 1;
            bottomArrowLeft.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset, bottomRightPoint.Location.Y + cover, 0);
            bottomArrowLeft.EndPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset - textHeight / 5, bottomRightPoint.Location.Y + cover + textHeight / 2, 0);
            bottomArrowLeft.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(bottomArrowLeft);

            netDxf.Entities.Line bottomArrowRight = new netDxf.Entities.Line();
            bottomArrowRight.Color = firstText.Color;
            bottomArrowRight.Layer = firstText.Layer;
            bottomArrowRight.Thickness = 1;
            bottomArrowRight.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset, bottomRightPoint.Location.Y + cover, 0);
            bottomArrowRight.EndPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset + textHeight / 5, bottomRightPoint.Location.Y + cover + textHeight / 2, 0);
            bottomArrowRight.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(bottomArrowRight);

            netDxf.Entities.Line textLeader = new netDxf.Entities.Line();
            textLeader.Color = firstText.Color;
            textLeader.Layer = firstText.Layer;
            textLeader.Thickness = 1;
            textLeader.StartPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - horizontalOffset, bottomRightPoint.Location.Y - contourHeight / 2, 0);
            textLeader.EndPoint = new netDxf.Vector3f(bottomRightPoint.Location.X - horizontalOffset - xTextWidth, bottomRightPoint.Location.Y - contourHeight / 2, 0);
            textLeader.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(textLeader);

            // Ticks cross the vertical marker at both cover points, one text height to each side.
            netDxf.Entities.Line topTick = new netDxf.Entities.Line();
            topTick.Color = firstText.Color;
            topTick.Layer = firstText.Layer;
            topTick.Thickness = 1;
            topTick.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset - textHeight, endPoint.Location.Y - cover, 0);
            topTick.EndPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset + textHeight, endPoint.Location.Y - cover, 0);
            topTick.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(topTick);

            netDxf.Entities.Line bottomTick = new netDxf.Entities.Line();
            bottomTick.Color = firstText.Color;
            bottomTick.Layer = firstText.Layer;
            bottomTick.Thickness = 1;
            bottomTick.StartPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset - textHeight, bottomRightPoint.Location.Y + cover, 0);
            bottomTick.EndPoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset + textHeight, bottomRightPoint.Location.Y + cover, 0);
            bottomTick.Normal = new netDxf.Vector3f(0, 0, -1);
            dxf.AddEntity(bottomTick);

            netDxf.DxfDocument netDxfDocument = dxf;
            // The style is copied from firstText, but the alignment is then fixed to
            // BaselineRight. The text's right end therefore sits on a base point 20 units left of
            // the outline and 20 units above the horizontal marker.
            netDxf.Entities.Text textEntity = new netDxf.Entities.Text();
            textEntity.Color = firstText.Color;
            textEntity.Layer = firstText.Layer;
            textEntity.Alignment = firstText.Alignment;
            textEntity.Alignment = TextAlignment.BaselineRight;
            textEntity.Rotation = firstText.Rotation;
            textEntity.Style = firstText.Style;
            textEntity.WidthFactor = firstText.WidthFactor;
            textEntity.Height = firstText.Height;
            textEntity.Value = bottomBarsText;
            textEntity.BasePoint = new netDxf.Vector3f(startPoint.Location.X - textOffset, startPoint.Location.Y - verticalOffset + textOffset, 0);
            netDxfDocument.AddEntity(textEntity);

            netDxf.DxfDocument netDxfDocument1 = dxf;
            // TopRight alignment hangs this label below a point 20 units under the marker. Bottom
            // bars therefore read above the line and top bars below it.
            netDxf.Entities.Text textEntity1 = new netDxf.Entities.Text();
            textEntity1.Color = firstText.Color;
            textEntity1.Layer = firstText.Layer;
            textEntity1.Alignment = firstText.Alignment;
            textEntity1.Alignment = TextAlignment.TopRight;
            textEntity1.Rotation = firstText.Rotation;
            textEntity1.Style = firstText.Style;
            textEntity1.WidthFactor = firstText.WidthFactor;
            textEntity1.Height = firstText.Height;
            textEntity1.Value = topBarsText;
            textEntity1.BasePoint = new netDxf.Vector3f(startPoint.Location.X - textOffset, startPoint.Location.Y - verticalOffset - textOffset, 0);
            netDxfDocument1.AddEntity(textEntity1);

            netDxf.DxfDocument netDxfDocument2 = dxf;
            netDxf.Entities.Text textEntity2 = new netDxf.Entities.Text();
            textEntity2.Color = firstText.Color;
            textEntity2.Layer = firstText.Layer;
            textEntity2.Alignment = firstText.Alignment;
            textEntity2.Alignment = TextAlignment.BaselineRight;
            textEntity2.Rotation = firstText.Rotation;
            textEntity2.Style = firstText.Style;
            textEntity2.WidthFactor = firstText.WidthFactor;
            textEntity2.Height = firstText.Height;
            textEntity2.Value = xBarsText;
            textEntity2.BasePoint = new netDxf.Vector3f(endPoint.Location.X - horizontalOffset - textOffset, bottomRightPoint.Location.Y - contourHeight / 2 + textOffset, 0);
            netDxfDocument2.AddEntity(textEntity2);
        }
    }
}
