/*
 * Holds a reference to a DimensionSegmentCollection through a plain read-write property; the
 * constructor sets nothing, so Segments stays null until it is assigned.
 */
namespace BraveRex.Controls.OldPrimitives
{
    public class DimensionFigure
    {
        #region [FIELDS]

        private DimensionSegmentCollection _Segments;

        #endregion

        #region [PROPERTIES]

        public DimensionSegmentCollection Segments
        {
            get { return _Segments; }
            set { _Segments = value; }
        }

        #endregion

        #region [FACTORY]

        public DimensionFigure()
        {
            // Constructor
        }

        #endregion
    }
}
