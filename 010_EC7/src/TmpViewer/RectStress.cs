using System.Windows;
using System.Windows.Media;

namespace EC7.TmpViewer
{
    public partial class RectStress : System.Windows.Shapes.Shape
    {
        /// <summary>
        /// Starts every size, load ordinate and offset at 10 so that a new shape already yields
        /// non-empty figures before a view model assigns real values; Point starts at (0,0).
        /// </summary>
        public RectStress()
        {
            this.point = default(Point);
            this.h = 10.0;
            this.w = 10.0;
            this.q1 = 10.0;
            this.q2 = 10.0;
            this.q3 = 10.0;
            this.q4 = 10.0;
            this.x1 = 10.0;
            this.x2 = 10.0;
            this.y1 = 10.0;
            this.y2 = 10.0;
            this.gap = 10.0;
            this.qmax = 10.0;
            this.qmin = 10.0;
            this.ex = 10.0;
            this.ey = 10.0;
            crz(this);
        }

        /// <summary>
        /// Chooses how DefiningGeometry draws: CircPadOne draws one block below the rectangle,
        /// Strip, StepStrip and TrapezStrip draw one block on the right, and any other value draws
        /// up to four blocks around the sides. The setters here and below only store the value and
        /// call nothing that invalidates the shape, so a change shows the next time WPF reads
        /// DefiningGeometry.
        /// </summary>
        public EC7.ViewModels.SelectionTypes Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Centre of the rectangle; the edges are taken as Point ± W/2 and Point ± H/2.
        /// </summary>
        public System.Windows.Point Point
        {
            get
            {
                return this.point;
            }
            set
            {
                this.point = value;
            }
        }

        public double H
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }

        public double W
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }

        /// <summary>
        /// In the four-sided drawing, Q1 is the ordinate at the bottom-left corner, Q2 at top-left,
        /// Q3 at bottom-right and Q4 at top-right (WPF y grows downward). Each side's block is
        /// drawn outward from that side.
        /// </summary>
        public double Q1
        {
            get
            {
                return this.q1;
            }
            set
            {
                this.q1 = value;
            }
        }

        public double Q2
        {
            get
            {
                return this.q2;
            }
            set
            {
                this.q2 = value;
            }
        }

        public double Q3
        {
            get
            {
                return this.q3;
            }
            set
            {
                this.q3 = value;
            }
        }

        public double Q4
        {
            get
            {
                return this.q4;
            }
            set
            {
                this.q4 = value;
            }
        }

        /// <summary>
        /// Length of the top block when it is shorter than W; 0 means the full width.
        /// </summary>
        public double X1
        {
            get
            {
                return this.x1;
            }
            set
            {
                this.x1 = value;
            }
        }

        /// <summary>
        /// Length of the bottom block when it is shorter than W; 0 means the full width.
        /// </summary>
        public double X2
        {
            get
            {
                return this.x2;
            }
            set
            {
                this.x2 = value;
            }
        }

        /// <summary>
        /// Height of the left block when it is shorter than H; 0 means the full height.
        /// </summary>
        public double Y1
        {
            get
            {
                return this.y1;
            }
            set
            {
                this.y1 = value;
            }
        }

        public double Y2
        {
            get
            {
                return this.y2;
            }
            set
            {
                this.y2 = value;
            }
        }

        /// <summary>
        /// Distance between a rectangle edge and the base line of the stress block drawn beside it.
        /// </summary>
        public double Gap
        {
            get
            {
                return this.gap;
            }
            set
            {
                this.gap = value;
            }
        }

        /// <summary>
        /// Qmax and Qmin are read only in the CircPadOne branch, as the block's depth at its left
        /// and right end.
        /// </summary>
        public double Qmax
        {
            get
            {
                return this.qmax;
            }
            set
            {
                this.qmax = value;
            }
        }

        public double Qmin
        {
            get
            {
                return this.qmin;
            }
            set
            {
                this.qmin = value;
            }
        }

        public double Ex
        {
            get
            {
                return this.ex;
            }
            set
            {
                this.ex = value;
            }
        }

        public double Ey
        {
            get
            {
                return this.ey;
            }
            set
            {
                this.ey = value;
            }
        }

        /// <summary>
        /// Builds a closed polygon with its base from (x0,y0) to (x1,y0), depth y2 at the x1 end
        /// and depth y1 at the x0 end. With the values x0=80, x1=120, y0=120, y1=125, y2=135, this
        /// gives the trapezoid (80,120),(120,120),(120,135),(80,125).
        /// </summary>
        protected PathFigure DrawHorizontalStressGeometry(double x0, double x1, double y0, double y1, double y2)
        {
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(x0, y0);
            pathFigure.Segments.Add(new LineSegment(new Point(x0, y0), true));
            pathFigure.Segments.Add(new LineSegment(new Point(x1, y0), true));
            pathFigure.Segments.Add(new LineSegment(new Point(x1, y2), true));
            // When the x0 end has zero depth, the corner is left out so the figure closes as a
            // triangle from (x1,y2) back to the start.
            if (y0 != y1)
            {
                pathFigure.Segments.Add(new LineSegment(new Point(x0, y1), true));
            }
            pathFigure.IsClosed = true;
            return pathFigure;
        }

        /// <summary>
        /// Vertical counterpart: the base runs from (x0,y0) down to (x0,y1), with offset x2 at the
        /// y1 end and offset x1 at the y0 end.
        /// </summary>
        protected PathFigure DrawVerticalStressGeometry(double x0, double x1, double x2, double y0, double y1)
        {
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(x0, y0);
            pathFigure.Segments.Add(new LineSegment(new Point(x0, y0), true));
            pathFigure.Segments.Add(new LineSegment(new Point(x0, y1), true));
            pathFigure.Segments.Add(new LineSegment(new Point(x2, y1), true));
            // When the y0 end has zero offset, the figure closes as a triangle.
            if (x0 != x1)
            {
                pathFigure.Segments.Add(new LineSegment(new Point(x1, y0), true));
            }
            pathFigure.IsClosed = true;
            return pathFigure;
        }

        /// <summary>
        /// Moves origin by distance times the vector. The vector is not normalised, so a direction
        /// of length 2 doubles the move. For example, (0,1), (5,5) and 3 give (5,8).
        /// </summary>
        private Point OffsetPoint(Vector direction, Point origin, double distance)
        {
            Point point = new Point(origin.X + direction.X * distance, origin.Y + direction.Y * distance);
            return point;
        }

        /// <summary>
        /// Recomputed on each read. The first two branches return at once with one figure.
        /// Otherwise, each of the four side checks adds a figure only when either of that side's
        /// corner ordinates is positive.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                PathGeometry pathGeometry = new PathGeometry();
                double height = this.H;
                double width = this.W;
                Point location = this.point;

                if (this.Type == EC7.ViewModels.SelectionTypes.CircPadOne)
                {
                    // The block hangs below the bottom edge. x0 is the right edge, so Qmin sits on
                    // the right and Qmax on the left. With Point (100,100), W 40, H 20 and Gap 10,
                    // y is 120.
                    double y = location.Y + height / 2.0 + this.Gap;
                    pathGeometry.Figures.Add(this.DrawHorizontalStressGeometry(location.X + width / 2.0, location.X - width / 2.0, y, y + this.Qmin, y + this.Qmax));
                    return pathGeometry;
                }

                if (this.Type == EC7.ViewModels.SelectionTypes.Strip
                    || this.Type == EC7.ViewModels.SelectionTypes.StepStrip
                    || this.Type == EC7.ViewModels.SelectionTypes.TrapezStrip)
                {
                    double top = location.Y - height / 2.0;
                    double bottom = location.Y + height / 2.0;
                    double x = location.X + width / 2.0 + this.Gap;
                    // Q1 gives the top offset and Q3 the bottom offset of one block to the right
                    // of the rectangle. Q2 and Q4 are ignored here.
                    pathGeometry.Figures.Add(this.DrawVerticalStressGeometry(x, x + this.Q1, x + this.Q3, top, bottom));
                    return pathGeometry;
                }

                // Bottom side, built from Q1 (left end) and Q3 (right end).
                if (this.Q1 > 0.0 || this.Q3 > 0.0)
                {
                    double left = location.X - width / 2.0;
                    double right = left;
                    // A block shorter than the width is anchored at the end with the larger
                    // ordinate. Ties go to the right end.
                    if (this.X2 == 0.0)
                    {
                        right += width;
                    }
                    else if (this.Q1 > this.Q3)
                    {
                        // For example, with Point.X 100, W 40, X2 15, Q1 5 and Q3 2, the block
                        // spans x 80 to 95.
                        right += this.X2;
                    }
                    else
                    {
                        // Anchored at the right edge instead: with the same sizes but Q3 ≥ Q1, the
                        // block spans 105 to 120.
                        right += width;
                        left = right - this.X2;
                    }
                    double y = location.Y + height / 2.0 + this.Gap;
                    pathGeometry.Figures.Add(this.DrawHorizontalStressGeometry(left, right, y, y + this.Q1, y + this.Q3));
                }

                // Top side, built from Q2 (left end) and Q4 (right end), with X1 as its length.
                // Its depths are subtracted so that it grows upward.
                if (this.Q2 > 0.0 || this.Q4 > 0.0)
                {
                    double left = location.X - width / 2.0;
                    double right = left;
                    if (this.X1 == 0.0)
                    {
                        right += width;
                    }
                    else if (this.Q2 > this.Q4)
                    {
                        right += this.X1;
                    }
                    else
                    {
                        right += width;
                        left = right - this.X1;
                    }
                    double y = location.Y - height / 2.0 - this.Gap;
                    pathGeometry.Figures.Add(this.DrawHorizontalStressGeometry(left, right, y, y - this.Q2, y - this.Q4));
                }

                // Left side, built from Q2 (top) and Q1 (bottom), with Y1 as its length. A shorter
                // block sits at the top only when Q2 is strictly larger than Q1.
                if (this.Q1 > 0.0 || this.Q2 > 0.0)
                {
                    double top = location.Y - height / 2.0;
                    double bottom = top;
                    if (this.Y1 == 0.0)
                    {
                        bottom += height;
                    }
                    else if (this.Q1 < this.Q2)
                    {
                        // For example, with Point.Y 100, H 20 and Y1 8, the block spans y 90 to
                        // 98.
                        bottom += this.Y1;
                    }
                    else
                    {
                        // Anchored at the bottom edge instead; with the same sizes, the block
                        // spans y 102 to 110.
                        bottom += height;
                        top = bottom - this.Y1;
                    }
                    double x = location.X - width / 2.0 - this.Gap;
                    pathGeometry.Figures.Add(this.DrawVerticalStressGeometry(x, x - this.Q2, x - this.Q1, top, bottom));
                }

                // Right side, built from Q4 (top) and Q3 (bottom), with Y2 as its length. It is
                // anchored at the top when Q4 is strictly larger than Q3.
                if (this.Q3 > 0.0 || this.Q4 > 0.0)
                {
                    double top = location.Y - height / 2.0;
                    double bottom = top;
                    if (this.Y2 == 0.0)
                    {
                        bottom += height;
                    }
                    else if (this.Q3 < this.Q4)
                    {
                        bottom += this.Y2;
                    }
                    else
                    {
                        bottom += height;
                        top = bottom - this.Y2;
                    }
                    // The same base line as the Strip branch, but offsets grow rightward with Q4
                    // at the top and Q3 at the bottom.
                    double x = location.X + width / 2.0 + this.Gap;
                    pathGeometry.Figures.Add(this.DrawVerticalStressGeometry(x, x + this.Q4, x + this.Q3, top, bottom));
                }

                // When all four Q values are zero or negative, an empty geometry is returned.
                return pathGeometry;
            }
        }

        private EC7.ViewModels.SelectionTypes type;

        private Point point;

        private double h;

        private double w;

        private double q1;

        private double q2;

        private double q3;

        private double q4;

        private double x1;

        private double x2;

        private double y1;

        private double y2;

        private double gap;

        private double qmax;

        private double qmin;

        private double ex;

        private double ey;

        /// <summary>The column's sizes in plan, as the stress image hands them with the footing's.</summary>
        public double ColumnWidthX { get; set; }

        public double ColumnWidthY { get; set; }

        // The protected build's per-instance hook the constructor calls; its body is not part of
        // the source, so it is a partial method without one (the compiler drops the call).
        partial void crz(object instance);
    }
}
