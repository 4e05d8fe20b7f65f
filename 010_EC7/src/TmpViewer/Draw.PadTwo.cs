/*
 * Builds a dimensioned drawing on a WPF Canvas from a PadTwoModel. The drawing has a central
 * rectangle (cornice) holding two smaller boxes, with a pad rectangle on each side, each pad
 * topped by an open column outline, and then a set of Dimension annotations. The method reads the
 * model sizes, lays the shapes out from the canvas centre and one baseline Y, adds them to
 * canvas.Children, and then has each Dimension draw itself onto the same canvas. Positions are
 * chained: the boxes come from the cornice, the columns from their pads, and the dimensions from
 * shapes already placed, so a shape must be positioned before any dimension that reads its Point,
 * W or H. Every dimension label comes from a runtime string lookup, and every dimension gets the
 * caller's act delegate as its DimAction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void DrawPadTwo(ViewerModels.PadTwoModel model, Canvas canvas, Func<string, string> act)
        {
            // When this runtime check returns true, the empty branch runs and the canvas is left
            // untouched, not even cleared.
            if (Obfuscation.Runtime.IsBlocked(884))
            {
            }
            else
            {
                // A null model or canvas also returns before Clear, so whatever was drawn earlier
                // stays on the canvas.
                if (model == null) return;
                if (canvas == null) return;
                // scale is fixed at 1, so every model value is used directly as canvas units. dist
                // (150) is the outer margin and the gap between the cornice and each pad, and
                // fractions of it set the dimension offsets.
                double scale = 1;
                double dist = 150 * scale;
                double B = model.B * scale;
                double h = model.h * scale;
                double ex1 = model.ex1 * scale;
                double ex2 = model.ex2 * scale;
                double ey = model.ey * scale;
                double L = model.L * scale;
                double b1 = model.b1 * scale;
                double l1 = model.l1 * scale;
                double b2 = model.b2 * scale;
                double l2 = model.l2 * scale;

                // Clearing first makes each call a full redraw instead of piling new shapes on top
                // of earlier ones.
                canvas.Children.Clear();
                // Height leaves dist above and below a band as tall as the larger of B and 2.5h.
                // Width fits the cornice length L, two pads of width B, the two dist gaps and two
                // dist margins. Example: B=100, h=40, L=300 gives a band of max(100,100)=100, a
                // height of 400 and a width of 1100.
                canvas.Height = 2 * dist + Math.Max(B, h * 2.5);
                canvas.Width = 4 * dist + L + 2 * B;

                // Y is the shared baseline that the bottom edges of the cornice and both pads sit
                // on; with the example values Y=250.
                double Y = dist + Math.Max(B, h * 2.5);

                // Here Point is treated as a shape's centre: every edge below is computed as Point
                // plus or minus W/2 or H/2.
                Rect cornice = new Rect();
                cornice.H = B;
                cornice.W = L;

                // Centring horizontally and raising by B/2 puts the cornice's bottom edge on Y.
                // With the example values it spans x 400 to 700 and y 150 to 250.
                cornice.Point = new Point(canvas.Width / 2, Y - B / 2);
                cornice.Stroke = Brushes.Black;
                cornice.Fill = Brushes.LightGray;
                canvas.Children.Add(cornice);

                Rect box1 = new Rect();
                box1.H = b1;
                box1.W = l1;
                // Both boxes share the vertical offset ey above the cornice centre and differ only
                // in their horizontal offsets ex1 and ex2, so their centres lie on one horizontal
                // line.
                box1.Point = new Point(cornice.Point.X + ex1, cornice.Point.Y - ey);
                box1.Stroke = Brushes.Black;
                box1.Fill = Brushes.LightGray;
                canvas.Children.Add(box1);

                Rect box2 = new Rect();
                box2.H = b2;
                box2.W = l2;
                box2.Point = new Point(cornice.Point.X + ex2, cornice.Point.Y - ey);
                box2.Stroke = Brushes.Black;
                box2.Fill = Brushes.LightGray;
                canvas.Children.Add(box2);

                // Dashed line joining the two box centres.
                DashedLine axialLine = new DashedLine(box1.Point, box2.Point);
                axialLine.Stroke = Brushes.Black;
                canvas.Children.Add(axialLine);

                // Dashed centre lines of the cornice: one horizontal across its full length L, and
                // one vertical through its full height B.
                DashedLine l = new DashedLine(new Point(cornice.Point.X - cornice.W / 2, cornice.Point.Y), new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y));
                l.Stroke = Brushes.Black;
                canvas.Children.Add(l);

                Point refpoint = new Point(cornice.Point.X, cornice.Point.Y - cornice.H / 2);
                DashedLine h1 = new DashedLine(refpoint, new Point(cornice.Point.X, cornice.Point.Y + cornice.H / 2));
                h1.Stroke = Brushes.Black;
                canvas.Children.Add(h1);

                Rect PAD1 = new Rect();
                PAD1.H = h;
                PAD1.W = B;
                // PAD1's right edge sits dist left of the cornice's left edge, and its bottom edge
                // is on Y. Example: centre x = 550-150-150-50 = 200, so it spans x 150 to 250,
                // leaving the dist margin to the canvas edge, and y 210 to 250.
                PAD1.Point = new Point(cornice.Point.X - L / 2 - dist - B / 2, Y - h / 2);
                PAD1.Stroke = Brushes.Black;
                PAD1.Fill = Brushes.LightGray;
                canvas.Children.Add(PAD1);

                OpenRect Column1 = new OpenRect();
                Column1.H = h;
                Column1.W = b1;
                // The column centre is one pad height above the pad centre, so with height h its
                // bottom edge meets the pad's top edge. It is shifted left by ey, the same ey that
                // raises the boxes above the cornice centre.
                Column1.Point = new Point(PAD1.Point.X - ey, PAD1.Point.Y - h);
                Column1.Stroke = Brushes.Black;
                canvas.Children.Add(Column1);

                // GapLine across the column's top edge, from its left corner to its right corner.
                Point p1 = new Point(Column1.Point.X - Column1.W / 2, Column1.Point.Y - Column1.H / 2);
                GapLine cornice1 = new GapLine(p1, new Point(Column1.Point.X + Column1.W / 2, Column1.Point.Y - Column1.H / 2));
                cornice1.Stroke = Brushes.Black;
                canvas.Children.Add(cornice1);

                Point aa1 = new Point(Column1.Point.X, Column1.Point.Y - Column1.H / 2);
                // The axis runs from the column's top edge down to Point.Y + H. Because the column
                // centre sits h above the pad centre, that end point is the pad centre.
                DashedLine axialLine11 = new DashedLine(aa1, new Point(Column1.Point.X, Column1.Point.Y + Column1.H));
                axialLine11.Stroke = Brushes.Black;
                canvas.Children.Add(axialLine11);

                Rect PAD2 = new Rect();
                PAD2.H = h;
                PAD2.W = B;
                // PAD2 mirrors PAD1 about the cornice centre. Example: centre x = 900, spanning
                // 850 to 950, which again leaves 150 to the right canvas edge.
                PAD2.Point = new Point(cornice.Point.X + L / 2 + dist + B / 2, Y - h / 2);
                PAD2.Stroke = Brushes.Black;
                PAD2.Fill = Brushes.LightGray;
                canvas.Children.Add(PAD2);

                OpenRect Column2 = new OpenRect();
                Column2.H = h;
                Column2.W = b2;
                // Column2 is shifted right by ey, the mirror of Column1's shift to the left.
                Column2.Point = new Point(PAD2.Point.X + ey, PAD2.Point.Y - h);
                Column2.Stroke = Brushes.Black;
                canvas.Children.Add(Column2);

                Point p2 = new Point(Column2.Point.X - Column2.W / 2, Column2.Point.Y - Column2.H / 2);
                GapLine cornice2 = new GapLine(p2, new Point(Column2.Point.X + Column2.W / 2, Column2.Point.Y - Column2.H / 2));
                cornice2.Stroke = Brushes.Black;
                canvas.Children.Add(cornice2);

                Point dd = new Point(Column2.Point.X, Column2.Point.Y - Column2.H / 2);
                DashedLine axialLine1 = new DashedLine(dd, new Point(Column2.Point.X, Column2.Point.Y + Column2.H));
                axialLine1.Stroke = Brushes.Black;
                canvas.Children.Add(axialLine1);

                // Each Dimension below is built from two points, an offset, a label and a side. It
                // then gets the same side again in Location1 and act as DimAction, and is drawn
                // through Draw(canvas) rather than added to Children here. Overall sizes use an
                // offset of dist/3*2 (100) and their parts use dist/3 (50), so a total sits
                // outside the two pieces it splits into. This first one is the cornice's full
                // height B, measured along its right edge.
                Point f = new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y - cornice.H / 2);
                Dimension axialDim = new Dimension(f, new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y + cornice.H / 2), scale * dist / 3 * 2, Obfuscation.Runtime.GetString(41830), Dimension.DimmLocation.VerticalRight);
                axialDim.Location1 = Dimension.DimmLocation.VerticalRight;
                axialDim.DimAction = act;
                axialDim.Draw(canvas);

                Point ff = new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y - cornice.H / 2);
                // The two halves of that height: from the top edge to the centre line, and from
                // the centre line to the bottom edge.
                Dimension dimension = new Dimension(ff, new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y), scale * dist / 3, Obfuscation.Runtime.GetString(41836), Dimension.DimmLocation.VerticalRight);
                dimension.Location1 = Dimension.DimmLocation.VerticalRight;
                dimension.DimAction = act;
                dimension.Draw(canvas);

                Point ff1 = new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y);
                Dimension dimension1 = new Dimension(ff1, new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y + cornice.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41846), Dimension.DimmLocation.VerticalRight);
                dimension1.Location1 = Dimension.DimmLocation.VerticalRight;
                dimension1.DimAction = act;
                dimension1.Draw(canvas);

                Point ff2 = new Point(cornice.Point.X - cornice.W / 2, cornice.Point.Y + cornice.H / 2);
                // Full length L along the cornice's bottom edge, followed by its two halves, from
                // the centre to each end, at the smaller offset.
                Dimension dimension2 = new Dimension(ff2, new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y + cornice.H / 2), scale * dist / 3 * 2, Obfuscation.Runtime.GetString(41856), Dimension.DimmLocation.HorizontDown);
                dimension2.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension2.DimAction = act;
                dimension2.Draw(canvas);

                Point ff3 = new Point(cornice.Point.X, cornice.Point.Y + cornice.H / 2);
                Dimension dimension3 = new Dimension(ff3, new Point(cornice.Point.X + cornice.W / 2, cornice.Point.Y + cornice.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41862), Dimension.DimmLocation.HorizontDown);
                dimension3.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension3.DimAction = act;
                dimension3.Draw(canvas);

                Point ff4 = new Point(cornice.Point.X - cornice.W / 2, cornice.Point.Y + cornice.H / 2);
                Dimension dimension4 = new Dimension(ff4, new Point(cornice.Point.X, cornice.Point.Y + cornice.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41872), Dimension.DimmLocation.HorizontDown);
                dimension4.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension4.DimAction = act;
                dimension4.Draw(canvas);

                // Z is the taller box's height. Both box centres share one y, so cornice.Point.Y -
                // ey + Z/2 is the lower edge of the taller box and serves as the reference line
                // for the box offset dimensions.
                double Z = Math.Max(box2.H, box1.H);
                Point ff5 = new Point(box1.Point.X, cornice.Point.Y - ey + Z / 2);
                // Horizontal distance from box1's centre to the cornice centre, which is the size
                // of ex1.
                Dimension dimension5 = new Dimension(ff5, new Point(cornice.Point.X, cornice.Point.Y - ey + Z / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41882), Dimension.DimmLocation.HorizontDown);
                dimension5.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension5.DimAction = act;
                dimension5.Draw(canvas);

                Point ff6 = new Point(cornice.Point.X, cornice.Point.Y - ey + Z / 2);
                // Horizontal span from the cornice centre to box2's centre, which is ex2. Its
                // second point takes the cornice centre's y instead of the Z line.
                Dimension dimension6 = new Dimension(ff6, new Point(box2.Point.X, cornice.Point.Y), scale * dist / 3, Obfuscation.Runtime.GetString(41892), Dimension.DimmLocation.HorizontDown);
                dimension6.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension6.DimAction = act;
                dimension6.Draw(canvas);

                Point ff7 = new Point(box1.Point.X, cornice.Point.Y - ey + Z / 2);
                // Horizontal spacing between the two box centres, ex2 minus ex1 in x, drawn at the
                // outer offset.
                Dimension dimension7 = new Dimension(ff7, new Point(box2.Point.X, cornice.Point.Y - ey + Z / 2), scale * dist / 3 * 2, Obfuscation.Runtime.GetString(41902), Dimension.DimmLocation.HorizontDown);
                dimension7.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension7.DimAction = act;
                dimension7.Draw(canvas);

                Point ff8 = new Point(box2.Point.X + box2.W / 2, box2.Point.Y);
                // Vertical gap ey from box2's centre down to the cornice centre line, placed on
                // box2's right edge with the smaller dist/4 offset (37.5).
                Dimension dimension8 = new Dimension(ff8, new Point(box2.Point.X + box2.W / 2, cornice.Point.Y), scale * dist / 4, Obfuscation.Runtime.GetString(41910), Dimension.DimmLocation.VerticalRight);
                dimension8.Location1 = Dimension.DimmLocation.VerticalRight;
                dimension8.DimAction = act;
                dimension8.Draw(canvas);

                Point ff9 = new Point(PAD1.Point.X - ey, PAD1.Point.Y);
                // Column1's leftward shift ey from the pad centre, measured at pad-centre height.
                // Its offset scales with h (h/4) rather than with dist.
                Dimension dimension9 = new Dimension(ff9, new Point(PAD1.Point.X, PAD1.Point.Y), scale * h / 4, Obfuscation.Runtime.GetString(41918), Dimension.DimmLocation.HorizontDown);
                dimension9.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension9.DimAction = act;
                dimension9.Draw(canvas);

                Point ff10 = new Point(PAD1.Point.X - PAD1.W / 2, PAD1.Point.Y + PAD1.H / 2);
                // Pad width B along PAD1's bottom edge, followed by its two halves measured from
                // the centre.
                Dimension dimension10 = new Dimension(ff10, new Point(PAD1.Point.X + PAD1.W / 2, PAD1.Point.Y + PAD1.H / 2), scale * dist / 3 * 2, Obfuscation.Runtime.GetString(41926), Dimension.DimmLocation.HorizontDown);
                dimension10.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension10.DimAction = act;
                dimension10.Draw(canvas);

                Point ff11 = new Point(PAD1.Point.X, PAD1.Point.Y + PAD1.H / 2);
                Dimension dimension11 = new Dimension(ff11, new Point(PAD1.Point.X + PAD1.W / 2, PAD1.Point.Y + PAD1.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41932), Dimension.DimmLocation.HorizontDown);
                dimension11.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension11.DimAction = act;
                dimension11.Draw(canvas);

                Point ff12 = new Point(PAD1.Point.X - PAD1.W / 2, PAD1.Point.Y + PAD1.H / 2);
                Dimension dimension12 = new Dimension(ff12, new Point(PAD1.Point.X, PAD1.Point.Y + PAD1.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41942), Dimension.DimmLocation.HorizontDown);
                dimension12.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension12.DimAction = act;
                dimension12.Draw(canvas);

                // PAD1's full height h along its left edge, placed on the left side.
                Dimension dimension13 = new Dimension(new Point(PAD1.Point.X - PAD1.W / 2, PAD1.Point.Y + PAD1.H / 2), new Point(PAD1.Point.X - PAD1.W / 2, PAD1.Point.Y - PAD1.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41952), Dimension.DimmLocation.VerticalLeft);
                dimension13.Location1 = Dimension.DimmLocation.VerticalLeft;
                dimension13.DimAction = act;
                dimension13.Draw(canvas);

                // Box1's width l1, measured along the cornice's top edge and shown above it.
                Dimension dimension14 = new Dimension(new Point(box1.Point.X - box1.W / 2, cornice.Point.Y - cornice.H / 2), new Point(box1.Point.X + box1.W / 2, cornice.Point.Y - cornice.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41958), Dimension.DimmLocation.HorizontUp);
                dimension14.Location1 = Dimension.DimmLocation.HorizontUp;
                dimension14.DimAction = act;
                dimension14.Draw(canvas);

                // Column1's width b1 along its top edge, the same line the GapLine draws.
                Dimension dimension15 = new Dimension(new Point(Column1.Point.X - Column1.W / 2, Column1.Point.Y - Column1.H / 2), new Point(Column1.Point.X + Column1.W / 2, Column1.Point.Y - Column1.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41966), Dimension.DimmLocation.HorizontUp);
                dimension15.Location1 = Dimension.DimmLocation.HorizontUp;
                dimension15.DimAction = act;
                dimension15.Draw(canvas);

                // Column2's rightward shift ey from PAD2's centre, mirroring the PAD1 column
                // dimension.
                Dimension dimension16 = new Dimension(new Point(PAD2.Point.X, PAD2.Point.Y), new Point(PAD2.Point.X + ey, PAD2.Point.Y), scale * h / 4, Obfuscation.Runtime.GetString(41974), Dimension.DimmLocation.HorizontDown);
                dimension16.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension16.DimAction = act;
                dimension16.Draw(canvas);

                // PAD2's width and its two halves, mirroring the PAD1 width dimensions.
                Dimension dimension17 = new Dimension(new Point(PAD2.Point.X - PAD2.W / 2, PAD2.Point.Y + PAD2.H / 2), new Point(PAD2.Point.X + PAD2.W / 2, PAD2.Point.Y + PAD2.H / 2), scale * dist / 3 * 2, Obfuscation.Runtime.GetString(41982), Dimension.DimmLocation.HorizontDown);
                dimension17.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension17.DimAction = act;
                dimension17.Draw(canvas);

                Dimension dimension18 = new Dimension(new Point(PAD2.Point.X, PAD2.Point.Y + PAD2.H / 2), new Point(PAD2.Point.X + PAD2.W / 2, PAD2.Point.Y + PAD2.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41988), Dimension.DimmLocation.HorizontDown);
                dimension18.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension18.DimAction = act;
                dimension18.Draw(canvas);

                Dimension dimension19 = new Dimension(new Point(PAD2.Point.X - PAD2.W / 2, PAD2.Point.Y + PAD2.H / 2), new Point(PAD2.Point.X, PAD2.Point.Y + PAD2.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(41998), Dimension.DimmLocation.HorizontDown);
                dimension19.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension19.DimAction = act;
                dimension19.Draw(canvas);

                // PAD2's height, placed on its right edge, the mirror of PAD1's left-edge height
                // dimension.
                Dimension dimension20 = new Dimension(new Point(PAD2.Point.X + PAD2.W / 2, PAD2.Point.Y - PAD2.H / 2), new Point(PAD2.Point.X + PAD2.W / 2, PAD2.Point.Y + PAD2.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(42008), Dimension.DimmLocation.VerticalRight);
                dimension20.Location1 = Dimension.DimmLocation.VerticalRight;
                dimension20.DimAction = act;
                dimension20.Draw(canvas);

                // Box2's width l2 and, next, Column2's width b2, both placed above as for box1 and
                // Column1.
                Dimension dimension21 = new Dimension(new Point(box2.Point.X - box2.W / 2, cornice.Point.Y - cornice.H / 2), new Point(box2.Point.X + box2.W / 2, cornice.Point.Y - cornice.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(42014), Dimension.DimmLocation.HorizontUp);
                dimension21.Location1 = Dimension.DimmLocation.HorizontUp;
                dimension21.DimAction = act;
                dimension21.Draw(canvas);

                Dimension dimension22 = new Dimension(new Point(Column2.Point.X - Column2.W / 2, Column2.Point.Y - Column2.H / 2), new Point(Column2.Point.X + Column2.W / 2, Column2.Point.Y - Column2.H / 2), scale * dist / 3, Obfuscation.Runtime.GetString(42022), Dimension.DimmLocation.HorizontUp);
                dimension22.Location1 = Dimension.DimmLocation.HorizontUp;
                dimension22.DimAction = act;
                dimension22.Draw(canvas);
            }
        }
    }
}
