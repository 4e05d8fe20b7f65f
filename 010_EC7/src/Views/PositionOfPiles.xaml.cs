/*
 * Draws a plan view of a pile cap's connector (pile) positions and lets the user switch single
 * piles on or off by clicking them. Initialize reads counts, spacing, rotation, margins and
 * connector type from the PileCapsData in DataContext; it runs on Loaded and on every SizeChanged,
 * and BuildSlabViewer then rebuilds gridMain with row and column lines, one circle per connector,
 * the centre cross and the rotated axes. A click goes through connector_ellipse_MouseUp to
 * updateConnectorState, which writes IsActive back to the shared Locations collection.
 * ChangeMomentValues then recomputes the active count and the active centre (Ex, Ez) and moves the
 * cross, using the converter SE as last set by BuildSlabViewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using BIMCommonUtils;
using EC7.Common.Connectors;
using EC7.Common.Resources;
using EC7.Common.ViewerElements;
using EC7.Properties;
using EC7.MathT;
using EC7.Views;
using EC7.Models;
using EC7.Resources;

namespace EC7.Views
{
	public partial class PositionOfPiles : UserControl
	{
		public PositionOfPilesLayoutLogic Logic = new PositionOfPilesLayoutLogic();

		/// <summary>
		/// Yields null while no connector type has been read, which the checks in Initialize and
		/// BuildSlabViewer rely on.
		/// </summary>
		public ConnectorLocationsCollection ConnectorsLocations
		{
			get
			{
				if (ConnectorType != null)
				{
					return ConnectorType.Locations;
				}
				return null;
			}
			set
			{
				ConnectorType.Locations = value;
			}
		}

		/// <summary>
		/// Column count, replaced in Initialize by ColumnCount.
		/// </summary>
		private double n1 = 2;

		/// <summary>
		/// Row count, replaced in Initialize by RowCount; the grid-line check compares the location
		/// count against it.
		/// </summary>
		private double n2 = 2;

		private double rotAngleInRad = 1;

		private double padding = 0.1;

		private bool isPlatePileCap;

		private List<bool> activeConnectors;

		private double ColumnDistance = 2;

		private double RowDistance = 2;

		private double marginRight;

		private double marginLeft;

		private double marginVertical;

		private ConvCoord SE;

		private ConnectorType ConnectorType;

		public PositionOfPiles()
		{
			InitializeComponent();
			Loaded += (s, e) => Initialize();
			SizeChanged += (s, e) => Initialize();
		}

		public void Initialize()
		{
			PileCapsData data = DataContext as PileCapsData;
			if (data == null) return;
			ConnectorLocationsInputData properties = data.GetConnectorLocationsData();
			n1 = properties.ColumnCount;
			n2 = properties.RowCount;
			RowDistance = properties.DistanceBetweenColumnConnectors;
			ColumnDistance = properties.DistanceBetweenRowConnectors;
			// The HorizontalColumn viewer draws unrotated, whatever rotation the data holds.
			rotAngleInRad = Logic.ViewerType == ViewerTypeEnum.HorizontalColumn ? 0 : properties.RotationInRad;
			padding = properties.PaddingAsPartOfFullRange;
			ConnectorType = properties.ConnectionType;
			// Plate caps (SetType INNY) get circles but no row or column lines.
			isPlatePileCap = data.ConnectionGeneral.SetType == Enums.PileSetTypeEnum.INNY ? true : false;
			if (data.ConnectionGeometry != null && data.ConnectionGeometry.Count() > 0)
			{
				CommonPlateConnectorGeometry geometry = data.ConnectionGeometry[0] as CommonPlateConnectorGeometry;
				if (geometry != null)
				{
					marginRight = geometry.A3.Value;
					marginLeft = geometry.A32.Value;
					double HZ = geometry.A4.Value;
					double EZ = geometry.A42.Value;
					// The smaller of A4 and A42 is used, so the drawn extent is symmetric, running
					// from -marginVertical to +marginVertical.
					marginVertical = HZ < EZ ? HZ : EZ;
				}
			}
			// With no rows, no columns or no locations, the old drawing is cleared and the cross
			// hidden, so nothing stale remains.
			if (n2 < 1 || n1 < 1 || ConnectorsLocations == null || ConnectorsLocations.Count < 1)
			{
				canvasCross.Visibility = Visibility.Hidden;
				gridMain.Children.Clear();
				return;
			}
			canvasCross.Visibility = Visibility.Visible;
			BuildSlabViewer();
		}

		private Line buildLine(Point p1, Point p2)
		{
			Line line = new Line();
			line.X1 = p1.X;
			line.Y1 = p1.Y;
			line.X2 = p2.X;
			line.Y2 = p2.Y;
			line.Stroke = new SolidColorBrush(Colors.LightGray);
			return line;
		}

		private Line buildLine1(Point p1, Point p2)
		{
			Line line = buildLine(p1, p2);
			line.Stroke = new SolidColorBrush(Colors.White);
			return line;
		}

		private void BuildSlabViewer()
		{
			if (gridMain.Children.Count != 0)
			{
				gridMain.Children.Clear();
			}
			// b serves as land padding around the extent and as the circle radius before capping;
			// any b below 2 becomes 7, e.g. spacings 9 and 12 give a = 3 and b = 1.5, so b = 7,
			// while spacing 15 gives b = 2.5.
			double a = RowDistance < ColumnDistance ? RowDistance : ColumnDistance;
			a /= 3;
			double b = a / 2;
			if (b < 2)
			{
				b = 7;
			}
			if (ConnectorsLocations != null && ConnectorsLocations.Count >= 1)
			{
				activeConnectors = ConnectorsLocations.Select(n => n.IsActive).ToList();
			}
			List<Point> points = new List<Point>();
			// Points keep the order of ConnectorsLocations, so points[i], ellipse i and location i
			// refer to the same connector.
			foreach (var item in ConnectorsLocations)
			{
				points.Add(Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(new Point(item.X, item.Z), -rotAngleInRad));
			}
			// The land bounds come from the plate margins, not from the connector positions.
			Point min = new Point(-marginLeft, -marginVertical);
			Point max = new Point(marginRight, marginVertical);
			// Falls back to 300 by 200 px while the control has not been laid out; 30 px of height
			// are held back.
			double k = ActualWidth;
			if (k == 0)
			{
				k = 300;
			}
			double l = ActualHeight - 30;
			if (l <= 0)
			{
				l = 200;
			}
			double m = 300;
			Window window = Parent as Window;
			// Hosted directly in a Window, the longer side is fixed at 300 px and the other
			// follows the aspect ratio: a width range of 2 and a height range of 1 give ratio 0.5,
			// k = 300 and l = 150, a 302 by 182 control and a 304 by 184 window.
			if (window != null)
			{
				double ratio = 1;
				if (max.Y - min.Y == 0)
				{
					ratio = 0.2;
				}
				else if (max.X - min.X != 0)
				{
					ratio = (max.Y - min.Y) / (max.X - min.X);
				}
				if (ratio <= 1)
				{
					k = m;
					l = (int)(m * ratio);
				}
				else
				{
					l = m;
					k = (int)(m / ratio);
				}
				this.Width = k + 2;
				this.Height = l + 30D + 2D;
				window.Width = 304;
				window.Height = l + 30D + 4D;
			}
			double scaleFactor = 1 + padding;
			min = new Point(min.X - b, min.Y - b);
			max = new Point(max.X + b, max.Y + b);
			// The far view corner is mapped back to land to measure the span the first converter
			// leaves past max.X and min.Y; half of it is added on each side to centre the content,
			// and the result is widened by 1 + padding.
			SE = new ConvCoord(new Point(k, l), new Point(min.X, min.Y), new Point(max.X, max.Y));
			Point corner = SE.ViewToLand(new Point(k, l));
			double u = (corner.X - max.X) / 2;
			double v = (corner.Y - min.Y) / 2;
			SE = new ConvCoord(new Point(k, l), new Point(scaleFactor * (min.X - u), scaleFactor * (min.Y - v)), new Point(scaleFactor * (max.X + u), scaleFactor * (max.Y + v)));
			List<Line> lines = new List<Line>();
			// Lines are skipped for plate caps, for the AngleCircled2Bar viewer, and when there
			// are fewer locations than rows.
			if (!isPlatePileCap && Logic.ViewerType != ViewerTypeEnum.AngleCircled2Bar && ConnectorsLocations.Count - (int)n2 >= 0)
			{
				#region Kreski w rzędach
				// Rows are walked from 0 until an index has no connectors, so a gap in row numbers
				// ends the loop; each line joins the connectors with the smallest and largest Z
				// (stored as Point.Y), rotated and then mapped to view.
				int rowId = 0;
				List<Point> conRow = ConnectorsLocations.Where(n => n.Row == rowId).Select(n => new Point(n.X, n.Z)).ToList();
				while (conRow.Count != 0)
				{
					Point p1 = conRow.First(p => p.Y == conRow.Min(pt => pt.Y));
					p1 = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(p1, -rotAngleInRad);
					p1 = SE.LandToView(p1);
					Point p2 = conRow.First(p => p.Y == conRow.Max(pt => pt.Y));
					p2 = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(p2, -rotAngleInRad);
					p2 = SE.LandToView(p2);
					lines.Add(buildLine(p1, p2));
					rowId++;
					conRow = ConnectorsLocations.Where(n => n.Row == rowId).Select(n => new Point(n.X, n.Z)).ToList();
				}
				#endregion
				#region Kreski w kolumnach
				// Same walk over columns, this time joining the connectors with the smallest and
				// largest X.
				int columnId = 0;
				List<Point> conColumn = ConnectorsLocations.Where(n => n.Column == columnId).Select(n => new Point(n.X, n.Z)).ToList();
				while (conColumn.Count != 0)
				{
					Point p1 = conColumn.First(p => p.X == conColumn.Min(pt => pt.X));
					p1 = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(p1, -rotAngleInRad);
					p1 = SE.LandToView(p1);
					Point p2 = conColumn.First(p => p.X == conColumn.Max(pt => pt.X));
					p2 = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(p2, -rotAngleInRad);
					p2 = SE.LandToView(p2);
					lines.Add(buildLine(p1, p2));
					columnId++;
					conColumn = ConnectorsLocations.Where(n => n.Column == columnId).Select(n => new Point(n.X, n.Z)).ToList();
				}
				#endregion
			}
			Point cross = ConnectorsLocations.CentreActiveLocation();
			cross = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(cross, -rotAngleInRad);
			cross = SE.LandToView(cross);
			foreach (var line in lines)
			{
				gridMain.Children.Add(line);
			}
			// The 10 px offset puts the cross canvas's centre on the centroid of the active
			// connectors.
			canvasCross.Margin = new Thickness(cross.X - 10, cross.Y - 10, 0, 0);
			// The axes canvas turns about (300, 300), and the margin below puts that pivot on the
			// land origin.
			canvasAxes.RenderTransform = new RotateTransform((-rotAngleInRad) * 180 / Math.PI, 300, 300);
			Point origin = SE.LandToView(new Point(0, 0));
			canvasAxes.Margin = new Thickness(origin.X - 300, origin.Y - 300, 0, 0);
			List<Ellipse> ellipses = new List<Ellipse>();
			if (b > 0)
			{
				Point scale = SE.LandScale;
				// b in view pixels, capped at 7 px so circles stay small on large scales.
				double radius = scale.X * b;
				if (radius > 7)
				{
					radius = 7;
				}
				for (int i = 0; i < ConnectorsLocations.Count; i++)
				{
					Point pvb = SE.LandToView(points[i]);
					ellipses.Add(BuildCircle(new Point(pvb.X - radius, pvb.Y - radius), i, 2 * radius, ConnectorsLocations[i].IsActive));
				}
				foreach (var ellipse in ellipses)
				{
					gridMain.Children.Add(ellipse);
				}
			}
		}

		/// <summary>
		/// pvb is the top-left corner and val the diameter; the tag holds the index into
		/// ConnectorsLocations and the current state, and act is written back to that location.
		/// </summary>
		private Ellipse BuildCircle(Point pvb, int index, double val, bool act)
		{
			Ellipse ellipse = new Ellipse();
			ellipse.Margin = new Thickness(pvb.X, pvb.Y, 0, 0);
			ellipse.HorizontalAlignment = HorizontalAlignment.Left;
			ellipse.VerticalAlignment = VerticalAlignment.Top;
			ellipse.Width = val;
			ellipse.Height = val;
			// Toggling fires on button press, though the handler's name says MouseUp.
			ellipse.MouseLeftButtonDown += connector_ellipse_MouseUp;
			ConnectorTag tag = new ConnectorTag();
			tag.Id = index;
			tag.StateCheck = act;
			ellipse.Tag = tag;
			if (act)
			{
				ellipse.Stroke = new SolidColorBrush(Colors.Gray);
				ellipse.Fill = new SolidColorBrush(Colors.Gold);
			}
			else
			{
				ellipse.Stroke = new SolidColorBrush(Colors.Gray);
				ellipse.Fill = new SolidColorBrush(Colors.White);
			}
			ConnectorsLocations[index].IsActive = act;
			return ellipse;
		}

		/// <summary>
		/// Closes only when the control is the direct content of a Window.
		/// </summary>
		private void cancelbt(object sender, RoutedEventArgs e)
		{
			Window mw = this.Parent as Window;
			if (mw == null) return;
			mw.Close();
		}

		private void connector_ellipse_MouseUp(object sender, MouseButtonEventArgs e)
		{
			Ellipse input = (Ellipse)sender;
			if (input == null) return;
			ConnectorTag tag;
			tag = input.Tag as ConnectorTag;
			if (tag == null) return;
			if (tag.StateCheck)
			{
				PileCapsData Data = DataContext as PileCapsData;
				if (Data == null) return;
				// Counted before the change: 1 means this is the last active pile, so deactivation
				// is refused.
				int activeCount = Data.ConnectionType.Locations.Count(n => n.IsActive);
				if (activeCount == 1)
				{
					MessageBox.Show(Properties.Resources.PilesCountIsZeroError, Properties.Resources.AppCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}
				input.Stroke = new SolidColorBrush(Colors.Gray);
				input.Fill = new SolidColorBrush(Colors.White);
				tag.StateCheck = false;
				updateConnectorState(input);
				// Two active before the change leaves one pile; with a non-zero Mx + Mxad the
				// message is shown and the pile is switched back on, running ChangeMomentValues a
				// second time.
				if (activeCount == 2 && !ValueConversionUtils.ComplexEq(Data.Forces.MxForce + Data.Forces.Mxad, 0))
				{
					MessageBox.Show(Strings.ConnectorsCountIsTwoAndMomentError, Properties.Resources.AppCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
					input.Stroke = new SolidColorBrush(Colors.Gray);
					input.Fill = new SolidColorBrush(Colors.Gold);
					tag.StateCheck = true;
					updateConnectorState(input);
				}
			}
			else
			{
				input.Stroke = new SolidColorBrush(Colors.Gray);
				input.Fill = new SolidColorBrush(Colors.Gold);
				tag.StateCheck = true;
				updateConnectorState(input);
			}
		}

		/// <summary>
		/// Sets every location active, paints every ellipse in gridMain gold, then refreshes the
		/// count and centre once.
		/// </summary>
		public void ActivateAllConnectors()
		{
			PileCapsData Data = DataContext as PileCapsData;
			if (Data == null) return;
			if (Data.ConnectionType.Locations.Count > 0)
			{
				foreach (var item in Data.ConnectionType.Locations)
				{
					if (!item.IsActive)
					{
						item.IsActive = true;
					}
				}
				foreach (UIElement item in gridMain.Children)
				{
					Ellipse ellipse = item as Ellipse;
					if (ellipse != null)
					{
						ellipse.Stroke = new SolidColorBrush(Colors.Gray);
						ellipse.Fill = new SolidColorBrush(Colors.Gold);
					}
				}
				ChangeMomentValues();
			}
		}

		/// <summary>
		/// Stores the active count as N without raising notification, signals the collection
		/// change, and, only when at least one pile is active, writes the active centre to Ex and
		/// Ez (the Z axis travels as Point.Y) and moves the cross.
		/// </summary>
		private void ChangeMomentValues()
		{
			PileCapsData Data = DataContext as PileCapsData;
			if (Data == null) return;
			double value;
			value = Data.ConnectionType.Locations.Count(n => n.IsActive);
			Data.ConnectionGeneral.SetNvalueWithoutNotification(value);
			Data.ConnectionType.Locations.CollectionChangedCell();
			if (Data.ConnectionType.Locations.ActiveCount() <= 0) return;

			Point read = Data.ConnectionType.Locations.CentreActiveLocation();
			Data.ConnectionType.Ex = read.X;
			Data.ConnectionType.Ez = read.Y;

			Point cross = SE.LandToView(Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(read, -rotAngleInRad));
			canvasCross.Margin = new Thickness(cross.X - 10, cross.Y - 10, 0, 0);
		}

		/// <summary>
		/// tag.Id indexes ConnectorsLocations directly, relying on the ellipses having been built
		/// in collection order.
		/// </summary>
		private void updateConnectorState(Ellipse ellipse)
		{
			ConnectorTag tag = ellipse.Tag as ConnectorTag;
			ConnectorsLocations[tag.Id].IsActive = tag.StateCheck;
			ellipse.Tag = tag;
			ChangeMomentValues();
		}
	}
}
