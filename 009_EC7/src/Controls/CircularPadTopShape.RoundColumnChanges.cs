/*
 * Handles changes to r1 and isCircCol: a new r1 recomputes ColumnCirc, and a new isCircCol
 * rebuilds the shape parts.
 */
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        #region Protected Methods

        protected override void Onr1Changed(double oldValue, double newValue)
        {
            // ColumnCirc is recomputed from newValue before the base handler runs, so it is
            // already updated when that handler executes.
            ColumnCirc = CalculateCircColumn(data.R, data.ex1, data.ey, newValue);

            base.Onr1Changed(oldValue, newValue);
        }

        protected override void OnisCircColChanged(bool oldValue, bool newValue)
        {
            base.OnisCircColChanged(oldValue, newValue);

            // Runs after the base handler and rebuilds the parts using the new flag.
            SetupShapeParts(newValue);
        }

        #endregion
    }
}
