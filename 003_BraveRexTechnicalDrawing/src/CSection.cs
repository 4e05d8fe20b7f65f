/*
 * Pairs a section name with one geometric binding and exposes both through property wrappers for
 * XML serialization. The binding is declared as CRelation, so a subclass instance is written
 * through CRelation's XmlInclude list.
 */
namespace BraveRex.TechnicalDrawing
{
    public class CSection
    {
        public string sName;
        public BraveRex.TechnicalDrawing.CRelation Relation;

        #region Property accessors for serialization

        public string PropertyForSerialization_sName
        {
            get { return sName; }
            set { sName = value; }
        }
        public BraveRex.TechnicalDrawing.CRelation PropertyForSerialization_Relation
        {
            get { return Relation; }
            set { Relation = value; }
        }

        #endregion


        public CSection()
        {
        }
        public CSection(string sName, BraveRex.TechnicalDrawing.CRelation Relation)
        {
            this.sName = sName;
            this.Relation = Relation;
        }

    }
}
