using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        void DrawValues()
        {
            int c = 0;
            // Only odd indices are used, and the loop stops before the final marker. With 4
            // markers only index 1 gets a line; with 5, indices 1 and 3. Fewer than 3 markers
            // draws no lines.
            for (var e = 1; e < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count - 1; e += 2)
            {
                Line line = new Line();
                line.Y1 = (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].Height / 2 + 0.05;
                line.Y2 = (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].Height / 2 + 0.05;
                line.X1 = (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].Width;
                line.X2 = (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[e].Width + 51;
                line.SetValue(Shape.StrokeProperty, HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush);
                line.StrokeThickness = 1;
                // c is taken as the index of the line just added, so this list must be empty on
                // entry or the z-index goes to an earlier line.
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Add(line);
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN[c].SetValue(Panel.ZIndexProperty, 100);
                c++;
            }

            // Last throws on an empty sequence, so at least one marker is required here.
            var lastEllipse = AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last();

            var polygon = new Polygon();
            polygon.Points = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points;
            polygon.Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
            polygon.StrokeThickness = 0;
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(polygon);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Panel.ZIndexProperty, 100);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.TopProperty, (double)lastEllipse.GetValue(Canvas.TopProperty) + lastEllipse.Height / 2 + 0.5);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.LeftProperty, (double)lastEllipse.GetValue(Canvas.LeftProperty) + lastEllipse.Width);

            Polyline polyLine = new Polyline();
            polyLine.Points = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points;
            polyLine.Stroke = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke;
            polyLine.StrokeThickness = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness;
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(polyLine);
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Panel.ZIndexProperty, 100);
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.TopProperty, (double)lastEllipse.GetValue(Canvas.TopProperty) + lastEllipse.Height / 2 + 0.5);
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.LeftProperty, (double)lastEllipse.GetValue(Canvas.LeftProperty) + lastEllipse.Width + 1);
        }

        void DrawMaskLine()
        {
            // One transform instance is shared by every shape in the loop. It turns each shape 90
            // degrees clockwise about its top-left corner, so the shape extends leftwards from its
            // Canvas position.
            var rt = new RotateTransform(90);

            // Unlike DrawValues, the last index is included when odd, so a final odd marker gets a
            // mask but no leader line. z must equal the new item's index, so both target lists
            // must start empty.
            for (int z = 0, i = 1; i < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count; z++, i += 2)
            {
                Polygon polygon = new Polygon();
                polygon.Points = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points;
                polygon.Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
                polygon.StrokeThickness = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.StrokeThickness;
                polygon.RenderTransform = rt;
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Add(polygon);
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[z].SetValue(Panel.ZIndexProperty, 100);
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[z].SetValue(Canvas.TopProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].GetValue(Canvas.TopProperty) +
                                      AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + 0.5);
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[z].SetValue(Canvas.LeftProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].GetValue(Canvas.LeftProperty) +
                                      AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width - 10);

                var polyLine = new Polyline();
                polyLine.Points = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points;
                polyLine.Stroke = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Stroke;
                polyLine.StrokeThickness = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.StrokeThickness;
                polyLine.RenderTransform = rt;
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Add(polyLine);
                // At z-index 200 the mask line draws above the polygons at 100.
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[z].SetValue(Panel.ZIndexProperty, 200);
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[z].SetValue(Canvas.TopProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].GetValue(Canvas.TopProperty) +
                                      AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + 0.5);
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[z].SetValue(Canvas.LeftProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].GetValue(Canvas.LeftProperty) +
                                      AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width - 10);
            }
        }

    }
}
