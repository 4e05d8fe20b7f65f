namespace BraveRex.TechnicalDrawing
{
    /// <summary>
    /// Описывает геометрическую привязку для узла
    /// </summary>
    public class CRelation_HalfwidthToEdge : CRelation
    {
        /// <summary>
        /// Index of the edge whose half-width the node is tied to; it is not remapped
        /// automatically.
        /// </summary>
        public int Ix;	//Edge id

        #region Property accessors for serialization

        public int PropertyForSerialization_Ix
        {
            get { return Ix; }
            set { Ix = value; }
        }

        #endregion


        /// <summary>
        /// Needed by XmlSerializer; eT stays ET_Unknown until it is set.
        /// </summary>
        public CRelation_HalfwidthToEdge()
        {
        }

        /// <summary>
        /// Ties the node to the half-width of edge iIx, in the opposite direction when asked.
        /// </summary>
        public CRelation_HalfwidthToEdge(bool fOppositeDirection, int iIx) : base(ET.ET_HalfwidthToEdge, fOppositeDirection)
        {
            Ix = iIx;
        }
    }
}
