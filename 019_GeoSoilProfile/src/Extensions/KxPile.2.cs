/*
 * Draws a pile as WPF shapes on a canvas: a dashed axis with one marker per depth value, a cap and
 * body, width and depth dimension lines with end dots, rotated labels, and optionally a top-level
 * marker. Every vertical position is computed as depth * scale + topOffset, and every horizontal
 * position is an offset from the axis X. Initialize builds the shapes in a fixed order because
 * later steps read coordinates set by earlier ones. Resize moves the existing shapes without
 * creating any, and GetShapes returns the elements for the host to add.
 */
using GeoCommonUtils;
using GeoSoilDatabase;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.Extensions
{
  /// <summary>
  /// Implements the viewer extension through Initialize, Resize and GetShapes. Before Initialize,
  /// itemsSource and pileParameters must be assigned, and the marker and dot lists and the shape
  /// fields must already hold instances. itemsSource needs at least one value, because its first
  /// and last entries are read everywhere.
  /// </summary>
  public class KxPile : ExtensionBase.IViewerExtension
  {
    /// <summary>
    /// Depth values along the pile. The first entry is where the cap sits and the last is the far
    /// end of the body; one marker ellipse is drawn per entry.
    /// </summary>
    public List<double> itemsSource;
    /// <summary>
    /// Supplies the segment depths, quantities and pile size for the labels. An hDepth2 of zero
    /// switches off the second segment's line, label and dot.
    /// </summary>
    public PileParameters pileParameters;
    private double[] extraValues1;
    private double[] extraValues2;
    /// <summary>
    /// Layout inputs copied from Initialize or Resize and read by every positioning step.
    /// </summary>
    private double scale;
    private double topOffset;
    private double parentWidth;
    private Line axisLine;
    private Rectangle pileBody;
    private Rectangle pileCap;
    private List<Ellipse> depthMarkers;
    private List<Ellipse> dimensionDots;
    private Line[] widthDimensionLines;
    private Line[] depthDimensionLines;
    private Line topLevelLine;
    private Ellipse topLevelDot;
    private TextBlock topLevelText;
    private TextBlock[] dimensionTexts;
    private DoubleCollection dashPattern;
    /// <summary>
    /// Shared by every rotated label, so changing it rotates all of them together.
    /// </summary>
    private RotateTransform verticalTextTransform;
    private Brush pileFill;
    private Brush axisBrush;
    private Brush dimensionBrush;
    /// <summary>
    /// Scratch results of the most recent MeasureText call. Each caller reads textWidth right after
    /// measuring, before the next measurement overwrites it.
    /// </summary>
    private double textWidth;
    private double textHeight;

    /// <summary>
    /// Measures the block's current text with its typeface at a 10-unit em size, so Text must be
    /// set before this is called.
    /// </summary>
    private void MeasureText(TextBlock textBlock)
    {
      FormattedText formattedText = new FormattedText(textBlock.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch), 10.0, textBlock.Foreground);
      textWidth = formattedText.Width;
      textHeight = formattedText.Height;
    }

    /// <summary>
    /// Must run before any other creation step, because markers, pile shapes, dimensions and labels
    /// all position themselves from axisLine.X1, Y1 and Y2.
    /// </summary>
    private void CreateAxisLine()
    {
      StyleAxisLine();
      PositionAxisLine();
    }

    private void StyleAxisLine()
    {
      axisLine.StrokeDashArray = dashPattern;
      axisLine.Stroke = axisBrush;
      axisLine.SetValue(Panel.ZIndexProperty, 100);
      axisLine.StrokeThickness = 1.0;
    }

    private void PositionAxisLine()
    {
      // The axis sits 25 units left of the parent's centre, so a parentWidth of 400 gives X = 175.
      axisLine.X1 = parentWidth / 2.0 - 25.0;
      axisLine.X2 = parentWidth / 2.0 - 25.0;
      // The axis spans from the first depth to the last. With first = 2, last = 12, scale = 10 and
      // topOffset = 50, it runs from Y = 70 to Y = 170.
      axisLine.Y1 = itemsSource[0] * scale + topOffset;
      axisLine.Y2 = itemsSource[itemsSource.Count - 1] * scale + topOffset;
    }

    /// <summary>
    /// AddDepthMarkers appends to the list, so it has to be empty beforehand; Initialize clears it,
    /// and a second call without clearing would double the markers.
    /// </summary>
    private void CreateDepthMarkers()
    {
      AddDepthMarkers();
      PositionDepthMarkers();
    }

    private void AddDepthMarkers()
    {
      for (int i = 0; i < itemsSource.Count; i++)
      {
        Ellipse marker = new Ellipse();
        marker.Width = 5.0;
        marker.Height = 5.0;
        marker.StrokeThickness = 0.5;
        marker.Stroke = axisBrush;
        depthMarkers.Add(marker);
      }
    }

    /// <summary>
    /// Index i of depthMarkers is paired with index i of itemsSource, so the list must hold at
    /// least as many markers as there are depths.
    /// </summary>
    private void PositionDepthMarkers()
    {
      for (int i = 0; i < itemsSource.Count; i++)
      {
        depthMarkers[i].SetValue(Panel.ZIndexProperty, 100);
        // Subtracting half the 5-unit height centres each ellipse on its depth line rather than
        // hanging it below.
        depthMarkers[i].SetValue(Canvas.TopProperty, itemsSource[i] * scale - depthMarkers[i].Height / 2.0 + topOffset);
        depthMarkers[i].SetValue(Canvas.LeftProperty, axisLine.X1 - depthMarkers[i].Width / 2.0);
      }
    }

    /// <summary>
    /// Both shapes use ZIndex 99, one below the axis and markers at 100, so the dashed axis stays
    /// visible on top of the filled pile.
    /// </summary>
    private void CreatePileShapes()
    {
      CreatePileCap();
      CreatePileBody();
    }

    private void CreatePileCap()
    {
      pileCap.Height = 18.0;
      pileCap.Width = 65.0;
      pileCap.Fill = pileFill;
      pileCap.SetValue(Panel.ZIndexProperty, 99);
      // The cap is placed entirely above the pile top: its bottom edge is at the first depth's Y.
      // With an axis at X = 175, the 65-wide cap spans from X = 142.5 to X = 207.5.
      pileCap.SetValue(Canvas.TopProperty, itemsSource[0] * scale + topOffset - pileCap.Height);
      pileCap.SetValue(Canvas.LeftProperty, axisLine.X1 - pileCap.Width / 2.0);
    }

    private void CreatePileBody()
    {
      // The body covers the full depth range. The extra half unit is added to the scaled length,
      // so depths 2 to 12 at scale 10 give a height of 100.5.
      pileBody.Height = (itemsSource.Last() - itemsSource[0]) * scale + 0.5;
      pileBody.Width = 27.0;
      pileBody.Fill = pileFill;
      pileBody.SetValue(Panel.ZIndexProperty, 99);
      pileBody.SetValue(Canvas.TopProperty, itemsSource[0] * scale + topOffset);
      pileBody.SetValue(Canvas.LeftProperty, axisLine.X1 - pileBody.Width / 2.0);
    }

    private void CreateWidthDimension()
    {
      widthDimensionLines[0] = new Line();
      widthDimensionLines[0].Stroke = dimensionBrush;
      widthDimensionLines[0].StrokeThickness = 1.0;
      widthDimensionLines[1] = new Line();
      widthDimensionLines[1].Stroke = dimensionBrush;
      widthDimensionLines[1].StrokeThickness = 1.0;
      widthDimensionLines[2] = new Line();
      widthDimensionLines[2].Stroke = dimensionBrush;
      widthDimensionLines[2].StrokeThickness = 1.0;
      widthDimensionLines[3] = new Line();
      widthDimensionLines[3].Stroke = dimensionBrush;
      widthDimensionLines[3].StrokeThickness = 0.5;
      widthDimensionLines[4] = new Line();
      widthDimensionLines[4].Stroke = dimensionBrush;
      widthDimensionLines[4].StrokeThickness = 0.5;
      widthDimensionLines[4].SnapsToDevicePixels = true;
      widthDimensionLines[0].SetValue(Panel.ZIndexProperty, 99);
      widthDimensionLines[1].SetValue(Panel.ZIndexProperty, 99);
      widthDimensionLines[2].SetValue(Panel.ZIndexProperty, 99);
      widthDimensionLines[3].SetValue(Panel.ZIndexProperty, 99);
      widthDimensionLines[4].SetValue(Panel.ZIndexProperty, 99);
      // Reads the Canvas.Left that CreatePileBody already set, so this step must run after it.
      double left = (double) pileBody.GetValue(Canvas.LeftProperty);
      // The dimension is anchored to the last depth marker's top, which sits 30 units above the
      // dimension line. It therefore depends on PositionDepthMarkers having run.
      double top = (double) depthMarkers.Last().GetValue(Canvas.TopProperty);
      // The dimension line overhangs the body by 5 on each side. A body at left 161.5 and width 27
      // gives a line from 156.5 to 193.5.
      widthDimensionLines[0].X1 = left - 5.0;
      widthDimensionLines[0].X2 = left + pileBody.Width + 5.0;
      widthDimensionLines[0].Y1 = top + 30.0;
      widthDimensionLines[0].Y2 = top + 30.0;
      widthDimensionLines[1].X1 = left + 1.0;
      widthDimensionLines[1].X2 = left + 1.0;
      widthDimensionLines[1].Y1 = top + 15.0;
      widthDimensionLines[1].Y2 = top + 35.0;
      widthDimensionLines[2].X1 = left + pileBody.Width;
      widthDimensionLines[2].X2 = left + pileBody.Width;
      widthDimensionLines[2].Y1 = top + 15.0;
      widthDimensionLines[2].Y2 = top + 35.0;
      widthDimensionLines[3].X1 = left - 2.0;
      widthDimensionLines[3].X2 = left + 4.0;
      widthDimensionLines[3].Y1 = top + 33.0;
      widthDimensionLines[3].Y2 = top + 26.0;
      widthDimensionLines[4].X1 = left + pileBody.Width - 3.0;
      widthDimensionLines[4].X2 = left + pileBody.Width + 3.0;
      widthDimensionLines[4].Y1 = top + 33.0;
      widthDimensionLines[4].Y2 = top + 26.0;
    }

    private void CreateDepthDimension()
    {
      depthDimensionLines[0] = new Line();
      depthDimensionLines[0].Stroke = dimensionBrush;
      depthDimensionLines[0].StrokeThickness = 1.0;
      depthDimensionLines[0].SetValue(Panel.ZIndexProperty, 100);
      depthDimensionLines[1] = new Line();
      depthDimensionLines[1].Stroke = dimensionBrush;
      depthDimensionLines[1].StrokeThickness = 1.0;
      depthDimensionLines[1].SetValue(Panel.ZIndexProperty, 100);
      depthDimensionLines[2] = new Line();
      depthDimensionLines[2].Stroke = dimensionBrush;
      depthDimensionLines[2].StrokeThickness = 1.0;
      depthDimensionLines[2].SetValue(Panel.ZIndexProperty, 100);
      depthDimensionLines[3] = new Line();
      depthDimensionLines[3].Stroke = dimensionBrush;
      depthDimensionLines[3].StrokeThickness = 1.0;
      depthDimensionLines[3].SetValue(Panel.ZIndexProperty, 100);
      depthDimensionLines[0].X1 = axisLine.X1 + 60.0;
      depthDimensionLines[0].X2 = axisLine.X2 + 60.0;
      depthDimensionLines[0].Y1 = axisLine.Y1 - 5.0;
      depthDimensionLines[0].Y2 = axisLine.Y2 + 10.0;
      depthDimensionLines[1].X1 = axisLine.X1 + 90.0;
      depthDimensionLines[1].X2 = axisLine.X2 + 90.0;
      depthDimensionLines[1].Y1 = axisLine.Y1 - 5.0;
      depthDimensionLines[1].Y2 = axisLine.Y2 + 10.0;
      depthDimensionLines[2].X1 = axisLine.X1 + 30.0;
      depthDimensionLines[2].X2 = axisLine.X1 + 100.0;
      depthDimensionLines[2].Y1 = axisLine.Y2;
      depthDimensionLines[2].Y2 = axisLine.Y2;
      depthDimensionLines[3].X1 = axisLine.X1 + 50.0;
      depthDimensionLines[3].X2 = axisLine.X1 + 100.0;
      depthDimensionLines[3].Y1 = axisLine.Y1;
      depthDimensionLines[3].Y2 = axisLine.Y1;
      // With hDepth2 at zero, slot 4 is never assigned, so every later use of index 4 is guarded
      // by the same test.
      if (pileParameters.hDepth2 == 0.0)
        return;
      depthDimensionLines[4] = new Line();
      depthDimensionLines[4].Stroke = dimensionBrush;
      depthDimensionLines[4].StrokeThickness = 1.0;
      depthDimensionLines[4].SetValue(Panel.ZIndexProperty, 100);
      depthDimensionLines[4].X1 = axisLine.X1 + 30.0;
      depthDimensionLines[4].X2 = axisLine.X1 + 70.0;
      // The boundary lies hDepth1 away from the first depth, on the side where depth decreases.
      // With first = 2, hDepth1 = 4, scale = 10 and topOffset = 50, its Y is (2 − 4) * 10 + 50 =
      // 30.
      depthDimensionLines[4].Y1 = (itemsSource[0] - pileParameters.hDepth1) * scale + topOffset;
      depthDimensionLines[4].Y2 = depthDimensionLines[4].Y1;
    }

    /// <summary>
    /// Draws a vertical line from depth zero (Y = topOffset) to the pile top 90 units right of the
    /// axis, with a dot at depth zero and a rotated label beside it. Initialize calls this only
    /// when the first depth is nonzero.
    /// </summary>
    private void CreateTopLevelMarker()
    {
      topLevelLine = new Line();
      topLevelLine.Stroke = dimensionBrush;
      topLevelLine.StrokeThickness = 1.0;
      topLevelLine.SetValue(Panel.ZIndexProperty, 100);
      topLevelLine.X1 = axisLine.X1 + 90.0;
      topLevelLine.X2 = axisLine.X2 + 90.0;
      topLevelLine.Y1 = topOffset;
      topLevelLine.Y2 = axisLine.Y1;
      Ellipse dot = new Ellipse();
      dot.Width = 3.0;
      dot.Height = 3.0;
      dot.Fill = dimensionBrush;
      topLevelDot = dot;
      topLevelDot.SetValue(Panel.ZIndexProperty, 100);
      double radius = topLevelDot.Width / 2.0;
      // Subtracting the 1.5 radius centres the 3-unit dot on the depth-zero line.
      topLevelDot.SetValue(Canvas.TopProperty, topOffset - radius);
      topLevelDot.SetValue(Canvas.LeftProperty, axisLine.X1 + 90.0 - radius);
      topLevelText = new TextBlock();
      topLevelText.FontSize = 11.0;
      topLevelText.Foreground = dimensionBrush;
      topLevelText.SetValue(Panel.ZIndexProperty, 100);
      topLevelText.SnapsToDevicePixels = true;
      string text;
      // The label shows the pile top level as a positive number: metres are negated, and feet are
      // the negated metres divided by 0.3048.
      if (!ProjectProperties.GetThis.IsMetricStructureDimension)
      {
        double feet = -itemsSource[0] / 0.3048;
        // The feet and metre branches each format their value with the string returned by the
        // lookup call, using the current UI culture's number format.
        text = feet.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1360), CultureInfo.CurrentUICulture.NumberFormat);
      }
      else
      {
        double metres = -itemsSource[0];
        text = metres.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1374), CultureInfo.CurrentUICulture.NumberFormat);
      }
      topLevelText.Text = text;
      MeasureText(topLevelText);
      // The rotated label is positioned by its unrotated box, so adding half of textWidth to Top
      // centres it vertically on the midpoint between depth zero and the pile top.
      topLevelText.RenderTransform = verticalTextTransform;
      topLevelText.SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
      topLevelText.SetValue(Canvas.TopProperty, topOffset + itemsSource[0] * scale / 2.0 + textWidth / 2.0);
    }

    /// <summary>
    /// Builds four labels: the pile size, the first segment's quantity and spacing, the total
    /// length, and the second segment's quantity and spacing. It reads widthDimensionLines[0] and
    /// axisLine, so it must run after both dimension builders.
    /// </summary>
    public void SetTextBlocks()
    {
      for (int i = 0; i < 4; i++)
      {
        dimensionTexts[i] = new TextBlock();
        dimensionTexts[i].FontSize = 11.0;
        dimensionTexts[i].Foreground = dimensionBrush;
        dimensionTexts[i].SetValue(Panel.ZIndexProperty, 100);
        dimensionTexts[i].SnapsToDevicePixels = true;
      }
      // Spacing is segment depth divided by quantity, so an hDepth1 of 6 with an aQuantity1 of 4
      // gives 1.5.
      double spacing1 = pileParameters.hDepth1 / pileParameters.aQuantity1;
      double spacing2 = pileParameters.hDepth2 / pileParameters.aQuantity2;
      NumberFormatInfo numberFormat = CultureInfo.CurrentUICulture.NumberFormat;
      // In imperial mode the size, spacings and total are divided by 0.3048 to show feet. In
      // metric mode they are printed unchanged, and the quantities are concatenated as they are in
      // both modes.
      if (ProjectProperties.GetThis.IsMetricStructureDimension)
      {
        dimensionTexts[0].Text = pileParameters.bPileSize.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1388), numberFormat);
        dimensionTexts[1].Text = pileParameters.aQuantity1 + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1402) + spacing1.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1412), numberFormat);
        double totalLength = pileParameters.hDepth1 + pileParameters.hDepth2;
        dimensionTexts[2].Text = totalLength.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1426), numberFormat);
        dimensionTexts[3].Text = pileParameters.aQuantity2 + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1440) + spacing2.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1450), numberFormat);
      }
      else
      {
        double pileSize = pileParameters.bPileSize / 0.3048;
        dimensionTexts[0].Text = pileSize.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1464), numberFormat);
        double spacing1Feet = spacing1 / 0.3048;
        dimensionTexts[1].Text = pileParameters.aQuantity1 + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1478) + spacing1Feet.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1488), numberFormat);
        double totalLengthFeet = (pileParameters.hDepth1 + pileParameters.hDepth2) / 0.3048;
        dimensionTexts[2].Text = totalLengthFeet.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1502), numberFormat);
        double spacing2Feet = spacing2 / 0.3048;
        dimensionTexts[3].Text = pileParameters.aQuantity2 + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1516) + spacing2Feet.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1526), numberFormat);
      }
      MeasureText(dimensionTexts[0]);
      // Centres the label over the body. widthDimensionLines[0].X1 + 5 is the body's left edge;
      // adding half of 27 and subtracting half the text width puts the text's midpoint on the
      // body's centre line.
      dimensionTexts[0].SetValue(Canvas.LeftProperty, widthDimensionLines[0].X1 + 5.0 + pileBody.Width / 2.0 - textWidth / 2.0);
      dimensionTexts[0].SetValue(Canvas.TopProperty, widthDimensionLines[0].Y1 - 15.0);
      MeasureText(dimensionTexts[1]);
      dimensionTexts[1].RenderTransform = verticalTextTransform;
      dimensionTexts[1].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
      // Centres the rotated first-segment label on the midpoint between the first depth and the
      // boundary. With first = 2, hDepth1 = 4, scale = 10 and topOffset = 50, the midpoint Y is 50
      // − 20 + 20 = 50, plus half of textWidth.
      dimensionTexts[1].SetValue(Canvas.TopProperty, topOffset + -pileParameters.hDepth1 * scale / 2.0 + itemsSource[0] * scale + textWidth / 2.0);
      MeasureText(dimensionTexts[2]);
      dimensionTexts[2].RenderTransform = verticalTextTransform;
      dimensionTexts[2].SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
      // Centres the rotated total-length label on the midpoint of the whole pile, 75 units right
      // of the axis.
      dimensionTexts[2].SetValue(Canvas.TopProperty, topOffset + (itemsSource.Last() - itemsSource[0]) * scale / 2.0 + itemsSource[0] * scale + textWidth / 2.0);
      // The fourth label's text is set even when hDepth2 is zero, but it is only measured, rotated
      // and positioned when the second segment exists.
      if (pileParameters.hDepth2 == 0.0)
        return;
      MeasureText(dimensionTexts[3]);
      dimensionTexts[3].RenderTransform = verticalTextTransform;
      dimensionTexts[3].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
      // Centres the second-segment label on the midpoint between the boundary (first − hDepth1)
      // and hDepth2 further on.
      dimensionTexts[3].SetValue(Canvas.TopProperty, topOffset + -pileParameters.hDepth1 * scale + -pileParameters.hDepth2 * scale / 2.0 + itemsSource[0] * scale + textWidth / 2.0);
    }

    /// <summary>
    /// Adds seven 3-unit dots: 0 and 1 at the top of the two vertical depth lines, 2 and 3 at their
    /// crossing with the bottom line, 4 and 5 at the width line's ends, and 6 at the segment
    /// boundary. Like the markers, it appends and needs an empty list.
    /// </summary>
    private void CreateDimensionDots()
    {
      for (int i = 0; i < 7; i++)
      {
        Ellipse dot = new Ellipse();
        dot.Width = 3.0;
        dot.Height = 3.0;
        dot.Fill = dimensionBrush;
        dimensionDots.Add(dot);
      }
      for (int i = 0; i < 7; i++)
        dimensionDots[i].SetValue(Panel.ZIndexProperty, 100);
      // All dots share the same size, so one radius taken from the first dot centres every dot on
      // its point.
      double radius = dimensionDots[0].Width / 2.0;
      dimensionDots[0].SetValue(Canvas.TopProperty, topOffset + itemsSource[0] * scale - radius);
      dimensionDots[1].SetValue(Canvas.TopProperty, topOffset + itemsSource[0] * scale - radius);
      // Reads the Y coordinates set by CreateDepthDimension and CreateWidthDimension, so it must
      // run after both.
      dimensionDots[2].SetValue(Canvas.TopProperty, depthDimensionLines[2].Y1 - radius);
      dimensionDots[3].SetValue(Canvas.TopProperty, depthDimensionLines[2].Y1 - radius);
      dimensionDots[4].SetValue(Canvas.TopProperty, widthDimensionLines[0].Y1 - radius);
      dimensionDots[5].SetValue(Canvas.TopProperty, widthDimensionLines[0].Y1 - radius);
      dimensionDots[0].SetValue(Canvas.LeftProperty, depthDimensionLines[0].X1 - radius);
      dimensionDots[1].SetValue(Canvas.LeftProperty, depthDimensionLines[1].X1 - radius);
      dimensionDots[2].SetValue(Canvas.LeftProperty, depthDimensionLines[0].X1 - radius);
      dimensionDots[3].SetValue(Canvas.LeftProperty, depthDimensionLines[1].X1 - radius);
      dimensionDots[4].SetValue(Canvas.LeftProperty, widthDimensionLines[1].X1 - radius);
      dimensionDots[5].SetValue(Canvas.LeftProperty, widthDimensionLines[2].X1 - radius);
      // Dot 6 stays created but unpositioned when there is no second segment.
      if (pileParameters.hDepth2 == 0.0)
        return;
      dimensionDots[6].SetValue(Canvas.TopProperty, topOffset + (itemsSource[0] - pileParameters.hDepth1) * scale - radius);
      dimensionDots[6].SetValue(Canvas.LeftProperty, depthDimensionLines[0].X1 - radius);
    }

    /// <summary>
    /// Returns the elements for the host to place on its canvas; the list is rebuilt on every call.
    /// </summary>
    public List<FrameworkElement> GetShapes()
    {
      List<FrameworkElement> shapes = new List<FrameworkElement>();
      shapes.Add(axisLine);
      shapes.Add(pileCap);
      shapes.Add(pileBody);
      for (int i = 0; i < depthMarkers.Count; ++i)
        shapes.Add(depthMarkers[i]);
      for (int i = 0; i < 3; ++i)
        shapes.Add(widthDimensionLines[i]);
      // topLevelLine is null whenever Initialize skipped the marker, so the null test also decides
      // whether the dot and text are returned.
      if (topLevelLine != null)
      {
        shapes.Add(topLevelLine);
        shapes.Add(topLevelDot);
        shapes.Add(topLevelText);
      }
      // With no second segment, the last element of each of the three collections is left out. For
      // the seven dots this drops dot 6, the one positioned only when hDepth2 is nonzero.
      if (pileParameters.hDepth2 == 0.0)
      {
        for (int i = 0; i < depthDimensionLines.Length - 1; ++i)
          shapes.Add(depthDimensionLines[i]);
        for (int i = 0; i < dimensionTexts.Length - 1; ++i)
          shapes.Add(dimensionTexts[i]);
        for (int i = 0; i < dimensionDots.Count - 1; ++i)
          shapes.Add(dimensionDots[i]);
      }
      else
      {
        for (int i = 0; i < depthDimensionLines.Length; ++i)
          shapes.Add(depthDimensionLines[i]);
        for (int i = 0; i < dimensionTexts.Length; ++i)
          shapes.Add(dimensionTexts[i]);
        for (int i = 0; i < dimensionDots.Count; ++i)
          shapes.Add(dimensionDots[i]);
      }
      return shapes;
    }

    /// <summary>
    /// Rebuilds the whole drawing for new layout values, and must be called before Resize or
    /// GetShapes. The order of calls matters because each step reads positions set by the ones
    /// before it.
    /// </summary>
    public void Initialize(double _parentWidth, double _parentTopOffset, double _parentScale)
    {
      // Removing from the end empties the lists, so the append-based builders below start from
      // zero and counts stay matched to itemsSource.
      for (int i = depthMarkers.Count; i > 0; i--)
        depthMarkers.RemoveAt(i - 1);
      for (int i = dimensionDots.Count; i > 0; i--)
        dimensionDots.RemoveAt(i - 1);
      // Reset so that a pile whose first depth is now zero does not return an old top-level marker
      // from GetShapes.
      topLevelLine = null;
      topLevelDot = null;
      scale = _parentScale;
      topOffset = _parentTopOffset;
      parentWidth = _parentWidth;
      CreateAxisLine();
      CreateDepthMarkers();
      CreatePileShapes();
      CreateWidthDimension();
      CreateDepthDimension();
      SetTextBlocks();
      CreateDimensionDots();
      // A first depth of zero would make the top-level line zero-length, so the marker is built
      // only otherwise.
      if (itemsSource[0] != 0.0)
        CreateTopLevelMarker();
    }

    /// <summary>
    /// Repositions the existing shapes for a new width, offset or scale without creating any and
    /// without changing label text or units. It relies on Initialize having run with the same
    /// itemsSource and pileParameters, since it indexes the markers, dots, lines and texts built
    /// there.
    /// </summary>
    public void Resize(double _parentWidth, double _parentTopOffset, double _parentScale)
    {
      parentWidth = _parentWidth;
      topOffset = _parentTopOffset;
      scale = _parentScale;
      axisLine.X1 = parentWidth / 2.0 - 25.0;
      axisLine.X2 = parentWidth / 2.0 - 25.0;
      axisLine.Y1 = itemsSource[0] * scale + topOffset;
      axisLine.Y2 = itemsSource[itemsSource.Count - 1] * scale + topOffset;
      // Uses the same marker formula as PositionDepthMarkers and must come before the width
      // dimension below, which reads the last marker's Top.
      for (int i = 0; i < itemsSource.Count; i++)
      {
        depthMarkers[i].SetValue(Canvas.TopProperty, itemsSource[i] * scale - depthMarkers[i].Height / 2.0 + topOffset);
        depthMarkers[i].SetValue(Canvas.LeftProperty, axisLine.X1 - depthMarkers[i].Width / 2.0);
      }
      // The body height here adds 2.5 to the scaled length, so after a resize the body is 2 units
      // longer than Initialize made it.
      pileBody.Height = (itemsSource.Last() - itemsSource[0]) * scale + 2.5;
      pileCap.SetValue(Canvas.LeftProperty, axisLine.X1 - pileCap.Width / 2.0);
      pileCap.SetValue(Canvas.TopProperty, itemsSource[0] * scale + topOffset - pileCap.Height);
      pileBody.SetValue(Canvas.LeftProperty, axisLine.X1 - pileBody.Width / 2.0);
      pileBody.SetValue(Canvas.TopProperty, itemsSource[0] * scale + topOffset);
      // Read up front, so dimensionDots must already hold Initialize's seven dots.
      double radius = dimensionDots[0].Width / 2.0;
      double left = (double) pileBody.GetValue(Canvas.LeftProperty);
      double top = (double) depthMarkers.Last().GetValue(Canvas.TopProperty);
      widthDimensionLines[0].X1 = left - 5.0;
      widthDimensionLines[0].X2 = left + pileBody.Width + 5.0;
      widthDimensionLines[1].X1 = left + 1.0;
      widthDimensionLines[1].X2 = left + 1.0;
      widthDimensionLines[2].X1 = left + pileBody.Width;
      widthDimensionLines[2].X2 = left + pileBody.Width;
      widthDimensionLines[3].X1 = left - 2.0;
      widthDimensionLines[3].X2 = left + 4.0;
      widthDimensionLines[4].X1 = left + pileBody.Width - 3.0;
      widthDimensionLines[4].X2 = left + pileBody.Width + 3.0;
      widthDimensionLines[0].Y1 = top + 30.0;
      widthDimensionLines[0].Y2 = top + 30.0;
      widthDimensionLines[1].Y1 = top + 15.0;
      widthDimensionLines[1].Y2 = top + 35.0;
      widthDimensionLines[2].Y1 = top + 15.0;
      widthDimensionLines[2].Y2 = top + 35.0;
      widthDimensionLines[3].Y1 = top + 33.0;
      widthDimensionLines[3].Y2 = top + 26.0;
      widthDimensionLines[4].Y1 = top + 33.0;
      widthDimensionLines[4].Y2 = top + 26.0;
      depthDimensionLines[0].Y1 = axisLine.Y1 - 5.0;
      depthDimensionLines[0].Y2 = axisLine.Y2 + 10.0;
      depthDimensionLines[1].Y1 = axisLine.Y1 - 5.0;
      depthDimensionLines[1].Y2 = axisLine.Y2 + 10.0;
      depthDimensionLines[2].Y1 = axisLine.Y2;
      depthDimensionLines[2].Y2 = axisLine.Y2;
      depthDimensionLines[3].Y1 = axisLine.Y1;
      depthDimensionLines[3].Y2 = axisLine.Y1;
      depthDimensionLines[0].X1 = axisLine.X1 + 60.0;
      depthDimensionLines[0].X2 = axisLine.X2 + 60.0;
      depthDimensionLines[1].X1 = axisLine.X1 + 90.0;
      depthDimensionLines[1].X2 = axisLine.X2 + 90.0;
      depthDimensionLines[2].X1 = axisLine.X1 + 30.0;
      depthDimensionLines[2].X2 = axisLine.X1 + 100.0;
      depthDimensionLines[3].X1 = axisLine.X1 + 50.0;
      depthDimensionLines[3].X2 = axisLine.X1 + 100.0;
      // Mirrors the hDepth2 guards in Initialize, so index 4 of the depth lines and dot 6 are
      // touched only when they were set up.
      if (pileParameters.hDepth2 != 0.0)
      {
        depthDimensionLines[4].X1 = axisLine.X1 + 30.0;
        depthDimensionLines[4].X2 = axisLine.X1 + 70.0;
        depthDimensionLines[4].Y1 = (itemsSource[0] - pileParameters.hDepth1) * scale + topOffset;
        depthDimensionLines[4].Y2 = depthDimensionLines[4].Y1;
        // Labels keep their existing rotation; only Left and Top are recomputed, after
        // re-measuring so textWidth matches the label being centred.
        MeasureText(dimensionTexts[3]);
        dimensionTexts[3].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
        dimensionTexts[3].SetValue(Canvas.TopProperty, topOffset + -pileParameters.hDepth1 * scale + -pileParameters.hDepth2 * scale / 2.0 + itemsSource[0] * scale + textWidth / 2.0);
        dimensionDots[6].SetValue(Canvas.TopProperty, topOffset + (itemsSource[0] - pileParameters.hDepth1) * scale - radius);
        dimensionDots[6].SetValue(Canvas.LeftProperty, depthDimensionLines[0].X1 - radius);
      }
      MeasureText(dimensionTexts[0]);
      dimensionTexts[0].SetValue(Canvas.LeftProperty, widthDimensionLines[0].X1 + 5.0 + pileBody.Width / 2.0 - textWidth / 2.0);
      dimensionTexts[0].SetValue(Canvas.TopProperty, widthDimensionLines[0].Y1 - 15.0);
      MeasureText(dimensionTexts[1]);
      dimensionTexts[1].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
      dimensionTexts[1].SetValue(Canvas.TopProperty, topOffset + -pileParameters.hDepth1 * scale / 2.0 + itemsSource[0] * scale + textWidth / 2.0);
      MeasureText(dimensionTexts[2]);
      dimensionTexts[2].SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
      dimensionTexts[2].SetValue(Canvas.TopProperty, topOffset + (itemsSource.Last() - itemsSource[0]) * scale / 2.0 + itemsSource[0] * scale + textWidth / 2.0);
      dimensionDots[0].SetValue(Canvas.TopProperty, topOffset + itemsSource[0] * scale - radius);
      dimensionDots[1].SetValue(Canvas.TopProperty, topOffset + itemsSource[0] * scale - radius);
      dimensionDots[2].SetValue(Canvas.TopProperty, depthDimensionLines[2].Y1 - radius);
      dimensionDots[3].SetValue(Canvas.TopProperty, depthDimensionLines[2].Y1 - radius);
      dimensionDots[4].SetValue(Canvas.TopProperty, widthDimensionLines[0].Y1 - radius);
      dimensionDots[5].SetValue(Canvas.TopProperty, widthDimensionLines[0].Y1 - radius);
      dimensionDots[0].SetValue(Canvas.LeftProperty, depthDimensionLines[0].X1 - radius);
      dimensionDots[1].SetValue(Canvas.LeftProperty, depthDimensionLines[1].X1 - radius);
      dimensionDots[2].SetValue(Canvas.LeftProperty, depthDimensionLines[0].X1 - radius);
      dimensionDots[3].SetValue(Canvas.LeftProperty, depthDimensionLines[1].X1 - radius);
      dimensionDots[4].SetValue(Canvas.LeftProperty, widthDimensionLines[1].X1 - radius);
      dimensionDots[5].SetValue(Canvas.LeftProperty, widthDimensionLines[2].X1 - radius);
      // When the first depth is zero, no top-level marker exists and topLevelLine is null, so
      // returning here avoids using it.
      if (itemsSource[0] == 0.0)
        return;
      topLevelLine.X1 = axisLine.X1 + 90.0;
      topLevelLine.X2 = axisLine.X2 + 90.0;
      topLevelLine.Y1 = topOffset;
      topLevelLine.Y2 = axisLine.Y1;
      topLevelDot.SetValue(Canvas.TopProperty, topOffset - radius);
      topLevelDot.SetValue(Canvas.LeftProperty, axisLine.X1 + 90.0 - radius);
      MeasureText(topLevelText);
      topLevelText.SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
      // Uses the same centring formula as CreateTopLevelMarker, so the label stays midway between
      // depth zero and the pile top at the new scale.
      topLevelText.SetValue(Canvas.TopProperty, topOffset + itemsSource[0] * scale / 2.0 + textWidth / 2.0);
    }
  }
}
