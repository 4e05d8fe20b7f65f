/*
 * Draws the reinforcement of a section view into a DXF document: bar circles, a solid band for the
 * crossing bars, and leader lines with labels. SetBotXSymbols reads four corner vertices from the
 * section outline and places the bottom layer with its labels and leaders. It draws the top layer
 * too, but only when IsVisibillity is Visible. Every new entity takes its colour and layer from
 * the first Text already in the document, so that text must exist before the call. Diameters,
 * spacings and cover come from the work model's reinforcement parameters and are multiplied by
 * scale to reach drawing units.
 */
using static EC7.Calculation.Calc;
using EC7.Models;
using EC7.Properties;
using netDxf;
using netDxf.Entities;
using System;
using System.Linq;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class ReinforcmentViewModel : BaseViewModel
    {
        /// <summary>
        /// The lx output is the X midpoint of the bottom edge, pt4.X + botLength / 2, and it is
        /// assigned before any drawing happens.
        /// </summary>
        void SetBotXSymbols(DxfDocument dxf, Polyline p, double scale, out double lx)
        {
            PolylineVertex pt1, pt2, pt3, pt4;
            double text_offset, topLength, botLength, cover, barDiam, crossDiam, spacing, count, yBar;
            double markerCount, xMarker, yMarker, markerSpacing;

            // These defaults assume a four-vertex outline: vertices 0 and 1 form the top edge, and
            // vertices 2 and 3 form the bottom edge.
            pt1 = p.Vertexes[0];
            pt2 = p.Vertexes[1];
            pt3 = p.Vertexes[2];
            pt4 = p.Vertexes[3];
            text_offset = 20;

            // In 9- and 7-vertex outlines the bottom corners sit further along the vertex list, so
            // other indices are picked; any other count keeps the defaults.
            if (p.Vertexes.Count() == 9)
            {
                pt1 = p.Vertexes[0];
                pt2 = p.Vertexes[1];
                pt3 = p.Vertexes[4];
                pt4 = p.Vertexes[5];
            }
            else if (p.Vertexes.Count() == 7)
            {
                pt1 = p.Vertexes[0];
                pt2 = p.Vertexes[1];
                pt3 = p.Vertexes[3];
                pt4 = p.Vertexes[4];
            }

            // Math.Abs makes the lengths independent of vertex direction; the lengths size the
            // leaders below.
            topLength = Math.Abs(pt2.Location.X - pt1.Location.X);
            botLength = Math.Abs(pt3.Location.X - pt4.Location.X);
            lx = pt4.Location.X + botLength / 2;

            // First throws if the document holds no Text; this template's colour, layer, height
            // and style are copied to every entity added below.
            netDxf.Entities.Text bartxt1 = dxf.Texts.First();

            DesignReinforcementParameters topParams = ReinforcementWorkModel.ReinforcementParamModel.ReinforcementParameters;

            // Cover is rounded to a whole drawing unit after scaling, e.g. Cnom 0.035 at scale
            // 1000 gives 35.
            cover = topParams.Cnom * scale;
            cover = Math.Round(cover);

            // нижняя арматура
            barDiam = topParams.BotXDiam * scale;
            crossDiam = topParams.BotYDiam * scale;
            // The crossing Y bars appear as one horizontal band crossDiam thick, centred
            // crossDiam/2 above the cover line and inset by cover from each bottom corner; pt3 is
            // treated as the right corner and pt4 as the left.
            dxf.AddEntity(CreateHorizontalSolid(new Vector3f(pt3.Location.X - cover, pt3.Location.Y + cover + crossDiam / 2, 0),
                new Vector3f(pt4.Location.X + cover, pt4.Location.Y + cover + crossDiam / 2, 0), crossDiam, bartxt1.Color, bartxt1.Layer));

            spacing = topParams.BotXSpacing * scale;
            // The bar count from the model is reduced by one before drawing and labelling, and
            // every other count below gets the same reduction.
            count = CalcReinforcementModel.bottomBarsX.Invoke(ReinforcementWorkModel) - 1;
            // X bar centres sit crossDiam + barDiam/2 above the cover line, which puts them on top
            // of the band.
            yBar = pt4.Location.Y + cover + crossDiam + barDiam / 2;
            // The row is centred on the midpoint of the bottom edge.
            DrawBarRow(dxf, bartxt1, pt4.Location.X + (pt3.Location.X - pt4.Location.X) / 2, yBar, count, spacing, barDiam);

            // подписи
            string diamSign = Resources.dxf_diameter;
            string unitText = Resources.dxf_mm;
            string barsText = Resources.dxf_bars;
            // Label fragments come from ProtectedStrings by key and are joined with the localized
            // resource strings.
            string diamText = string.Concat(ProtectedStrings.Get(59626), diamSign, ProtectedStrings.Get(59632));
            string spacingText = string.Concat(new string[] { ProtectedStrings.Get(59638), unitText, ProtectedStrings.Get(59644), barsText, ProtectedStrings.Get(59650) });

            string botXLabel = "";
            string botYLabel = "";
            string topXLabel = "";
            string topYLabel = "";

            // Circular connections get a label without a bar-count prefix; other types prefix the
            // reduced count.
            if (ReinforcementWorkModel.GeometryModel.ConnectionType == EConnectionType.Circular)
            {
                // Diameters and spacings are multiplied by 1000 and rounded for display, so 0.012
                // prints as 12.
                botXLabel = string.Concat(Math.Round(topParams.BotXDiam * 1000).ToString(), spacingText,
                    Math.Round(topParams.BotXSpacing * 1000).ToString(), ProtectedStrings.Get(59656));
            }
            else
            {
                botXLabel = string.Concat(new object[] { CalcReinforcementModel.bottomBarsX.Invoke(ReinforcementWorkModel) - 1, ProtectedStrings.Get(59664), diamText,
                    Math.Round(topParams.BotXDiam * 1000).ToString(), spacingText, Math.Round(topParams.BotXSpacing * 1000).ToString(), ProtectedStrings.Get(59670) });
            }

            // Top labels are built only when the top layer is shown; otherwise they stay empty.
            if (IsVisibillity == System.Windows.Visibility.Visible)
            {
                topXLabel = string.Concat(new object[] { CalcReinforcementModel.topBarsX.Invoke(ReinforcementWorkModel) - 1, diamText,
                    Math.Round(topParams.TopXDiam * 1000).ToString(), spacingText, Math.Round(topParams.TopXSpacing * 1000).ToString(), ProtectedStrings.Get(59678) });
            }

            // Strip and circular connections each use their own trailing fragment, and only the
            // remaining types show a count.
            if (ReinforcementWorkModel.GeometryModel.ConnectionType == EConnectionType.Circular)
            {
                botYLabel = string.Concat(Math.Round(topParams.BotYDiam * 1000).ToString(), spacingText,
                    Math.Round(topParams.BotYSpacing * 1000).ToString(), ProtectedStrings.Get(59686));
            }
            else if (ReinforcementWorkModel.GeometryModel.ConnectionType == EConnectionType.Strip)
            {
                botYLabel = string.Concat(Math.Round(topParams.BotYDiam * 1000).ToString(), spacingText,
                    Math.Round(topParams.BotYSpacing * 1000).ToString(), ProtectedStrings.Get(59694));
            }
            else
            {
                botYLabel = string.Concat(new object[] { CalcReinforcementModel.bottomBarsY.Invoke(ReinforcementWorkModel) - 1, diamText,
                    Math.Round(topParams.BotYDiam * 1000).ToString(), spacingText, Math.Round(topParams.BotYSpacing * 1000).ToString(), ProtectedStrings.Get(59702) });
            }

            if (IsVisibillity == System.Windows.Visibility.Visible)
            {
                topYLabel = string.Concat(new object[] { CalcReinforcementModel.topBarsY.Invoke(ReinforcementWorkModel) - 1, diamText,
                    Math.Round(topParams.TopYDiam * 1000).ToString(), spacingText, Math.Round(topParams.TopYSpacing * 1000).ToString(), ProtectedStrings.Get(59710) });
            }

            // выноска нижней арматуры по Y
            DrawMarkerLine(dxf, bartxt1,
                new Vector3f(pt4.Location.X + botLength / 3, pt3.Location.Y + cover, 0),
                new Vector3f(pt4.Location.X + botLength / 3, pt3.Location.Y + cover - botLength / 2, 0));
            // The shelf length estimates the label width as characters × text height × 0.9; a
            // 10-character label with height 25 gives 225.
            DrawMarkerLine(dxf, bartxt1,
                new Vector3f(pt4.Location.X + botLength / 3 + botYLabel.Length * bartxt1.Height * 0.9, pt3.Location.Y + cover - botLength / 2, 0),
                new Vector3f(pt4.Location.X + botLength / 3, pt3.Location.Y + cover - botLength / 2, 0));
            // The label sits text_offset (20) right of and above the shelf start, so it rests
            // above the line.
            DrawMarkerText(dxf, bartxt1, botYLabel, TextAlignment.BaselineLeft,
                new Vector3f(pt4.Location.X + botLength / 3 + text_offset, pt3.Location.Y + cover - botLength / 2 + text_offset, 0));

            // выноска нижней арматуры по X
            markerCount = CalcReinforcementModel.bottomBarsX.Invoke(ReinforcementWorkModel);
            markerCount--;
            // This leader start is crossDiam/2 lower than the bar centres computed for DrawBarRow.
            yMarker = pt4.Location.Y + cover + crossDiam / 2 + barDiam / 2;
            xMarker = pt4.Location.X + (pt3.Location.X - pt4.Location.X) / 2;
            markerSpacing = topParams.BotXSpacing;
            markerSpacing *= scale;
            // Picks the bar just left of centre as DrawBarRow places them. With an even count,
            // bars lie at ±spacing/2 and ±3·spacing/2, so count 4 with spacing 200 gives center −
            // 100. With an odd count, one bar is on the centre and the next is at center −
            // spacing.
            if (markerCount % 2 == 0)
                xMarker -= markerSpacing / 2;
            else
                xMarker -= markerSpacing;

            // The X leader rises botLength/20 and turns left, and the right-aligned text ends at
            // xMarker.
            DrawMarkerLine(dxf, bartxt1, new Vector3f(xMarker, yMarker, 0), new Vector3f(xMarker, yMarker + botLength / 20, 0));
            DrawMarkerLine(dxf, bartxt1, new Vector3f(xMarker, yMarker + botLength / 20, 0),
                new Vector3f(xMarker - botXLabel.Length * bartxt1.Height * 0.9, yMarker + botLength / 20, 0));
            DrawMarkerText(dxf, bartxt1, botXLabel, TextAlignment.BaselineRight, new Vector3f(xMarker, yMarker + botLength / 20 + text_offset, 0));

            // Without a visible top layer the method stops after the bottom layer; lx is already
            // set.
            if (IsVisibillity != System.Windows.Visibility.Visible)
                return;

            // верхняя арматура
            barDiam = topParams.TopXDiam;
            crossDiam = topParams.TopYDiam;
            barDiam *= scale;
            crossDiam *= scale;
            spacing = topParams.TopXSpacing;
            spacing *= scale;
            count = CalcReinforcementModel.topBarsX.Invoke(ReinforcementWorkModel);
            count--;

            // The top layer mirrors the bottom: the band is centred crossDiam + barDiam/2 below
            // the cover line, measured down from pt1.
            yBar = pt1.Location.Y - cover - crossDiam - barDiam / 2;
            dxf.AddEntity(CreateHorizontalSolid(new Vector3f(pt2.Location.X - cover, yBar, 0), new Vector3f(pt1.Location.X + cover, yBar, 0), crossDiam, bartxt1.Color, bartxt1.Layer));
            // Moves up by half of each thickness, the same band-to-bar offset the bottom layer
            // uses.
            yBar = yBar + crossDiam / 2 + barDiam / 2;
            DrawBarRow(dxf, bartxt1, pt1.Location.X + (pt2.Location.X - pt1.Location.X) / 2, yBar, count, spacing, barDiam);

            markerCount = CalcReinforcementModel.topBarsX.Invoke(ReinforcementWorkModel);
            markerCount--;
            yMarker = pt1.Location.Y - cover - barDiam / 2 - crossDiam / 2;
            xMarker = pt1.Location.X + (pt2.Location.X - pt1.Location.X) / 2;
            markerSpacing = topParams.TopXSpacing;
            markerSpacing *= scale;
            // This is the same parity rule as the bottom row, with the test written the other way
            // round.
            if (markerCount % 2 != 0)
                xMarker -= markerSpacing;
            else
                xMarker -= markerSpacing / 2;

            // выноска верхней арматуры по Y
            DrawMarkerLine(dxf, bartxt1,
                new Vector3f(pt1.Location.X + topLength / 2 - topLength / 20, yMarker, 0),
                new Vector3f(pt1.Location.X + topLength / 2 - topLength / 20, yMarker - topLength / 10, 0));
            // The top Y leader sits topLength/20 left of the top-edge midpoint and drops
            // topLength/10. Its shelf then runs left by the estimated label width.
            DrawMarkerLine(dxf, bartxt1,
                new Vector3f(pt1.Location.X + topLength / 2 - topLength / 20, yMarker - topLength / 10, 0),
                new Vector3f(pt1.Location.X + topLength / 2 - topLength / 20 - topYLabel.Length * bartxt1.Height * 0.9, yMarker - topLength / 10, 0));
            DrawMarkerText(dxf, bartxt1, topYLabel, TextAlignment.BaselineRight,
                new Vector3f(pt1.Location.X + topLength / 2 - topLength / 20, yMarker - topLength / 10 + text_offset, 0));

            // выноска верхней арматуры по X
            yMarker = pt1.Location.Y - cover - barDiam / 2;
            // yMarker was reset just above to pt1.Y − cover − barDiam/2, without the band offset,
            // and from there the X leader rises topLength/10.
            DrawMarkerLine(dxf, bartxt1, new Vector3f(xMarker, yMarker, 0), new Vector3f(xMarker, yMarker + topLength / 10, 0));
            DrawMarkerLine(dxf, bartxt1, new Vector3f(xMarker, yMarker + topLength / 10, 0),
                new Vector3f(xMarker - topXLabel.Length * bartxt1.Height * 0.9, yMarker + topLength / 10, 0));
            DrawMarkerText(dxf, bartxt1, topXLabel, TextAlignment.BaselineRight, new Vector3f(xMarker, yMarker + topLength / 10 + text_offset, 0));
        }

        // ряд стержней симметрично относительно середины плиты
        void DrawBarRow(DxfDocument dxf, Text template, double center, double y, double count, double spacing, double diameter)
        {
            double X;
            // The odd branch draws one bar on the centre, then reduces count to even and places
            // count/2 bars on each side, stepping by spacing; so 5 gives center, ±spacing and
            // ±2·spacing. The even branch starts at ±spacing/2, and a count of 0 draws nothing.
            if (count % 2 != 0)
            {
                count--;
                X = center;
                DrawBar(dxf, template, X, y, diameter);
                X += spacing;
                for (int i = 0; i < count / 2; ++i)
                {
                    DrawBar(dxf, template, X, y, diameter);
                    X += spacing;
                }
                X = center - spacing;
                for (int i = 0; i < count / 2; ++i)
                {
                    DrawBar(dxf, template, X, y, diameter);
                    X -= spacing;
                }
            }
            else
            {
                X = center + spacing / 2;
                for (int i = 0; i < count / 2; ++i)
                {
                    DrawBar(dxf, template, X, y, diameter);
                    X += spacing;
                }
                X = center - spacing / 2;
                for (int i = 0; i < count / 2; ++i)
                {
                    DrawBar(dxf, template, X, y, diameter);
                    X -= spacing;
                }
            }
        }

        /// <summary>
        /// Each bar is a circle of radius diameter/2 in the XY plane, styled from the template.
        /// </summary>
        void DrawBar(DxfDocument dxf, Text template, double x, double y, double diameter)
        {
            Circle circle = new Circle();
            circle.Color = template.Color;
            circle.Layer = template.Layer;
            circle.Thickness = 1;
            circle.Radius = diameter / 2;
            circle.Center = new Vector3f(x, y, 0);
            circle.Normal = new Vector3f(0, 0, 1);
            dxf.AddEntity(circle);
        }

        void DrawMarkerLine(DxfDocument dxf, Text template, Vector3f start, Vector3f end)
        {
            Line line = new Line();
            line.Color = template.Color;
            line.Layer = template.Layer;
            line.Thickness = 1;
            line.StartPoint = start;
            line.EndPoint = end;
            // Leader lines get a −Z normal, while bar circles use +Z.
            line.Normal = new Vector3f(0, 0, -1);
            dxf.AddEntity(line);
        }

        /// <summary>
        /// Copies the template text's style, height, rotation and normal so the labels match the
        /// existing text; only the value, alignment and base point differ.
        /// </summary>
        void DrawMarkerText(DxfDocument dxf, Text template, string value, TextAlignment alignment, Vector3f position)
        {
            Text text = new Text();
            text.Color = template.Color;
            text.Layer = template.Layer;
            text.LineType = template.LineType;
            text.Alignment = alignment;
            text.Normal = template.Normal;
            text.Style = template.Style;
            text.Rotation = template.Rotation;
            text.Height = template.Height;
            text.Value = value;
            text.BasePoint = position;
            dxf.AddEntity(text);
        }
    }
}
