/*
 * A two-point line element for a technical drawing. It keeps both ends in coPts relative to its
 * parent oPnt and draws them scaled to the screen or the printer. It also exposes the ends as
 * editable properties and reports its bounds and which interactions it allows. Draw and Print
 * convert the same stored points with different factors. GetPropertyT, GetProperty and SetProperty
 * share one index layout: 0 is the name, 1–4 are end coordinates.
 */
using System.Drawing;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Tools;

namespace BraveRex.TechnicalDrawing.Graphical_elements {
  public class CElement_Line : CElement_Simple {
    public CElement_Line() {
    }

    /// <summary>
    /// Points are added in order, so index 0 is the first end and index 1 the second; the property
    /// and bounds code below reads exactly these two entries.
    /// </summary>
    public CElement_Line(string sName, IPhysicalScalable oPnt, PointF Pt0, PointF Pt1, CPen p) : base(sName, oPnt, p) {
      coPts.Add(Pt0);
      coPts.Add(Pt1);
    }

    /// <summary>
    /// A line being drawn: both ends start at the first point, the second then follows the mouse.
    /// </summary>
    public CElement_Line(string sName, IPhysicalScalable oPnt, PointF Pt, CPen p) : this(sName, oPnt, Pt, Pt, p) {
    }

    public override void Draw(System.Drawing.Graphics g, float ftScale) {
      float ftRRatio = oPnt.GetActualScreenScale();
      float ftRConv = oPnt.GetRealConversionFactor();
      PointF oScreenBase = oPnt.GetAbsoluteScreenCoordinates();
      // One factor maps stored units to pixels. For example, ratio 2, conversion 1.5 and scale 1
      // give 3, so point (10,4) with base (100,50) lands at (130,62).
      float ftScreenConv = ftRRatio * ftRConv * ftScale;
      PointF oScControl0 = new PointF(oScreenBase.X + coPts[0].X * ftScreenConv, oScreenBase.Y + coPts[0].Y * ftScreenConv);
      PointF oScControl1 = new PointF(oScreenBase.X + coPts[1].X * ftScreenConv, oScreenBase.Y + coPts[1].Y * ftScreenConv);
      // Pen variant 0 is used for screen drawing; the selected state picks the highlighted pen.
      g.DrawLine(p.Get((fSelected) ? CPen.EState.EState_Selected : CPen.EState.EState_Normal, 0), oScControl0, oScControl1);
    }

    public override void Print(System.Drawing.Graphics g, float ftScale) {
      float ftScreenConv = 3.937008f;
      PointF oScreenBase = oPnt.GetAbsolutePhysicalCoordinates();
      // Unlike Draw, the base is physical, so the base and the scaled point are summed first and
      // the constant is applied after. For example, base (10,20), point (5,0) and scale 2 give
      // (20,20)×3.937008 ≈ (78.74,78.74).
      PointF oScControl0 = new PointF((oScreenBase.X + coPts[0].X * ftScale) * ftScreenConv,
                                     (oScreenBase.Y + coPts[0].Y * ftScale) * ftScreenConv);
      PointF oScControl1 = new PointF((oScreenBase.X + coPts[1].X * ftScale) * ftScreenConv,
                                     (oScreenBase.Y + coPts[1].Y * ftScale) * ftScreenConv);
      g.DrawLine(p.Get((fSelected) ? CPen.EState.EState_Selected : CPen.EState.EState_Normal, 1), oScControl0, oScControl1);
    }

    public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance) {
      return false;
    }

    public override int GetPropertiesCount() {
      return 5;
    }

    /// <summary>
    /// The indices and types here must stay in step with GetProperty and SetProperty.
    /// </summary>
    public override EPropT GetPropertyT(int Ix) {
      switch (Ix) {
        case 0:
          return EPropT.EPropT_String;
        case 1:
        case 2:
        case 3:
        case 4:
          return EPropT.EPropT_Float;
        default:
          return EPropT.EPropT_Unknown;
      }
    }

    public override CProp GetProperty(int Ix) {
      switch (Ix) {
        case 0:
          return new CProp_String(Properties.Resources.Name, sName);
        case 1:
          return new CProp_Float(Cnst.CtD_DisplayString_Precision, coPts[0].X);
        case 2:
          return new CProp_Float(Cnst.CtD_DisplayString_Precision, coPts[0].Y);
        case 3:
          return new CProp_Float(Cnst.CtD_DisplayString_Precision, coPts[1].X);
        case 4:
          return new CProp_Float(Cnst.CtD_DisplayString_Precision, coPts[1].Y);
        default:
          return null;
      }
    }

    public override void SetProperty(int Ix, CProp o) {
      // Index 0 (the name) and unknown indices are left to the base class.
      if (Ix < 1 || Ix > 4) {
        base.SetProperty(Ix, o);
        return;
      }
      // Properties 1 and 2 are the first end, 3 and 4 the second.
      PointF Pt = coPts[(Ix - 1) / 2];
      // PointF is a struct and the list indexer returns a copy, so the copy is changed and written
      // back on the next line. For example, Ix 3 gives (3-1)/2 = 1 and is odd, so it sets X of the
      // second end.
      if (Ix % 2 == 1) Pt.X = ((CProp_Float)o).ft; else Pt.Y = ((CProp_Float)o).ft;
      coPts[(Ix - 1) / 2] = Pt;
    }

    public override bool AllowSimpleResize() {
      return false;
    }

    public override bool AllowEdgesResize() {
      return false;
    }

    public override bool AllowCornersResize() {
      return false;
    }

    public override bool AllowMove() {
      return true;
    }

    public override bool AllowNodesMove() {
      return true;
    }

    public override bool AllowInternalEditing() {
      return false;
    }

    /// <summary>
    /// The whole line moves when any selection is an edge.
    /// </summary>
    public override bool HasReqSelToMove() {
      for (int i = 0; i < coSelections.Count;) {
        if (coSelections[i++].eT == CToolableSelection.ET.ET_Edge) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// An edge selection takes priority, so moving a node needs at least one point selected and no
    /// edge selected; this keeps it exclusive with HasReqSelToMove.
    /// </summary>
    public override bool HasReqSelToMoveNode() {
      int i;
      for (i = 0; i < coSelections.Count;) {
        if (coSelections[i++].eT == CToolableSelection.ET.ET_Edge) {
          return false;
        }
      }
      for (i = 0; i < coSelections.Count;) {
        if (coSelections[i++].eT == CToolableSelection.ET.ET_Point) {
          return true;
        }
      }
      return false;
    }

    public override bool HasReqSelToEditInternals() {
      return false;
    }

    public override bool HasReqSelToResize(EResizeT eRT) {
      return false;
    }

    public override RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT) {
      switch (eOT) {
        case EObjectT.EOT_Element:
          {
            // With no points, an empty rectangle at the origin is returned.
            if (coPts.Count == 0) {
              return new RectangleF(0f, 0f, 0f, 0f);
            }
            float ftRRatio = oPnt.GetActualScreenScale();
            float ftScale;
            // Physical objects also take the parent's physical scale; others use 1.
            if (fPhysicalObject) {
              ftScale = oPnt.GetActualPhysicalScale();
            }
            else {
              ftScale = 1;
            }
            float ftS = ftRRatio * oPnt.GetRealConversionFactor() * ftScale;
            if (coPts.Count == 1) {
              return new RectangleF(coPts[0].X, coPts[0].Y, 0f, 0f);
            }
            float ftLeft;
            float ftBottom;
            float ftRight;
            float ftTop;
            if (coPts[0].X < coPts[1].X) {
              ftLeft = coPts[0].X;
              ftRight = coPts[1].X;

            }
            else {
              ftLeft = coPts[1].X;
              ftRight = coPts[0].X;
            }

            // Top is the larger Y, so the rectangle starts at the lower Y. For example, points
            // (4,1) and (2,3) with ftS 2 give (4,2,4,4).
            if (coPts[0].Y > coPts[1].Y) {
              ftTop = coPts[0].Y;
              ftBottom = coPts[1].Y;

            }
            else {
              ftTop = coPts[1].Y;
              ftBottom = coPts[0].Y;
            }
            return new RectangleF(ftLeft * ftS, ftBottom * ftS, (ftRight - ftLeft) * ftS, (ftTop - ftBottom) * ftS);
          }
        default:
          {
            // Other object types are answered by the parent.
            return oPnt.GetUsedBoundingBox(eOT, eORT);
          }
      }
    }
  }
}
