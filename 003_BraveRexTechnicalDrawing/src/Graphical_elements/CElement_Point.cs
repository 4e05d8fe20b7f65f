/*
 * Represents a drawing element that is a single point. It draws the point as a small circle of
 * fixed pixel size at the point's position mapped to the screen, and hit-tests it with a square
 * tolerance window. It exposes its name and its x and y coordinates as indexed editable
 * properties. A successful SelectAt appends to coSelections, and HasReqSelToMove reads that list,
 * so the point can be moved only after a recorded hit.
 */
using System.Drawing;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Tools;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
    public class CElement_Point : CElement
    {
        // members
        public PointF Pt;

        // PropertyForSerialization->

        public PointF PropertyForSerialization_Pt
        {
            get { return Pt; }
            set { Pt = value; }
        }

        // <-PropertyForSerialization

        public CElement_Point()
            : base()
        {
        }


        public CElement_Point(string sName, IPhysicalScalable oPnt, PointF Pt, CPen p, CBrush b)
            : base(sName, oPnt, p, b)
        {
            this.Pt = Pt;
        }
        // <- cstr

        public override void Draw(Graphics g, float ftScale)
        {
            // The circle is centred on the point mapped to the screen as the other elements map
            // theirs, and 2 * size + 1 gives it an odd diameter: a size of 3 draws a 7-wide circle
            // from X - 3.
            PointF o = oPnt.GetAbsoluteScreenCoordinates();
            // f turns local units into pixels. With a screen scale of 2, a conversion factor of 1
            // and an ftScale of 1.5, f is 3, so Pt (10, 4) is drawn at o + (30, 12).
            float f = oPnt.GetActualScreenScale() * oPnt.GetRealConversionFactor() * ftScale;
            // fSelected picks which pen state draws the outline, so a selected point looks
            // different without any other change here.
            g.DrawEllipse(p.Get(fSelected ? CPen.EState.ES_Selected : CPen.EState.ES_Normal, 0f), o.X + Pt.X * f - CElement._s_iNodeBoundarySize, 
                                                            o.Y + Pt.Y * f - CElement._s_iNodeBoundarySize,
                          (CElement._s_iNodeBoundarySize * 2 + 1), (CElement._s_iNodeBoundarySize * 2 + 1));
        }

        // <- Draw

        public override bool SelectAt(float x, float y, float ftSearchTolerance)
        {
            // The window is an inclusive square, not a circle. A cursor at (5, 5) with tolerance 2
            // matches any Pt with X and Y both in [3, 7]. Because x and y are compared directly
            // with Pt, they must be in Pt's units.
            if (Pt.X >= (x - ftSearchTolerance))
            if (Pt.X <= (x + ftSearchTolerance))
            if (Pt.Y >= (y - ftSearchTolerance))
            if (Pt.Y <= (y + ftSearchTolerance))
            {
                // store selection (point constitutes the element)
                coSelections.Add(new CToolableSelection(CToolableSelection.ET.ET_Shape, 0));

                // Each call that hits adds one more entry, and nothing here clears coSelections.
                return true;
            }

            // A miss leaves coSelections unchanged.
            return false;
        }

        // <- SelectAt

        public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
        {
            // This is the same square test as SelectAt, but it records no selection, so it can be
            // called without side effects.
            if (Pt.X >= (x - ftSearchTolerance))
            if (Pt.X <= (x + ftSearchTolerance))
            if (Pt.Y >= (y - ftSearchTolerance))
            if (Pt.Y <= (y + ftSearchTolerance))
                return true;

            return false;
        }

        // <- IsIntersectingBounds

        public override int GetPropertiesCount()
        {
            // The count must match the indices that GetPropertyT, GetProperty and SetProperty
            // handle, which are 0 to 2.
            return 3;
        }

        // <- GetPropertiesCount

        public override Object_properties.EPropT GetPropertyT(int Ix)
        {
            switch (Ix)
            {

            case 0: return Object_properties.EPropT.EPropT_String;
            case 1:
            case 2: return Object_properties.EPropT.EPropT_Float;
            }

            // default ->
            {
                // An index out of range gives Unknown here, and GetProperty returns null for the
                // same index.
                return Object_properties.EPropT.EPropT_Unknown;
            }
            // <- default
        }

        // <- GetPropertyT

        public override Object_properties.CProp GetProperty(int Ix)
        {
            switch (Ix)
            {

            // name
            case 0:
                {
                    return new CProp_String(Properties.Resources.Name, sName);
                }
                // <-

            // x coord
            case 1:
                {
                    return new CProp_Float("x", Pt.X);
                }
                // <-

            // y coord
            case 2:
                {
                    return new CProp_Float("y", Pt.Y);
                }
                // <-

            }

            return null;
        }

        // <- GetProperty

        public override void SetProperty(int Ix, Object_properties.CProp o)
        {
            // Only the coordinates are written here; the name at index 0 and any other index go to
            // the base class. For indices 1 and 2 the cast requires a CProp_Float, and any other
            // type throws InvalidCastException.
            if (Ix == 1)
                Pt.X = ((CProp_Float)o).ft;
            else if (Ix == 2)
                Pt.Y = ((CProp_Float)o).ft;
            else
                base.SetProperty(Ix, o);
        }

        public override bool HasReqSelToMove()
        {
            // This is true once any SelectAt hit has been recorded.
            return (coSelections.Count > 0);
        }

        // <- HasReqSelToMove

        public override bool HasReqSelToMoveNode()
        {
            // not a node but a shape
            return false;
        }

        // <- HasReqSelToMoveNode

        public override bool HasReqSelToEditInternals()
        {
            // A point has no internal parts to edit, and it cannot be resized either.
            return false;
        }

        // <- HasReqSelToEditInternals

        public override bool HasReqSelToResize(Object_properties.EResizeT eRT)
        {
            return false;
        }

        // <- HasReqSelToResize

        public override RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT)
        {
            // Only element queries are answered from the point itself; every other object type
            // goes to oPnt.
            if (eOT == EObjectT.EOT_Element)
            {
                float ftSc = oPnt.GetActualScreenScale();

                // The physical scale applies only when fPhysicalObject is set; otherwise it stays
                // 1.
                float ftScale = 1.0f;

                // point scale
                if (fPhysicalObject)
                    ftScale = oPnt.GetActualPhysicalScale();

                // <-

                float ftRealConversionFactor = oPnt.GetRealConversionFactor();

                // convert scale
                float ftBoundsRadius = ftSc * ftRealConversionFactor * ftScale;

                // Both the origin and the size come from the same factor. With a factor of 2 and
                // Pt (3, 4), this gives the rectangle (6, 8, 2, 2).
                return new RectangleF(Pt.X * ftBoundsRadius, Pt.Y * ftBoundsRadius, ftBoundsRadius, ftBoundsRadius);
            }

            // default ->
            {
                return oPnt.GetUsedBoundingBox(eOT, eORT);
            }
            // <-
        }

        // <- GetUsedBoundingBox
    }
}
