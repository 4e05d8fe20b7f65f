/*
 * Holds the part common to a node's geometric bindings: a kind tag from ET and an
 * opposite-direction flag, with each subclass adding the data its kind needs. The XmlInclude
 * attributes let XML serialization write and read the three subclasses wherever a CRelation is
 * declared, as in CSection.
 */
namespace BraveRex.TechnicalDrawing
{
    /// <summary>
    /// Описывает геометрическую привязку для узла
    /// </summary>

    [System.Xml.Serialization.XmlInclude(typeof(CRelation_HalfwidthToEdge))]
    [System.Xml.Serialization.XmlInclude(typeof(CRelation_PerpToEdge))]
    [System.Xml.Serialization.XmlInclude(typeof(CRelation_TanTo2PtsLine))]
    public class CRelation
    {

        public enum ET
        {
            ET_Unknown,
            ET_PerpToEdge,
            ET_TanTo2PtsLine,
            ET_HalfwidthToEdge,
        }
        public CRelation.ET eT;  //Тип привязки
        public bool fOppositeDirection;

        #region Property accessors for serialization

        public CRelation.ET PropertyForSerialization_eT
        {
            get { return eT; }
            set { eT = value; }
        }
        public bool PropertyForSerialization_fOppositeDirection
        {
            get { return fOppositeDirection; }
            set { fOppositeDirection = value; }
        }

        #endregion


        public CRelation()
        {
            eT = ET.ET_Unknown;
            fOppositeDirection = false;
        }

        /// <summary>
        /// Lets a subclass fix its kind tag, as CRelation_HalfwidthToEdge does by passing
        /// ET_HalfwidthToEdge.
        /// </summary>
        protected CRelation(ET eT, bool fOppositeDirection)
        {
            this.eT = eT;
            this.fOppositeDirection = fOppositeDirection;
        }
    }
}
