using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        private void PlaceSegmentMarkers()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(108))
            {
                return;
            }

            // index counts the pairs added in this call and addresses both lists by position, so
            // both lists must be empty on entry. Otherwise the positions set below land on older
            // items.
            int index = 0;
            // Only odd positions get markers. With 5 points, j is 1 and 3, and two pairs are
            // added. With fewer than two points nothing is added.
            for (int j = 1; j < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count; j += 2)
            {
                GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon
                {
                    Points = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points,
                    Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill,
                    StrokeThickness = 0d
                });
                GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[index].SetValue(Panel.ZIndexProperty, 100);
                // The arrow top sits half a pixel below the point's vertical centre. Top 40 and
                // height 8 give 44.5.
                GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[index].SetValue(Canvas.TopProperty,
                    (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].GetValue(Canvas.TopProperty) +
                    AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].Height / 2d + 0.5d);
                GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[index].SetValue(Canvas.LeftProperty,
                    (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].GetValue(Canvas.LeftProperty) +
                    AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].Width);

                FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(new Polyline
                {
                    Points = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points,
                    Stroke = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke,
                    StrokeThickness = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness
                });
                FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[index].SetValue(Panel.ZIndexProperty, 100);
                FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[index].SetValue(Canvas.TopProperty,
                    (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].GetValue(Canvas.TopProperty) +
                    AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].Height / 2d + 0.5d);
                // The line starts one pixel to the right of the arrow, which sits on the point's
                // right edge.
                FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[index].SetValue(Canvas.LeftProperty,
                    (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].GetValue(Canvas.LeftProperty) +
                    AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].Width + 1d);
                index++;
            }
        }

        private void PlaceEndMarkers()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(112))
            {
                return;
            }

            // Last throws InvalidOperationException when there are no points.
            Ellipse last = AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last();

            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon
            {
                Points = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points,
                Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill,
                StrokeThickness = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.StrokeThickness
            });
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(new Polyline
            {
                Points = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points,
                Stroke = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke,
                StrokeThickness = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness
            });

            // Last refers to the item just added, so each placement must follow its Add.
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Panel.ZIndexProperty, 100);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d);

            // Here the line is drawn above the arrow, 200 over 100.
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Panel.ZIndexProperty, 200);
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height);
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d);

            // One transform instance serves both elements, so changing its angle turns both. Each
            // rotates about its own top-left, which sits at the point's bottom centre.
            RotateTransform rotateTransform = new RotateTransform(90d);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().RenderTransform = rotateTransform;
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().RenderTransform = rotateTransform;

            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon
            {
                Points = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points,
                Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill,
                StrokeThickness = 0d
            });

            // The outline takes the arrow fill as its stroke, so their colours match.
            // Geometry.Parse throws FormatException on invalid path text.
            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.StrokeThickness = 1;
            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.Stroke = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.Data = Geometry.Parse(
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(972));

            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Panel.ZIndexProperty, 100);
            // The tilted arrow and the shape share one anchor, 15 below the point's bottom and 14
            // left of its centre.
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height + 15d);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d - 14d);

            RotateTransform tiltTransform = new RotateTransform(66.5);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().RenderTransform = tiltTransform;

            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.SetValue(Panel.ZIndexProperty, 100);
            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height + 15d);
            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d - 14d);
        }
    }
}
