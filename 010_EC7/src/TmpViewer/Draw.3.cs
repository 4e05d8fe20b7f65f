using EC7.ViewerModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EC7.TmpViewer
{
  public static partial class Draw
  {
    /// <summary>
    /// Draws a plan of the pad (left) and a cross-section (right) on the canvas, replacing whatever
    /// it held, and dimensions both. Each dimension label goes through act.
    /// </summary>
    private static void DrawPadOne(PadOneModel pad, Canvas drawarea, Func<string, string> act)
    {
      // Draws nothing and leaves the canvas untouched when this call returns true.
      if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(880))
        return;
      if (pad == null)
        return;
      // Scale factor applied to every model length. At 1.0, model units map one-to-one to canvas
      // units.
      double num = 1.0;
      double Distance = 150.0 * num;
      double b1 = pad.B * num;
      double h = pad.h * num;
      // The local names do not match the model fields: b1 is pad.B, l1 is pad.ex1, b is pad.b1 and
      // l2 is pad.l1.
      double l1 = pad.ex1 * num;
      double ey = pad.ey * num;
      double L = pad.L * num;
      double b = pad.b1 * num;
      double l2 = pad.l1 * num;
      // This check comes after the model values are read, so a null canvas still returns before
      // anything is cleared.
      if (drawarea == null)
        return;
      drawarea.Children.Clear();
      // Canvas size leaves a Distance margin around the views. For example, with B=100, h=40 and
      // L=200, the height is 2*150+max(100,100)=400 and the width is 3*150+200+100=750.
      drawarea.Height = 2.0 * Distance + Math.Max(b1, h * 2.5);
      drawarea.Width = 3.0 * Distance + L + b1;
      // Shared baseline for both views, one margin plus the taller view below the top (250 in the
      // example above).
      double num2 = Distance + Math.Max(b1, h * 2.5);
      Rect RectBaseColumn = new Rect();
      RectBaseColumn.H = b1;
      RectBaseColumn.W = L;
      // Rect.Point is used as the shape's centre: the axes and dimensions below span Point ± W/2
      // and Point ± H/2. In the example the plan centre is (170, 200).
      RectBaseColumn.Point = new Point(Distance + h / 2.0, num2 - b1 / 2.0);
      RectBaseColumn.Stroke = (Brush) Brushes.Black;
      RectBaseColumn.Fill = (Brush) Brushes.LightGray;
      drawarea.Children.Add((UIElement) RectBaseColumn);
      Rect RectOwnColumn = new Rect();
      RectOwnColumn.H = b;
      RectOwnColumn.W = l2;
      // The column is offset from the pad centre by ex1 in x and by -ey in y. A zero eccentricity
      // centres it.
      RectOwnColumn.Point = new Point(RectBaseColumn.Point.X + l1, RectBaseColumn.Point.Y - ey);
      RectOwnColumn.Stroke = (Brush) Brushes.Black;
      RectOwnColumn.Fill = (Brush) Brushes.LightGray;
      drawarea.Children.Add((UIElement) RectOwnColumn);
      // The two dashed axes through the pad centre are the reference lines for the half-dimensions
      // that follow.
      DashedLine dashedLine1 = new DashedLine(new Point(RectBaseColumn.Point.X - RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y));
      dashedLine1.Stroke = (Brush) Brushes.Black;
      drawarea.Children.Add((UIElement) dashedLine1);
      DashedLine dashedLine2 = new DashedLine(new Point(RectBaseColumn.Point.X, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectBaseColumn.Point.X, RectBaseColumn.Point.Y + RectBaseColumn.H / 2.0));
      dashedLine2.Stroke = (Brush) Brushes.Black;
      drawarea.Children.Add((UIElement) dashedLine2);
      Rect rect = new Rect();
      rect.H = h;
      rect.W = b1;
      // The section sits one margin to the right of the plan's right edge. In the example its
      // centre is (170+100+150+50, 250-20) = (470, 230).
      rect.Point = new Point(RectBaseColumn.Point.X + L / 2.0 + Distance + b1 / 2.0, num2 - h / 2.0);
      rect.Stroke = (Brush) Brushes.Black;
      rect.Fill = (Brush) Brushes.LightGray;
      drawarea.Children.Add((UIElement) rect);
      OpenRect openRect = new OpenRect();
      openRect.H = h;
      openRect.W = b;
      // The column stub above the section is shifted by ey, so its offset matches the plan view.
      openRect.Point = new Point(rect.Point.X + ey, rect.Point.Y - h);
      openRect.Stroke = (Brush) Brushes.Black;
      drawarea.Children.Add((UIElement) openRect);
      GapLine gapLine = new GapLine(new Point(openRect.Point.X - openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0), new Point(openRect.Point.X + openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0));
      gapLine.Stroke = (Brush) Brushes.Black;
      drawarea.Children.Add((UIElement) gapLine);
      DashedLine dashedLine3 = new DashedLine(new Point(openRect.Point.X, openRect.Point.Y - openRect.H / 2.0), new Point(openRect.Point.X, openRect.Point.Y + openRect.H));
      dashedLine3.Stroke = (Brush) Brushes.Black;
      drawarea.Children.Add((UIElement) dashedLine3);
      Point point1 = RectBaseColumn.Point;
      // The full-width dimension uses an offset of 2/3 of Distance (100). The two half dimensions
      // use 1/3 (50), so the overall dimension sits outside them and they do not overlap.
      Dimension dimension1 = new Dimension(new Point(point1.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y + RectBaseColumn.H / 2.0), Distance / 3.0 * 2.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41748), Dimension.DimmLocation.VerticalRight);
      dimension1.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension1.DimAction = act;
      dimension1.Draw(drawarea);
      Point point2 = RectBaseColumn.Point;
      // Upper half: from the pad edge to the centre line.
      Dimension dimension2 = new Dimension(new Point(point2.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41754), Dimension.DimmLocation.VerticalRight);
      dimension2.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension2.DimAction = act;
      dimension2.Draw(drawarea);
      Point point3 = RectBaseColumn.Point;
      // Lower half: from the centre line to the opposite edge. Together with the previous
      // dimension it adds up to the full width above.
      Dimension dimension3 = new Dimension(new Point(point3.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y + RectBaseColumn.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41764), Dimension.DimmLocation.VerticalRight);
      dimension3.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension3.DimAction = act;
      dimension3.Draw(drawarea);
      // Eccentricity dimension in the section, measured from the section centre. Its offset is
      // h/4, so it scales with the pad thickness rather than the margin.
      Dimension dimension4 = new Dimension(new Point(rect.Point.X, rect.Point.Y), new Point(rect.Point.X + ey, rect.Point.Y), h / 4.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41774), Dimension.DimmLocation.HorizontDown);
      dimension4.Location1 = Dimension.DimmLocation.HorizontDown;
      dimension4.DimAction = act;
      dimension4.Draw(drawarea);
      // Overall section width at the bottom face. It is paired with the two half dimensions below,
      // using the same 2/3 versus 1/3 offsets.
      Dimension dimension5 = new Dimension(new Point(rect.Point.X - rect.W / 2.0, rect.Point.Y + rect.H / 2.0), new Point(rect.Point.X + rect.W / 2.0, rect.Point.Y + rect.H / 2.0), Distance / 3.0 * 2.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41782), Dimension.DimmLocation.HorizontDown);
      dimension5.Location1 = Dimension.DimmLocation.HorizontDown;
      dimension5.DimAction = act;
      dimension5.Draw(drawarea);
      Dimension dimension6 = new Dimension(new Point(rect.Point.X, rect.Point.Y + rect.H / 2.0), new Point(rect.Point.X + rect.W / 2.0, rect.Point.Y + rect.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41788), Dimension.DimmLocation.HorizontDown);
      dimension6.Location1 = Dimension.DimmLocation.HorizontDown;
      dimension6.DimAction = act;
      dimension6.Draw(drawarea);
      Dimension dimension7 = new Dimension(new Point(rect.Point.X - rect.W / 2.0, rect.Point.Y + rect.H / 2.0), new Point(rect.Point.X, rect.Point.Y + rect.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41798), Dimension.DimmLocation.HorizontDown);
      dimension7.Location1 = Dimension.DimmLocation.HorizontDown;
      dimension7.DimAction = act;
      dimension7.Draw(drawarea);
      // Pad thickness, dimensioned on the right-hand side of the section.
      Dimension dimension8 = new Dimension(new Point(rect.Point.X + rect.W / 2.0, rect.Point.Y - rect.H / 2.0), new Point(rect.Point.X + rect.W / 2.0, rect.Point.Y + rect.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41808), Dimension.DimmLocation.VerticalRight);
      dimension8.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension8.DimAction = act;
      dimension8.Draw(drawarea);
      // Column width in plan, measured along the pad's top edge rather than the column's own edge.
      Dimension dimension9 = new Dimension(new Point(RectOwnColumn.Point.X - RectOwnColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectOwnColumn.Point.X + RectOwnColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41814), Dimension.DimmLocation.HorizontUp);
      dimension9.Location1 = Dimension.DimmLocation.HorizontUp;
      dimension9.DimAction = act;
      dimension9.Draw(drawarea);
      Dimension dimension10 = new Dimension(new Point(openRect.Point.X - openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0), new Point(openRect.Point.X + openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41822), Dimension.DimmLocation.HorizontUp);
      dimension10.Location1 = Dimension.DimmLocation.HorizontUp;
      dimension10.DimAction = act;
      dimension10.Draw(drawarea);
    }

    private static void DrawStepOne(
      StepOneModel step,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawStepTwo(
      StepTwoModel step,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawStepStrip(
      StepStripModel step,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawStrip(
      StripModel strip,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawCircPadOne(
      CircPadOneModel pad,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawTrapezOne(
      TrapezOneModel trapez,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawTrapezStrip(
      TrapezStripModel trapez,
      Canvas drawarea,
      Func<string, string> act)
    {
    }

    private static void DrawTrapezTwo(
      TrapezTwoModel trapez,
      Canvas drawarea,
      Func<string, string> act)
    {
    }
  }
}
