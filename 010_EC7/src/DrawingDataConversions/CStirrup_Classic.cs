/*
 * Draws the plan view of a stirrup rod as polylines added to one view of a TD.CExchangeData.
 * DrawFromTop picks the shape from the inherited eT: a standard stirrup becomes a rounded
 * rectangle with two end returns, a circular one becomes a ring, and a linear one draws nothing.
 * DrawFromBottom reuses DrawFromTop, so both views are identical. Sizes come from the CStirrup
 * base fields for rod diameter and nominal cover, placed in the caller's box x0, y0, cxF, cyF.
 */
using TD = BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{

    /// <summary>
    /// Adds only drawing behaviour; every constructor argument is passed unchanged to CStirrup.
    /// </summary>
    public class CStirrup_Classic : CStirrup
    {

        #region Constructeurs - Destructeur

        public CStirrup_Classic(float ftStirrupRodsDiameter, float ftCNom, int PenIx, ET eT, int Qty, float ftDistanceFromTop, float ftDistanceFromBottom, float ftDistanceBetweenEachOther)
            : base(ftStirrupRodsDiameter, ftCNom, PenIx, eT, Qty, ftDistanceFromTop, ftDistanceFromBottom, ftDistanceBetweenEachOther)
        {
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Polylines go into ExData.coViews[ViewIx], so ViewIx must already index an existing view.
        /// </summary>
        public override void DrawFromTop(TD.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            switch (eT)
            {
                // A linear stirrup has no plan outline here, so nothing is added to the view.
                case ET.ET_Linear:
                    break;

                case ET.ET_Standard:
                    DrawFromTop_Rectangular(ExData, ViewIx, x0, y0, cxF, cyF);
                    break;

                case ET.ET_Circular:
                    DrawFromTop_Circular(ExData, ViewIx, x0, y0, cxF, cyF);
                    break;
            }
        }

        /// <summary>
        /// Seen from below, the stirrup is drawn with exactly the same geometry as from above.
        /// </summary>
        public override void DrawFromBottom(TD.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            DrawFromTop(ExData, ViewIx, x0, y0, cxF, cyF);
        }

        /// <summary>
        /// Outer and inner contours form one filled band, and the two end returns sit at the corner
        /// at x0, y0. Example, with fRext = 20 and rod 8: x0 = 0, cxF = 300 and ftCNom = 30 give x0
        /// = 30, xMax = 270, x1 = 38, x2 = 262, xc = 50, xc2 = 250.
        /// </summary>
        protected void DrawFromTop_Rectangular(TD.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            //****************************************************************************
            // Dessin du cadre rectangulaire
            //****************************************************************************
            float fRext, fRint, xMax, yMax, x1, x2, y1, y2, xc, yc, xc2, yc2, dAngle, ang, xd, fRetour, fDecalage;
            float xExt1, xInt1, xInt2, xExt2, yExt1, yInt1, yInt2, yExt2;

            TD.CExchangeData.CView TheView = ExData.coViews[ViewIx];

            int i;
            TD.CExchangeData.CPolyline thePoly;

            // rayons de coin
            fRext = CStirrup._sc_ftStirrupCornerFactor * ftStirrupRodsDiameter;
            // The inner bend radius is the outer one less one rod thickness. It goes negative if
            // the corner factor is below 1.
            fRint = fRext - ftStirrupRodsDiameter;

            // x0 and y0 are shifted inward by the cover inside the expression. xMax therefore
            // equals the original x0 + cxF - ftCNom, so the cover is kept on both sides.
            xMax = (x0 = x0 + ftCNom) + cxF - 2f * ftCNom;
            yMax = (y0 = y0 + ftCNom) + cyF - 2f * ftCNom;
            x1 = x0 + ftStirrupRodsDiameter;
            xc = x0 + fRext;
            xc2 = xMax - fRext;
            x2 = xMax - ftStirrupRodsDiameter;
            y1 = y0 + ftStirrupRodsDiameter;
            yc = y0 + fRext;
            yc2 = yMax - fRext;
            y2 = yMax - ftStirrupRodsDiameter;

            // ang converts degrees to radians. dAngle is carried from one arc loop to the next, so
            // each loop relies on the value the previous one left.
            dAngle = 90;
            ang = 0.017453292f;

            // contour extérieur
            thePoly = new TD.CExchangeData.CPolyline(new System.Drawing.PointF(xc, y0), PenIx, true);
            thePoly.Add(xc2, y0);
            // Each corner is sampled at 30° steps. The straight edge supplies the 90° or 0° point,
            // so every quarter arc gets four points in total.
            for (i = 0; i < 3; i++)
                thePoly.Add(xc2 + fRext * (float)System.Math.Cos((dAngle -= 30) * ang), yc - fRext * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(xMax, yc2);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc2 + fRext * (float)System.Math.Cos((dAngle += 30) * ang), yc2 + fRext * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(xc, yMax);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc - fRext * (float)System.Math.Cos((dAngle -= 30) * ang), yc2 + fRext * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(x0, yc);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc - fRext * (float)System.Math.Cos((dAngle += 30) * ang), yc - fRext * (float)System.Math.Sin(dAngle * ang));

            // contour intérieur
            thePoly.Add(xc, y1);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc - fRint * (float)System.Math.Cos((dAngle -= 30) * ang), yc - fRint * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(x1, yc2);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc - fRint * (float)System.Math.Cos((dAngle += 30) * ang), yc2 + fRint * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(xc2, y2);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc2 + fRint * (float)System.Math.Cos((dAngle -= 30) * ang), yc2 + fRint * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(x2, yc);
            for (i = 0; i < 3; i++)
                thePoly.Add(xc2 + fRint * (float)System.Math.Cos((dAngle += 30) * ang), yc - fRint * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(xc, y1);
            thePoly.fFilled = true;
            TheView.Add(thePoly);

            // Diagonale (45) de coin
            xd = (float)System.Math.Sqrt(2d) / 2;
            fRetour = CStirrup._sc_ftStirrupEndingFactor * fRext;
            fDecalage = fRetour * xd;
            xExt1 = xc - fRext * xd;
            xInt1 = xc - fRint * xd;
            xInt2 = xc + fRint * xd;
            xExt2 = xc + fRext * xd;
            yExt1 = yc - fRext * xd;
            yInt1 = yc - fRint * xd;
            yInt2 = yc + fRint * xd;
            yExt2 = yc + fRext * xd;

            // premier retour d'extrémité
            thePoly = new TD.CExchangeData.CPolyline(new System.Drawing.PointF(x1, yc), PenIx, true);
            thePoly.Add(x0, yc);
            dAngle = 0;
            for (i = 0; i < 3; i++)
                thePoly.Add(xc - fRext * (float)System.Math.Cos((dAngle += 15) * ang), yc + fRext * (float)System.Math.Sin(dAngle * ang));
            // fDecalage is added to both coordinates, which tilts the straight leg at 45°.
            thePoly.Add(xExt1 + fDecalage, yExt2 + fDecalage);
            thePoly.Add(xInt1 + fDecalage, yInt2 + fDecalage);
            thePoly.Add(xInt1, yInt2);
            dAngle = 45;
            for (i = 0; i < 2; i++)
                thePoly.Add(xc - fRint * (float)System.Math.Cos((dAngle -= 15) * ang), yc + fRint * (float)System.Math.Sin(dAngle * ang));
            TheView.Add(thePoly);

            // second retour d'extrémité
            thePoly = new TD.CExchangeData.CPolyline(new System.Drawing.PointF(xc, y1), PenIx, true);
            thePoly.Add(xc, y0);
            dAngle = 90;
            for (i = 0; i < 3; i++)
                thePoly.Add(xc + fRext * (float)System.Math.Cos((dAngle -= 15) * ang), yc - fRext * (float)System.Math.Sin(dAngle * ang));
            thePoly.Add(xExt2 + fDecalage, yExt1 + fDecalage);
            thePoly.Add(xInt2 + fDecalage, yInt1 + fDecalage);
            thePoly.Add(xInt2, yInt1);
            dAngle = 45;
            for (i = 0; i < 2; i++)
                thePoly.Add(xc + fRint * (float)System.Math.Cos((dAngle += 15) * ang), yc - fRint * (float)System.Math.Sin(dAngle * ang));
            TheView.Add(thePoly);
        }

        /// <summary>
        /// Here cxF is read as the section radius and y0 as the centre's y coordinate, not as a box
        /// corner.
        /// </summary>
        protected void DrawFromTop_Circular(TD.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            int nDiv;
            float r, xc, yc, RadeToDeg, DangDiv, xCentre, fAngle;

            TD.CExchangeData.CView TheView = ExData.coViews[ViewIx];

            // The start point is set at angle 0 on the outer radius, at xCentre + cxF - ftCNom.
            xCentre = x0;
            x0 += cxF - ftCNom;
            xc = 0f;
            yc = 0f;
            r = cxF - ftCNom;

            // Tracé de la circonférence
            nDiv = 90;
            fAngle = 0f;
            // This is integer division, 360 / 90 = 4. The outer loop therefore visits 4° to 360°
            // and ends back on the start point.
            DangDiv = 360 / nDiv;
            RadeToDeg = 0.017453292f;

            TD.CExchangeData.CPolyline thePoly = new TD.CExchangeData.CPolyline(new System.Drawing.PointF(x0, y0), PenIx, true);
            // Le rayon extérieur de l'armature
            for (int i = 0; i < nDiv; i++)
            {
                fAngle += DangDiv;
                xc = xCentre + r * (float)System.Math.Cos(fAngle * RadeToDeg);
                yc = y0 + r * (float)System.Math.Sin(fAngle * RadeToDeg);
                thePoly.Add(xc, yc);
            }
            // This radial step of one rod diameter at angle 360° joins the outer circle to the
            // inner one.
            thePoly.Add(xc - ftStirrupRodsDiameter, yc);
            // Le rayon intérieur de l'armature
            r -= ftStirrupRodsDiameter;
            // The inner circle is walked backwards, from 356° down to 0°, so the two circles form
            // one ring outline.
            for (int i = 0; i < nDiv; i++)
            {
                fAngle -= DangDiv;
                xc = xCentre + r * (float)System.Math.Cos(fAngle * RadeToDeg);
                yc = y0 + r * (float)System.Math.Sin(fAngle * RadeToDeg);
                thePoly.Add(xc, yc);
            }
            // The ring is marked with fClosed, whereas the rectangular band sets fFilled.
            thePoly.fClosed = true;
            TheView.Add(thePoly);
        }

        #endregion
    }
}
