using System;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            #region Sliding and overturning formulas (CalcUltimaLimitStateModel)

            /// <summary>
            /// Resultant horizontal load carried down to the base: the loads of the two columns less
            /// the side reaction r the soil already takes.
            /// </summary>
            public static double Fdown(double h1, double h2, double r)
            {
                return h1 + h2 - r;
            }

            /// <summary>
            /// Design sliding resistance of the base, EN 1997-1 6.5.3 (6.3a): Rd = V'd tan δd / γR,h,
            /// with V'd the vertical design loads of the two columns and δd in radians.
            /// </summary>
            public static double CalcRds(double delta, double YRh, double v1, double v2)
            {
                return (v1 + v2) * Math.Tan(delta) / YRh;
            }

            /// <summary>
            /// Design passive resistance Rp,d in front of the base: the side reactions of the two
            /// columns, the normal forces Na and Nv they mobilise and the soil and self-weight term FG.
            /// </summary>
            public static double CalcRpyd(double rw1, double rw2, double Na, double Nv, double Fg)
            {
                return rw1 + rw2 + Na + Nv + Fg;
            }

            /// <summary>
            /// Overturning moment of the axial forces about the base edge: their sum, factored by the
            /// unfavourable permanent factor, at the lever B/2 + e from that edge.
            /// </summary>
            public static double CalcMxaxial(double n1, OnActionsGEO actions, double B, double e, double n2, double n3)
            {
                return actions.Ygneg * (n1 + n2 + n3) * (B / 2 + e);
            }

            /// <summary>
            /// As above for the column forces Qx, Qy at the eccentricity ex, scaled by the layer's
            /// factor gamma, less the moment of the side reactions Rwa and Rya about the same edge (B/2).
            /// </summary>
            public static double CalcMxaxial(double Qx, OnActionsGEO actions, double B, double gamma, double Rwa, double ex, double Qy, double Rya)
            {
                return gamma * CalcMxaxial(Qx, actions, B, ex, Qy, 0) - (Rwa + Rya) * B / 2;
            }

            /// <summary>
            /// Stabilising moment of the self weight of the block B x L x z (unit weight gamma, the
            /// favourable permanent factor) about the base edge at a/2 from its centre.
            /// </summary>
            public static double CalcMysw(double B, double L, double gamma, double z, OnActionsGEO actions, double a)
            {
                return actions.Ygpos * gamma * B * L * z * a / 2;
            }

            /// <summary>
            /// Resisting moment of the pile cap about the edge at a/2: its self weight as in CalcMysw.
            /// </summary>
            public static double CalcMxO(double B, double L, double gamma, double z, OnActionsGEO actions, double a)
            {
                return CalcMysw(B, L, gamma, z, actions, a);
            }

            /// <summary>
            /// Design resisting moment of n blocks B x L x z about the edge, the lever a/2 shortened by
            /// the column eccentricities ex1 and ex2.
            /// </summary>
            public static double CalcMxOd(double B, double L, double gamma, double n, OnActionsGEO actions, double a, double ex1, double ex2, double z)
            {
                return n * actions.Ygpos * gamma * B * L * z * (a / 2 - ex1 - ex2);
            }

            /// <summary>
            /// Design resistance of the soil over the depth z on the face of width a: ½ γ z² a with the
            /// favourable permanent factor (B and L do not enter).
            /// </summary>
            public static double CalcRpqd(double B, double L, double gamma, double z, OnActionsGEO actions, double a)
            {
                return actions.Ygpos * gamma * z * z * a / 2;
            }

            /// <summary>
            /// Horizontal resistance reference of the layer: the self weight spread over the base B x L.
            /// </summary>
            public static double CalcHyT(double B, double L, double Fswt)
            {
                return Fswt / (B * L);
            }

            /// <summary>
            /// Resisting moment of the self weight Qswt over the area S about the edge at R, divided by
            /// the resistance factor γR (the level z does not enter).
            /// </summary>
            public static double CalcMaxial(double S, double Qswt, double z, double YRmax, double R)
            {
                return S * Qswt * R / YRmax;
            }

            /// <summary>
            /// Resisting moment of the soil over the base (mean unit weight, depth of the formation
            /// level) on the area S about the edge at R, divided by the resistance factor γR.
            /// </summary>
            public static double CalcMxay(SoilModel soil, double S, double YRmax, double R)
            {
                return soil.Ysoil(0) * Math.Abs(soil.FormationLevel_z) * S * R / YRmax;
            }

            /// <summary>
            /// Overturning moment at the pile cap: the applied moment M plus the horizontal forces at
            /// the lever R.
            /// </summary>
            public static double CalcMyOd(double h1, double h2, double M, double h3, double R)
            {
                return M + (h1 + h2 + h3) * R;
            }

            /// <summary>
            /// Overturning resisting moment: the vertical load N about the base edge (R from the
            /// centre of a circular pad, the one shape given a radius, else L/2) less the applied moment
            /// M; H is carried by the sliding check, and a base reaction does not move the edge.
            /// </summary>
            public static double CalcMyres(double M, double H, double R, double N, double L)
            {
                return N * (R > 0 ? R : L / 2) - M;
            }

            #endregion
        }
    }
}
