/*
 * Describes a node binding perpendicular to the edge whose id is Ix, with two points that each
 * carry a dynamic flag and a fixed coordinate. Only the parameterless constructor exists, so eT
 * stays at the ET_Unknown set by CRelation until a caller or the XML reader assigns it.
 */
using System.Drawing;

namespace BraveRex.TechnicalDrawing
{
    /// <summary>
    /// Описывает геометрическую привязку для узла
    /// </summary>
    public class CRelation_PerpToEdge : CRelation
    {
        public int Ix;	//Edge id
        public bool fDynamic1stPt;
        public bool fDynamic2ndPt;

        /// <summary>
        /// PointF is a value type, so these fields hold their own coordinates, and a new instance
        /// starts with both at (0, 0).
        /// </summary>
        public System.Drawing.PointF Static1stPt;
        public System.Drawing.PointF Static2ndPt;

        #region Property accessors for serialization

        public int PropertyForSerialization_Ix
        {
            get { return Ix; }
            set { Ix = value; }
        }
        public bool PropertyForSerialization_fDynamic1stPt
        {
            get { return fDynamic1stPt; }
            set { fDynamic1stPt = value; }
        }
        public bool PropertyForSerialization_fDynamic2ndPt
        {
            get { return fDynamic2ndPt; }
            set { fDynamic2ndPt = value; }
        }
        public System.Drawing.PointF PropertyForSerialization_Static1stPt
        {
            get { return Static1stPt; }
            set { Static1stPt = value; }
        }
        public System.Drawing.PointF PropertyForSerialization_Static2ndPt
        {
            get { return Static2ndPt; }
            set { Static2ndPt = value; }
        }

        #endregion


        public CRelation_PerpToEdge()
        {
        }
     }
}
