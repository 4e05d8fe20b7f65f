/*
 * Draws steel-wall reinforcement onto a DXF drawing that already holds the wall outline.
 * AddSteelWallReinforcment drives the sequence: it places distribution reinforcement, then main
 * reinforcement on the rightmost polyline, then finds the vertical extent of the existing lines to
 * place transverse-rebar markers and labels above and below. Each helper copies layer, style,
 * height, rotation and slant from the document's first text, so new labels match the existing
 * ones. The drawing must already contain at least one polyline, one text and one line, because
 * index 0 and First are used without checks.
 */
using System.Collections.Generic;
using System.Linq;
using EC7.Common;
using EC7.Models;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;

namespace EC7.ViewModels
{
    /// <summary>
    /// ViewModel for displaying reinforcement in document.
    /// </summary>
    public partial class ReinforcmentViewModel : BaseViewModel
    {
        /// <summary>
        /// Add steel wall reinforcement.
        /// </summary>
        /// <param name="document"></param>
        private void AddSteelWallReinforcment(DxfDocument document)
        {
            var polyLine = (Polyline)document.Polylines[0];
            double depth = 1000;
            Circle circle = null;
            var text = document.Texts.First();

            // First throws on an empty sequence; the empty catch leaves circle null, so a drawing
            // without circles keeps depth at 1000 and rebarX at 0.
            try
            {
                circle = document.Circles.First();
            }
            catch
            {
            }

            double rebarX = 0;
            if (circle != null)
            {
                // Depth is the circle radius divided by the wall height, e.g. radius 50 and height
                // 2.5 give 20.
                depth = circle.Radius / Model.Wall.Height;
                rebarX = circle.Center.X;
            }

            // rebarX is passed as out, so after this call it holds the value
            // AddDistributionReinforcment assigns.
            AddDistributionReinforcment(document, polyLine, depth, out rebarX);

            var lastPolyLine = (Polyline)document.Polylines[0];

            // Keeps the polyline whose rightmost vertex has the largest X; the strict comparison
            // means on a tie the earlier polyline stays chosen.
            foreach (Polyline currentPolyLine in document.Polylines)
            {
                var lastVertexes = lastPolyLine.Vertexes.OrderBy(v => v.Location.X);
                var currentVertexes = currentPolyLine.Vertexes.OrderBy(v => v.Location.X);

                if (currentVertexes.Last().Location.X > lastVertexes.Last().Location.X)
                    lastPolyLine = currentPolyLine;
            }

            double textX;
            AddMainReinforcment(document, lastPolyLine, depth, out textX);

            // minY is the smaller of the lowest start Y and the lowest end Y, so lines drawn in
            // either direction count; lines (0→300) and (500→100) give minY 0 and maxY 500.
            var linesByEnd = document.Lines.OrderBy(l => l.EndPoint.Y);
            var linesByStart = document.Lines.OrderBy(l => l.StartPoint.Y);

            Vector3f startPoint = linesByStart.First().StartPoint;
            Vector3f endPoint = linesByEnd.First().EndPoint;
            double minY = startPoint.Y < endPoint.Y ? startPoint.Y : endPoint.Y;

            startPoint = linesByStart.Last().StartPoint;
            endPoint = linesByEnd.Last().EndPoint;
            double maxY = startPoint.Y > endPoint.Y ? startPoint.Y : endPoint.Y;

            AddTranverseRebars(document, minY, maxY, rebarX);

            // Both labels share one row four text heights below the lowest line; this one is empty
            // and centred at rebarX.
            AddSTextBelove(document, minY - 4 * text.Height, rebarX, string.Empty);

            // Centred at textX, the position AddMainReinforcment returned.
            AddSTextBelove(document, minY - 4 * text.Height, textX, LangUtils.Get(59602));
        }

        /// <summary>
        /// Add s text below.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="y"></param>
        /// <param name="offset"></param>
        /// <param name="text">Text to add to png.</param>
        private void AddSTextBelove(DxfDocument document, double y, double offset, string text)
        {
            var firstText = document.Texts.First();

            // TopCenter alignment makes the text hang down from y and centre on offset.
            var t = new Text()
            {
                Layer = firstText.Layer,
                WidthFactor = firstText.WidthFactor,
                Alignment = TextAlignment.TopCenter,
                Rotation = firstText.Rotation,
                Style = firstText.Style,
                ObliqueAngle = firstText.ObliqueAngle,
                Height = firstText.Height,
                Value = text,
                BasePoint = new Vector3f(offset, y, 0)
            };

            document.AddEntity(t);
        }

        /// <summary>
        /// Add transverse rebar markers above and below the wall.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="bottomY"></param>
        /// <param name="topY"></param>
        /// <param name="rebarX"></param>
        private void AddTranverseRebars(DxfDocument document, double bottomY, double topY, double rebarX)
        {
            var firstText = document.Texts.First();
            float height = (float)firstText.Height;

            // The marker starts one text height above topY, leaving a gap between the wall and the
            // marker.
            float y1 = (float)topY + height;
            float x1 = (float)rebarX;

            document.AddEntity(new Text()
            {
                Layer = firstText.Layer,
                WidthFactor = firstText.WidthFactor,
                Alignment = TextAlignment.BottomLeft,
                Rotation = firstText.Rotation,
                Style = firstText.Style,
                ObliqueAngle = firstText.ObliqueAngle,
                Height = firstText.Height,
                Value = LangUtils.Get(59614),
                BasePoint = new Vector3f(x1 + height / 4, y1 + height / 4, 0)
            });

            // Marker shape: a vertical stem 2h tall, then a horizontal bar 2h long set h/4 below
            // the stem tip and starting h/3 left of it; with h = 10 the points are (x, top+10),
            // (x, top+30), (x−3.33, top+27.5), (x+16.67, top+27.5).
            var pointsForPolyline = new List<Polyline3dVertex>();
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            y1 += height * 2;
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            y1 -= height / 4;
            x1 -= height / 3;
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            x1 += height * 2;
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            document.AddEntity(new Polyline3d(pointsForPolyline));

            // The bottom marker mirrors the top one: it starts one text height below bottomY and
            // its stem runs downward.
            y1 = (float)bottomY - height;
            x1 = (float)rebarX;

            // TopLeft alignment makes this label hang below its base point, just right of the
            // stem.
            document.AddEntity(new Text()
            {
                Layer = firstText.Layer,
                WidthFactor = firstText.WidthFactor,
                Alignment = TextAlignment.TopLeft,
                Rotation = firstText.Rotation,
                Style = firstText.Style,
                ObliqueAngle = firstText.ObliqueAngle,
                Height = firstText.Height,
                Value = LangUtils.Get(59620),
                BasePoint = new Vector3f(x1 + height / 4, y1 - height / 4, 0)
            });

            pointsForPolyline = new List<Polyline3dVertex>();
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            y1 -= height * 2;
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            y1 += height / 4;
            x1 -= height / 3;
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            x1 += height * 2;
            pointsForPolyline.Add(new Polyline3dVertex(x1, y1, 0));
            document.AddEntity(new Polyline3d(pointsForPolyline));
        }
    }
}
