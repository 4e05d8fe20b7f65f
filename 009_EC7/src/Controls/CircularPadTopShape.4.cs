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
            // The ellipse's x radius is data.ColumnR but its y radius is the new r1 value, so the
            // column outline is round only while both are equal.
            ColumnCirc = new EllipseGeometry(new Point(data.X, data.Y), data.ColumnR, newValue);

            base.Onr1Changed(oldValue, newValue);
        }

        protected override void OnisCircColChanged(bool oldValue, bool newValue)
        {
            base.OnisCircColChanged(oldValue, newValue);

            // This runs after the base handler, so SetCircularColumn acts on whatever state the
            // base update has left.
            SetCircularColumn(newValue);
        }

        #endregion
    }
}
