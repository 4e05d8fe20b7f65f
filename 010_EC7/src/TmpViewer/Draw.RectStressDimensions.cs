/*
 * Adds dimension guide lines for a rectangular stress region to a WPF canvas, and picks the
 * geometry values a foundation is drawn with. DrawRectStressDimensions picks a case from the
 * stress type and from which pair of Q values is zero. It first draws the base dimensions through
 * DrawLoadEKNew or DrawFoundationDimensions, then adds two black dashed lines: one extending a
 * rectangle edge to the canvas border, and one slanted line through two offset points. Both
 * DrawOptimized overloads hand R, B, L and h to DrawFoundation; the first can swap in optimised
 * values, and the second reads its modal from App.mainProject.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EC7.ViewModels;
using EC7.Models;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// Cases are tested in order and the first match returns. So when several Q values are
        /// zero, the X cases win over the Y cases, and X1 == X2 falls through to the Y cases. If no
        /// case matches, nothing is drawn at all. Coordinates treat stress.Point as the rectangle's
        /// centre, with Y growing downward, so p.Y - H/2 is the top edge.
        /// </summary>
        private static void DrawRectStressDimensions(RectStress stress, Canvas canvas)
        {
            System.Windows.Point p;

            // CircPadOne draws only its load dimensions, with no guide lines.
            if (stress.Type == SelectionTypes.CircPadOne)
            {
                DrawLoadEKNew(stress, canvas);
                return;
            }
            // Strip types get their foundation dimensions only, with no guide lines.
            if (stress.Type == SelectionTypes.Strip || stress.Type == SelectionTypes.StepStrip || stress.Type == SelectionTypes.TrapezStrip)
            {
                DrawFoundationDimensions(stress, canvas);
                return;
            }

            // Q1 and Q2 zero with X1 above X2. The edge line runs from the lower right corner down
            // to the bottom of the canvas (canvas.Height).
            if (stress.Q1 == 0 && stress.Q2 == 0 && stress.X1 > stress.X2)
            {
                DrawLoadEKNew(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X + stress.W / 2, p.Y + stress.H / 2), new System.Windows.Point(p.X + stress.W / 2, canvas.Height));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                // Example: p=(100,100), W=40, H=20, X1=15, X2=5 gives start (105,90) on the top
                // edge and end (115,110) on the bottom edge, so the line slants down to the right.
                // Because X1 > X2 the two points differ in X, so the direction is never zero and
                // Normalize always has a length to divide by.
                System.Windows.Point start = new System.Windows.Point(p.X + stress.W / 2 - stress.X1, p.Y - stress.H / 2);
                System.Windows.Point end = new System.Windows.Point(p.X + stress.W / 2 - stress.X2, p.Y + stress.H / 2);
                Vector direction = end - start;
                direction.Normalize();
                // The line starts at the top-edge point; its far end comes from ReturnNextPoint,
                // given the unit direction, the bottom-edge point and half the canvas height.
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Height / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // Mirror of the case above for X1 < X2. The edge runs up from the upper right corner
            // to Y = 0, and the slanted line starts on the bottom edge at X2 and passes through
            // the top edge at X1, so it points upward.
            if (stress.Q1 == 0 && stress.Q2 == 0 && stress.X1 < stress.X2)
            {
                DrawLoadEKNew(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X + stress.W / 2, p.Y - stress.H / 2), new System.Windows.Point(p.X + stress.W / 2, 0));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                System.Windows.Point start = new System.Windows.Point(p.X + stress.W / 2 - stress.X2, p.Y + stress.H / 2);
                System.Windows.Point end = new System.Windows.Point(p.X + stress.W / 2 - stress.X1, p.Y - stress.H / 2);
                Vector direction = end - start;
                direction.Normalize();
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Height / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // With Q3 and Q4 zero, the X offsets are measured rightward from the left edge rather
            // than leftward from the right edge.
            if (stress.Q4 == 0 && stress.Q3 == 0 && stress.X1 > stress.X2)
            {
                DrawLoadEKNew(stress, canvas);
                p = stress.Point;
                // The edge line runs from the lower left corner down to the bottom of the canvas,
                // like the vertical edge in the first cases.
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X - stress.W / 2, p.Y + stress.H / 2), new System.Windows.Point(p.X - stress.W / 2, canvas.Height));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                System.Windows.Point start = new System.Windows.Point(p.X - stress.W / 2 + stress.X1, p.Y - stress.H / 2);
                System.Windows.Point end = new System.Windows.Point(p.X - stress.W / 2 + stress.X2, p.Y + stress.H / 2);
                Vector direction = end - start;
                direction.Normalize();
                                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Height / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // For X1 < X2 on the left side, the edge runs from the upper left corner up to Y = 0,
            // and the slanted line starts on the bottom edge and points upward.
            if (stress.Q4 == 0 && stress.Q3 == 0 && stress.X1 < stress.X2)
            {
                DrawLoadEKNew(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X - stress.W / 2, p.Y - stress.H / 2), new System.Windows.Point(p.X - stress.W / 2, 0));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                System.Windows.Point start = new System.Windows.Point(p.X - stress.W / 2 + stress.X2, p.Y + stress.H / 2);
                System.Windows.Point end = new System.Windows.Point(p.X - stress.W / 2 + stress.X1, p.Y - stress.H / 2);
                Vector direction = end - start;
                direction.Normalize();
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Height / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // The Y cases call DrawFoundationDimensions rather than DrawLoadEKNew and lay the
            // guides out horizontally. With Q1 and Q3 zero, Y1 and Y2 are measured down from the
            // top edge, the top edge is extended to the canvas border, and the extension length
            // uses half the canvas width.
            if (stress.Q1 == 0 && stress.Q3 == 0 && stress.Y1 < stress.Y2)
            {
                DrawFoundationDimensions(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X - stress.W / 2, p.Y - stress.H / 2), new System.Windows.Point(0, p.Y - stress.H / 2));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                // Example: p=(100,100), W=40, H=20, Y1=4, Y2=8 gives start (120,98) on the right
                // side and end (80,94) on the left side. The line therefore rises toward the left,
                // where the top edge is extended to X = 0.
                System.Windows.Point start = new System.Windows.Point(p.X + stress.W / 2, p.Y - stress.H / 2 + stress.Y2);
                System.Windows.Point end = new System.Windows.Point(p.X - stress.W / 2, p.Y - stress.H / 2 + stress.Y1);
                Vector direction = end - start;
                direction.Normalize();
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Width / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // Y1 > Y2 swaps the sides: the top edge extends right to canvas.Width, and the line
            // runs from the left side at Y1 through the right side at Y2.
            if (stress.Q1 == 0 && stress.Q3 == 0 && stress.Y1 > stress.Y2)
            {
                DrawFoundationDimensions(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X + stress.W / 2, p.Y - stress.H / 2), new System.Windows.Point(canvas.Width, p.Y - stress.H / 2));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                System.Windows.Point start = new System.Windows.Point(p.X - stress.W / 2, p.Y - stress.H / 2 + stress.Y1);
                System.Windows.Point end = new System.Windows.Point(p.X + stress.W / 2, p.Y - stress.H / 2 + stress.Y2);
                Vector direction = end - start;
                direction.Normalize();
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Width / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // With Q2 and Q4 zero, the Y offsets are measured up from the bottom edge, and the
            // bottom edge is extended left to X = 0.
            if (stress.Q2 == 0 && stress.Q4 == 0 && stress.Y1 < stress.Y2)
            {
                DrawFoundationDimensions(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X - stress.W / 2, p.Y + stress.H / 2), new System.Windows.Point(0, p.Y + stress.H / 2));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                System.Windows.Point start = new System.Windows.Point(p.X + stress.W / 2, p.Y + stress.H / 2 - stress.Y2);
                System.Windows.Point end = new System.Windows.Point(p.X - stress.W / 2, p.Y + stress.H / 2 - stress.Y1);
                Vector direction = end - start;
                direction.Normalize();
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Width / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
                return;
            }

            // This is the last case, so it needs no return; here the bottom edge extends right to
            // canvas.Width.
            if (stress.Q2 == 0 && stress.Q4 == 0 && stress.Y1 > stress.Y2)
            {
                DrawFoundationDimensions(stress, canvas);
                p = stress.Point;
                DashedLine edge = new DashedLine(new System.Windows.Point(p.X + stress.W / 2, p.Y + stress.H / 2), new System.Windows.Point(canvas.Width, p.Y + stress.H / 2));
                edge.Stroke = Brushes.Black;
                canvas.Children.Add(edge);

                System.Windows.Point start = new System.Windows.Point(p.X - stress.W / 2, p.Y + stress.H / 2 - stress.Y1);
                System.Windows.Point end = new System.Windows.Point(p.X + stress.W / 2, p.Y + stress.H / 2 - stress.Y2);
                Vector direction = end - start;
                direction.Normalize();
                DashedLine line = new DashedLine(start, ReturnNextPoint(direction, end, canvas.Width / 2));
                line.Stroke = Brushes.Black;
                canvas.Children.Add(line);
            }
        }

        /// <summary>
        /// When the optimisation is active, each geometry value comes from the entity only if its
        /// isFix flag is set, and otherwise from the modal's optimised value. When it is inactive, the entity
        /// values are drawn as they are.
        /// </summary>
        private static void DrawOptimized(OptimizationModal modal, GeometryModel entity, Canvas canvas, System.Windows.Point startPoint, double scale)
        {
            if (modal.IsOptimization)
            {
                // Example: isFixR false, R=1.5 and R0=1.2 draws with 1.2. B, L and h are each
                // chosen the same way, each by its own flag, so fixed and optimised values can be
                // mixed in one drawing.
                double valueR = entity.isFixR ? entity.R : modal.R0;
                DrawFoundation(valueR, entity.isFixB ? entity.B : modal.B0, entity.isFixL ? entity.L : modal.L0, entity.isFixh ? entity.h : modal.h0, entity, modal, canvas, startPoint, scale);
            }
            else
            {
                // With optimisation off, the isFix flags are not read at all.
                DrawFoundation(entity.R, entity.B, entity.L, entity.h, entity, modal, canvas, startPoint, scale);
            }
        }

        /// <summary>
        /// Reads the modal from the global project, so App.mainProject and its element's OptimizationModal
        /// must already be loaded.
        /// </summary>
        private static void DrawOptimized(GeometryModel entity, Canvas canvas, System.Windows.Point startPoint, double scale)
        {
            // This overload never checks IsOptimization or the isFix flags; it always draws with
            // the entity's own R, B, L and h and uses the global modal only as the argument passed
            // along.
            OptimizationModal modal = App.mainProject.Data.Element.ElementModel.OptimizationModal;
            DrawFoundation(entity.R, entity.B, entity.L, entity.h, entity, modal, canvas, startPoint, scale);
        }
    }
}
