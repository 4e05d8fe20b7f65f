using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;

namespace BraveRex.Controls
{
    public abstract partial class DimensionableShape
    {
        /// <summary>
        /// Dimension lines are laid out a padding of <see cref="Protuberance"/> apart and reach
        /// <see cref="DimensionProtuberance"/> past their extension lines; the pen starts from the
        /// DimensionStroke defaults.
        /// </summary>
        protected DimensionableShape()
        {
            dimensionPen = new Pen(DimensionStroke, DimensionStrokeThickness)
            {
                StartLineCap = DimensionStrokeStartLineCap,
                EndLineCap = DimensionStrokeEndLineCap,
                LineJoin = DimensionStrokeLineJoin,
                MiterLimit = DimensionStrokeMiterLimit,
                DashCap = DimensionStrokeDashCap
            };
            dimensions = CreateContainer<GeometryShapePart>();
            dimensionLabels = CreateContainer<LabelShapePart>();
            dimensionDrawer = new DimensionDrawer
            {
                Padding = Protuberance,
                Protuberance = DimensionProtuberance,
                ExPadding = ExtensionPadding
            };
        }
    
        /// <summary>The point where a path segment ends.</summary>
        private static Point GetEndPoint(PathSegment segment)
        {
            if (segment is LineSegment) return ((LineSegment)segment).Point;
            if (segment is PolyLineSegment) return ((PolyLineSegment)segment).Points.Last();
            if (segment is BezierSegment) return ((BezierSegment)segment).Point3;
            if (segment is PolyBezierSegment) return ((PolyBezierSegment)segment).Points.Last();
            if (segment is QuadraticBezierSegment) return ((QuadraticBezierSegment)segment).Point2;
            if (segment is PolyQuadraticBezierSegment) return ((PolyQuadraticBezierSegment)segment).Points.Last();
            return ((ArcSegment)segment).Point;
        }

        /// <summary>The points of a figure's flattened form, after its start point.</summary>
        private static IEnumerable<Point> GetFlattenedPoints(PathFigure figure)
        {
            foreach (PathFigure flat in new PathGeometry(new[] { figure }).GetFlattenedPathGeometry().Figures)
            {
                foreach (PathSegment segment in flat.Segments)
                {
                    if (segment is PolyLineSegment)
                    {
                        foreach (Point point in ((PolyLineSegment)segment).Points) yield return point;
                    }
                    else
                    {
                        yield return ((LineSegment)segment).Point;
                    }
                }
            }
        }
    }
}
