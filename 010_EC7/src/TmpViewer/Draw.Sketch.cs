/*
 * Draws dimensioned foundation sketches on a WPF Canvas, with a plan on the left and a section on
 * the right. Both views sit on one baseline, with a 150-unit margin around and between them. Each
 * model method returns early on a null model and then either draws the sketch itself (DrawPadOne,
 * DrawCircPadOne) or maps the model's values onto DrawSketch, whose Top value sets what sits on
 * the base. The helpers add shapes straight to the canvas, and every sketch clears and resizes the
 * canvas first, so the latest call replaces the previous drawing.
 */
using EC7.ViewerModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
  public static partial class Draw
  {
    private static void DrawPadOne(PadOneModel pad, Canvas drawarea, Func<string, string> act)
    {
      // When this check returns true, the method returns before touching the canvas, so whatever
      // was drawn there before stays.
      if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(880))
        return;
      if (pad == null)
        return;
      // scale is fixed at 1.0, so model values become canvas units directly; Distance is the
      // 150-unit margin used left, between the views, right, above and below.
      double scale = 1.0;
      double Distance = 150.0 * scale;
      // The local names do not match the model members: b1 takes pad.B, l1 takes pad.ex1, b takes
      // pad.b1 and l2 takes pad.l1, and the code below works with the locals.
      double b1 = pad.B * scale;
      double h = pad.h * scale;
      double l1 = pad.ex1 * scale;
      double ey = pad.ey * scale;
      double L = pad.L * scale;
      double b = pad.b1 * scale;
      double l2 = pad.l1 * scale;
      // A null canvas ends the method here, after the model values are read but before anything is
      // cleared.
      if (drawarea == null)
        return;
      // Clearing first makes each call replace the previous sketch instead of stacking onto it.
      drawarea.Children.Clear();
      // The height allows a margin above and below plus the larger of the plan depth b1 and 2.5 h;
      // 2.5 h holds the section's h and the column stub of height h above it.
      drawarea.Height = 2.0 * Distance + Math.Max(b1, h * 2.5);
      // The width holds three margins (left, between the views, right), the plan length L and the
      // section width b1.
      drawarea.Width = 3.0 * Distance + L + b1;
      // baseLine is the shared bottom edge of both views, one margin above the canvas bottom; WPF
      // y grows downward, so shapes are placed by subtracting from it.
      double baseLine = Distance + Math.Max(b1, h * 2.5);
      Rect RectBaseColumn = new Rect();
      RectBaseColumn.H = b1;
      RectBaseColumn.W = L;
      // Rect.Point is used as the shape's centre: the axes and dimensions below span Point ± W/2
      // and Point ± H/2. In the example the plan centre is (250, 200).
      RectBaseColumn.Point = new Point(Distance + L / 2.0, baseLine - b1 / 2.0);
      RectBaseColumn.Stroke = Brushes.Black;
      RectBaseColumn.Fill = Brushes.LightGray;
      drawarea.Children.Add(RectBaseColumn);
      Rect RectOwnColumn = new Rect();
      RectOwnColumn.H = b;
      RectOwnColumn.W = l2;
      // The column is shifted right by l1 and up by ey, because subtracting from y moves a shape
      // up the canvas.
      RectOwnColumn.Point = new Point(RectBaseColumn.Point.X + l1, RectBaseColumn.Point.Y - ey);
      RectOwnColumn.Stroke = Brushes.Black;
      RectOwnColumn.Fill = Brushes.LightGray;
      drawarea.Children.Add(RectOwnColumn);
      // Dashed centre lines through the plan centre, spanning the full length and the full depth.
      DashedLine dashedLine1 = new DashedLine(new Point(RectBaseColumn.Point.X - RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y));
      dashedLine1.Stroke = Brushes.Black;
      drawarea.Children.Add(dashedLine1);
      DashedLine dashedLine2 = new DashedLine(new Point(RectBaseColumn.Point.X, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectBaseColumn.Point.X, RectBaseColumn.Point.Y + RectBaseColumn.H / 2.0));
      dashedLine2.Stroke = Brushes.Black;
      drawarea.Children.Add(dashedLine2);
      Rect rect = new Rect();
      rect.H = h;
      rect.W = b1;
      // The section sits one margin to the right of the plan's right edge. In the example its
      // centre is (250+100+150+50, 250-20) = (550, 230).
      rect.Point = new Point(RectBaseColumn.Point.X + L / 2.0 + Distance + b1 / 2.0, baseLine - h / 2.0);
      rect.Stroke = Brushes.Black;
      rect.Fill = Brushes.LightGray;
      drawarea.Children.Add(rect);
      OpenRect openRect = new OpenRect();
      openRect.H = h;
      openRect.W = b;
      // The stub is shifted by ey across the section to match the plan offset; its centre is h
      // above the section centre, so a height of h spans from the section top upward: 210 to 170
      // in the example.
      openRect.Point = new Point(rect.Point.X + ey, rect.Point.Y - h);
      openRect.Stroke = Brushes.Black;
      drawarea.Children.Add(openRect);
      // The gap line runs along the stub's top edge.
      GapLine gapLine = new GapLine(new Point(openRect.Point.X - openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0), new Point(openRect.Point.X + openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0));
      gapLine.Stroke = Brushes.Black;
      drawarea.Children.Add(gapLine);
      // The stub's axis runs from its top down to the section centre, from 170 to 230 in the
      // example.
      DashedLine dashedLine3 = new DashedLine(new Point(openRect.Point.X, openRect.Point.Y - openRect.H / 2.0), new Point(openRect.Point.X, openRect.Point.Y + openRect.H));
      dashedLine3.Stroke = Brushes.Black;
      drawarea.Children.Add(dashedLine3);
      Point point1 = RectBaseColumn.Point;
      // The fourth argument is the label; this full-depth dimension sits on the plan's right edge
      // at two thirds of the margin (100), outside the two half-depth dimensions that follow at
      // one third (50), so the tiers do not overlap.
      Dimension dimension1 = new Dimension(new Point(point1.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y + RectBaseColumn.H / 2.0), Distance / 3.0 * 2.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41748), Dimension.DimmLocation.VerticalRight);
      dimension1.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension1.DimAction = act;
      dimension1.Draw(drawarea);
      Point point2 = RectBaseColumn.Point;
      // Upper half of the plan's right edge, from its top down to the centre line.
      Dimension dimension2 = new Dimension(new Point(point2.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41754), Dimension.DimmLocation.VerticalRight);
      dimension2.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension2.DimAction = act;
      dimension2.Draw(drawarea);
      Point point3 = RectBaseColumn.Point;
      // Lower half of the plan's right edge, from the centre line down to its bottom.
      Dimension dimension3 = new Dimension(new Point(point3.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y), new Point(RectBaseColumn.Point.X + RectBaseColumn.W / 2.0, RectBaseColumn.Point.Y + RectBaseColumn.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41764), Dimension.DimmLocation.VerticalRight);
      dimension3.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension3.DimAction = act;
      dimension3.Draw(drawarea);
      // Column offset in the section, from the section centre to the stub axis; it is placed only
      // h/4 away (10 in the example) because it lies inside the section.
      Dimension dimension4 = new Dimension(new Point(rect.Point.X, rect.Point.Y), new Point(rect.Point.X + ey, rect.Point.Y), h / 4.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41774), Dimension.DimmLocation.HorizontDown);
      dimension4.Location1 = Dimension.DimmLocation.HorizontDown;
      dimension4.DimAction = act;
      dimension4.Draw(drawarea);
      // Full section width along its bottom edge at the outer tier; the next two dimensions split
      // this width at the centre into right and left halves at the inner tier.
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
      // Section height along its right edge.
      Dimension dimension8 = new Dimension(new Point(rect.Point.X + rect.W / 2.0, rect.Point.Y - rect.H / 2.0), new Point(rect.Point.X + rect.W / 2.0, rect.Point.Y + rect.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41808), Dimension.DimmLocation.VerticalRight);
      dimension8.Location1 = Dimension.DimmLocation.VerticalRight;
      dimension8.DimAction = act;
      dimension8.Draw(drawarea);
      // The column width is measured at the height of the plan's top edge, not at the column
      // itself, so it sits outside the plan outline.
      Dimension dimension9 = new Dimension(new Point(RectOwnColumn.Point.X - RectOwnColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), new Point(RectOwnColumn.Point.X + RectOwnColumn.W / 2.0, RectBaseColumn.Point.Y - RectBaseColumn.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41814), Dimension.DimmLocation.HorizontUp);
      dimension9.Location1 = Dimension.DimmLocation.HorizontUp;
      dimension9.DimAction = act;
      dimension9.Draw(drawarea);
      // Column width in the section, taken at the stub's top edge.
      Dimension dimension10 = new Dimension(new Point(openRect.Point.X - openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0), new Point(openRect.Point.X + openRect.W / 2.0, openRect.Point.Y - openRect.H / 2.0), Distance / 3.0, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41822), Dimension.DimmLocation.HorizontUp);
      dimension10.Location1 = Dimension.DimmLocation.HorizontUp;
      dimension10.DimAction = act;
      dimension10.Draw(drawarea);
    }

    /// <summary>
    /// Passes the step model's values unchanged to DrawSketch, with an upper block and one column.
    /// </summary>
    private static void DrawStepOne(
      StepOneModel step,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (step == null)
        return;
      DrawSketch(drawarea, act, step.L, step.B, step.h, Top.Step, step.L1, step.B1, step.h1, step.ey, step.l1, step.b1, step.ex1);
    }

    /// <summary>
    /// Same as DrawStepOne plus the second column's values; DrawSketch draws that column only when
    /// l2 is above zero.
    /// </summary>
    private static void DrawStepTwo(
      StepTwoModel step,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (step == null)
        return;
      DrawSketch(drawarea, act, step.L, step.B, step.h, Top.Step, step.L1, step.B1, step.h1, step.ey, step.l1, step.b1, step.ex1, step.l2, step.b2, step.ex2);
    }

    /// <summary>
    /// The base, the upper outline and the column all get length 2 B with no offset, so in plan all
    /// three rectangles share one centre and the column runs the full plan length.
    /// </summary>
    private static void DrawStripStep(
      StepStripModel step,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (step == null)
        return;
      DrawSketch(drawarea, act, 2.0 * step.B, step.B, step.h, Top.Step, 2.0 * step.B, step.B1, step.h1, step.ey, 2.0 * step.B, step.b1, 0.0);
    }

    /// <summary>
    /// Top.None makes DrawSketch skip the upper part, so the zeros passed for L1, B1 and h1 are
    /// never drawn.
    /// </summary>
    private static void DrawStrip(
      StripModel strip,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (strip == null)
        return;
      DrawSketch(drawarea, act, 2.0 * strip.B, strip.B, strip.h, Top.None, 0.0, 0.0, 0.0, strip.ey, 2.0 * strip.B, strip.b1, 0.0);
    }

    /// <summary>
    /// Draws the round pad in plan (left) and its section (right) with a round or rectangular
    /// column, dimensioned like the other sketches.
    /// </summary>
    private static void DrawCircPadOne(
      CircPadOneModel pad,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (pad == null || drawarea == null)
        return;
      // d is the same 150-unit margin; D, twice pad.R, is both the plan circle's diameter and the
      // section width.
      double d = 150.0, D = 2.0 * pad.R, h = pad.h;
      // column sets the section stub's width and its dimension; a round column's plan circle uses
      // it too, while a rectangular one is drawn l1 by b1.
      double column = pad.isCircCol ? 2.0 * pad.r1 : pad.b1;
      drawarea.Children.Clear();
      drawarea.Height = 2.0 * d + Math.Max(D, h * 2.5);
      // Three margins plus D for the plan and D for the section.
      drawarea.Width = 3.0 * d + 2.0 * D;
      double y0 = d + Math.Max(D, h * 2.5);
      Point centre = new Point(d + D / 2.0, y0 - D / 2.0);
      AddCircle(drawarea, centre, D);
      // Shifted right by ex1 and up by ey, as in the rectangular plans.
      Point columnCentre = new Point(centre.X + pad.ex1, centre.Y - pad.ey);
      if (pad.isCircCol)
        AddCircle(drawarea, columnCentre, column);
      else
        AddBox(drawarea, columnCentre, pad.l1, pad.b1);
      // Dimension along the circle's bottom, spanning its whole diameter at the inner tier.
      AddDim(drawarea, new Point(centre.X - D / 2.0, centre.Y + D / 2.0), new Point(centre.X + D / 2.0, centre.Y + D / 2.0), d / 3.0, "R", Dimension.DimmLocation.HorizontDown, act);
      // The section sits one margin to the right of the circle; AddBox returns the box so its
      // centre can place the column and the dimensions.
      Rect section = AddBox(drawarea, new Point(centre.X + D / 2.0 + d + D / 2.0, y0 - h / 2.0), D, h);
      // The stub stands on the section top, shifted by ey.
      AddColumn(drawarea, new Point(section.Point.X + pad.ey, section.Point.Y - h / 2.0), column, h);
      AddDim(drawarea, new Point(section.Point.X + D / 2.0, section.Point.Y - h / 2.0), new Point(section.Point.X + D / 2.0, section.Point.Y + h / 2.0), d / 3.0, "h", Dimension.DimmLocation.VerticalRight, act);
      AddDim(drawarea, new Point(section.Point.X, section.Point.Y), new Point(section.Point.X + pad.ey, section.Point.Y), h / 4.0, "ey", Dimension.DimmLocation.HorizontDown, act);
      // The column-width dimension sits at the stub's top, h above the section top (section centre
      // minus 1.5 h); its label follows the column type.
      AddDim(drawarea, new Point(section.Point.X + pad.ey - column / 2.0, section.Point.Y - h * 1.5), new Point(section.Point.X + pad.ey + column / 2.0, section.Point.Y - h * 1.5), d / 3.0, pad.isCircCol ? "r1" : "b1", Dimension.DimmLocation.HorizontUp, act);
    }

    /// <summary>
    /// Same mapping as DrawStepOne but with Top.Slope, so the section shows a sloped top instead of
    /// a block.
    /// </summary>
    private static void DrawTrapezPadOne(
      TrapezOneModel trapez,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (trapez == null)
        return;
      DrawSketch(drawarea, act, trapez.L, trapez.B, trapez.h, Top.Slope, trapez.L1, trapez.B1, trapez.h1, trapez.ey, trapez.l1, trapez.b1, trapez.ex1);
    }

    /// <summary>
    /// Strip form of the sloped pad, with the same 2 B plan values and zero offset as
    /// DrawStripStep.
    /// </summary>
    private static void DrawTrapezStrip(
      TrapezStripModel trapez,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (trapez == null)
        return;
      DrawSketch(drawarea, act, 2.0 * trapez.B, trapez.B, trapez.h, Top.Slope, 2.0 * trapez.B, trapez.B1, trapez.h1, trapez.ey, 2.0 * trapez.B, trapez.b1, 0.0);
    }

    /// <summary>
    /// Sloped pad with a second column; same mapping as DrawStepTwo.
    /// </summary>
    private static void DrawTrapezPadTwo(
      TrapezTwoModel trapez,
      Canvas drawarea,
      Func<string, string> act)
    {
      if (trapez == null)
        return;
      DrawSketch(drawarea, act, trapez.L, trapez.B, trapez.h, Top.Slope, trapez.L1, trapez.B1, trapez.h1, trapez.ey, trapez.l1, trapez.b1, trapez.ex1, trapez.l2, trapez.b2, trapez.ex2);
    }

    /// <summary>The upper part of a pad over its base block: none, a step, or a sloped top.</summary>
    private enum Top
    {
      /// <summary>
      /// DrawSketch adds no outline, no height above the base and no h1 or B1 dimensions.
      /// </summary>
      None,
      /// <summary>
      /// A B1 by h1 block centred on the section top.
      /// </summary>
      Step,
      /// <summary>
      /// A polygon from the full base width at the section top, narrowing to B1 at h1 above it.
      /// </summary>
      Slope
    }

    /// <summary>
    /// The layout of DrawPadOne for the other rectangular pads and the strips: the plan (L x B
    /// with the upper part's L1 x B1 outline and the columns l x b, off the centre by ex and
    /// -ey) on the left, the section across B on the right, each dimension named by its
    /// parameter (a clicked dimension hands the name to act). A strip has no length, so its plan
    /// shows a piece 2 B long. A second column is drawn when l2 is above zero.
    /// </summary>
    private static void DrawSketch(Canvas c, Func<string, string> act, double L, double B, double h, Top top, double L1, double B1, double h1, double ey,
      double l1, double b1, double ex1, double l2 = 0.0, double b2 = 0.0, double ex2 = 0.0)
    {
      if (c == null)
        return;
      // up is the height the column stands above the base: h1 for a step or slope, 0 otherwise.
      double d = 150.0, up = top == Top.None ? 0.0 : h1;
      c.Children.Clear();
      // With L 300, B 200, h 50, h1 30 and a step, (h + up) * 2.5 is 200, so Height is 500, Width
      // is 950, y0 is 350 and the plan centre is (300, 250).
      c.Height = 2.0 * d + Math.Max(B, (h + up) * 2.5);
      c.Width = 3.0 * d + L + B;
      double y0 = d + Math.Max(B, (h + up) * 2.5);
      Rect plan = AddBox(c, new Point(d + L / 2.0, y0 - B / 2.0), L, B);
      // The upper part's outline shares the plan centre.
      if (top != Top.None)
        AddBox(c, plan.Point, L1, B1);
      AddBox(c, new Point(plan.Point.X + ex1, plan.Point.Y - ey), l1, b1);
      // l2 defaults to 0, so callers without a second column draw none; the second column uses the
      // same ey as the first.
      if (l2 > 0.0)
        AddBox(c, new Point(plan.Point.X + ex2, plan.Point.Y - ey), l2, b2);
      AddDim(c, new Point(plan.Point.X - L / 2.0, plan.Point.Y + B / 2.0), new Point(plan.Point.X + L / 2.0, plan.Point.Y + B / 2.0), d / 3.0, "L", Dimension.DimmLocation.HorizontDown, act);
      AddDim(c, new Point(plan.Point.X + L / 2.0, plan.Point.Y - B / 2.0), new Point(plan.Point.X + L / 2.0, plan.Point.Y + B / 2.0), d / 3.0, "B", Dimension.DimmLocation.VerticalRight, act);
      AddDim(c, new Point(plan.Point.X + ex1 - l1 / 2.0, plan.Point.Y - B / 2.0), new Point(plan.Point.X + ex1 + l1 / 2.0, plan.Point.Y - B / 2.0), d / 3.0, "l1", Dimension.DimmLocation.HorizontUp, act);
      // Placed at two thirds of the margin so it clears the l1 dimension, since both run along the
      // top edge.
      if (l2 > 0.0)
        AddDim(c, new Point(plan.Point.X + ex2 - l2 / 2.0, plan.Point.Y - B / 2.0), new Point(plan.Point.X + ex2 + l2 / 2.0, plan.Point.Y - B / 2.0), d / 3.0 * 2.0, "l2", Dimension.DimmLocation.HorizontUp, act);
      // In the example the section centre is (700, 325) and its top, topY, is 300.
      Rect section = AddBox(c, new Point(plan.Point.X + L / 2.0 + d + B / 2.0, y0 - h / 2.0), B, h);
      double x = section.Point.X, topY = section.Point.Y - h / 2.0;
      // The step block is centred h1/2 above topY, spanning 270 to 300 in the example.
      if (top == Top.Step)
        AddBox(c, new Point(x, topY - h1 / 2.0), B1, h1);
      else if (top == Top.Slope)
        c.Children.Add(new Polygon { Stroke = Brushes.Black, Fill = Brushes.LightGray, Points = new PointCollection { new Point(x - B / 2.0, topY), new Point(x + B / 2.0, topY), new Point(x + B1 / 2.0, topY - h1), new Point(x - B1 / 2.0, topY - h1) } });
      // The column foot is raised by up to stand on the upper part, at 270 in the example, and
      // shifted by ey; the stub's height is h.
      AddColumn(c, new Point(x + ey, topY - up), b1, h);
      AddDim(c, new Point(x - B / 2.0, section.Point.Y + h / 2.0), new Point(x + B / 2.0, section.Point.Y + h / 2.0), d / 3.0, "B", Dimension.DimmLocation.HorizontDown, act);
      // h is measured from the base top, leaving out the upper part, which gets its own h1
      // dimension at the outer tier.
      AddDim(c, new Point(x + B / 2.0, topY), new Point(x + B / 2.0, section.Point.Y + h / 2.0), d / 3.0, "h", Dimension.DimmLocation.VerticalRight, act);
      AddDim(c, new Point(x, section.Point.Y), new Point(x + ey, section.Point.Y), h / 4.0, "ey", Dimension.DimmLocation.HorizontDown, act);
      // Only a step or slope has h1 and B1 to dimension; B1 is measured along the upper part's top
      // edge.
      if (top != Top.None)
      {
        AddDim(c, new Point(x + B / 2.0, topY - h1), new Point(x + B / 2.0, topY), d / 3.0 * 2.0, "h1", Dimension.DimmLocation.VerticalRight, act);
        AddDim(c, new Point(x - B1 / 2.0, topY - h1), new Point(x + B1 / 2.0, topY - h1), d / 3.0 * 2.0, "B1", Dimension.DimmLocation.HorizontUp, act);
      }
    }

    private static Rect AddBox(Canvas c, Point centre, double w, double h)
    {
      // A grey, black-outlined Rect centred on the point; it is returned so callers can read its
      // Point to place related shapes.
      Rect box = new Rect { Point = centre, W = w, H = h, Stroke = Brushes.Black, Fill = Brushes.LightGray };
      c.Children.Add(box);
      return box;
    }

    private static void AddCircle(Canvas c, Point centre, double diameter)
    {
      Ellipse circle = new Ellipse { Width = diameter, Height = diameter, Stroke = Brushes.Black, Fill = Brushes.LightGray };
      // Ellipse is positioned by its top-left corner, so the corner is set half the diameter left
      // of and above the centre.
      Canvas.SetLeft(circle, centre.X - diameter / 2.0);
      Canvas.SetTop(circle, centre.Y - diameter / 2.0);
      c.Children.Add(circle);
    }

    /// <summary>A column stub of the given width standing on the point, broken off at its top.</summary>
    private static void AddColumn(Canvas c, Point foot, double width, double height)
    {
      // Centred half its height above the foot, so the stub spans from the foot up to height above
      // it.
      OpenRect column = new OpenRect { H = height, W = width, Point = new Point(foot.X, foot.Y - height / 2.0), Stroke = Brushes.Black };
      c.Children.Add(column);
      // The gap line lies along the stub's top edge.
      c.Children.Add(new GapLine(new Point(foot.X - width / 2.0, foot.Y - height), new Point(foot.X + width / 2.0, foot.Y - height)) { Stroke = Brushes.Black });
      // The axis runs from the stub's top down to height below the foot, which reaches the section
      // bottom when the section has the same height.
      c.Children.Add(new DashedLine(new Point(foot.X, foot.Y - height), new Point(foot.X, foot.Y + height)) { Stroke = Brushes.Black });
    }

    private static void AddDim(Canvas c, Point from, Point to, double offset, string name, Dimension.DimmLocation location, Func<string, string> act)
    {
      // Every dimension here takes the same steps: build it from both ends, the offset, the label
      // and the side, set Location1 to that side, attach act, and draw it on the canvas.
      Dimension dimension = new Dimension(from, to, offset, name, location);
      dimension.Location1 = location;
      dimension.DimAction = act;
      dimension.Draw(c);
    }
  }
}
