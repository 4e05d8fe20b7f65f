using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Builds a filled triangular arrowhead as a WPF Polygon, with its base centred on (x0, y0) and
    /// its tip pointing in the given direction.
    /// </summary>
    public class CArrow
    {
#region DATA

        protected Polygon shp;

#endregion

        /// <summary>
        /// With fReverseY true, "Up" means smaller y, as in screen coordinates where y grows
        /// downward; false flips every y offset. For example, Left with x0=10, y0=10, dftSize=4
        /// gives points (10,14), (6,10), (10,6).
        /// </summary>
        public CArrow(Color cBorder, Color cFill, double x0, double y0, double dftSize, EDirection eDirection, bool fReverseY = true)
        {
            shp                         = new Polygon();
            shp.Stroke                  = new SolidColorBrush(cBorder);
            shp.StrokeThickness         = 1;
            shp.Fill                    = new SolidColorBrush(cFill);

            switch (eDirection)
            {
                // Left and Right arrows have a base 2*dftSize tall, while Up and Down use a base
                // only dftSize wide, so the two pairs are not the same shape.
                case EDirection.EDir_Left:

                    shp.Points.Add( new Point(x0,             fReverseY ? y0 + dftSize : y0 - dftSize) );
                    shp.Points.Add( new Point(x0 - dftSize,   y0) );
                    shp.Points.Add( new Point(x0,             fReverseY ? y0 - dftSize : y0 + dftSize) );
                    break;
                case EDirection.EDir_Right:

                    shp.Points.Add( new Point(x0,             fReverseY ? y0 + dftSize : y0 - dftSize) );
                    shp.Points.Add( new Point(x0 + dftSize,   y0) );
                    shp.Points.Add( new Point(x0,             fReverseY ? y0 - dftSize : y0 + dftSize) );
                    break;
                case EDirection.EDir_Up:

                    shp.Points.Add( new Point(x0 - dftSize/2, y0) );

                    shp.Points.Add( new Point(x0,             fReverseY ? y0 - dftSize : y0 + dftSize) );
                    shp.Points.Add( new Point(x0 + dftSize/2, y0) );
                    break;
                case EDirection.EDir_Down:

                    shp.Points.Add( new Point(x0 - dftSize/2, y0) );

                    shp.Points.Add( new Point(x0,             fReverseY ? y0 + dftSize : y0 - dftSize) );
                    shp.Points.Add( new Point(x0 + dftSize/2, y0) );
                    break;
                // Reached only by an EDirection value cast from an integer outside 0 to 3.
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Returns the stored Polygon itself, so every call yields the same element instance.
        /// </summary>
        public FrameworkElement GetShape()
        {
            FrameworkElement fe = new FrameworkElement();
            fe                  = shp;

            return fe;
        }

        public enum EDirection
        {
            EDir_Left  = 0,
            EDir_Right = 1,
            EDir_Up    = 2,
            EDir_Down  = 3,
        }
    }

    public class CVectorShape
    {
#region DATA

        protected CArrow _a;
        protected CLine  _l;

#endregion

        /// <summary>
        /// Draws a line from (x0, y0) to an end point dftLength away, then puts the arrow's base at
        /// that end point. The tip therefore lies dftLength + dftArrowSize from the start: Right
        /// with x0=0, length 20 and arrow size 5 gives a line from 0 to 20 and a tip at 25.
        /// </summary>
        public CVectorShape(Color cBorder, Color cFill, double x0, double y0, double dftLength, double dftArrowSize, CArrow.EDirection eDirection, bool fReverseY = true)
        {
            double x = x0, y = y0;
            switch (eDirection)
            {
                case CArrow.EDirection.EDir_Left:  x -= dftLength; break;
                case CArrow.EDirection.EDir_Right: x += dftLength; break;
                // Uses the same fReverseY convention as CArrow, so the line and the arrowhead
                // point the same way.
                case CArrow.EDirection.EDir_Up:    y = fReverseY ? y0 - dftLength : y0 + dftLength; break;
                case CArrow.EDirection.EDir_Down:  y = fReverseY ? y0 + dftLength : y0 - dftLength; break;
                default:                           throw new Exception();
            }
            _l  = new CLine(cBorder, x0, y0, x, y);
            _a  = new CArrow(cBorder, cFill, x, y, dftArrowSize, eDirection, fReverseY);
        }

        public List<FrameworkElement> GetShapes()
        {
            return new List<FrameworkElement>() {_a.GetShape(), _l.GetShape()};
        }
    }
}
