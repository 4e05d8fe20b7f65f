/*
 * Draws a WPF shape between two points fixed at construction, either as a plain line or, by
 * default, as a line broken at its midpoint by a bar across it. The constructor stores the end
 * points, the midpoint and the unit direction once. On each geometry request, UpdatePathFigure
 * rebuilds six points from those vectors and RectDimension, and AddPathFigure joins them into the
 * shared PathFigure. Only RectDimension and IsGapLine change the geometry after construction.
 */
using System.Windows;
using System.Windows.Media;

namespace EC7.TmpViewer
{
    public partial class GapLine : System.Windows.Shapes.Shape
    {
        private Point head;
        private Point tail;
        private Point middle;

        /// <summary>
        /// Holds six points, rebuilt on every geometry request; index 0 is where the figure starts.
        /// </summary>
        private System.Collections.Generic.List<Point> headNodes;

        private double m_rectDimension;
        private double strokeThickness;

        private PathFigure pathFigure;

        /// <summary>
        /// Unit vector from head toward tail; vecPerpendicularDirection is this vector turned a
        /// quarter turn.
        /// </summary>
        private Vector vecDirection;
        private Vector vecPerpendicularDirection;

        private bool isGapLine;

        /// <summary>
        /// Distance the line runs past each end and half the gap at the midpoint; the cross bar
        /// reaches twice this on each side.
        /// </summary>
        public double RectDimension { get => m_rectDimension; set => m_rectDimension = value; }
        public bool IsGapLine { get => isGapLine; set => isGapLine = value; }

        public GapLine(Point ps, Point pe)
        {
            headNodes = new System.Collections.Generic.List<Point>();
            pathFigure = new PathFigure();
            this.strokeThickness = 1.0;
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
            head = ps;
            tail = pe;
            middle = MiddlePoint(ps, pe);
            m_rectDimension = 10;
            isGapLine = true;
            // Head and tail must differ, because the direction is normalized from their
            // difference.
            CalcDirection();
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                PathGeometry pathGeometry;

                strokeThickness = StrokeThickness;

                if (IsGapLine)
                {
                    UpdatePathFigure();
                    AddPathFigure();
                }
                else
                {
                    AddLinePathFigure();
                }

                pathGeometry = new PathGeometry();
                pathGeometry.Figures.Add(pathFigure);

                this.Tag = ShapeNames.GapLine;

                return pathGeometry;
            }
        }

        private void UpdatePathFigure()
        {
            headNodes.Clear();

            // calculating head points
            Point p = GetFaceGap(vecDirection, head, -m_rectDimension);
            this.headNodes.Add(p);

            // Example: head (0,0), tail (100,0) and RectDimension 10 give the points (-10,0),
            // (40,0), (50,-20), (50,20), (60,0), (110,0).
            p = GetFaceGap(vecDirection, middle, -m_rectDimension);
            this.headNodes.Add(p);

            p = GetFaceGap(vecPerpendicularDirection, middle, -m_rectDimension * 2);
            this.headNodes.Add(p);

            p = GetFaceGap(vecPerpendicularDirection, middle, m_rectDimension * 2);
            this.headNodes.Add(p);

            p = GetFaceGap(vecDirection, middle, m_rectDimension);
            this.headNodes.Add(p);

            p = GetFaceGap(vecDirection, tail, m_rectDimension);
            this.headNodes.Add(p);
        }

        private void AddPathFigure()
        {
            int i;

            pathFigure.Segments.Clear();
            pathFigure.StartPoint = headNodes[0];
            pathFigure.IsClosed = false;

            for (i = 1; i < headNodes.Count; i++)
            {
                pathFigure.Segments.Add(new LineSegment(headNodes[i], true));
            }

            // This move back to the start is not stroked, so no closing edge is drawn.
            pathFigure.Segments.Add(new LineSegment(headNodes[0], false));
        }

        private void AddLinePathFigure()
        {
            pathFigure.StartPoint = head;
            pathFigure.IsClosed = false;
            pathFigure.Segments.Add(new LineSegment(tail, true));
        }

        private Vector GetPerpendicularVector(Vector a)
        {
            // calculating veritcal vector
            Vector vecRet = new Vector(a.Y * (-1), a.X);

            // Turning (x, y) into (-y, x) rotates the vector a quarter turn and keeps its unit
            // length.
            return vecRet;
        }

        // calculating head point from head vector.
        private Point GetFaceGap(Vector a, Point b, double c)
        {
            // Moves b by c times a; a negative c steps against the vector.
            Point ptRet = new Point(b.X + a.X * c, b.Y + a.Y * c);

            return ptRet;
        }

        private void CalcDirection()
        {
            double dx, dy;

            // Normalizing head minus tail and then negating it gives the unit vector pointing from
            // head toward tail.
            dx = this.head.X - tail.X;
            dy = this.head.Y - tail.Y;

            vecDirection = new Vector();
            vecDirection.X = dx;
            vecDirection.Y = dy;

            vecDirection.Normalize();
            vecDirection.Negate();

            vecPerpendicularDirection = GetPerpendicularVector(vecDirection);
        }

        public Point MiddlePoint(Point pnt1, Point pnt2)
        {
            Point pnt = new Point();

            pnt.X = (pnt1.X + pnt2.X) / 2;
            pnt.Y = (pnt1.Y + pnt2.Y) / 2;

            return pnt;
        }
    }
}
