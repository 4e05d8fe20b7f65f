/*
 * Holds one replaceable segments collection, which starts null because nothing here creates it.
 */
namespace BraveRex.OldControls.Primitives
{
    public class DimensionFigure
    {
        private DimensionSegmentCollection segments;
        public DimensionSegmentCollection Segments 
        {
            get { return this.segments; }
            set { this.segments = value; }
        }
    }
}
