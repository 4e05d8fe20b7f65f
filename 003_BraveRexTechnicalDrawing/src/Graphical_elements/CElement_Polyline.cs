/*
 * Models a polyline shape whose vertices in coPts are stored relative to an anchor object, oPnt,
 * and can draw it on screen, print it and hit-test it. Draw and Print first fill the closed path
 * when the shape is both filled and closed, then stroke each edge on top. IsIntersectingBounds
 * adds point or edge hits to coSelections. Draw_Empty and the move checks read those selections
 * back. Edges that carry a breaking part are drawn lengthened and, when a shared pen is set, with
 * that pen. The property interface exposes the name and the first vertex's coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using BraveRex.TechnicalDrawing.Drawing;
using BraveRex.TechnicalDrawing.Math;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Tools;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
   /// <summary>
   /// fClosed decides whether an extra edge joins the last vertex back to vertex 0. Drawing,
   /// printing and hit-testing all follow that rule.
   /// </summary>
   public class CElement_Polyline : CElement_Shape
   {
      #region Ctor
      public CElement_Polyline()
      {
      }

      /// <summary>
      /// AddRange copies the points into coPts, so later changes to the caller's list do not reach
      /// this shape.
      /// </summary>
      public CElement_Polyline(string sName, IPhysicalScalable oPnt, System.Collections.Generic.List<PointF> coPts, CPen p, bool fFilled, CBrush b)
         : base(sName, oPnt, p, b)
      {
         this.coPts.AddRange(coPts);
         this.fFilled = fFilled;
      }

      /// <summary>
      /// A polyline being drawn: it starts with its first vertex and a second one that follows the
      /// mouse.
      /// </summary>
      public CElement_Polyline(string sName, IPhysicalScalable oPnt, PointF Pt, CPen p, bool fFilled, CBrush b)
         : this(sName, oPnt, new System.Collections.Generic.List<PointF> { Pt, Pt }, p, fFilled, b)
      {
      }
      #endregion
      #region Class methods
      /// <summary>
      /// Appends one vertex at the end. For an open polyline this adds one edge, from the previous
      /// last vertex to Pt.
      /// </summary>
      public void AddSegment(PointF Pt)
      {
         coPts.Add(Pt);
      }
      #endregion
      #region Instance methods
      #region Overriden virtual methods
      /// <summary>
      /// GetPropertyT and GetProperty must stay in step with this count. Index 0 is the name, and
      /// indices 1 and 2 are the X and Y of vertex 0.
      /// </summary>
      public override int GetPropertiesCount()
      {
         return 3;
      }

      public override EPropT GetPropertyT(int Ix)
      {
         switch (Ix)
         {
            case 0:
               return EPropT.EPropT_String;
            case 1:
            case 2:
               return EPropT.EPropT_Float;
         }

         // Indices outside 0..2 give Unknown here, and GetProperty returns null for the same
         // indices.
         return EPropT.EPropT_Unknown;
      }

      public override CProp GetProperty(int Ix)
      {
         switch (Ix)
         {
            case 0:
               return new CProp_String(Properties.Resources.Name, sName);
            case 1:
               // Only vertex 0 is exposed. With an empty coPts the list indexer throws
               // ArgumentOutOfRangeException.
               return new CProp_Float(CLanguage._s_oInst.GetLocalizedString(CLanguage.ELS.ELS_Misc_X), this.coPts[0].X);
            case 2:
               return new CProp_Float(CLanguage._s_oInst.GetLocalizedString(CLanguage.ELS.ELS_Misc_Y), this.coPts[0].Y);
         }

         return null;
      }

      /// <summary>
      /// The shape never resizes. It changes only by moving it whole or by moving single vertices.
      /// </summary>
      public override bool AllowSimpleResize()
      {
         return false;
      }

      public override bool AllowEdgesResize()
      {
         return false;
      }

      public override bool AllowCornersResize()
      {
         return false;
      }

      public override bool AllowMove()
      {
         return true;
      }

      public override bool AllowNodesMove()
      {
         return true;
      }

      public override bool AllowInternalEditing()
      {
         return false;
      }

      /// <summary>
      /// Moving the whole polyline needs at least one edge selection. Point selections alone are
      /// not enough.
      /// </summary>
      public override bool HasReqSelToMove()
      {
         foreach (CToolableSelection oTS in coSelections)
         {
            if (oTS.eT == CToolableSelection.ET.ET_Edge)
               return true;
         }

         return false;
      }

      /// <summary>
      /// An edge selection takes precedence. With both an edge and a point selected, the shape can
      /// move but its nodes cannot.
      /// </summary>
      public override bool HasReqSelToMoveNode()
      {
         foreach (CToolableSelection oTS in coSelections)
         {
            if (oTS.eT == CToolableSelection.ET.ET_Edge)
               return false;
         }

         foreach (CToolableSelection oTS in coSelections)
         {
            if (oTS.eT == CToolableSelection.ET.ET_Point)
               return true;
         }
   
         return false;
      }

      public override bool HasReqSelToEditInternals()
      {
         return false;
      }

      public override bool HasReqSelToResize(EResizeT eRT)
      {
         return false;
      }
      #endregion
      #region Drawing
      /// <summary>
      /// Each vertex maps to the anchor's absolute screen position plus the vertex times screen
      /// scale, real factor and ftScale. For example, anchor (100,50), combined scale 2 and vertex
      /// (10,5) give (120,60).
      /// </summary>
      protected void Draw_Filled(Graphics g, float ftScale)
      {
         float fFactorReal = oPnt.GetRealConversionFactor();
         PointF oPntAbs = oPnt.GetAbsoluteScreenCoordinates();
         float fScreenScale = oPnt.GetActualScreenScale() * fFactorReal;
         float fActualScale = fScreenScale * ftScale;
         RectangleF oUsedBB = oPnt.GetUsableBoundingBox();
         oUsedBB = new RectangleF(oPntAbs.X + oUsedBB.X * fScreenScale, oPntAbs.Y + oUsedBB.Y * fScreenScale, oUsedBB.Width * fScreenScale, oUsedBB.Height * fScreenScale);
         PointF[] coPtsToDraw = new PointF[coPts.Count];
         GraphicsPath oGP;

         for (int iV = 0; iV < coPts.Count; iV++)
         {
            coPtsToDraw[iV].X = oPntAbs.X + coPts[iV].X * fActualScale;
            coPtsToDraw[iV].Y = oPntAbs.Y + coPts[iV].Y * fActualScale;
         }

         // With Winding mode, areas where the outline crosses itself are still filled instead of
         // alternating. CloseFigure joins the last vertex to the first so the fill has a bounded
         // area.
         oGP = new GraphicsPath(FillMode.Winding);

         oGP.AddLines(coPtsToDraw);
         oGP.CloseFigure();

         g.FillPath(b.Get(), oGP);
      }

      public override void Draw(Graphics g, float ftScale)
      {
         // The fill is painted before the outline, so the edges stay visible on top of it.
         if (fFilled && fClosed)
            Draw_Filled(g, ftScale);

         Draw_Empty(g, ftScale);
      }

      protected void Draw_Empty(Graphics g, float ftScale)
      {
         float fFactorReal = oPnt.GetRealConversionFactor();
         PointF oPntAbs = oPnt.GetAbsoluteScreenCoordinates();
         float fScreenScale = oPnt.GetActualScreenScale() * fFactorReal;
         float fActualScale = fScreenScale * ftScale;
         RectangleF oUsedBB = oPnt.GetUsableBoundingBox();
         oUsedBB = new RectangleF(oPntAbs.X + oUsedBB.X * fScreenScale, oPntAbs.Y + oUsedBB.Y * fScreenScale, oUsedBB.Width * fScreenScale, oUsedBB.Height * fScreenScale);
         // These arrays are indexed by vertex. Edge iV runs from vertex iV to the next vertex, or
         // to vertex 0 after the last one.
         bool[] caugSelections = new bool[coPts.Count];
         bool[] caugNodeLocators = new bool[coPts.Count];
         bool[] caugEdgesOnBoundaries = new bool[coPts.Count];
         int[] caiBreakingParts = new int[coPts.Count];

         for (int iV = 0; iV < coPts.Count; iV++)
         {
            caugSelections[iV] = false;
            caugNodeLocators[iV] = false;
            caugEdgesOnBoundaries[iV] = false;

            caiBreakingParts[iV] = -1;
         }

         // Point selections mark vertices that get node markers, and edge selections mark edges
         // for the selected pen. Each Ix must be a valid vertex index, or the array write throws.
         for (int iV = 0; iV < coSelections.Count; iV++)
         {
            CToolableSelection oTS = coSelections[iV];

            if (oTS.eT == CToolableSelection.ET.ET_Point)
               caugNodeLocators[oTS.Ix] = true;
            else
            if (oTS.eT == CToolableSelection.ET.ET_Edge)
               caugSelections[oTS.Ix] = true;
         }

         // Records which breaking part sits on each edge. A later part on the same edge overwrites
         // the earlier one in caiBreakingParts. Breaking parts that are not on an edge throw
         // NotImplementedException.
         for (int iV = 0; iV < coBreakingParts.Count; iV++)
         {
            CBreakingPart oBP = coBreakingParts[iV];

            if (oBP.fOnEdge)
            {
               CBreakingPart_OnEdge oBPoE = (CBreakingPart_OnEdge)oBP;

               int iEdgeIx;
               caiBreakingParts[iEdgeIx = oBPoE.EdgeIx] = iV;

               caugEdgesOnBoundaries[iEdgeIx] = true;
            }
            else
               throw new NotImplementedException();
         }

         Pen oPenSel = p.Get(CPen.EState.ES_Selected, 0.0f);
         Pen oPenOutSel = p.Get(CPen.EState.ES_OutSelected, 0.0f);
         Pen oPenNormal = p.Get(CPen.EState.ES_Normal, 0.0f);
         Pen oPenOutNonSel = p.Get(CPen.EState.ES_OutNonSelected, 0.0f);

         int iVertsCount;
         // A closed polyline with n vertices has n edges, the last one wrapping to vertex 0. An
         // open one has n-1 edges.
         if (this.fClosed)
            iVertsCount = coPts.Count;
         else
            iVertsCount = coPts.Count - 1;
         float fX_1, fX_2, fY_1, fY_2;
         PointF oPt1, oPt2, oPt1Ext = new PointF(0.0f, 0.0f), oPt2Ext = new PointF(0.0f, 0.0f);
         bool fPt1Ext = false;
         for (int iV = 0; iV < iVertsCount; iV++)
         {
            fX_1 = coPts[iV].X * fActualScale;
            fY_1 = coPts[iV].Y * fActualScale;
            // The last vertex's successor is vertex 0. This index is only reached when the
            // polyline is closed.
            fX_2 = coPts[iV == coPts.Count - 1 ? 0 : iV + 1].X * fActualScale;
            fY_2 = coPts[iV == coPts.Count - 1 ? 0 : iV + 1].Y * fActualScale;
            oPt1 = new PointF(fX_1, fY_1);
            oPt2 = new PointF(fX_2, fY_2);

            fPt1Ext = caugEdgesOnBoundaries[iV];

            if (fPt1Ext)
            {
               // Edges with a breaking part are lengthened by _s_ftExtensionLength. If the
               // extension fails, the plain endpoints are used instead.
               if (CMath.GetVec2DByLineExtension(oPt1, oPt2, CBreakingPart._s_ftExtensionLength, out oPt1Ext, out oPt2Ext) == false)
               {
                  oPt1Ext = oPt1;
                  oPt2Ext = oPt2;
               }
            }

            // Endpoints are offset by the anchor's screen position. Node markers appear only at
            // selected vertices and never on extended edges. The pen is the shared breaking-part
            // pen when set, otherwise the selected or normal pen with its matching outline pen.
            g.DrawLine(oPntAbs.X + (fPt1Ext ? oPt1Ext.X : oPt1.X), oPntAbs.Y + (fPt1Ext ? oPt1Ext.Y : oPt1.Y),
                     oPntAbs.X + (fPt1Ext ? oPt2Ext.X : oPt2.X), oPntAbs.Y + (fPt1Ext ? oPt2Ext.Y : oPt2.Y),
                     oUsedBB, (fPt1Ext == false) && caugNodeLocators[iV], (fPt1Ext == false) && caugNodeLocators[iV < coPts.Count - 1 ? iV + 1 : 0], _s_iNodeBoundarySize,
                     (fPt1Ext && _s_OnEdgeBPsPen != null ? _s_OnEdgeBPsPen.Get(CPen.EState.ES_Normal, 0.0f) : (caugSelections[iV] ? oPenSel : oPenNormal)),
                     (fPt1Ext && _s_OnEdgeBPsPen != null ? _s_OnEdgeBPsPen.Get(CPen.EState.ES_OutNonSelected, 0.0f) : (caugSelections[iV] ? oPenOutSel : oPenOutNonSel)));
         }
      }

      public override void Print(Graphics g, float ftScale)
      {
         if (fFilled && fClosed)
            Print_Filled(g, ftScale);

         Print_Empty(g, ftScale);
      }

      protected void Print_Filled(Graphics g, float ftScale)
      {
         // The same factor scales the anchor's physical position, the bounding box and the
         // vertices, so printed output uses physical coordinates rather than the screen
         // transforms.
         float fScaleBecauseOfLayer = 3.937008f;
         PointF oPntAbs = oPnt.GetAbsolutePhysicalCoordinates();
         RectangleF oUsedBB = oPnt.GetUsableBoundingBox();
         oUsedBB = new RectangleF((oPntAbs.X + oUsedBB.X) * fScaleBecauseOfLayer, (oPntAbs.Y + oUsedBB.Y) * fScaleBecauseOfLayer, oUsedBB.Width * fScaleBecauseOfLayer, oUsedBB.Height * fScaleBecauseOfLayer);
         float fActualScale = fScaleBecauseOfLayer * ftScale;
         PointF[] coPtsToDraw = new PointF[coPts.Count];
         GraphicsPath oGP;

         for (int iV = 0; iV < coPts.Count; iV++)
         {
            // The anchor offset is scaled by the layer factor only, while each vertex is also
            // multiplied by ftScale.
            coPtsToDraw[iV].X = (oPntAbs.X * fScaleBecauseOfLayer) + coPts[iV].X * fActualScale;
            coPtsToDraw[iV].Y = (oPntAbs.Y * fScaleBecauseOfLayer) + coPts[iV].Y * fActualScale;
         }

         oGP = new GraphicsPath(FillMode.Winding);

         oGP.AddLines(coPtsToDraw);
         oGP.CloseFigure();

         g.FillPath(b.Get(), oGP);
      }

      /// <summary>
      /// Follows Draw_Empty's edge loop but draws no selection or node markers, only the normal pen
      /// or the breaking-part pen.
      /// </summary>
      protected void Print_Empty(Graphics g, float ftScale)
      {
         float fScaleBecauseOfLayer = 3.937008f;
         PointF oPntAbs = oPnt.GetAbsolutePhysicalCoordinates();
         RectangleF oUsedBB = oPnt.GetUsableBoundingBox();
         oUsedBB = new RectangleF((oPntAbs.X + oUsedBB.X) * fScaleBecauseOfLayer, (oPntAbs.Y + oUsedBB.Y) * fScaleBecauseOfLayer, oUsedBB.Width * fScaleBecauseOfLayer, oUsedBB.Height * fScaleBecauseOfLayer);
         bool fPt1Ext = false;
         PointF oPt1 = new PointF(0.0f, 0.0f), oPt2 = new PointF(0.0f, 0.0f), oPt1Ext = new PointF(0.0f, 0.0f), oPt2Ext = new PointF(0.0f, 0.0f);
         bool[] caugEdgesOnBoundaries = new bool[coPts.Count];
         int[] caiBreakingParts = new int[coPts.Count];
         int iVertsCount;

         // Same edge-to-breaking-part mapping as in Draw_Empty, with the same exception for parts
         // that are not on an edge.
         for (int iV = 0; iV < coBreakingParts.Count; iV++)
         {
            CBreakingPart oBP = coBreakingParts[iV];

            if (oBP.fOnEdge)
            {
               CBreakingPart_OnEdge oBPoE = (CBreakingPart_OnEdge)oBP;

               int iEdgeIx;
               caiBreakingParts[iEdgeIx = oBPoE.EdgeIx] = iV;

               caugEdgesOnBoundaries[iEdgeIx] = true;
            }
            else
               throw new NotImplementedException();
         }

         Pen oPen = p.Get(CPen.EState.ES_Normal, 1.0f);
         Pen oOnEdgePen = _s_OnEdgeBPsPen != null ? _s_OnEdgeBPsPen.Get(CPen.EState.ES_Normal, 1.0f) : null;
         float fActualScale = fScaleBecauseOfLayer * ftScale;

         if (this.fClosed)
            iVertsCount = coPts.Count;
         else
            iVertsCount = coPts.Count - 1;

         for (int iV = 0; iV < iVertsCount; iV++)
         {
            oPt1 = coPts[iV];
            oPt1.X *= fActualScale;
            oPt1.Y *= fActualScale;
            oPt2 = coPts[iV < coPts.Count - 1 ? iV + 1 : 0];
            oPt2.X *= fActualScale;
            oPt2.Y *= fActualScale;

            fPt1Ext = caugEdgesOnBoundaries[iV];

            if (fPt1Ext)
            {
               // The extension length is multiplied by the layer factor so that it matches the
               // already scaled coordinates.
               if (CMath.GetVec2DByLineExtension(oPt1, oPt2, CBreakingPart._s_ftExtensionLength * fScaleBecauseOfLayer, out oPt1Ext, out oPt2Ext) == false)
               {
                  oPt1Ext = oPt1;
                  oPt2Ext = oPt2;
               }
            }

            // The breaking-part pen is used only when the shared pen exists. Otherwise every edge
            // uses the normal pen.
            g.DrawLine((oPntAbs.X * fScaleBecauseOfLayer) + (fPt1Ext ? oPt1Ext.X : oPt1.X),
                       (oPntAbs.Y * fScaleBecauseOfLayer) + (fPt1Ext ? oPt1Ext.Y : oPt1.Y),
                       (oPntAbs.X * fScaleBecauseOfLayer) + (fPt1Ext ? oPt2Ext.X : oPt2.X),
                       (oPntAbs.Y * fScaleBecauseOfLayer) + (fPt1Ext ? oPt2Ext.Y : oPt2.Y),
                       oUsedBB, fPt1Ext && _s_OnEdgeBPsPen != null ? oOnEdgePen : oPen);
         }
      }
      #endregion
      #region Checking for bounds
      /// <summary>
      /// x and y are compared directly with the stored vertices, so they must be in the vertices'
      /// own coordinate space. Hits are added to coSelections, which is not cleared first.
      /// </summary>
      public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
      {
         MouseNearLineHandler oMNLH = null;
         int iV;
         PointF oPt = new PointF();
         float fX1, fX2, fY1, fY2;

         // A polyline with fewer than two vertices has no edge and never reports a hit.
         if (coPts.Count < 2)
            return false;
         else
            oMNLH = new MouseNearLineHandler();

         for (iV = 0; iV < coPts.Count; iV++)
         {
            oPt = coPts[iV];

            // The vertex hit box spans from the vertex minus the tolerance to the vertex plus the
            // tolerance plus one. For example, vertex (10,10) with tolerance 2 accepts x and y in
            // 8..13.
            fX1 = oPt.X - ftSearchTolerance;
            fX2 = fX1 + ftSearchTolerance * 2.0f + 1.0f;
            fY1 = oPt.Y - ftSearchTolerance;
            fY2 = fY1 + ftSearchTolerance * 2.0f + 1.0f;

            // The first hit ends the search. At the same index a vertex beats its edge, but an
            // earlier edge beats a later vertex.
            if (x >= fX1 && x <= fX2 && y >= fY1 && y <= fY2)
            {
               coSelections.Add(new CToolableSelection(CToolableSelection.ET.ET_Point, iV));
               break;
            }

            // The edge from the last vertex wraps to vertex 0 only when the polyline is
            // closed.
            if ((fClosed || iV < coPts.Count - 1) && oMNLH.CheckThatPointIsNearLine(coPts[iV], coPts[iV < coPts.Count - 1 ? iV + 1 : 0], new PointF(x, y), ftSearchTolerance))
            {
               coSelections.Add(new CToolableSelection(CToolableSelection.ET.ET_Edge, iV));
               break;
            }
         }

         // iV stays below Count only when the loop broke on a hit.
         return iV < coPts.Count;
      }
      #endregion
      #endregion
   }
}
