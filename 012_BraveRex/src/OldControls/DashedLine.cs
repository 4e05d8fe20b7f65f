/*
 * Draws a WPF shape as a dash-dot pattern along a straight segment from a start point to an end
 * point. Each time the geometry is read, bar and gap lengths are derived from the stroke thickness
 * and the number of whole patterns that fit the segment is counted. The start point of each
 * pattern is then stored, and each pattern is appended to one open path figure as stroked bars and
 * unstroked gaps. Positions advance along the unit direction held in _xvector, so that vector, the
 * point list and the figure must exist before geometry is requested.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;

namespace BraveRex.OldControls
{
    public class DashedLine : Shape
    {
        Point _startPoint;
        Point _endPoint;
        List<Point> _pointList;
        PathFigure _figure;
        Vector _xvector;
        /// <summary>
        /// Count of whole patterns that fit along the segment, set by CalculateIterations.
        /// </summary>
        int _iterChoice;

        double _stroke;
        double _length;
        double _longBarLength;
        double _shortBarLength;
        double _gapLength;

        public Point StartPoint
        {
            get { return _startPoint; }
        }
        public Point EndPoint
        {
            get { return _endPoint; }
        }
        public double LongBarLength
        {
            get { return _longBarLength; }
            set { _longBarLength = value; }
        }
        public double ShortBarLength
        {
            get { return _shortBarLength; }
            set { _shortBarLength = value; }
        }
        public double GapLength
        {
            get { return _gapLength; }
            set { _gapLength = value; }
        }

        /// <summary>
        /// Recomputes everything from the current points and StrokeThickness on every read, in the
        /// order lengths, pattern count and points, then segments; each step reads fields set by
        /// the one before.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                PathGeometry theGeometry = null;
                Geometry rectGeometry = null;

                _length = Distance(_startPoint, _endPoint);
                _stroke = StrokeThickness;

                // Calculate all points for geometry
                CalcLenghts();
                CalculateIterations();
                FillBarsGeometry();

                theGeometry = new PathGeometry();
                _figure.IsClosed = false;
                theGeometry.Figures.Add(_figure);

                Tag = ShapeNames.DesLine;
                rectGeometry = theGeometry;
                
                return rectGeometry;
            }
        }

        /// <summary>
        /// Appends one pattern starting at curPoint: long bar, gap, short bar, gap. Segments
        /// flagged false move the pen without drawing, which is what makes the gaps.
        /// </summary>
        void UpdatePathFigure(Point curPoint)
        {
            curPoint = AddVector(_xvector, curPoint, LongBarLength);
            _figure.Segments.Add(new LineSegment(curPoint, true));
            curPoint = AddVector(_xvector, curPoint, GapLength);
            _figure.Segments.Add(new LineSegment(curPoint, false));
            curPoint = AddVector(_xvector, curPoint, ShortBarLength);
            _figure.Segments.Add(new LineSegment(curPoint, true));
            curPoint = AddVector(_xvector, curPoint, GapLength);
            _figure.Segments.Add(new LineSegment(curPoint, false));
        }

        void FillBarsGeometry()
        {
            int iter = 0;

            _figure.Segments.Clear();
            _figure.StartPoint = _pointList[0];

            // Runs iterChoice times, so one pattern starts at every stored point but the last; with
            // stroke 2 and length 100 that is two patterns spanning 92 units.
            while (iter < _iterChoice)
            {
                UpdatePathFigure(_pointList[iter]);
                iter++;
            }

            // Ends with an unstroked move back to the first point, which adds nothing visible.
            _figure.Segments.Add(new LineSegment(_pointList[0], false));
        }

        void CalculateIterations()
        {
            double patternLength = LongBarLength + GapLength + ShortBarLength + GapLength;
            // Any remainder shorter than one pattern is left undrawn at the end. With stroke 1 and
            // length 50 the pattern is 23, the rest is 4, and two patterns fit.
            double rest = _length % patternLength;
            _iterChoice = (int)((_length - rest) / patternLength);

            _pointList.Clear();
            // The list ends up holding _iterChoice + 1 points: the start plus the end of each
            // whole pattern.
            _pointList.Add(_startPoint);

            Point lastPoint = new Point(_startPoint.X, _startPoint.Y);

            for (int i = 1; i <= _iterChoice; i++)
            {
                lastPoint = AddVector(_xvector, lastPoint, patternLength);
                _pointList.Add(lastPoint);
            }
        }

        void CalcLenghts()
        {
            // Fixed 15:3:2 ratios to the stroke; these overwrite any value given through the
            // setters whenever the geometry is rebuilt.
            LongBarLength = _stroke * 15;
            GapLength = _stroke * 3;
            ShortBarLength = _stroke * 2;
        }

        void CalcVector()
        {
            // Start minus end, normalized and then negated, gives the unit direction from start
            // toward end.
            double x = _startPoint.X - _endPoint.X;
            double y = _startPoint.Y - _endPoint.Y;

            _xvector = new Vector();
            _xvector.X = x;
            _xvector.Y = y;
            _xvector.Normalize();
            _xvector.Negate();
        }

        /// <summary>
        /// Rotates the direction by a quarter turn, mapping (x, y) to (-y, x).
        /// </summary>
        Vector getVertical(Vector xvector)
        {
            return new Vector(xvector.Y * (-1), xvector.X); // get vertical vector
        }

        /// <summary>
        /// Moves p by distance d along v; v must be a unit vector for d to be a true length.
        /// </summary>
        Point AddVector(Vector v, Point p, double d)
        {
            return new Point(p.X + (v.X * d), p.Y + (v.Y * d));
        }

        double Distance(Point a, Point b)
        {
            return System.Math.Sqrt((double)(System.Math.Pow(a.X - b.X, 2) + System.Math.Pow(a.Y - b.Y, 2)));
        }
    }
}
