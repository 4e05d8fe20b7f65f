/*
 * Keeps a reference count that Refer raises and Derefer lowers, each returning the new count.
 */
namespace BraveRex.TechnicalDrawing.Object_properties
{
	public class CReferable
	{
		public int qRefs;
        #region Property accessors for serialization

        public int PropertyForSerialization_qRefs
        {
            get { return qRefs; }
            set { qRefs = value; }
        }

        #endregion
    
    
        public CReferable()
		{
			qRefs=0;
		}

        public int RefsQty()
		{
			return qRefs;
		}

        public int Refer()
		{
			return ++qRefs;
		}

		public int Derefer()
		{
			// The count never drops below zero, so Derefer at 0 returns 0.
			if (qRefs>0) qRefs--;
			return qRefs;
		}
	}
}
