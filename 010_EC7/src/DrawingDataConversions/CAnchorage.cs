/*
 * Abstract base for anchorage drawings. It stores a pen index, float sizes and rod counts, and
 * leaves six view-drawing methods to derived classes. Its two constructors differ only in how rods
 * are counted: one takes separate X and Y counts, the other takes a single count for a radial
 * layout.
 */
namespace EC7.DrawingDataConversions
{
    public abstract class CAnchorage
    {
        public static readonly float _sc_ftExternalVBarLengthFactor = 5f;
        protected int PenIx;
        protected float ftHBarLength;
        protected float ftColumnVBarLength;
        protected float ftFoundationVBarLength;
        protected float ftCornerRadius;
        protected float ftBarDiameter;
        protected float ftCNom;
        protected float ftBottomMargin;
        protected int RodsXQty;
        protected int RodsYQty;
        /// <summary>
        /// Set true only by the single-count constructor. In that case RodsXQty holds the total and
        /// RodsYQty is 0, so drawing code must check fRadial before reading RodsXQty as a count
        /// along X.
        /// </summary>
        protected bool fRadial;
        /// <summary>
        /// Each derived class must implement all six views with the same arguments, because this
        /// class draws nothing itself.
        /// </summary>
        public abstract void DrawFromTop(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromBottom(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromFront(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromBack(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromLeft(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromRight(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);

        /// <summary>
        /// Grid layout: every argument is stored unchanged and fRadial is false. For example,
        /// RodsXQty 4 and RodsYQty 3 stay 4 and 3.
        /// </summary>
        protected CAnchorage(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength,
            float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsXQty, int RodsYQty)
        {
            this.PenIx = PenIx;
            this.ftHBarLength = ftHBarLength;
            this.ftColumnVBarLength = ftColumnVBarLength;
            this.ftFoundationVBarLength = ftFoundationVBarLength;
            this.ftCornerRadius = ftCornerRadius;
            this.ftBarDiameter = ftBarDiameter;
            this.ftCNom = ftCNom;
            this.ftBottomMargin = ftBottomMargin;
            this.RodsXQty = RodsXQty;
            this.RodsYQty = RodsYQty;
            this.fRadial = false;
        }

        /// <summary>
        /// Radial layout: RodsQty goes into RodsXQty. For example, 8 gives RodsXQty 8, RodsYQty 0
        /// and fRadial true.
        /// </summary>
        protected CAnchorage(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength,
            float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsQty)
        {
            this.PenIx = PenIx;
            this.ftHBarLength = ftHBarLength;
            this.ftColumnVBarLength = ftColumnVBarLength;
            this.ftFoundationVBarLength = ftFoundationVBarLength;
            this.ftCornerRadius = ftCornerRadius;
            this.ftBarDiameter = ftBarDiameter;
            this.ftCNom = ftCNom;
            this.ftBottomMargin = ftBottomMargin;
            this.RodsYQty = 0;
            this.RodsXQty = RodsQty;
            this.fRadial = true;
        }  
    }
}
