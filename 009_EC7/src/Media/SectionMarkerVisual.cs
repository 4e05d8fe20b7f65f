/*
 * Draws a section marker: a straight line between two points around a center, with an open
 * hook-shaped polyline at each end and a text label beside each hook, all driven by WPF dependency
 * properties. Each geometric property's change callback funnels into UpdateContent, passing its
 * own new value and reading every other value from the current properties. UpdateContent rewrites
 * a LineGeometry for the main line, a StreamGeometry for both hooks, and the placement of the two
 * labels, but never renders. Rendering happens only in UpdateLineVisual, which LinePen, MerkerPen
 * and IsContinuous changes call to draw one geometry into one DrawingVisual. The constructor
 * computes nothing, so the geometries stay empty until a geometric property changes from its
 * default.
 */
using System;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;
using BraveRex.Controls.Viewers;
using BraveRex.Extensions;

namespace EC7.Media
{

    /// <summary>
    /// Owns four child visuals: the main line, the hook geometry and two label visuals, in that
    /// order.
    /// </summary>
    public class SectionMarkerVisual : Visual, IGeometryFromSectionVisual
    {

        /// <summary>
        /// Where the marker sits; the line runs from Padding1 behind it to Padding2 ahead of it
        /// along Direction.
        /// </summary>
        public static readonly DependencyProperty CenterProperty =
            DependencyProperty.Register(
                "Center",
                typeof(Point),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(default(Point), CenterChanged, CoerceCenter));

        /// <summary>
        /// Shared coerce pattern: forwards to a virtual hook on the instance, or returns the value
        /// unchanged if the object is not a SectionMarkerVisual.
        /// </summary>
        private static object CoerceCenter(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceCenter((Point)value) : value;
        }

        /// <summary>
        /// Shared change pattern: unboxes old and new values and forwards them to the instance's
        /// virtual handler.
        /// </summary>
        private static void CenterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnCenterChanged((Point)e.OldValue, (Point)e.NewValue);
            }
        }

        /// <summary>
        /// Identity by default; an override may clamp or snap the value before it is stored.
        /// </summary>
        protected virtual Point OnCoerceCenter(Point value)
        {
            return value;
        }

        /// <summary>
        /// Passes the new center explicitly because the other arguments are read back from the
        /// properties.
        /// </summary>
        protected virtual void OnCenterChanged(Point oldValue, Point newValue)
        {
            this.UpdateContent(newValue, Direction, Padding1, Padding2, BigProtuberance, DirectionalProtuberance, PerpendicularProtuberance, this.SectionSide);
        }

        public Point Center
        {
            get
            {
                return (Point)this.GetValue(CenterProperty);
            }
            set
            {
                this.SetValue(CenterProperty, value);
            }
        }


        /// <summary>
        /// Default (0, -1) points up on screen, since WPF's y axis grows downward.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.Register(
                "Direction",
                typeof(Vector),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(new Vector(0, -1), DirectionChanged, CoerceDirection));

        private static object CoerceDirection(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceDirection((Vector)value) : value;
        }

        private static void DirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnDirectionChanged((Vector)e.OldValue, (Vector)e.NewValue);
            }
        }

        protected virtual Vector OnCoerceDirection(Vector value)
        {
            return value;
        }

        /// <summary>
        /// A zero vector makes UpdateContent clear the hook geometry and stop there.
        /// </summary>
        protected virtual void OnDirectionChanged(Vector oldValue, Vector newValue)
        {
            this.UpdateContent(Center, newValue, Padding1, Padding2, BigProtuberance, DirectionalProtuberance, PerpendicularProtuberance, this.SectionSide);
        }

        public Vector Direction
        {
            get
            {
                return (Vector)this.GetValue(DirectionProperty);
            }
            set
            {
                this.SetValue(DirectionProperty, value);
            }
        }

        /// <summary>
        /// Length from Center to the line end lying against Direction; UpdateContent subtracts it
        /// along Direction.
        /// </summary>
        public static readonly DependencyProperty Padding1Property =
            DependencyProperty.Register(
                "Padding1",
                typeof(double),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(0.0, Padding1Changed, CoercePadding1));

        private static object CoercePadding1(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoercePadding1((double)value) : value;
        }

        private static void Padding1Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnPadding1Changed((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoercePadding1(double value)
        {
            return value;
        }

        protected virtual void OnPadding1Changed(double oldValue, double newValue)
        {
            this.UpdateContent(Center, Direction, newValue, Padding2, BigProtuberance, DirectionalProtuberance, PerpendicularProtuberance, this.SectionSide);
        }

        public double Padding1
        {
            get
            {
                return (double)this.GetValue(Padding1Property);
            }
            set
            {
                this.SetValue(Padding1Property, value);
            }
        }

        /// <summary>
        /// Length from Center to the line end lying along Direction; UpdateContent adds it along
        /// Direction.
        /// </summary>
        public static readonly DependencyProperty Padding2Property =
            DependencyProperty.Register(
                "Padding2",
                typeof(double),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(0.0, Padding2Changed, CoercePadding2));

        private static object CoercePadding2(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoercePadding2((double)value) : value;
        }

        private static void Padding2Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnPadding2Changed((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoercePadding2(double value)
        {
            return value;
        }

        protected virtual void OnPadding2Changed(double oldValue, double newValue)
        {
            this.UpdateContent(Center, Direction, Padding1, newValue, BigProtuberance, DirectionalProtuberance, PerpendicularProtuberance, this.SectionSide);
        }

        public double Padding2
        {
            get
            {
                return (double)this.GetValue(Padding2Property);
            }
            set
            {
                this.SetValue(Padding2Property, value);
            }
        }

        /// <summary>
        /// How far each hook base sits from its line end along Direction, and the length of the
        /// hook arm across the line.
        /// </summary>
        public static readonly DependencyProperty BigProtuberanceProperty =
            DependencyProperty.Register(
                "BigProtuberance",
                typeof(double),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(DefaultBigProtuberance, BigProtuberanceChanged, CoerceBigProtuberance));

        private static object CoerceBigProtuberance(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceBigProtuberance((double)value) : value;
        }

        private static void BigProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnBigProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoerceBigProtuberance(double value)
        {
            return value;
        }

        protected virtual void OnBigProtuberanceChanged(double oldValue, double newValue)
        {
            this.UpdateContent(Center, Direction, Padding1, Padding2, newValue, DirectionalProtuberance, PerpendicularProtuberance, this.SectionSide);
        }

        public double BigProtuberance
        {
            get
            {
                return (double)this.GetValue(BigProtuberanceProperty);
            }
            set
            {
                this.SetValue(BigProtuberanceProperty, value);
            }
        }

        /// <summary>
        /// Length of the short hook segment that continues along the line beyond the hook base.
        /// </summary>
        public static readonly DependencyProperty DirectionalProtuberanceProperty =
            DependencyProperty.Register(
                "DirectionalProtuberance",
                typeof(double),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(DefaultDirectionalProtuberance, DirectionalProtuberanceChanged, CoerceDirectionalProtuberance));

        private static object CoerceDirectionalProtuberance(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceDirectionalProtuberance((double)value) : value;
        }

        private static void DirectionalProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnDirectionalProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoerceDirectionalProtuberance(double value)
        {
            return value;
        }

        protected virtual void OnDirectionalProtuberanceChanged(double oldValue, double newValue)
        {
            this.UpdateContent(Center, Direction, Padding1, Padding2, BigProtuberance, newValue, PerpendicularProtuberance, this.SectionSide);
        }

        public double DirectionalProtuberance
        {
            get
            {
                return (double)this.GetValue(DirectionalProtuberanceProperty);
            }
            set
            {
                this.SetValue(DirectionalProtuberanceProperty, value);
            }
        }

        /// <summary>
        /// Length of the hook segment drawn across the line, opposite the long arm.
        /// </summary>
        public static readonly DependencyProperty PerpendicularProtuberanceProperty =
            DependencyProperty.Register(
                "PerpendicularProtuberance",
                typeof(double),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(DefaultPerpendicularProtuberance, PerpendicularProtuberanceChanged, CoercePerpendicularProtuberance));

        private static object CoercePerpendicularProtuberance(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoercePerpendicularProtuberance((double)value) : value;
        }

        private static void PerpendicularProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnPerpendicularProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoercePerpendicularProtuberance(double value)
        {
            return value;
        }

        protected virtual void OnPerpendicularProtuberanceChanged(double oldValue, double newValue)
        {
            this.UpdateContent(Center, Direction, Padding1, Padding2, BigProtuberance, DirectionalProtuberance, newValue, this.SectionSide);
        }

        public double PerpendicularProtuberance
        {
            get
            {
                return (double)this.GetValue(PerpendicularProtuberanceProperty);
            }
            set
            {
                this.SetValue(PerpendicularProtuberanceProperty, value);
            }
        }

        /// <summary>
        /// When true the main line is left blank; when false it is drawn with LinePen.
        /// </summary>
        public static readonly DependencyProperty IsContinuousProperty =
            DependencyProperty.Register(
                "IsContinuous",
                typeof(bool),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(false, IsContinuousChanged, CoerceIsContinuous));

        private static object CoerceIsContinuous(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceIsContinuous((bool)value) : value;
        }

        private static void IsContinuousChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnIsContinuous((bool)e.OldValue, (bool)e.NewValue);
            }
        }

        protected virtual bool OnCoerceIsContinuous(bool value)
        {
            return value;
        }

        /// <summary>
        /// Only redraws lineVisual; the hook geometry and labels are unaffected.
        /// </summary>
        protected virtual void OnIsContinuous(bool oldValue, bool newValue)
        {
            this.UpdateIsContinuous(newValue);
        }

        public bool IsContinuous
        {
            get
            {
                return (bool)this.GetValue(IsContinuousProperty);
            }
            set
            {
                this.SetValue(IsContinuousProperty, value);
            }
        }

        /// <summary>
        /// Chooses which side of the line the long hook arms and labels fall on; Right negates the
        /// projection used for Left and for every other value.
        /// </summary>
        public static readonly DependencyProperty SectionSideProperty =
            DependencyProperty.Register(
                "SectionSide",
                typeof(SectionSide),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(SectionSide.Left, SectionSideChanged, CoerceSectionSide));

        private static object CoerceSectionSide(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceSectionSide((SectionSide)value) : value;
        }

        private static void SectionSideChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnSectionSideChanged((SectionSide)e.OldValue, (SectionSide)e.NewValue);
            }
        }

        protected virtual SectionSide OnCoerceSectionSide(SectionSide value)
        {
            return value;
        }

        /// <summary>
        /// A side change mirrors the hooks and moves the labels to the other side of the line.
        /// </summary>
        protected virtual void OnSectionSideChanged(SectionSide oldValue, SectionSide newValue)
        {
            this.UpdateContent(Center, Direction, Padding1, Padding2, BigProtuberance, DirectionalProtuberance, PerpendicularProtuberance, newValue);
        }

        public SectionSide SectionSide
        {
            get
            {
                return (SectionSide)this.GetValue(SectionSideProperty);
            }
            set
            {
                this.SetValue(SectionSideProperty, value);
            }
        }

        /// <summary>
        /// No coerce callback; any string, including null, goes straight to both labels.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(null, TextChanged));

        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnTextChanged((string)e.OldValue, (string)e.NewValue);
            }
        }

        /// <summary>
        /// Both labels always show the same text.
        /// </summary>
        protected virtual void OnTextChanged(string oldValue, string newValue)
        {
            this.label1.Text = this.label2.Text = newValue;
        }

        public string Text
        {
            get
            {
                return (string)this.GetValue(TextProperty);
            }
            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Null by default, and DrawGeometry with a null pen and null brush shows nothing.
        /// </summary>
        public static readonly DependencyProperty LinePenProperty =
            DependencyProperty.Register(
                "LinePen",
                typeof(Pen),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(null, LinePenChanged, CoerceLinePen));

        private static object CoerceLinePen(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceLinePen((Pen)value) : value;
        }

        private static void LinePenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnLinePenChanged((Pen)e.OldValue, (Pen)e.NewValue);
            }
        }

        protected virtual Pen OnCoerceLinePen(Pen value)
        {
            return value;
        }

        /// <summary>
        /// A pen change while IsContinuous is true is stored but not drawn; UpdateIsContinuous
        /// picks it up when the flag turns false.
        /// </summary>
        protected virtual void OnLinePenChanged(Pen oldValue, Pen newValue)
        {
            if (!this.IsContinuous)
            {
                this.UpdateLineVisual(this.lineVisual, newValue, this.leftGeometry);
            }
        }

        public Pen LinePen
        {
            get
            {
                return (Pen)this.GetValue(LinePenProperty);
            }
            set
            {
                this.SetValue(LinePenProperty, value);
            }
        }

        /// <summary>
        /// The property is registered under the name "MerkerPen", matching the CLR wrapper below
        /// rather than the field name.
        /// </summary>
        public static readonly DependencyProperty MarkerPenProperty =
            DependencyProperty.Register(
                "MerkerPen",
                typeof(Pen),
                typeof(SectionMarkerVisual),
                new UIPropertyMetadata(null, MarkerPenChanged, CoerceMarkerPen));

        private static object CoerceMarkerPen(DependencyObject d, object value)
        {
            var visual = d as SectionMarkerVisual;
            return visual != null ? visual.OnCoerceMerkerPen((Pen)value) : value;
        }

        private static void MarkerPenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visual = d as SectionMarkerVisual;
            if (visual != null)
            {
                visual.OnMarkerPenChanged((Pen)e.OldValue, (Pen)e.NewValue);
            }
        }

        protected virtual Pen OnCoerceMerkerPen(Pen value)
        {
            return value;
        }

        /// <summary>
        /// Redraws the hooks regardless of IsContinuous.
        /// </summary>
        protected virtual void OnMarkerPenChanged(Pen oldValue, Pen newValue)
        {
            this.UpdateLineVisual(this.geometricVisual, newValue, this.geometry);
        }

        public Pen MerkerPen
        {
            get
            {
                return (Pen)this.GetValue(MarkerPenProperty);
            }
            set
            {
                this.SetValue(MarkerPenProperty, value);
            }
        }

        /// <summary>
        /// Defaults in device-independent units for the three hook lengths; with these a hook base
        /// sits 16 beyond its line end, with an arm of 16 to one side, 8 to the other and 4 along
        /// the line.
        /// </summary>
        private const double DefaultBigProtuberance = 16.0;
        private const double DefaultDirectionalProtuberance = 4.0;
        private const double DefaultPerpendicularProtuberance = 8.0;
        /// <summary>
        /// Reference for the angle test in UpdateContent: angles are measured from the positive x
        /// axis.
        /// </summary>
        private static readonly Vector baseDirection = new Vector(1, 0);
        /// <summary>
        /// A 90-degree rotation turning Direction into the cross-line direction for the hooks and
        /// labels.
        /// </summary>
        private static readonly RotateTransform leftTransform = new RotateTransform(90);

        /// <summary>
        /// Holds the children returned by VisualChildrenCount and GetVisualChild; later entries
        /// render above earlier ones.
        /// </summary>
        private readonly System.Windows.Media.VisualCollection children;
        private readonly DrawingVisual lineVisual;
        private readonly DrawingVisual geometricVisual;
        private readonly LabelShapePart label1;
        private readonly LabelShapePart label2;
        /// <summary>
        /// Main line geometry, mutated in place by UpdateContent and drawn into lineVisual.
        /// </summary>
        private readonly LineGeometry leftGeometry;
        /// <summary>
        /// Both hook figures; each Open call in UpdateContent overwrites the previous content.
        /// </summary>
        private readonly StreamGeometry geometry;

        /// <summary>
        /// Builds the visuals and geometries and registers the children; no drawing is done here.
        /// </summary>
        public SectionMarkerVisual()
        {
            this.lineVisual = new DrawingVisual();
            this.geometricVisual = new DrawingVisual();
            this.label1 = new LabelShapePart(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3486))
            {
                AreaHeight = 20,
                TextAlignment = TextAlignment.Center,
            };
            this.label2 = new LabelShapePart(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3502))
            {
                AreaHeight = 20,
                TextAlignment = TextAlignment.Center,
            };
            this.leftGeometry = new LineGeometry();
            this.geometry = new StreamGeometry();
            // Passing this as parent makes the collection attach each added visual as a child of
            // this marker.
            this.children = new System.Windows.Media.VisualCollection(this);
            this.children.Add(this.lineVisual);
            this.children.Add(this.geometricVisual);
            this.children.Add(this.label1.Visual);
            this.children.Add(this.label2.Visual);
        }

        /// <summary>
        /// Takes every value as a parameter so a change callback can supply the new value before
        /// the property system exposes it through the getter.
        /// </summary>
        private void UpdateContent(Point center, Vector direction, double padding1, double padding2, double bigProtuberance, double directionalProtuberance, double perpendicularProtuberance, SectionSide sectionSide)
        {
            // Only the hook geometry is cleared; the line geometry and labels keep their last
            // positions.
            if (direction == default(Vector))
            {
                this.geometry.Clear();
                return;
            }

            // The padding and protuberance lengths below are all multiplied against this result.
            direction = direction.Normalise();
            // Vector.AngleBetween returns degrees in (-180, 180]; rounding keeps a nearly vertical
            // direction such as -89.9999999 from landing on the wrong side of the test below.
            var angle = Math.Round(Vector.AngleBetween(baseDirection, direction), BraveRex.Constants.RoundFactor);
            var padding1Vector = direction * padding1;
            var padding2Vector = direction * padding2;
            Point startPoint;
            Point endPoint;
            // Picks which end is called start so its x is smaller, or for a vertical line its y is
            // larger. Example: Center (100,100), Direction (0,-1), Padding1 10, Padding2 20 gives
            // angle -90, start (100,110) and end (100,80); for Direction (0,1) the angle is 90 and
            // the else branch yields start (100,120) and end (100,90). Padding1 always lies
            // against Direction and Padding2 along it, whichever end is called start.
            if (angle < 90 && angle >= -90)
            {
                startPoint = center - padding1Vector;
                endPoint = center + padding2Vector;
            }
            else
            {
                startPoint = center + padding2Vector;
                endPoint = center - padding1Vector;
            }

            Vector projectionVector;
            // Default covers Left and any other enum value.
            switch (sectionSide)
            {
                case SectionSide.Right:
                    projectionVector = -leftTransform.Transform(direction);
                    break;
                default:
                    projectionVector = leftTransform.Transform(direction);
                    break;
            }

            // Each hook vector is a unit direction scaled by one of the lengths, so the hook size
            // does not depend on the magnitude of Direction.
            var bigVector = direction * bigProtuberance;
            var bigProjectionVector = projectionVector * bigProtuberance;
            var perpendicularVector = projectionVector * perpendicularProtuberance;
            var directionalVector = direction * directionalProtuberance;
            var startPoints = new Point[3];
            var endPoints = new Point[3];

            // Start hook path: startPoint, then a short step past the base against Direction, then
            // the short arm across the line, then the long arm on the SectionSide. With direction
            // (1,0), start (-10,0) and defaults, the base is (-26,0) and the first hook point
            // (-30,0).
            var startBasePoint = startPoint - bigVector;
            startPoints[2] = startBasePoint + bigProjectionVector;
            startPoints[1] = startBasePoint - perpendicularVector;
            startPoints[0] = startBasePoint - directionalVector;

            // End hook mirrors the start hook: the base moves along Direction instead of against
            // it, while the cross-line arms keep the same sides.
            var endBasePoint = endPoint + bigVector;
            endPoints[0] = endBasePoint + directionalVector;
            endPoints[1] = endBasePoint - perpendicularVector;
            endPoints[2] = endBasePoint + bigProjectionVector;

            // Set before building the hooks, since the line and the hooks share these two end
            // points.
            this.leftGeometry.StartPoint = startPoint;
            this.leftGeometry.EndPoint = endPoint;
            // Both figures are open and unfilled, so only their strokes appear when MerkerPen is
            // set.
            using (var context = this.geometry.Open())
            {
                context.BeginFigure(startPoint, false, false);
                context.PolyLineTo(startPoints, true, true);
                context.BeginFigure(endPoint, false, false);
                context.PolyLineTo(endPoints, true, true);
            }

            // Unions the two diagonals of the parallelogram startPoint, startBase, startBase plus
            // arm, startPoint plus arm, giving its axis-aligned bounding box. The label sits along
            // the box's bottom edge with the box height. For instance, if bigProjectionVector were
            // (0,16) with start (-10,0) and base (-26,0), the box spans x -26..-10 and y 0..16, so
            // the label runs from (-26,16) to (-10,16) with height 16.
            var labelRect = Rect.Union(new Rect(startPoint, startBasePoint + bigProjectionVector), new Rect(startPoint + bigProjectionVector, startBasePoint));
            this.label1.StartPoint = labelRect.BottomLeft;
            this.label1.EndPoint = labelRect.BottomRight;
            this.label1.AreaHeight = labelRect.Height;

            // Same bounding-box placement around the end hook.
            labelRect = Rect.Union(new Rect(endPoint, endBasePoint + bigProjectionVector), new Rect(endPoint + bigProjectionVector, endBasePoint));
            this.label2.StartPoint = labelRect.BottomLeft;
            this.label2.EndPoint = labelRect.BottomRight;
            this.label2.AreaHeight = labelRect.Height;
        }

        /// <summary>
        /// Reads LinePen from the property, so a pen set while the line was hidden appears when the
        /// flag turns false.
        /// </summary>
        private void UpdateIsContinuous(bool newValue)
        {
            if (newValue)
            {
                // Opening and immediately closing the render context replaces the visual's content
                // with nothing.
                this.lineVisual.RenderOpen().Close();
            }
            else
            {
                this.UpdateLineVisual(this.lineVisual, LinePen, this.leftGeometry);
            }
        }

        /// <summary>
        /// Replaces the whole content of the given visual with one geometry stroked by the pen and
        /// no fill.
        /// </summary>
        private void UpdateLineVisual(DrawingVisual visual, Pen pen, Geometry geometry)
        {
            using var context = visual.RenderOpen();
            context.DrawGeometry(null, pen, geometry);
        }

        /// <summary>
        /// Always four while the constructor's children remain in the collection.
        /// </summary>
        protected override int VisualChildrenCount => this.children.Count;

        /// <summary>
        /// Indexes straight into the collection, so an index outside 0 to 3 raises the collection's
        /// out-of-range exception.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return this.children[index];
        }

        /// <summary>
        /// Exposes the main line visual and the two labels for callers that position or style them
        /// directly.
        /// </summary>
        public DrawingVisual LineVisual => this.lineVisual;

        public LabelShapePart Label1 => this.label1;

        public LabelShapePart Label2 => this.label2;
    }
}
