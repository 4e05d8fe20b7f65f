using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        private void AddChart()
        {
            int lineIndex = 0;
            // Visits odd indices only and stops before the last element, which gets its own marker
            // below. With Count 6 this runs for i = 1 and 3; with Count of 2 or less it draws no
            // leader lines.
            for (int i = 1; i < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count - 1; i += 2)
            {
                Line line = new Line();
                // Y1 and Y2 are equal so the line is horizontal, through the point's vertical
                // centre.
                line.Y1 = Canvas.GetTop(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + 0.05;
                line.Y2 = Canvas.GetTop(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + 0.05;
                line.X1 = Canvas.GetLeft(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width;
                // The leader starts at the point's right edge and runs 51 units to the right.
                line.X2 = Canvas.GetLeft(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width + 51;
                line.Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
                line.StrokeThickness = 1;
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Add(line);
                // lineIndex matches the list position only if this collection is empty on entry;
                // otherwise the ZIndex goes on an earlier shape.
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN[lineIndex].SetValue(Panel.ZIndexProperty, 100);
                lineIndex++;
            }

            Polygon polygon = new Polygon();
            polygon.Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
            polygon.Stroke = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Stroke;
            polygon.StrokeThickness = 0;
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(polygon);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Panel.ZIndexProperty, 100);
            // Last() throws on an empty sequence, so at least one sample point must exist before
            // this runs.
            Canvas.SetTop(GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last(), Canvas.GetTop(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last()) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Height / 2 + 0.5);
            Canvas.SetLeft(GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last(), Canvas.GetLeft(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last()) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Width);

            Polyline polyline = new Polyline();
            polyline.Points = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points;
            polyline.Stroke = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke;
            polyline.StrokeThickness = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness;
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(polyline);
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Panel.ZIndexProperty, 100);
            Canvas.SetTop(FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last(), Canvas.GetTop(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last()) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Height / 2 + 0.5);
            // The guide sits 1 unit right of the end marker so they do not overlap exactly.
            Canvas.SetLeft(FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last(), Canvas.GetLeft(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last()) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Width + 1);
        }

        private void AddChartLabel()
        {
            // A single transform is shared by every rotated shape, so changing its angle turns
            // them all together.
            RotateTransform rotateTransform = new RotateTransform(90);
            int labelIndex = 0;
            // Unlike the leader loop this bound includes the last element, so a last point at an
            // odd index also gets a marker.
            for (int i = 1; i < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count; i += 2)
            {
                Polygon polygon = new Polygon();
                polygon.Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
                polygon.Stroke = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Stroke;
                polygon.StrokeThickness = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.StrokeThickness;
                polygon.RenderTransform = rotateTransform;
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Add(polygon);
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[labelIndex].SetValue(Panel.ZIndexProperty, 100);
                // labelIndex assumes this collection starts empty, as with lineIndex above.
                Canvas.SetTop(BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[labelIndex], Canvas.GetTop(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + 0.5);
                Canvas.SetLeft(BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[labelIndex], Canvas.GetLeft(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width - 10);

                Polyline polyline = new Polyline();
                polyline.Points = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points;
                polyline.Stroke = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Stroke;
                polyline.StrokeThickness = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.StrokeThickness;
                polyline.RenderTransform = rotateTransform;
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Add(polyline);
                // ZIndex 200 keeps the guide line above the marker at 100.
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[labelIndex].SetValue(Panel.ZIndexProperty, 200);
                Canvas.SetTop(AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[labelIndex], Canvas.GetTop(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + 0.5);
                Canvas.SetLeft(AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[labelIndex], Canvas.GetLeft(AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width - 10);

                labelIndex++;
            }
        }
    }
}
