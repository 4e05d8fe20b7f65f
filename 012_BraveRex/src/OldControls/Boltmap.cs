/*
 * Builds WPF vector drawings of bolt groups and adds them to a Canvas, as hole circles with
 * crosshairs in front view or as bolt side outlines in the left and top views. Property setters
 * store layout data. Draw later reads it, clears the reused geometry groups and dispatches on
 * graphicType to a layout method. That method computes each bolt position and calls the hole,
 * bolt, centre-line and axis helpers. Those helpers append outline geometry to strokeShape, centre
 * and axis lines to selectionShape, and reference points to pathPoints. Draw then hangs both
 * groups on two Paths that share one scale-then-rotate transform, and hover handlers recolour the
 * outline Path while IsSensitive is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;

namespace BraveRex.OldControls
{
	/// <summary>
	/// Boltmap
	/// </summary>

	public class Boltmap : IDraw
	{
		/// <summary>
		/// Gates hover highlighting: both mouse enter and leave handlers return immediately while
		/// this is false.
		/// </summary>
		private bool isSensitive = false;
		private bool isSelected = false;
		private double angle = 0.0;
		/// <summary>
		/// Start angle handed to DrawCanvasUtils.GetCirclePoints for polar maps; unlike Angle it
		/// does not touch rotTran.
		/// </summary>
		private double rotAngle = 0.0;
		private double boltDiam;
		private double holeDiam;
		/// <summary>
		/// Bolt length read by DrawBolt and DrawAxisLine in the side views.
		/// </summary>
		private double len;
		private double radius;
		/// <summary>
		/// Copied into both axes of scTran by the ScaleFactor setter.
		/// </summary>
		private double scaleFactor = 1.0;
		/// <summary>
		/// The outline Path is drawn at twice this value and the selection marker at this value.
		/// </summary>
		private double strokeThickness = 1.0;
		private int rowsNo;
		private int columnsNo;
		private int boltsCount;
		private string name;
		private Point transPoint;
		private Point origin;
		private Point scOrigin;
		/// <summary>
		/// Spacing lists. The rectangular map reads only element 0 as a uniform pitch. The
		/// irregular and square maps treat each element as the gap to the next column or row, so n
		/// gaps give n+1 positions.
		/// </summary>
		private EC3Collection<Double> colDist = new EC3Collection<Double>();
		private EC3Collection<Double> rowDist = new EC3Collection<Double>();
		private ViewType viewType;
		private BoltType boltType = BoltType.SimpleBolt;
		private BoltmapType graphicType;
		private SolidColorBrush fillColor = Brushes.White;
		private SolidColorBrush strokeColor = Brushes.Black;
		private SolidColorBrush selectedColor = Brushes.Red;
		/// <summary>
		/// Reused across Draw calls: the outline Path shows strokeShape, and the marker Path shows
		/// selectionShape in blue.
		/// </summary>
		private Path boltmapShape = new Path();
		private Path selectionMarker = new Path();
		private GeometryGroup strokeShape = new GeometryGroup();
		private GeometryGroup selectionShape = new GeometryGroup();
		private ScaleTransform scTran = new ScaleTransform();
		private RotateTransform rotTran = new RotateTransform();
		/// <summary>
		/// Holds scTran then rotTran; both Paths use this same group as RenderTransform, so later
		/// changes to either transform show without redrawing.
		/// </summary>
		private TransformGroup tranAll = new TransformGroup();
		private TransformGroup tranSeg = new TransformGroup();

		/// <summary>
		/// Each helper appends its reference point, so a front-view hole is recorded twice, once by
		/// DrawHole and once by DrawCenterLines.
		/// </summary>
		private EC3Collection<Point> pathPoints = new EC3Collection<Point>();

		/// <summary>
		/// Used only for bolt types other than SimpleBolt; len minus this gives how far the outline
		/// reaches behind the insertion point, e.g. len 120 and 100 give 20.
		/// </summary>
		private double effLen = 100;

		public bool IsSensitive
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return isSensitive;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				isSensitive = value;
			}
		}
		public double Angle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return angle;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				angle = value;
				// Changing the shared rotTran rotates already drawn Paths at once.
				rotTran.Angle = value;
			}
		}
		public double RotAngle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return rotAngle;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				rotAngle = value;
			}
		}
		public double BoltDiam
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return boltDiam;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				boltDiam = value;
			}
		}
		public double HoleDiam
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return holeDiam;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				holeDiam = value;
			}
		}
		public double Length
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return len;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				len = value;
			}
		}
		public double Radius
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return radius;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				radius = value;
			}
		}
		public double ScaleFactor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return scaleFactor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				scaleFactor = value;

				// Scaling pivots on scTran's centre, which InsertionPoint or ScaleTransOrigin set;
				// a factor of 2 doubles distances from that centre.
				scTran.ScaleX = scaleFactor;
				scTran.ScaleY = scaleFactor;

				DrawCanvasUtils.ModifyTransPoint(InsertionPoint, transPoint, scaleFactor);
			}
		}
		public double StrockeThickness
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return strokeThickness;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				strokeThickness = value;
			}
		}
		public int Rows
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return rowsNo;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				rowsNo = value;
			}
		}
		public int Columns
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return columnsNo;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				columnsNo = value;
			}
		}
		public int BoltCount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return boltsCount;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				boltsCount = value;
			}
		}
		public string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return name;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				name = value;
			}
		}
		public Point InsertionPoint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return origin;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Moves both transform centres to the new point, so scaling and rotation pivot on
				// the group's reference point, around which the layout methods centre the bolts.
				origin = value;
				rotTran.CenterX = value.X;
				rotTran.CenterY = value.Y;
				scTran.CenterX = value.X;
				scTran.CenterY = value.Y;
			}
		}

		public Point TransformOrigin
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return transPoint;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Moves only the rotation centre, replacing the one InsertionPoint set; whichever
				// of the two setters runs last decides the pivot.
				transPoint = value;

				rotTran.CenterY = value.Y;
				rotTran.CenterX = value.X;
			}
		}
		public Point ScaleTransOrigin
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return scOrigin;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Moves only the scale centre, with the same last-writer rule as TransformOrigin.
				scOrigin = value;

				scTran.CenterY = value.Y;
				scTran.CenterX = value.X;
			}
		}

		public EC3Collection<double> ColumnDist
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return colDist;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Clear is called on the old list only when a different instance arrives;
				// assigning the current list again keeps its contents instead of emptying it just
				// before storing it.
				if (!ReferenceEquals(colDist, value))
				{
					colDist.Clear();
				}

				colDist = value;
			}
		}
		public EC3Collection<double> RowDist
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return rowDist;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Same replace rule as ColumnDist.
				if (!ReferenceEquals(rowDist, value))
				{
					rowDist.Clear();
				}

				rowDist = value;
			}
		}
		public ViewType View
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return viewType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				viewType = value;
			}
		}
		public BoltmapType Type
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return graphicType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				graphicType = value;
			}
		}
		public SolidColorBrush FillColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return fillColor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				fillColor = value;
			}
		}
		public SolidColorBrush StrokeColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return strokeColor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				strokeColor = value;
			}
		}
		public SolidColorBrush SelectedColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return selectedColor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				selectedColor = value;
			}
		}
		public EC3Collection<Point> PathPoints
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				// Returns the live list that the draw helpers keep appending to.
				return pathPoints;
			}
		}

		public BoltType BoltType1
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return boltType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				boltType = value;
			}
		}
		public double EffectiveLength
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
			{
				return effLen;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
			{
				// Defaults to 100; read only by the non-SimpleBolt branches.
				effLen = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public Boltmap()
		{
			// Goes through the InsertionPoint setter, so both transform centres start at (0,0)
			// along with the origin.
			InsertionPoint = new Point(0, 0);

			// Defaults describe one 10-unit bolt seen from the front, with an empty spacing list.
			boltDiam = holeDiam = 10;
			columnsNo = 1;
			rowsNo = 1;
			graphicType = BoltmapType.SingleBolt;
			viewType = ViewType.Front;

			isSensitive = false;
			strokeColor = Brushes.Black;

			// Handlers are wired once to the reused Path, so repeated Draw calls do not add more.
			boltmapShape.MouseEnter += new MouseEventHandler(OnBoltmapMouseEnter);
			boltmapShape.MouseLeave += new MouseEventHandler(OnBoltmapMouseLeave);
			boltmapShape.MouseLeftButtonUp += new MouseButtonEventHandler(OnBoltmapMouseLeftButtonUp);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public Boltmap(Point center, double diam, double rotAngle, int count)
		{
			// Writes origin directly and skips the InsertionPoint setter, so the transform centres
			// stay where they were until that setter or the origin setters run.
			origin.X = center.X;
			origin.Y = center.Y;

			viewType = ViewType.Front;
			graphicType = BoltmapType.PolarMap;

			boltsCount = count;
			// A diameter of 200 gives a radius of 100 for the circle of bolts. Hole and bolt
			// diameters stay at 0 unless set before Draw, and DrawHole sizes circles from
			// holeDiam.
			radius = diam / 2;
			this.rotAngle = rotAngle;

			boltmapShape.MouseEnter += new MouseEventHandler(OnBoltmapMouseEnter);
			boltmapShape.MouseLeave += new MouseEventHandler(OnBoltmapMouseLeave);
			boltmapShape.MouseLeftButtonUp += new MouseButtonEventHandler(OnBoltmapMouseLeftButtonUp);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Draw(Canvas c)
		{
			// Emptying the groups first keeps geometry and transforms from an earlier Draw from
			// piling up on the reused Paths.
			strokeShape.Children.Clear();
			selectionShape.Children.Clear();

			tranAll.Children.Clear();
			tranSeg.Children.Clear();

			boltmapShape.Data = null;
			selectionMarker.Data = null;

			// A graphicType outside the listed cases adds no geometry, but the empty Paths are
			// still attached.
			switch (graphicType)
			{
				case BoltmapType.SingleBolt:
					DrawSingleBolt();
					break;
				case BoltmapType.RectangularMap:
					DrawRectangularMap();
					break;
				case BoltmapType.PolarMap:
					DrawPolarMap();
					break;
				case BoltmapType.IrregularMap:
					DrawIrregularMap();
					break;
				case BoltmapType.SquareMap:
					DrawSquareMap();
					break;
				default:
					break;
			}

			boltmapShape.Data = strokeShape;
			boltmapShape.Stroke = strokeColor;
			boltmapShape.Fill = fillColor;
			// Base outline thickness is doubled here; the hover handlers later set fixed values of
			// 5 and 2.
			boltmapShape.StrokeThickness = strokeThickness * 2;
			boltmapShape.RenderTransform = tranAll;

			// A TransformGroup applies children in order, so geometry is scaled about scTran's
			// centre first and then rotated about rotTran's centre.
			tranAll.Children.Add(scTran);
			tranAll.Children.Add(rotTran);

			selectionMarker.Data = selectionShape;
			selectionMarker.Stroke = Brushes.Blue;
			selectionMarker.StrokeThickness = strokeThickness;
			selectionMarker.RenderTransform = tranAll;

			tranSeg.Children.Add(scTran);
			tranSeg.Children.Add(rotTran);

			// Both Paths carry the same tag, so code scanning canvas children can find either part
			// of a bolt map.
			boltmapShape.Tag = ShapeNames.BoltMap;
			selectionMarker.Tag = ShapeNames.BoltMap;

			// Each call adds the same two Path instances to the given canvas.
			c.Children.Add(boltmapShape);
			c.Children.Add(selectionMarker);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawSingleBolt()
		{
			// Front view shows the hole with a crosshair. Left and Top both show the bolt lying
			// along +X from the origin.
			switch (viewType)
			{
				case ViewType.Front:
					DrawHole(origin);
					DrawCenterLines(origin);
					break;
				case ViewType.Left:
				case ViewType.Top:
					DrawBolt(origin);
					DrawAxisLine(origin);
					break;
				default:
					break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawRectangularMap()
		{
			// Uniform pitch from element 0 of each list, so both lists need at least one element
			// even for a single row or column. Three columns at pitch 50 give totWid 100, and the
			// first X is origin.X - 50.
			double totWid = (columnsNo - 1) * colDist[0],
			totHei = (rowsNo - 1) * rowDist[0];

			Point curP = new Point();
			curP.X = origin.X - totWid / 2;
			// InsertionPoint returns origin, so this centres the grid vertically just as the line
			// above centres it horizontally.
			curP.Y = InsertionPoint.Y - totHei / 2;

			switch (viewType)
			{
				case ViewType.Front:
					Point othP = new Point(curP.X, curP.Y);

					// Row by row: each inner pass steps X by the column pitch, then X resets to
					// the left edge and Y advances one row pitch.
					for (int k = 0; k < rowsNo; k++)
					{
						for (int h = 0; h < columnsNo; h++)
						{
							DrawHole(othP);
							DrawCenterLines(othP);

							othP.X += colDist[0];
						}

						othP.X = curP.X;
						othP.Y += rowDist[0];
					}
					break;
				case ViewType.Left:
					// Left view stacks one bolt per row downward from the top row's Y, keeping the
					// grid's left X.
					for (int k = 0; k < rowsNo; k++)
					{
						DrawBolt(curP);
						DrawAxisLine(curP);

						curP.Y += rowDist[0];
					}
					break;
				case ViewType.Top:
					// Top view draws one bolt per column, stepping Y by the column pitch.
					for (int h = 0; h < columnsNo; h++)
					{
						DrawBolt(curP);
						DrawAxisLine(curP);

						curP.Y += colDist[0];
					}
					break;
				default:
					break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawPolarMap()
		{
			// The circle positions come from the shared helper using radius, start angle, centre
			// and count; only the front view draws them.
			List<Point> points = new List<Point>(DrawCanvasUtils.GetCirclePoints(radius, rotAngle, origin, boltsCount));

			switch (viewType)
			{
				case ViewType.Front:
					for (int pointCount = 0; pointCount < points.Count; pointCount++)
					{
						DrawHole(points[pointCount]);
						DrawCenterLines(points[pointCount]);
					}
					break;
				default:
					break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawIrregularMap()
		{
			// Totals are sums of all gaps. colDist {40, 60} gives totWid 100, so the columns fall
			// at origin.X - 50, -10 and +50.
			double totWid = 0,
			totHei = 0;

			for (int j = 0; j < colDist.Count; j++)
			{
				totWid += colDist[j];
			}

			for (int i = 0; i < rowDist.Count; i++)
			{
				totHei += rowDist[i];
			}

			Point curP = new Point();

			// Side views zero both totals, so the first bolt sits at the origin and the rest
			// extend toward +Y.
			if (viewType == ViewType.Left || viewType == ViewType.Top)
			{
				totWid = 0;
				totHei = 0;
			}

			curP.X = origin.X - totWid / 2;
			curP.Y = InsertionPoint.Y - totHei / 2;

			// Counts are overwritten with the gap counts, so Rows and Columns read back as list
			// lengths after Draw.
			columnsNo = colDist.Count;
			rowsNo = rowDist.Count;

			switch (viewType)
			{
				case ViewType.Front:
					Point othP = new Point(curP.X, curP.Y);

					// The corner hole is drawn first, then one per column gap, giving the first
					// row of colDist.Count + 1 holes.
					DrawHole(othP);
					DrawCenterLines(othP);

					for (int pointCount = 0; pointCount < columnsNo; pointCount++)
					{
						othP.X += colDist[pointCount];
						DrawHole(othP);
						DrawCenterLines(othP);
					}

					othP.X = curP.X;

					// Each row gap adds a full row of holes, for (columns + 1) × (rows + 1) in
					// all.
					for (int pointCount1 = 0; pointCount1 < rowsNo; pointCount1++)
					{
						othP.Y += rowDist[pointCount1];
						DrawHole(othP);
						DrawCenterLines(othP);

						for (int pointCount = 0; pointCount < columnsNo; pointCount++)
						{
							othP.X += colDist[pointCount];
							DrawHole(othP);
							DrawCenterLines(othP);
						}

						othP.X = curP.X;
					}
					break;
				case ViewType.Left:
					DrawBolt(curP);
					DrawAxisLine(curP);

					// One bolt per row position, with the first at the origin and each next one
					// lower by that row's gap.
					for (int pointCount1 = 0; pointCount1 < rowsNo; pointCount1++)
					{
						curP.Y += rowDist[pointCount1];
						DrawBolt(curP);
						DrawAxisLine(curP);
					}
					break;
				case ViewType.Top:
					DrawBolt(curP);
					DrawAxisLine(curP);

					// One bolt per column position, stepping Y by each column gap.
					for (int pointCount = 0; pointCount < columnsNo; pointCount++)
					{
						curP.Y += colDist[pointCount];
						DrawBolt(curP);
						DrawAxisLine(curP);
					}
					break;
				default:
					break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawSquareMap()
		{
			// Totals are computed as in the irregular map, but only the Left view clears both of
			// them.
			double totWid = 0,
			totHei = 0;

			for (int j = 0; j < colDist.Count; j++)
			{
				totWid += colDist[j];
			}

			for (int i = 0; i < rowDist.Count; i++)
			{
				totHei += rowDist[i];
			}

			Point curP = new Point();

			if (viewType == ViewType.Left)
			{
				totWid = 0;
				totHei = 0;
			}
			else if (viewType == ViewType.Top)
			{
				totWid = 0;
			}

			curP.X = origin.X - totWid / 2;
			curP.Y = InsertionPoint.Y - totHei / 2;

			columnsNo = colDist.Count;
			rowsNo = rowDist.Count;

			switch (viewType)
			{
				case ViewType.Front:
					Point othP = new Point(curP.X, curP.Y);

					// Same walk as the irregular map, except inner positions are skipped so only
					// the frame is drawn.
					DrawHole(othP);
					DrawCenterLines(othP);

					for (int pointCount = 0; pointCount < columnsNo; pointCount++)
					{
						othP.X += colDist[pointCount];
						DrawHole(othP);
						DrawCenterLines(othP);
					}

					othP.X = curP.X;

					for (int pointCount1 = 0; pointCount1 < rowsNo; pointCount1++)
					{
						othP.Y += rowDist[pointCount1];
						DrawHole(othP);
						DrawCenterLines(othP);

						for (int pointCount = 0; pointCount < columnsNo; pointCount++)
						{
							othP.X += colDist[pointCount];

							// Skips a hole unless it is in the last column or the last row. With
							// two gaps each way on a 3×3 frame, the middle row draws only its left
							// hole, set before this loop, and its right hole, giving 8 holes in
							// all.
							if (pointCount < columnsNo - 1 && pointCount1 != rowsNo - 1)
							{
								continue;
							}

							DrawHole(othP);
							DrawCenterLines(othP);
						}

						othP.X = curP.X;
					}
					break;
				case ViewType.Left:
					// Side views match the irregular map: the first bolt is at the start point,
					// with one more per gap along +Y.
					DrawBolt(curP);
					DrawAxisLine(curP);

					for (int pointCount1 = 0; pointCount1 < rowsNo; pointCount1++)
					{
						isSelected = false;
						curP.Y += rowDist[pointCount1];
						DrawBolt(curP);
						DrawAxisLine(curP);
					}
					break;
				case ViewType.Top:
					DrawBolt(curP);
					DrawAxisLine(curP);

					for (int pointCount = 0; pointCount < columnsNo; pointCount++)
					{
						curP.Y += colDist[pointCount];
						DrawBolt(curP);
						DrawAxisLine(curP);
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The parameter shadows the origin field; the circle's diameter is holeDiam and it joins
		/// the filled outline.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawHole(Point origin)
		{
			EllipseGeometry hole = new EllipseGeometry(origin, holeDiam / 2, holeDiam / 2);
			strokeShape.Children.Add(hole);

			pathPoints.Add(origin);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawBolt(Point tmpPoint)
		{
			if (boltType == BoltType.SimpleBolt)
			{
				// With the bolt at X and len 100, the shank starts at X - 11 and is 129 wide, so
				// it ends at X + 118. Its height is boltDiam.
				Rect rct = new Rect(new Point(tmpPoint.X - 11, tmpPoint.Y - boltDiam / 2), new Size(11 + len + 11 + 7, boltDiam));

				RectangleGeometry shank = new RectangleGeometry(rct, 0, 0);

				// The head block is 11 wide, just left of X, and 10 taller than the shank, 5 on
				// each side.
				Rect re = new Rect(new Point(tmpPoint.X - 11, tmpPoint.Y - boltDiam / 2 - 5), new Size(11, boltDiam + 10));

				RectangleGeometry head = new RectangleGeometry(re, 0, 0);

				// The end block is 11 wide and starts at X + len, inside the shank, with the
				// head's height.
				Rect re1 = new Rect(new Point(tmpPoint.X + len, tmpPoint.Y - boltDiam / 2 - 5), new Size(11, boltDiam + 5 + 5));

				RectangleGeometry threadRect = new RectangleGeometry(re1, 0, 0);

				strokeShape.Children.Add(shank);
				strokeShape.Children.Add(head);
				strokeShape.Children.Add(threadRect);
			}
			else
			{
				// shift works out to effLen. The outline runs from X + effLen back to X - aS; with
				// len 120 and effLen 100 that is X + 100 to X - 20.
				double aS = len - effLen;
				double fullLen = len;
				double shift = fullLen - aS;

				Rect re = new Rect(new Point(tmpPoint.X - 11, tmpPoint.Y - boltDiam / 2 - 5), new Size(11, boltDiam + 10));

				RectangleGeometry head = new RectangleGeometry(re, 0, 0);
				strokeShape.Children.Add(head);

				Point tmpPoint1 = new Point(tmpPoint.X, tmpPoint.Y);
				tmpPoint1.X += shift;
				tmpPoint1.Y += boltDiam / 2;

				// Three lines form an open outline: the bottom edge runs left, the left end goes
				// up by boltDiam, and the top edge runs back right, leaving the +X end open.
				Point tmpPoint2 = new Point(tmpPoint1.X, tmpPoint1.Y);
				tmpPoint2.X -= fullLen;
				strokeShape.Children.Add(new LineGeometry(new Point(tmpPoint1.X, tmpPoint1.Y), new Point(tmpPoint2.X, tmpPoint2.Y)));

				tmpPoint1 = new Point(tmpPoint2.X, tmpPoint2.Y);
				tmpPoint1.Y -= boltDiam;
				strokeShape.Children.Add(new LineGeometry(new Point(tmpPoint2.X, tmpPoint2.Y), new Point(tmpPoint1.X, tmpPoint1.Y)));

				tmpPoint2 = new Point(tmpPoint1.X, tmpPoint1.Y);
				tmpPoint2.X += fullLen;
				strokeShape.Children.Add(new LineGeometry(new Point(tmpPoint1.X, tmpPoint1.Y), new Point(tmpPoint2.X, tmpPoint2.Y)));
			}

			pathPoints.Add(tmpPoint);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawCenterLines(Point origin)
		{
			// The arms reach boltDiam / 2 + 5 each way, sized from boltDiam rather than holeDiam;
			// a boltDiam of 10 gives arms of 10.
			Point first = new Point(origin.X, origin.Y - (boltDiam / 2 + 5)),
			second = new Point(origin.X, origin.Y + (boltDiam / 2 + 5));

			LineGeometry verticalLine = new LineGeometry(first, second);

			first = new Point(origin.X - (boltDiam / 2 + 5), origin.Y);
			second = new Point(origin.X + (boltDiam / 2 + 5), origin.Y);

			LineGeometry horizontalLine = new LineGeometry(first, second);

			// The lines go to the selection group and are drawn by the blue marker, so hover
			// recolouring does not affect them.
			selectionShape.Children.Add(verticalLine);
			selectionShape.Children.Add(horizontalLine);

			pathPoints.Add(origin);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void DrawAxisLine(Point origin)
		{
			Point first,
			second;

			if (boltType != BoltType.SimpleBolt)
			{
				// The axis spans exactly the anchor outline, from X - aS to X + effLen.
				double aS = len - effLen;

				first = new Point(origin.X - aS, origin.Y);
				second = new Point(origin.X + effLen, origin.Y);
			}
			else
			{
				// For simple bolts the axis overhangs by 5 at each end: the shank runs from X - 11
				// to X + len + 18, so the axis runs from X - 16 to X + len + 23.
				first = new Point(origin.X - 11 - 5, origin.Y);
				second = new Point(origin.X + len + 11 + 7 + 5, origin.Y);
			}

			LineGeometry lineGeometry = new LineGeometry(first, second);
			selectionShape.Children.Add(lineGeometry);

			pathPoints.Add(origin);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnBoltmapMouseEnter(object sender, MouseEventArgs e)
		{
			if (!IsSensitive)
			{
				return;
			}

			// Only the outline Path has handlers, so only it switches to the selected colour.
			boltmapShape.Stroke = selectedColor;
			boltmapShape.Fill = selectedColor;
			boltmapShape.StrokeThickness = 5;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnBoltmapMouseLeave(object sender, MouseEventArgs e)
		{
			if (!IsSensitive)
			{
				return;
			}

			// Thickness goes back to a fixed 2, which matches Draw's strokeThickness × 2 only
			// while strokeThickness is 1.
			boltmapShape.Stroke = strokeColor;
			boltmapShape.Fill = fillColor;
			boltmapShape.StrokeThickness = 2;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnBoltmapMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
		}

		public enum BoltType
		{
			/// <summary>
			/// SimpleBolt draws the three-rectangle form; any other value takes the open-outline
			/// branch that uses EffectiveLength.
			/// </summary>
			SimpleBolt,
			AnchorBolt
		}

		/// <summary>
		/// Defines boltmap typ
		/// </summary>
		public enum BoltmapType
		{
			/// <summary>
			/// Draw picks the layout method from this value; PolarMap draws only in the Front view.
			/// </summary>
			SingleBolt,
			RectangularMap,
			PolarMap,
			IrregularMap,
			SquareMap
		}

		/// <summary>
		/// Defines boltmap view type
		/// </summary>
		public enum ViewType
		{
			/// <summary>
			/// Front draws holes with crosshairs; Left and Top draw bolts from the side, spaced
			/// along Y.
			/// </summary>
			Front,
			Left,
			Top
		}
	}
}
