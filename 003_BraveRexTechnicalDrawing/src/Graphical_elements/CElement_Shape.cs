/*
 * Models a closed polygon, held in coPts, that can be moved but not resized, and turns its
 * attached sections into section symbols. Hit-testing and edge lookup both treat the last point as
 * joined back to point 0. GetSectionElements places each symbol using the polygon's axis-aligned
 * bounding box and the edge named by the section's relation. AddSection appends sections, and the
 * section and breaking-part lists are serialized through their PropertyForSerialization_
 * properties.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;

using BraveRex.TechnicalDrawing.Math;

using BraveRex.TechnicalDrawing.Object_properties;


namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	// A shape	Simple	Not resizeable, but translatable and rotatable
	public class CElement_Shape : CElement_Simple, SectionContracts.ISectionReceiver
	{
		// --- variable declaration --------------------------
		public static CPen _s_InternalBPsPen = new CPen(Color.White, MConstants.c_ftDefaultCenterMarkerSize, false);
				
		/// <summary>
		/// Both pens are static, so one instance is shared by every shape.
		/// </summary>
		public static CPen _s_OnEdgeBPsPen = new CPen(Color.White, MConstants.c_ftDefaultBoundingpointSize, false);
			
		
		[XmlIgnore]
		public List<CBreakingPart> coBreakingParts = new List<CBreakingPart>();				// Declared as public because of serialization issues.
		
		[XmlIgnore]
		public List<CSection> coSections = new List<CSection>();								// Declared as public because of serialization issues.
		
		public bool fFilled = false;															// Declared as public because of serialization issues.


		// ------ implement properties for serialization
		public List<CBreakingPart> PropertyForSerialization_coBreakingParts
		{
			get { return coBreakingParts; }
			set { coBreakingParts = value; }
		}


		
		public List<CSection> PropertyForSerialization_coSections
		{
			get { return coSections; }
			set { coSections = value; }
		}
		
		public bool PropertyForSerialization_fFilled
		{
			get { return fFilled; }
			set { fFilled = value; }
		}
		
		
		// ----------------

		public CElement_Shape()
		{
		}

		public CElement_Shape(string sName, IPhysicalScalable oPnt, CPen p, CBrush b = null) : base(sName, oPnt, p, b)
		{
		}

		public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
		{
			// Hit-testing checks every edge, including the closing edge from the last point back
			// to point 0.
			switch(coPts.Count)
			{
				case 0:
				case 1:
					return (false);
				default:
				{
					for (int ii = 0; ii < coPts.Count; ii++)
					{
						// The modulo makes the final iteration test the edge from the last point
						// to point 0; with two points the same segment is tested twice.
						CLine oL = new CLine(coPts[ii], coPts[(ii + 1) % coPts.Count]);
						
						if (oL.IsIntersectingBounds(x, y, ftSearchTolerance))
						{
							return true;
						}
					}
					return false;
				}
			}
		}

		public override void MoveBy(float x, float y)
		{
			int ii;

			for (ii = 0; ii < coPts.Count; ii++)
			{
				// PointF is a value type, so each list entry is replaced with a new shifted point.
				coPts[ii] = new PointF(coPts[ii].X + x, coPts[ii].Y + y);
			}

			// The tracker is refreshed only after all points have moved, so it sees the final
			// position.
			if (null != oTracker)
			{
				oTracker.Actualize();
			}
		}

        public override PointF GetRefPoint()
		{
			return (coPts[0]);
		}

		public override List<CElement_SectionSymbol> GetSectionElements()
		{
			List<CElement_SectionSymbol> coRes;
			float fX, fY, fWidth, fHeight, fLowerX, fUpperX, fLowerY, fUpperY, fOpDev;
			CSection oSect;
			int ii;
			PointF oPnt, oPnt1;
			bool fVert, fHorz;
			
			// No sections yields null, matching the convention used by grouped elements when
			// merging results.
			if (coSections.Count == 0)
			{
				return (null);
			}

			coRes = new List<CElement_SectionSymbol>();

			// determine bounding box
			fLowerX = fUpperX = coPts[0].X; 
			// The bounding box is seeded from point 0 and widened by every other point.
			fLowerY = fUpperY = coPts[0].Y;
			for (ii = 1; ii < coPts.Count; ii++)
			{
				oPnt = coPts[ii];
				if (oPnt.X < fLowerX)
				{
					fLowerX = oPnt.X;
				}
				if (oPnt.X > fUpperX)
				{
					fUpperX = oPnt.X;
				}

				if (oPnt.Y < fLowerY)
				{
					fLowerY = oPnt.Y;
				}
				if (oPnt.Y > fUpperY)
				{
					fUpperY = oPnt.Y;
				}
			}
			fWidth = (fUpperX - fLowerX);	// size of bounding box
			fHeight = (fUpperY - fLowerY);

			// add section elements
			fX = 0;
			fY = 0;
			fOpDev = 0;
			fVert = false;
			fHorz = false;
			for (ii = 0; ii < coSections.Count; ii++)
			{
				oSect = coSections[ii];
				switch (oSect.Relation.eT)
				{
					case CRelation.ET.ET_HalfwidthToEdge:
					{
						CRelation_HalfwidthToEdge oRel = (CRelation_HalfwidthToEdge)oSect.Relation;
						int iEdge = oRel.Ix;
						int iEge1;

						oPnt = coPts[iEdge];
						// The edge runs from point Ix to the next point, wrapping to 0 after the
						// last one.
						iEge1 = (iEdge == (coPts.Count - 1)) ? 0 : (iEdge + 1);
						oPnt1 = coPts[iEge1];
						if (oPnt.X == oPnt1.X)
						{	// vert edge =>  horz alignment
							fVert = true;
							fHorz = false;
							// A vertical edge puts the symbol at the box's horizontal centre and
							// the edge's vertical midpoint, e.g. rectangle
							// (0,0),(10,0),(10,4),(0,4) with Ix 1 gives fX 5, fY 2.
							fX = fLowerX + (fWidth / 2f);
							fY = (oPnt.Y > oPnt1.Y) ? (oPnt1.Y + ((oPnt.Y - oPnt1.Y) / 2f)) : (oPnt.Y + ((oPnt1.Y - oPnt.Y) / 2f));
						}
						else if (oPnt.Y == oPnt1.Y)
						{	// horz edge => vert alignment
							fVert = false;
							fHorz = true;
							// A horizontal edge swaps roles: fY is the box's vertical centre and
							// fX is the midpoint of the edge.
							fY = fLowerY + (fHeight / 2f);
							fX = (oPnt.X > oPnt1.X) ? (oPnt1.X + ((oPnt.X - oPnt1.X) / 2f)) : (oPnt.X + ((oPnt1.X - oPnt.X) / 2f));
						}
						else
						{
							// A slanted edge clears both flags but leaves fX and fY as set by the
							// previous section, or 0 for the first.
							fVert = false;
							fHorz = false;
						}

						if (true == fHorz)
						{	// horz edge => direction is not important
							fOpDev = 0;
						}
						else
						{	// direction is important
							// For a vertical or slanted edge, the sign of the infinite fOpDev
							// encodes the side: positive infinity when fOppositeDirection is set,
							// negative infinity otherwise.
							if (oRel.fOppositeDirection == true)
							{
								fOpDev = float.PositiveInfinity;
							}
							else
							{
								fOpDev = float.NegativeInfinity;
							}
						}
						break;
					}
					// Other relation types change no values, so the symbol reuses the position,
					// flags and fOpDev left by the preceding section.
					default:
					{
						break;
					}
				}

				// Every section adds exactly one symbol, whatever its relation type, so the result
				// has as many symbols as coSections has entries.
				coRes.Add(new CElement_SectionSymbol(oSect.sName, this, CProject._s_DefPen_forSectionSymbolShapes, CProject._s_DefBrush_forSectionSymbolNames, fX, fY, fOpDev, fVert, fHorz, oSect.Relation.fOppositeDirection));
			}

			return (coRes);
		}

		public void AddSection(CSection s)
		{
			// The list is recreated if it was set to null, for example through the serialization
			// property; duplicate sections are not checked.
			if (null == coSections)
			{
				coSections = new List<CSection>();
			}
			coSections.Add(s);
		}
	}
}
