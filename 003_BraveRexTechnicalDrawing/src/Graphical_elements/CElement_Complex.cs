/*
 * Groups child drawing elements into one compound element that draws, measures and collects
 * section symbols by walking its coSubElements list in order. Each child is drawn with the same
 * scale, and the bounding box is the union of the children's boxes. Section symbols are gathered
 * recursively from every child. ActualizeSubReferences makes this element the parent of each
 * child, so it has to run again whenever the list is replaced. The lists reach XML only through
 * the PropertyForSerialization_ properties, because their fields are marked XmlIgnore.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Xml.Serialization;
using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Object_properties;


namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	public class CElement_Complex : CElement
	{
		// --- variable declaration --------------------------

		[XmlIgnore]
		public List<CBreakingPart> coBreakingParts;			// Declared as public because of serialization issues.

		/// <summary>
		/// Draw, GetUsedBoundingBox, GetSectionElements and ActualizeSubReferences all read Count
		/// on this list directly, so it must be assigned before any of them runs.
		/// </summary>
		[XmlIgnore]
		public List<CElement> coSubElements = null;			// Declared as public because of serialization issues.
			
		public bool fLockSubselecting = false;				// Declared as public because of serialization issues.


		// ------ implement properties for serialization
		public List<CBreakingPart> PropertyForSerialization_coBreakingParts
		{
			get { return coBreakingParts; }
			set { coBreakingParts = value; }
		}



		public List<CElement> PropertyForSerialization_coSubElements
		{
			get { return coSubElements; }
			set { coSubElements = value; }
		}
		
		public bool PropertyForSerialization_fLockSubselecting
		{
			get { return fLockSubselecting; }
			set { fLockSubselecting = value; }
		}
		
        // --------------

        public override void Draw(Graphics g, float ftScale)
        {
            int ii;
            float ftScreenScale;
            float fOldPixelToTrackerFactor;

            ftScreenScale = oPnt.GetActualScreenScale();
            fOldPixelToTrackerFactor = oPnt.GetRealConversionFactor();
            oPnt.GetAbsoluteScreenCoordinates();

            // Children are drawn in list order, so later children paint over earlier ones.
            for (ii = 0; ii < coSubElements.Count; ii++)
            {
                coSubElements[ii].Draw(g, ftScale);
            }
        }

		public override void Print(Graphics g, float ftScale)
		{
		}
		
		public override RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT)
		{
			RectangleF rc;
			float fLeft = 0, fTop = 0, fRight = 0, fBottom = 0;
			int ii;

			// Only element-level boxes are computed from the children; other object types are
			// answered by the parent element.
			if (eOT != EObjectT.EOT_Element)
			{
				return (oPnt.GetUsedBoundingBox(eOT, eORT));
			}

			// An empty group reports a zero-sized box at the origin rather than a union.
			if (coSubElements.Count == 0)
			{
				return (new RectangleF(0, 0, 0, 0));
			}

			if (coSubElements.Count == 1)
			{
				return (coSubElements[0].GetUsedBoundingBox(eOT, eORT));
			}

			// The union starts from the first child's box and widens it side by side, e.g.
			// (0,0,10,5) and (5,-2,10,4) give left 0, top -2, right 15, bottom 5, so (0,-2,15,7).
			rc = coSubElements[0].GetUsedBoundingBox(eOT, eORT);
			fLeft = rc.Left;
			fTop = rc.Top;
			fRight = rc.Right;
			fBottom = rc.Bottom;

			for (ii = 1; ii < coSubElements.Count; ii++)
			{
				rc = coSubElements[ii].GetUsedBoundingBox(eOT, eORT);
				if (rc.Left < fLeft)
				{
					fLeft = rc.Left;
				}
				if (rc.Right > fRight)
				{
					fRight = rc.Right;
				}
				if (rc.Top < fTop)
				{
					fTop = rc.Top;
				}
				if (rc.Bottom > fBottom)
				{
					fBottom = rc.Bottom;
				}
			}
			return (new RectangleF(fLeft, fTop, (fRight - fLeft), (fBottom - fTop)));
		}

        public override List<CElement_SectionSymbol> GetSectionElements()
        {
            List<CElement_SectionSymbol> coRes = null;
            List<CElement_SectionSymbol> c1;
            int ii;

            // Null, not an empty list, signals "no symbols", and it is also what comes back when
            // no child contributes any.
            if (coSubElements.Count == 0)
            {
                return (null);
            }

            // Get collection of all SectionSymbol elements in children (which may recursively include others).
            for (ii = 0; ii < coSubElements.Count; ii++)
            {
                c1 = coSubElements[ii].GetSectionElements();
                if (c1 != null)
                {
                    // The result list is created only when the first child returns symbols.
                    if (coRes == null)
                        coRes = new List<CElement_SectionSymbol>();
                    
                    coRes.AddRange(c1);
                }
            }

            return (coRes);
        }

		public override void ActualizeSubReferences(IPhysicalScalable oPnt)
		{
			int ii;

			// The parent is stored before the loop; each child then receives this group as its own
			// parent, which links every level of a nested group.
			this.oPnt = oPnt;
			for (ii = 0; ii < coSubElements.Count; ii++)
			{
				coSubElements[ii].ActualizeSubReferences(this);
			}
		}
	}
}
