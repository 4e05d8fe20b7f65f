/*
 * Pairs a kind of selected item (none, point, edge or shape) with an integer index; the
 * parameterless constructor leaves ET_None and 0.
 */
namespace BraveRex.TechnicalDrawing.Tools
{
    public class CToolableSelection
    {
        public enum ET
        {
            ET_None,
            ET_Point,
            ET_Edge,
            ET_Shape,

        }

        public ET eT;
        public int Ix;

        public CToolableSelection()
        {
        }

        public CToolableSelection(ET eT, int Ix)
        {
            this.eT = eT;
            this.Ix = Ix;
        }
    }
}
