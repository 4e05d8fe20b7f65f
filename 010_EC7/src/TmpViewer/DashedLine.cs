/*
 * Draws a dash-dot line between two fixed points as a WPF shape. The constructor records the
 * endpoints and derives the unit direction and a first set of bar lengths. DefiningGeometry then
 * rebuilds everything on each query: bar lengths scaled by StrokeThickness, the origin of each
 * repeating long bar, gap, short bar, gap pattern, and a single open path figure that strokes only
 * the bars. The dash point list and path figure are shared fields that each query clears and
 * refills.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
    //自己实现虚线LONG_BAR GAP_LENGTH SHORT_BAR GAP_LENGTH
    public class DashedLine : Shape
    {
        #region Private
        private Point startPoint;

        //结束点
        private Point endPoint;

        //虚线的点集合（用于绘制）
        private List<Point> dashPoints;

        private PathFigure pathFigure;

        /// <summary>
        /// Unit vector pointing from StartPoint toward EndPoint; set once in the constructor, since
        /// the endpoints have no setters.
        /// </summary>
        private Vector dirVector;

        /// <summary>
        /// Number of whole pattern periods that fit in the line; origins are generated for indices
        /// 1 up to one less than this, after the start point.
        /// </summary>
        private int pointsCount;

        /// <summary>
        /// Scale unit for the pattern; 1 in the constructor, then replaced by StrokeThickness on
        /// each geometry query.
        /// </summary>
        private double filletRadius;

        private double lineLength;
        #endregion

        #region Property
        public Point StartPoint
        {
            get
            {
                return this.startPoint;
            }
        }

        public Point EndPoint
        {
            get
            {
                return this.endPoint;
            }
        }

       
        /// <summary>
        /// These are overwritten by UpdateBarLengths before every geometry build, so values
        /// assigned from outside do not survive to rendering.
        /// </summary>
        public double LongBarLength { get; set; }
        public double ShortBarLength { get; set; }
        public double GapLength { get; set; }

        #endregion
        #region Function
        //构造线
        public DashedLine(Point ps, Point pe)
        {
            this.startPoint = ps;  //起始点
            this.endPoint = pe;    //结束点
            dashPoints = new List<Point>();
            pathFigure = new PathFigure();

            filletRadius = 1;
            lineLength = distance(startPoint, endPoint);
            UpdateDirVector();
            UpdateBarLengths();
            GenerateDashPoints();
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                lineLength = distance(startPoint, endPoint);
                // Bar and gap lengths scale with stroke width, which keeps the dash proportions
                // the same for thick and thin lines.
                filletRadius = this.StrokeThickness;
                UpdateBarLengths();
                GenerateDashPoints();
                UpdatePahtFigure();
                PathGeometry pathGeometry = new PathGeometry();
                pathFigure.IsClosed = false;
                pathGeometry.Figures.Add(pathFigure);
                Tag = ShapeNames.DesLine;
                return pathGeometry;
            }
        }
        //绘制虚线段
        private void CreatePathSegment(Point linePoint)
        {
            // Each pattern continues from the figure's current point, which equals linePoint
            // because the previous pattern ended exactly one period further on. Stroked segments
            // draw the bars and unstroked ones leave the gaps blank.
            Point tmpPoint = ComputePoint(dirVector, linePoint, LongBarLength);
            LineSegment segment =
                new LineSegment(tmpPoint, true);
            pathFigure.Segments.Add(segment);

            tmpPoint = ComputePoint(dirVector, tmpPoint, GapLength);
            segment =
                new LineSegment(tmpPoint, false);
            pathFigure.Segments.Add(segment);

            tmpPoint = ComputePoint(dirVector, tmpPoint, ShortBarLength);
            segment =
                new LineSegment(tmpPoint, true);
            pathFigure.Segments.Add(segment);

            tmpPoint = ComputePoint(dirVector, tmpPoint, GapLength);
            segment =
                new LineSegment(tmpPoint, false);
            pathFigure.Segments.Add(segment);
        }

        //虚线起点坐标和虚线所占点的坐标
        private void UpdatePahtFigure()
        {
            pathFigure.Segments.Clear();

            //虚线整的起点
            pathFigure.StartPoint = dashPoints[0];

            foreach (Point linePoint in dashPoints)
            {
                CreatePathSegment(linePoint);
            }

            // Moves back to the first origin without drawing; the figure stays open, so nothing
            // joins the end to the start.
            pathFigure.Segments.Add(new LineSegment(dashPoints[0], false));
        }
        //求垂直方向向量
        private Vector ComputeVerticalVector(Vector dir)
        {
            return new Vector(-1 * dir.Y, dir.X);
        }
        //求点到dir方向，长度为length的另一个点
        private Point ComputePoint(Vector dir, Point pt, double length)
        {
            // Offsets pt by length along dir; because dir has unit length, the distance moved
            // equals length.
            Point ptDash = new Point(pt.X + dir.X * length, pt.Y + dir.Y * length);
            return ptDash;
        }
        private void UpdateBarLengths()
        {
            // Ratio 15:3:2:3; with thickness 1 this gives bars of 15 and 2 separated by gaps of 3.
            LongBarLength = filletRadius * 15;
            GapLength = filletRadius * 3;
            ShortBarLength = filletRadius * 2;
        }
        //生成虚线数组
        private void GenerateDashPoints()
        {
            double length = LongBarLength + GapLength +
                            ShortBarLength + GapLength;
            // The pattern period is 15+3+2+3 = 23 stroke thicknesses, so thickness 2 gives a
            // period of 46. A 100-long line then has remainder 8 and count 2, with pattern origins
            // at 0 and 46.
            double remainder = lineLength % length;
            pointsCount = (int)((lineLength - remainder) / length);

            dashPoints.Clear();
            // The start point is added unconditionally, so a line shorter than one period still
            // gets one full pattern, reaching past EndPoint. On longer lines the leftover
            // remainder at the end is left undrawn.
            dashPoints.Add(startPoint);

            for (int i = 1; i < pointsCount; i++)
            {
                Point linePoint = new Point(startPoint.X, startPoint.Y);
                // Each origin is computed from the start as start plus period times i along the
                // direction, rather than accumulated from the previous origin.
                linePoint = ComputePoint(dirVector, linePoint, length * i);
                dashPoints.Add(linePoint);
            }
        }
        //计算边长
        private double distance(Point a, Point b)
        {
            //根号下x2-x1+y2-y1
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
        }
        //求x,y方向的向量
        private void UpdateDirVector()
        {
            dirVector.X = StartPoint.X - EndPoint.X;
            dirVector.Y = StartPoint.Y - EndPoint.Y;

            dirVector.Normalize();

            // Start minus end points backward, so negating after normalizing yields the unit
            // vector from start to end; for example (0,0) to (3,4) gives (0.6, 0.8).
            dirVector = -dirVector;
            //方向向量[m,n] 长度=根号m2+n2
        }
        #endregion
    }
}
