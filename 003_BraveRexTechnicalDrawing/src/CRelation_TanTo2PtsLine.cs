/*
 * Binds a node tangent to the line through the two nodes whose ids are Ix1 and Ix2. As with the
 * other bindings, the parameterless constructor leaves eT at ET_Unknown.
 */
namespace BraveRex.TechnicalDrawing
{
    /// <summary>
    /// Описывает геометрическую привязку для узла
    /// </summary>
    public class CRelation_TanTo2PtsLine : CRelation
    {
        public int Ix1;	//Node1 id
        public int Ix2;	//Node2 id

        #region Property accessors for serialization

        public int PropertyForSerialization_Ix1
        {
            get { return Ix1; }
            set { Ix1 = value; }
        }
        public int PropertyForSerialization_Ix2
        {
            get { return Ix2; }
            set { Ix2 = value; }
        }

        #endregion


        public CRelation_TanTo2PtsLine()
        {
        }
     }
}
