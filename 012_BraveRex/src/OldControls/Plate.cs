/*
 * Models a plate shape and renders it as one WPF Path on a Canvas, as a rectangle, ellipse or
 * closed polygon in front view, or as a thickness-wide strip in left and top views. Callers set
 * size, type, view and colours, then call Draw, which rebuilds the geometry from these fields each
 * time. One rotate and one scale transform object are created once and reused, so the angle, scale
 * and centre setters move an already drawn plate without another Draw. Mouse handlers on the Path
 * swap in the selection colour while IsSensitive is true, and CutByObject clips the drawn Path.
 */
using System;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;


namespace BraveRex.OldControls
{
  /// <summary>
  /// Size setters only store values; the shape on screen changes only at the next Draw call, while
  /// rotation and scale setters act at once through the shared transforms.
  /// </summary>
  public class Plate : IDraw
  {
    #region  Fields

    private string myName;
    private bool myIsSensitive = false;
    private Point myInsertPoint;
    private double myWidth;
    private double myHeight;
    private double myThick;
    private Point myTransPoint;
    private PlateType myType;
    private ViewType myView;
    private double myStrokeThickness = 1.0;

    /// <summary>
    /// Points for the FreeShape type; element 0 is never read, because the front-view polygon
    /// starts at the insertion point instead.
    /// </summary>
    private EC3Collection<Point> myFreeShapePoints;
    /// <summary>
    /// Filled by each Draw with the insertion point first, then any outline corners or polygon
    /// vertices.
    /// </summary>
    private EC3Collection<Point> myPathPoints;
    /// <summary>
    /// Holds the single Path of this plate once Draw has run; Draw checks it before adding, so it
    /// never grows past one entry.
    /// </summary>
    private EC3Collection<Path> myFigures;

    private Path myPath;
    private GeometryGroup myGeometryGroup;
    private PathGeometry myPathGeometry;
    private PathFigure myPathFigure;
    private RectangleGeometry myRectGeometry;
    private EllipseGeometry myEllipseGeometry;
    private TransformGroup myTransformGroup;
    private RotateTransform myRotateTransform;
    private ScaleTransform myScaleTransform;
    private Point myScaleTransOrigin;

    private SolidColorBrush myFillColor;
    private SolidColorBrush myBorderColor;
    private SolidColorBrush mySelectColor;
    private double myRotationAngle = 0.0;
    private double myScaleFactor = 1.0;

    public enum PlateType
    {
      Rectangle, Circle, FreeShape
    }
    public enum ViewType
    {
      Front, Left, Top
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Negative dimensions are stored as their absolute values, and View starts as Front, the enum
    /// default, until it is set. Setting InsertionPoint through the property makes it the centre of
    /// both rotation and scaling from the start.
    /// </summary>
    public Plate(Point insertPoint, double height, double width, double thick, PlateType type)
    {
      myFreeShapePoints = new EC3Collection<Point>();
      myPathPoints = new EC3Collection<Point>();
      myFigures = new EC3Collection<Path>();

      myPath = new Path();
      myGeometryGroup = new GeometryGroup();
      myPathGeometry = new PathGeometry();
      myPathFigure = new PathFigure();
      myRectGeometry = new RectangleGeometry();
      myEllipseGeometry = new EllipseGeometry();

      myTransformGroup = new TransformGroup();
      myRotateTransform = new RotateTransform();
      myScaleTransform = new ScaleTransform();
      myFillColor = Brushes.White;
      myBorderColor = Brushes.Black;
      mySelectColor = Brushes.Red;

      myPath.MouseEnter += new MouseEventHandler(this.PlateMouseEnter);
      myPath.MouseLeave += new MouseEventHandler(this.PlateMouseLeave);
      myPath.MouseLeftButtonUp += new MouseButtonEventHandler(this.PlateMouseLeftButtonUp);
      InsertionPoint = insertPoint;
      myHeight = Math.Abs(height);
      myWidth = Math.Abs(width);
      myThick = Math.Abs(thick);
      myType = type;
    }

    #endregion

    public void Draw(Canvas c)
    {
      // Draw rebuilds the geometry and transform chain from scratch, so calling it again does not
      // stack transforms. PathPoints is cleared here, and the Path is added to Figures and to the
      // canvas only once.
      myPathPoints.Clear();
      myPathGeometry.Figures.Clear();
      myGeometryGroup.Children.Clear();
      myPath.Data = null;
      myTransformGroup.Children.Clear();
      switch (myType)
      {
        case PlateType.Rectangle:
          DrawRectPlate();
          break;
        case PlateType.Circle:
          DrawCirclePlate();
          break;
        case PlateType.FreeShape:
          DrawFreeShapePlate();
          break;
      }
      // Rotation is added before scaling, so WPF rotates the plate first and then scales the
      // rotated result.
      myTransformGroup.Children.Add(myRotateTransform);
      myTransformGroup.Children.Add(myScaleTransform);
      myPath.Name = myName;
      myPath.Stroke = myBorderColor;
      myPath.StrokeThickness = myStrokeThickness;
      myPath.Fill = myFillColor;
      myPath.Data = myGeometryGroup;
      myPath.RenderTransform = myTransformGroup;
      if (!myFigures.Contains(myPath))
      {
        myFigures.Add(myPath);
      }
      // Draw sets the tag each time, so other code can pick plates out from the canvas children.
      myPath.Tag = ShapeNames.Plate;

      if (!c.Children.Contains(myPath))
      {
        c.Children.Add(myPath);
      }

    }
    #region Properties

    public bool IsSensitive
    {
      get
      {
        return myIsSensitive;
      }
      set
      {
        myIsSensitive = value;
      }
    }

    public double Height
    {
      get
      {
        return myHeight;
      }
      set
      {
        myHeight = Math.Abs(value);
      }
    }

    public double Thick
    {
      get
      {
        return myThick;
      }
      set
      {
        myThick = Math.Abs(value);
      }
    }

    public double Width
    {
      get
      {
        return myWidth;
      }
      set
      {
        myWidth = Math.Abs(value);
      }
    }

    public double RotationAngle
    {
      get
      {
        return myRotationAngle;
      }
      set
      {
        myRotationAngle = value;
        // Because Draw reuses this same RotateTransform, a new angle takes effect on the drawn
        // Path immediately.
        myRotateTransform.Angle = myRotationAngle;
      }
    }

    public double ScaleFactor
    {
      get
      {
        return myScaleFactor;
      }
      set
      {
        // X and Y get the same factor, so the plate keeps its proportions.
        myScaleFactor = value;
        myScaleTransform.ScaleX = myScaleFactor;
        myScaleTransform.ScaleY = myScaleFactor;
        DrawCanvasUtils.ModifyTransPoint(myInsertPoint, myTransPoint, myScaleFactor);
      }
    }

    public double StrockeThickness
    {
      get
      {
        return myStrokeThickness;
      }
      set
      {
        myStrokeThickness = value;
      }
    }
    public string Name
    {
      get
      {
        return myName;
      }
      set
      {
        myName = value;
      }
    }
    public Point InsertionPoint
    {
      get
      {
        return myInsertPoint;
      }
      // Sets the centre of both transforms; setting TransformOrigin or ScaleTransOrigin afterwards
      // overrides only the rotation or only the scale centre, so the last setter called wins.
      set
      {
        myInsertPoint = value;
        myRotateTransform.CenterX = value.X;
        myRotateTransform.CenterY = value.Y;
        myScaleTransform.CenterX = value.X;
        myScaleTransform.CenterY = value.Y;
      }
    }

    public Point TransformOrigin
    {
      get
      {
        return myTransPoint;
      }
      set
      {
        // Only the rotation centre moves here; CutByObject also rotates about this point.
        myTransPoint = value;
        myRotateTransform.CenterX = value.X;
        myRotateTransform.CenterY = value.Y;
      }
    }

    public Point ScaleTransOrigin
    {
      get
      {
        return myScaleTransOrigin;
      }
      set
      {
        myScaleTransOrigin = value;
        myScaleTransform.CenterX = value.X;
        myScaleTransform.CenterY = value.Y;
      }
    }

    public EC3Collection<Point> FreeShapePoints
    {
      get
      {
        return myFreeShapePoints;
      }
      set
      {
        myFreeShapePoints = value;
      }
    }

    public ViewType View
    {
      get
      {
        return myView;
      }
      set
      {
        myView = value;
      }
    }

    public PlateType Type
    {
      get
      {
        return myType;
      }
      set
      {
        myType = value;
      }
    }

    public SolidColorBrush FillColor
    {
      get
      {
        return myFillColor;
      }
      set
      {
        myFillColor = value;
      }
    }

    public SolidColorBrush StrokeColor
    {
      get
      {
        return myBorderColor;
      }
      set
      {
        myBorderColor = value;
      }
    }

    public SolidColorBrush SelectedColor
    {
      get
      {
        return mySelectColor;
      }
      set
      {
        mySelectColor = value;
      }
    }

    public EC3Collection<Point> PathPoints
    {
      get
      {
        return myPathPoints;
      }
    }

    public EC3Collection<Path> Figures
    {
      get
      {
        return myFigures;
      }
    }

    #endregion

    /// <summary>
    /// In left and top views every plate type becomes a strip as wide as the thickness and as long
    /// as the height (Left) or width (Top); only the front view depends on the type.
    /// </summary>
    private void DrawRectPlate()
    {
      switch (myView)
      {
        case ViewType.Front:
          CreateFrontRectPoints(myInsertPoint);
          break;
        case ViewType.Left:
          CreateLeftTopFreePoints(myInsertPoint, myHeight);
          break;
        case ViewType.Top:
          CreateLeftTopFreePoints(myInsertPoint, myWidth);
          break;
      }
    }

    private void DrawCirclePlate()
    {
      switch (myView)
      {
        case ViewType.Front:
          CreateFrontCirclePoints(myInsertPoint);
          break;
        case ViewType.Left:
          CreateLeftTopFreePoints(myInsertPoint, myHeight);
          break;
        case ViewType.Top:
          CreateLeftTopFreePoints(myInsertPoint, myWidth);
          break;
      }
    }

    private void DrawFreeShapePlate()
    {
      switch (myView)
      {
        case ViewType.Top:
          CreateLeftTopFreePoints(myInsertPoint, myWidth);
          break;
        case ViewType.Left:
          CreateLeftTopFreePoints(myInsertPoint, myHeight);
          break;
        case ViewType.Front:
          CreateFrontFreePoints(myInsertPoint);
          break;
      }
    }

    /// <summary>
    /// The rectangle is centred on the insertion point. Example: point (100,50), width 40, height
    /// 20 gives the rect (80,40,40,20), and PathPoints gets the centre, then (80,40), (120,40),
    /// (120,60), (80,60) in that order.
    /// </summary>
    private void CreateFrontRectPoints(Point iPoint)
    {
      Rect r;
      r = new Rect(iPoint.X - myWidth / 2, iPoint.Y - myHeight / 2, myWidth, myHeight);
      myRectGeometry = new RectangleGeometry(r, 0, 0);
      myGeometryGroup.Children.Add(myRectGeometry);

      myPathPoints.Add(iPoint);
      myPathPoints.Add(new Point(iPoint.X - myWidth / 2, iPoint.Y - myHeight / 2));
      myPathPoints.Add(new Point(iPoint.X + myWidth / 2, iPoint.Y - myHeight / 2));
      myPathPoints.Add(new Point(iPoint.X + myWidth / 2, iPoint.Y + myHeight / 2));
      myPathPoints.Add(new Point(iPoint.X - myWidth / 2, iPoint.Y + myHeight / 2));
    }

    private void CreateFrontCirclePoints(Point iPoint)
    {
      // Width and height are full sizes, so they are halved to get the ellipse radii; only the
      // centre point is recorded in PathPoints.
      myEllipseGeometry = new EllipseGeometry(iPoint, myWidth / 2, myHeight / 2);
      myGeometryGroup.Children.Add(myEllipseGeometry);
      myPathPoints.Add(iPoint);
    }

    /// <summary>
    /// With fewer than two free-shape points the loop adds no segments, so the closed figure has
    /// only its start point and shows no area.
    /// </summary>
    private void CreateFrontFreePoints(Point iPoint)
    {
      LineSegment segment;
      // The same PathFigure is reused across draws, so its old segments must be cleared or they
      // would be drawn again.
      myPathFigure.Segments.Clear();
      myPathFigure.StartPoint = iPoint;
      myPathPoints.Add(iPoint);
      for (int i = 1; i < myFreeShapePoints.Count; i++)
      {
        segment = new LineSegment(myFreeShapePoints[i], true);
        myPathFigure.Segments.Add(segment);
        myPathPoints.Add(myFreeShapePoints[i]);
      }
      // Closing the figure adds the edge from the last vertex back to the insertion point.
      myPathFigure.IsClosed = true;
      myPathGeometry.Figures.Add(myPathFigure);
      myGeometryGroup.Children.Add(myPathGeometry);
    }

    /// <summary>
    /// Draws the side strip centred on the insertion point. Example: point (0,0), thickness 10, num
    /// 60 gives the rect (-5,-30,10,60), with corners recorded in the same order as the front
    /// rectangle.
    /// </summary>
    private void CreateLeftTopFreePoints(Point iPoint, double num)
    {
      Rect r;
      r = new Rect(iPoint.X - myThick / 2, iPoint.Y - num / 2, myThick, num);
      myRectGeometry = new RectangleGeometry(r, 0, 0);
      myGeometryGroup.Children.Add(myRectGeometry);

      myPathPoints.Add(iPoint);
      myPathPoints.Add(new Point(iPoint.X - myThick / 2, iPoint.Y - num / 2));
      myPathPoints.Add(new Point(iPoint.X + myThick / 2, iPoint.Y - num / 2));
      myPathPoints.Add(new Point(iPoint.X + myThick / 2, iPoint.Y + num / 2));
      myPathPoints.Add(new Point(iPoint.X - myThick / 2, iPoint.Y + num / 2));
    }

    /// <summary>
    /// The clip lies in the Path's own coordinates and is then turned by its RenderTransform, so
    /// rotating the cut geometry the other way about TransformOrigin cancels the plate's rotation.
    /// The scale is not undone. The passed geometry's Transform is replaced, so the caller's object
    /// is changed.
    /// </summary>
    public void CutByObject(Geometry cutObject) {
      RotateTransform rTr = new RotateTransform(myRotationAngle * -1, myTransPoint.X, myTransPoint.Y);
      TransformGroup tr = new TransformGroup();
      tr.Children.Add(rTr);
      cutObject.Transform = tr;
      this.myPath.Clip = cutObject;
    }

    /// <summary>
    /// Highlights the whole plate while the pointer is over it by using the selection colour for
    /// both stroke and fill, with a thicker outline.
    /// </summary>
    private void PlateMouseEnter(Object sender, MouseEventArgs e)
    {
      if (!IsSensitive)
      {
        return;
      }
      myPath.Stroke = mySelectColor;
      myPath.Fill = mySelectColor;
      myPath.StrokeThickness = 5;
    }

    /// <summary>
    /// Puts back the stored fill and border brushes; the outline becomes 2 wide rather than the
    /// StrockeThickness value.
    /// </summary>
    private void PlateMouseLeave(Object sender, MouseEventArgs e)
    {
      if (!IsSensitive)
      {
        return;
      }
      myPath.Stroke = myBorderColor;
      myPath.Fill = myFillColor;
      myPath.StrokeThickness = 2;
    }

    private void PlateMouseLeftButtonUp(Object sender, MouseEventArgs e)
    {
      if (IsSensitive)
      {
        return;
      }
    }
  }
}
