/*
 * Draws a pile diagram on a WPF Canvas: a dashed centre line with one marker per depth in
 * itemsSource, a filled head and shaft, a width dimension under the shaft, vertical depth
 * dimension lines with rotated labels on the right, and, when itemsSource[0] is not 0, a
 * foundation-level marker. Initialize builds everything in a fixed order, because later steps read
 * coordinates that earlier ones set. Resize moves the same objects for a new width, offset and
 * scale without rebuilding them or changing label text, so it needs a prior Initialize. GetShapes
 * collects the current elements for the host. Every vertical position follows y = value *
 * parentScale + parentTopOffset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeoSoilProfile.Extensions.ExtensionBase;

namespace GeoSoilProfile.Extensions
{
    public class KxPile : GeoSoilProfile.Extensions.ExtensionBase.IViewerExtension
    {
		/// <summary>
		/// Layout inputs stored by Initialize and Resize and read by every placement step.
		/// </summary>
		double parentScale;
		double parentTopOffset;
		double parentWidth;
		
		/// <summary>
		/// Depth values, one marker per entry; [0] is the pile top and the last entry the pile
		/// bottom. It needs at least one entry, or the first itemsSource[0] read throws.
		/// </summary>
		public List<double> itemsSource;
		
		Line mainLine;
		Rectangle pileHead;
		Rectangle pileFoot;
		/// <summary>
		/// Built by AddPoints in itemsSource order, so points[i] always pairs with itemsSource[i];
		/// Resize relies on this and indexes it by itemsSource.Count.
		/// </summary>
		List<Ellipse> points;
		/// <summary>
		/// Seven 3x3 dots marking where dimension lines meet, filled by CreateDots; index 6 is
		/// placed only when pileParameters.hDepth2 is not 0.
		/// </summary>
		List<Ellipse> horLines;
		/// <summary>
		/// Index 0 is the horizontal width line under the shaft, 1 and 2 are its vertical extension
		/// lines, and 3 and 4 are short slanted ticks; at least five slots are written.
		/// </summary>
		Line[] leftTextArrow;
		/// <summary>
		/// Indices 0 and 1 are vertical depth lines, 2 and 3 are the bottom and top horizontals,
		/// and 4 is the section-boundary horizontal, created only when hDepth2 is not 0.
		/// </summary>
		Line[] rightTextArrow;
		Line middleLine;
		Ellipse foundationLevelEllipse;
		TextBlock edFoundationLevelTextBlock;
		/// <summary>
		/// Labels: 0 is the pile size, 1 and 3 are the "count X length" texts for the two sections,
		/// and 2 is the total depth.
		/// </summary>
		TextBlock[] textBlocks;
		
		DoubleCollection dashed;
		
		public PileParameters pileParameters;
		Brush fillBrush;
		Brush stroke;
		RotateTransform rotateTransform;
		Brush blackBrush;
		
		/// <summary>
		/// Scratch output of FormatText; every call overwrites it, so each label must be measured
		/// right before its position is computed.
		/// </summary>
		double FormattedTextWidth;
		double FormattedTextHeight;

		/// <summary>
		/// Expects the shape objects, lists, arrays, brushes and transform to be assigned
		/// beforehand, since it dereferences them without creating them.
		/// </summary>
		public void Initialize(double _parentWidth, double _parentTopOffset, double _parentScale)
		{
			// Emptying both lists stops a second Initialize from appending a fresh set after the
			// old one, which would shift the fixed indices horLines[0..6] and the
			// points-to-itemsSource pairing.
			for (int i1 = points.Count; i1 > 0; i1--)
			{
				points.RemoveAt(i1 - 1);
			}
			for (int i2 = horLines.Count; i2 > 0; i2--)
			{
				horLines.RemoveAt(i2 - 1);
			}
			
		        // Clearing these makes GetShapes skip the foundation pieces unless this run
		        // creates them again.
		        middleLine = null;
		        foundationLevelEllipse = null;
		   
			parentScale = _parentScale;
			parentTopOffset = _parentTopOffset;
			parentWidth = _parentWidth;
			
			// Order matters: points and pile read mainLine.X1, the size arrow reads the shaft's
			// Canvas.Left and the last marker's Canvas.Top, the labels read leftTextArrow[0] and
			// pileFoot.Width, and the dots read both arrow sets.
			CreateMainLine();
			CreatePoints();
			CreatePile();
			CreateSizeArrow();
			CreateDepthArrows();
			SetTextBlocks();
			CreateDots();
			
			// A pile top at depth 0 needs no line from the zero level down to it.
			if(itemsSource[0] != 0)
			{
				CreateFoundationLevel();
			}
		}
		
		  /// <summary>
		  /// Repositions without creating anything, so itemsSource must have no more entries than
		  /// at Initialize, and its [0] must be nonzero only if it was nonzero then, because
		  /// middleLine exists only in that case.
		  /// </summary>
		  public void Resize(double _parentWidth, double _parentTopOffset, double _parentScale)
		{
			parentWidth = _parentWidth;
			parentTopOffset = _parentTopOffset;
			parentScale = _parentScale;
			
			mainLine.X1 = parentWidth / 2 - 25;
			mainLine.X2 = parentWidth / 2 - 25;
			mainLine.Y1 = itemsSource[0] * parentScale + parentTopOffset;
			mainLine.Y2 = itemsSource[itemsSource.Count - 1] * parentScale + parentTopOffset;
			
			// Canvas.Top/Left set the top-left corner, so half the marker size is subtracted to
			// centre each 5x5 ellipse on the line; with scale 10, offset 20 and depth 5, the top
			// is 50 - 2.5 + 20 = 67.5.
			for (int i = 0; i < itemsSource.Count; i++)
			{
				points[i].SetValue(Canvas.TopProperty, itemsSource[i] * parentScale - points[i].Height / 2 + parentTopOffset);
				points[i].SetValue(Canvas.LeftProperty, mainLine.X1 - points[i].Width / 2);
			}
			
			pileFoot.Height = (itemsSource.Last() - itemsSource[0]) * parentScale + 2.5;
			pileHead.SetValue(Canvas.LeftProperty, mainLine.X1 - pileHead.Width / 2);
			pileHead.SetValue(Canvas.TopProperty, itemsSource[0] * parentScale + parentTopOffset - pileHead.Height);
			pileFoot.SetValue(Canvas.LeftProperty, mainLine.X1 - pileFoot.Width / 2);
			pileFoot.SetValue(Canvas.TopProperty, itemsSource[0] * parentScale + parentTopOffset);
			
			// The dots are 3 wide, so the radius is 1.5.
			double dotRadius = horLines[0].Width / 2;
			double pileLeft = (double)pileFoot.GetValue(Canvas.LeftProperty);
			// This is the top edge of the last marker, half a marker above the pile bottom, and
			// the width dimension is hung 15 to 35 below it.
			double pileBottom = (double)points.Last().GetValue(Canvas.TopProperty);
			
			leftTextArrow[0].X1 = pileLeft - 5;
			leftTextArrow[0].X2 = pileLeft + pileFoot.Width + 5;
			leftTextArrow[1].X1 = pileLeft + 1;
			leftTextArrow[1].X2 = pileLeft + 1;
			leftTextArrow[2].X1 = pileLeft + pileFoot.Width;
			leftTextArrow[2].X2 = pileLeft + pileFoot.Width;
			leftTextArrow[3].X1 = pileLeft - 2;
			leftTextArrow[3].X2 = pileLeft + 4;
			leftTextArrow[4].X1 = pileLeft + pileFoot.Width - 3;
			leftTextArrow[4].X2 = pileLeft + pileFoot.Width + 3;
			leftTextArrow[0].Y1 = pileBottom + 30;
			leftTextArrow[0].Y2 = pileBottom + 30;
			leftTextArrow[1].Y1 = pileBottom + 15;
			leftTextArrow[1].Y2 = pileBottom + 35;
			leftTextArrow[2].Y1 = pileBottom + 15;
			leftTextArrow[2].Y2 = pileBottom + 35;
			leftTextArrow[3].Y1 = pileBottom + 33;
			leftTextArrow[3].Y2 = pileBottom + 26;
			leftTextArrow[4].Y1 = pileBottom + 33;
			leftTextArrow[4].Y2 = pileBottom + 26;
			
			// Both verticals reach 5 past the pile top and 10 past the bottom, so the horizontals
			// at Y1 and Y2 cross them.
			rightTextArrow[0].Y1 = mainLine.Y1 - 5;
			rightTextArrow[0].Y2 = mainLine.Y2 + 10;
			rightTextArrow[1].Y1 = mainLine.Y1 - 5;
			rightTextArrow[1].Y2 = mainLine.Y2 + 10;
			rightTextArrow[2].Y1 = mainLine.Y2;
			rightTextArrow[2].Y2 = mainLine.Y2;
			rightTextArrow[3].Y1 = mainLine.Y1;
			rightTextArrow[3].Y2 = mainLine.Y1;
			rightTextArrow[0].X1 = mainLine.X1 + 60;
			rightTextArrow[0].X2 = mainLine.X2 + 60;
			rightTextArrow[1].X1 = mainLine.X1 + 90;
			rightTextArrow[1].X2 = mainLine.X2 + 90;
			rightTextArrow[2].X1 = mainLine.X1 + 30;
			rightTextArrow[2].X2 = mainLine.X1 + 100;
			rightTextArrow[3].X1 = mainLine.X1 + 50;
			rightTextArrow[3].X2 = mainLine.X1 + 100;
			
				// The boundary line, its label and dot are touched only when they were built, that
				// is, when hDepth2 is not 0.
				if(pileParameters.hDepth2 != 0)
				{
					rightTextArrow[4].X1 = mainLine.X1 + 30;
					rightTextArrow[4].X2 = mainLine.X1 + 70;
					rightTextArrow[4].Y1 = (itemsSource[0] - pileParameters.hDepth1) * parentScale + parentTopOffset;
					rightTextArrow[4].Y2 = rightTextArrow[4].Y1;
					
					FormatText(textBlocks[3]);
					textBlocks[3].SetValue(Canvas.LeftProperty, mainLine.X1 + 45);
					// Centres the label between depth itemsSource[0] - hDepth1 and itemsSource[0]
					// - hDepth1 - hDepth2, then adds half the measured width, which pairs with the
					// rotateTransform on this block.
					textBlocks[3].SetValue(Canvas.TopProperty, parentTopOffset + (-pileParameters.hDepth1) * parentScale + (-pileParameters.hDepth2) * parentScale / 2 + itemsSource[0] * parentScale + FormattedTextWidth / 2);
					
					horLines[6].SetValue(Canvas.TopProperty, parentTopOffset + (itemsSource[0] - pileParameters.hDepth1) * parentScale - dotRadius);
					horLines[6].SetValue(Canvas.LeftProperty, rightTextArrow[0].X1 - dotRadius);
				}
			
			// The size label is centred over the shaft: the line starts 5 left of the shaft, so X1
			// + 5 is the shaft's left edge.
			FormatText(textBlocks[0]);
			textBlocks[0].SetValue(Canvas.LeftProperty, leftTextArrow[0].X1 + 5 + pileFoot.Width / 2 - FormattedTextWidth / 2);
			textBlocks[0].SetValue(Canvas.TopProperty, leftTextArrow[0].Y1 - 15);
			
			FormatText(textBlocks[1]);
			textBlocks[1].SetValue(Canvas.LeftProperty, mainLine.X1 + 45);
			// Midway between itemsSource[0] and itemsSource[0] - hDepth1; with itemsSource[0] = 2,
			// hDepth1 = 4, scale 10 and offset 20, the offset before the text term is 20 - 20 + 20
			// = 20.
			textBlocks[1].SetValue(Canvas.TopProperty, parentTopOffset + (-pileParameters.hDepth1) * parentScale / 2 + itemsSource[0] * parentScale + FormattedTextWidth / 2);
			
			FormatText(textBlocks[2]);
			textBlocks[2].SetValue(Canvas.LeftProperty, mainLine.X1 + 75);
			textBlocks[2].SetValue(Canvas.TopProperty, parentTopOffset + (itemsSource.Last() - itemsSource[0]) * parentScale / 2 + itemsSource[0] * parentScale + FormattedTextWidth / 2);
			
			horLines[0].SetValue(Canvas.TopProperty, parentTopOffset + itemsSource[0] * parentScale - dotRadius);
			horLines[1].SetValue(Canvas.TopProperty, parentTopOffset + itemsSource[0] * parentScale - dotRadius);
			horLines[2].SetValue(Canvas.TopProperty, rightTextArrow[2].Y1 - dotRadius);
			horLines[3].SetValue(Canvas.TopProperty, rightTextArrow[2].Y1 - dotRadius);
			horLines[4].SetValue(Canvas.TopProperty, leftTextArrow[0].Y1 - dotRadius);
			horLines[5].SetValue(Canvas.TopProperty, leftTextArrow[0].Y1 - dotRadius);
			horLines[0].SetValue(Canvas.LeftProperty, rightTextArrow[0].X1 - dotRadius);
			horLines[1].SetValue(Canvas.LeftProperty, rightTextArrow[1].X1 - dotRadius);
			horLines[2].SetValue(Canvas.LeftProperty, rightTextArrow[0].X1 - dotRadius);
			horLines[3].SetValue(Canvas.LeftProperty, rightTextArrow[1].X1 - dotRadius);
			horLines[4].SetValue(Canvas.LeftProperty, leftTextArrow[1].X1 - dotRadius);
			horLines[5].SetValue(Canvas.LeftProperty, leftTextArrow[2].X1 - dotRadius);
			
			// Same condition as in Initialize, so middleLine and its partners are non-null here
			// exactly when they were created.
			if(itemsSource[0] != 0)
			{
				middleLine.X1 = mainLine.X1 + 90;
				middleLine.X2 = mainLine.X2 + 90;
				middleLine.Y1 = parentTopOffset;
				middleLine.Y2 = mainLine.Y1;
				
				foundationLevelEllipse.SetValue(Canvas.TopProperty, parentTopOffset - dotRadius);
				foundationLevelEllipse.SetValue(Canvas.LeftProperty, mainLine.X1 + 90 - dotRadius);
				
				FormatText(edFoundationLevelTextBlock);
				edFoundationLevelTextBlock.SetValue(Canvas.LeftProperty, mainLine.X1 + 75);
				edFoundationLevelTextBlock.SetValue(Canvas.TopProperty, parentTopOffset + itemsSource[0] * parentScale / 2 + FormattedTextWidth / 2);
			}
		}

  /// <summary>
  /// Measures with a FormattedText at a fixed em size of 10 and stores the result in
  /// FormattedTextWidth and FormattedTextHeight instead of returning it.
  /// </summary>
  private void FormatText(TextBlock c)
  {
      FormattedText formatText = new FormattedText(c.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(c.FontFamily, c.FontStyle, c.FontWeight, c.FontStretch), 10, c.Foreground);
      FormattedTextWidth = formatText.Width;
      FormattedTextHeight = formatText.Height;
   }
	
		private void CreateMainLine()
		{
			SetMainLineStyle();
			SetMainLineCoordinates();
		}
		
		private void SetMainLineStyle()
		{
			mainLine.StrokeDashArray = dashed;
			mainLine.Stroke = stroke;
			mainLine.SetValue(Panel.ZIndexProperty, 100);
			mainLine.StrokeThickness = 1;
		}
		
		/// <summary>
		/// The line sits 25 left of centre; with parentWidth 400, scale 10, offset 20 and
		/// itemsSource [2, 5, 10], it runs at x = 175 from y = 40 to y = 120.
		/// </summary>
		private void SetMainLineCoordinates()
		{
			mainLine.X1 = parentWidth / 2 - 25;
			mainLine.X2 = parentWidth / 2 - 25;
			mainLine.Y1 = itemsSource[0] * parentScale + parentTopOffset;
			mainLine.Y2 = itemsSource[itemsSource.Count - 1] * parentScale + parentTopOffset;
		}
		
		private void CreatePoints()
		{
			AddPoints();
			SetPointCoordinates();
		}
		
		/// <summary>
		/// Appends one marker per depth; only the emptying step in Initialize keeps the list from
		/// growing across calls.
		/// </summary>
		private void AddPoints()
		{
			for (int i = 0; i < itemsSource.Count; i++)
			{
				Ellipse point = new Ellipse();
				point.Width = 5;
				point.Height = 5;
				point.StrokeThickness = 0.5;
				point.Stroke = stroke;
				points.Add(point);
			}
		}
		
		private void SetPointCoordinates()
		{
			for (int i = 0; i < itemsSource.Count; i++)
			{
				points[i].SetValue(Panel.ZIndexProperty, 100);
				// ZIndex 100 draws the markers and centre line above the pile rectangles, which
				// use 99.
				points[i].SetValue(Canvas.TopProperty, itemsSource[i] * parentScale - points[i].Height / 2 + parentTopOffset);
				points[i].SetValue(Canvas.LeftProperty, mainLine.X1 - points[i].Width / 2);
			}
		}
		
		private void CreatePile()
		{
			CreatePileHead();
			CreatePileFoot();
		}
		
		private void CreatePileHead()
		{
			pileHead.Height = 18;
			pileHead.Width = 65;
			pileHead.Fill = fillBrush;
			pileHead.SetValue(Panel.ZIndexProperty, 99);
			// The head's bottom edge rests on the pile top; in the example above it is 65 wide at
			// left 175 - 32.5 = 142.5 and top 40 - 18 = 22.
			pileHead.SetValue(Canvas.TopProperty, itemsSource[0] * parentScale + parentTopOffset - pileHead.Height);
			pileHead.SetValue(Canvas.LeftProperty, mainLine.X1 - pileHead.Width / 2);
		}
		
		private void CreatePileFoot()
		{
			// The shaft spans from the first to the last depth, (10 - 2) * 10 + 0.5 = 80.5 tall in
			// the example, and is centred on the line at left 161.5; with one depth it is 0.5
			// tall.
			pileFoot.Height = (itemsSource.Last() - itemsSource[0]) * parentScale + 0.5;
			pileFoot.Width = 27;
			pileFoot.Fill = fillBrush;
			pileFoot.SetValue(Panel.ZIndexProperty, 99);
			pileFoot.SetValue(Canvas.TopProperty, itemsSource[0] * parentScale + parentTopOffset);
			pileFoot.SetValue(Canvas.LeftProperty, mainLine.X1 - pileFoot.Width / 2);
		}
		
		/// <summary>
		/// Must run after CreatePile and CreatePoints, because it reads pileFoot's Canvas.Left and
		/// the last marker's Canvas.Top.
		/// </summary>
		private void CreateSizeArrow()
		{
			leftTextArrow[0] = new Line();
			leftTextArrow[0].Stroke = blackBrush;
			leftTextArrow[0].StrokeThickness = 1;
			leftTextArrow[1] = new Line();
			leftTextArrow[1].Stroke = blackBrush;
			leftTextArrow[1].StrokeThickness = 1;
			leftTextArrow[2] = new Line();
			leftTextArrow[2].Stroke = blackBrush;
			leftTextArrow[2].StrokeThickness = 1;
			leftTextArrow[3] = new Line();
			leftTextArrow[3].Stroke = blackBrush;
			leftTextArrow[3].StrokeThickness = 0.5;
			leftTextArrow[4] = new Line();
			leftTextArrow[4].Stroke = blackBrush;
			leftTextArrow[4].StrokeThickness = 0.5;
			leftTextArrow[4].SnapsToDevicePixels = true;
			
			for (int i = 0; i < 5; i++)
			{
				leftTextArrow[i].SetValue(Panel.ZIndexProperty, 99);
			}
			
			double pileLeft = (double)pileFoot.GetValue(Canvas.LeftProperty);
			double pileBottom = (double)points.Last().GetValue(Canvas.TopProperty);
			
			// The horizontal line overhangs the shaft by 5 on each side, and the extension lines
			// at the shaft edges cross it 15 below their top ends.
			leftTextArrow[0].X1 = pileLeft - 5;
			leftTextArrow[0].X2 = pileLeft + pileFoot.Width + 5;
			leftTextArrow[0].Y1 = pileBottom + 30;
			leftTextArrow[0].Y2 = pileBottom + 30;
			
			leftTextArrow[1].X1 = pileLeft + 1;
			leftTextArrow[1].X2 = pileLeft + 1;
			leftTextArrow[1].Y1 = pileBottom + 15;
			leftTextArrow[1].Y2 = pileBottom + 35;
			
			leftTextArrow[2].X1 = pileLeft + pileFoot.Width;
			leftTextArrow[2].X2 = pileLeft + pileFoot.Width;
			leftTextArrow[2].Y1 = pileBottom + 15;
			leftTextArrow[2].Y2 = pileBottom + 35;
			
			// Each tick rises 7 over 6 across one end of the width line.
			leftTextArrow[3].X1 = pileLeft - 2;
			leftTextArrow[3].X2 = pileLeft + 4;
			leftTextArrow[3].Y1 = pileBottom + 33;
			leftTextArrow[3].Y2 = pileBottom + 26;
			
			leftTextArrow[4].X1 = pileLeft + pileFoot.Width - 3;
			leftTextArrow[4].X2 = pileLeft + pileFoot.Width + 3;
			leftTextArrow[4].Y1 = pileBottom + 33;
			leftTextArrow[4].Y2 = pileBottom + 26;
		}
		
		/// <summary>
		/// Slots 0 to 3 are rebuilt on every call; slot 4 is replaced only when hDepth2 is not 0
		/// and is otherwise left as it was.
		/// </summary>
		private void CreateDepthArrows()
		{
			for (int i = 0; i < 4; i++)
			{
				rightTextArrow[i] = new Line();
				rightTextArrow[i].Stroke = blackBrush;
				rightTextArrow[i].StrokeThickness = 1;
				rightTextArrow[i].SetValue(Panel.ZIndexProperty, 100);
			}
			
			rightTextArrow[0].X1 = mainLine.X1 + 60;
			rightTextArrow[0].X2 = mainLine.X2 + 60;
			rightTextArrow[0].Y1 = mainLine.Y1 - 5;
			rightTextArrow[0].Y2 = mainLine.Y2 + 10;
			
			rightTextArrow[1].X1 = mainLine.X1 + 90;
			rightTextArrow[1].X2 = mainLine.X2 + 90;
			rightTextArrow[1].Y1 = mainLine.Y1 - 5;
			rightTextArrow[1].Y2 = mainLine.Y2 + 10;
			
			// The bottom horizontal starts farther left (+30) than the top one (+50), so the two
			// do not line up at their left ends.
			rightTextArrow[2].X1 = mainLine.X1 + 30;
			rightTextArrow[2].X2 = mainLine.X1 + 100;
			rightTextArrow[2].Y1 = mainLine.Y2;
			rightTextArrow[2].Y2 = mainLine.Y2;
			
			rightTextArrow[3].X1 = mainLine.X1 + 50;
			rightTextArrow[3].X2 = mainLine.X1 + 100;
			rightTextArrow[3].Y1 = mainLine.Y1;
			rightTextArrow[3].Y2 = mainLine.Y1;
			
			if(pileParameters.hDepth2 != 0)
			{
				rightTextArrow[4] = new Line();
				rightTextArrow[4].Stroke = blackBrush;
				rightTextArrow[4].StrokeThickness = 1;
				rightTextArrow[4].SetValue(Panel.ZIndexProperty, 100);
				rightTextArrow[4].X1 = mainLine.X1 + 30;
				rightTextArrow[4].X2 = mainLine.X1 + 70;
				// Marks the depth where the first section ends, hDepth1 units from itemsSource[0]
				// on the same scale as the markers.
				rightTextArrow[4].Y1 = (itemsSource[0] - pileParameters.hDepth1) * parentScale + parentTopOffset;
				rightTextArrow[4].Y2 = rightTextArrow[4].Y1;
			}
		}
		
		/// <summary>
		/// Draws a vertical at x + 90 from parentTopOffset, where depth 0 falls, down to the pile
		/// top, with a dot at the zero end and a rotated label halfway.
		/// </summary>
		private void CreateFoundationLevel()
		{
			middleLine = new Line();
			middleLine.Stroke = blackBrush;
			middleLine.StrokeThickness = 1;
			middleLine.SetValue(Panel.ZIndexProperty, 100);
			middleLine.X1 = mainLine.X1 + 90;
			middleLine.X2 = mainLine.X2 + 90;
			middleLine.Y1 = parentTopOffset;
			middleLine.Y2 = mainLine.Y1;
			
			foundationLevelEllipse = new Ellipse();
			foundationLevelEllipse.Width = 3;
			foundationLevelEllipse.Height = 3;
			foundationLevelEllipse.Fill = blackBrush;
			foundationLevelEllipse.SetValue(Panel.ZIndexProperty, 100);
			// Subtracting the radius centres the 3x3 dot on the line's top end.
			double radius = foundationLevelEllipse.Width / 2;
			foundationLevelEllipse.SetValue(Canvas.TopProperty, parentTopOffset - radius);
			foundationLevelEllipse.SetValue(Canvas.LeftProperty, mainLine.X1 + 90 - radius);
			
			edFoundationLevelTextBlock = new TextBlock();
			edFoundationLevelTextBlock.FontSize = 11;
			edFoundationLevelTextBlock.Foreground = blackBrush;
			edFoundationLevelTextBlock.SetValue(Panel.ZIndexProperty, 100);
			edFoundationLevelTextBlock.SnapsToDevicePixels = true;
			
			if(GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension == false)
			{
			    // The label shows the negated top depth: itemsSource[0] = 2 gives "-2" with N0, or
			    // about -6.6 with N1 after dividing by 0.3048.
			    edFoundationLevelTextBlock.Text = (-itemsSource[0] / 0.3048).ToString("N1", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
			}
			else {
				edFoundationLevelTextBlock.Text = (-itemsSource[0]).ToString("N0", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
			}
			FormatText(edFoundationLevelTextBlock);
			
			edFoundationLevelTextBlock.RenderTransform = rotateTransform;
			edFoundationLevelTextBlock.SetValue(Canvas.LeftProperty, mainLine.X1 + 75);
			// Halfway between depth 0 and the pile top, plus half the measured width for the
			// rotated block.
			edFoundationLevelTextBlock.SetValue(Canvas.TopProperty, parentTopOffset + itemsSource[0] * parentScale / 2 + FormattedTextWidth / 2);
		}

		/// <summary>
		/// Also creates all four label blocks, so it must run before CreateDots only in the sense
		/// that both need the arrows already in place; Resize moves these blocks but never rewrites
		/// their text.
		/// </summary>
		public void SetTextBlocks()
		{  
			for (int i = 0; i < 4; i++)
			{
				textBlocks[i] = new TextBlock();
				textBlocks[i].FontSize = 11;
				textBlocks[i].Foreground = blackBrush;
				textBlocks[i].SetValue(Panel.ZIndexProperty, 100);
				textBlocks[i].SnapsToDevicePixels = true;
			}
			
			// Each section depth split by its count gives the per-piece length shown after the
			// "X"; hDepth1 = 12 with aQuantity1 = 3 gives "3X4" in N0.
			double quantity1Length = pileParameters.hDepth1 / pileParameters.aQuantity1;
			double quantity2Length = pileParameters.hDepth2 / pileParameters.aQuantity2;
			
			if(GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension == false)
			{
			    // The non-metric setting divides every length by 0.3048 and shows one decimal.
			    // The metric setting shows whole numbers ("N0").
			    textBlocks[0].Text = (pileParameters.bPileSize / 0.3048).ToString("N1", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
				// The count itself goes in unchanged; only the length is converted and formatted,
				// so 12 over 3 gives "3X13.1" here.
				textBlocks[1].Text = string.Concat(pileParameters.aQuantity1, "X", (quantity1Length / 0.3048).ToString("N1", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat));
			    textBlocks[2].Text = ((pileParameters.hDepth1 + pileParameters.hDepth2) / 0.3048).ToString("N1", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
				textBlocks[3].Text = string.Concat(pileParameters.aQuantity2, "X", (quantity2Length / 0.3048).ToString("N1", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat));
			}	
			else {
				textBlocks[0].Text = (pileParameters.bPileSize).ToString("N0", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
				textBlocks[1].Text = string.Concat(pileParameters.aQuantity1, "X", quantity1Length.ToString("N0", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat));
				textBlocks[2].Text = (pileParameters.hDepth1 + pileParameters.hDepth2).ToString("N0", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
				textBlocks[3].Text = string.Concat(pileParameters.aQuantity2, "X", quantity2Length.ToString("N0", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat));
			}
			
			// Reads leftTextArrow[0], so CreateSizeArrow must already have run.
			FormatText(textBlocks[0]);
			textBlocks[0].SetValue(Canvas.LeftProperty, leftTextArrow[0].X1 + 5 + pileFoot.Width / 2 - FormattedTextWidth / 2);
			textBlocks[0].SetValue(Canvas.TopProperty, leftTextArrow[0].Y1 - 15);
			
			FormatText(textBlocks[1]);
			// Labels 1 to 3 share one transform object, so changing it affects all rotated labels
			// at once.
			textBlocks[1].RenderTransform = rotateTransform;
			textBlocks[1].SetValue(Canvas.LeftProperty, mainLine.X1 + 45);
			textBlocks[1].SetValue(Canvas.TopProperty, parentTopOffset + (-pileParameters.hDepth1) * parentScale / 2 + itemsSource[0] * parentScale + FormattedTextWidth / 2);
			
			FormatText(textBlocks[2]);
			textBlocks[2].RenderTransform = rotateTransform;
			textBlocks[2].SetValue(Canvas.LeftProperty, mainLine.X1 + 75);
			textBlocks[2].SetValue(Canvas.TopProperty, parentTopOffset + (itemsSource[itemsSource.Count - 1] - itemsSource[0]) * parentScale / 2 + itemsSource[0] * parentScale + FormattedTextWidth / 2);
			
			// textBlocks[3] always gets text, but it is placed only when a second section exists.
			if(pileParameters.hDepth2 != 0)
			{
				FormatText(textBlocks[3]);
				textBlocks[3].RenderTransform = rotateTransform;
				textBlocks[3].SetValue(Canvas.LeftProperty, mainLine.X1 + 45);
				textBlocks[3].SetValue(Canvas.TopProperty, parentTopOffset + (-pileParameters.hDepth1) * parentScale + (-pileParameters.hDepth2) * parentScale / 2 + itemsSource[0] * parentScale + FormattedTextWidth / 2);
			}
		}
		
		/// <summary>
		/// Adds seven dots regardless of hDepth2; the last one stays unplaced when hDepth2 is 0,
		/// and GetShapes leaves it out then.
		/// </summary>
		private void CreateDots()
		{
			for (int i = 0; i < 7; i++)
			{
				Ellipse dot = new Ellipse();
				dot.Width = 3;
				dot.Height = 3;
				dot.Fill = blackBrush;
				horLines.Add(dot);
			}
			for (int i = 0; i < 7; i++)
			{
				horLines[i].SetValue(Panel.ZIndexProperty, 100);
			}
			
			double dotRadius = horLines[0].Width / 2;
			
			// Dots 0 and 1 sit where the two depth verticals cross the top horizontal, 2 and 3
			// where they cross the bottom one, and 4 and 5 where the extension lines cross the
			// width line.
			horLines[0].SetValue(Canvas.TopProperty, parentTopOffset + itemsSource[0] * parentScale - dotRadius);
			horLines[1].SetValue(Canvas.TopProperty, parentTopOffset + itemsSource[0] * parentScale - dotRadius);
			horLines[2].SetValue(Canvas.TopProperty, rightTextArrow[2].Y1 - dotRadius);
			horLines[3].SetValue(Canvas.TopProperty, rightTextArrow[2].Y1 - dotRadius);
			horLines[4].SetValue(Canvas.TopProperty, leftTextArrow[0].Y1 - dotRadius);
			horLines[5].SetValue(Canvas.TopProperty, leftTextArrow[0].Y1 - dotRadius);
			horLines[0].SetValue(Canvas.LeftProperty, rightTextArrow[0].X1 - dotRadius);
			horLines[1].SetValue(Canvas.LeftProperty, rightTextArrow[1].X1 - dotRadius);
			horLines[2].SetValue(Canvas.LeftProperty, rightTextArrow[0].X1 - dotRadius);
			horLines[3].SetValue(Canvas.LeftProperty, rightTextArrow[1].X1 - dotRadius);
			horLines[4].SetValue(Canvas.LeftProperty, leftTextArrow[1].X1 - dotRadius);
			horLines[5].SetValue(Canvas.LeftProperty, leftTextArrow[2].X1 - dotRadius);
			
			// Dot 6 marks where the first vertical crosses the section-boundary line.
			if(pileParameters.hDepth2 != 0)
			{
				horLines[6].SetValue(Canvas.TopProperty, parentTopOffset + (itemsSource[0] - pileParameters.hDepth1) * parentScale - dotRadius);
				horLines[6].SetValue(Canvas.LeftProperty, rightTextArrow[0].X1 - dotRadius);
			}
		}

		/// <summary>
		/// Builds a new list on each call, in drawing-independent order; stacking comes from the
		/// ZIndex values set earlier.
		/// </summary>
		public List<FrameworkElement> GetShapes()
		{
				List<FrameworkElement> shapes = new List<FrameworkElement>{};
				
			           shapes.Add(mainLine);
					shapes.Add(pileHead);
					shapes.Add(pileFoot);
					
					for (int i = 0; i < points.Count; i++)
					{
						shapes.Add(points[i]);
					}
					
					// Only the width line and its two extension lines are collected from
					// leftTextArrow.
					for (int i = 0; i < 3; i++)
					{
						shapes.Add(leftTextArrow[i]);
					}
					
					// middleLine is non-null only after CreateFoundationLevel ran in the latest
					// Initialize, and it stands in for its ellipse and text as well.
					if(middleLine != null)
					{
				        shapes.Add(middleLine);
				        shapes.Add(foundationLevelEllipse);
				        shapes.Add(edFoundationLevelTextBlock);	
					}
					
				// With a second section, every slot of the right-side arrays and all seven dots
				// are returned.
				if (pileParameters.hDepth2 != 0)
				{
					for (int i = 0; i < rightTextArrow.Length; i++)
					{
						shapes.Add(rightTextArrow[i]);
					}
					
					for (int i = 0; i < textBlocks.Length; i++)
					{
						shapes.Add(textBlocks[i]);
					}
					
					for (int i = 0; i < horLines.Count; i++)
					{
						shapes.Add(horLines[i]);
					}
				}
				else
				{
					// Without a second section, the final slot of each collection is dropped:
					// rightTextArrow[4], textBlocks[3] and horLines[6] when the arrays hold five
					// and four slots.
					for (int i = 0; i < rightTextArrow.Length - 1; i++)
					{
						shapes.Add(rightTextArrow[i]);
					}
					
					for (int i = 0; i < textBlocks.Length - 1; i++)
					{
						shapes.Add(textBlocks[i]);
					}
					
					for (int i = 0; i < horLines.Count - 1; i++)
					{
						shapes.Add(horLines[i]);
					}
				}
				return shapes;
		}
    }
}
