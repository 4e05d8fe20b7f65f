using System.Runtime.Serialization;

namespace EC7.Common.Connectors
{
    // The constructors of ConnectorGeometry: new ranges A1-A4 named after their properties, or the
    // ones GetObjectData stored.
    public partial class ConnectorGeometry
    {
        public ConnectorGeometry(string elementIndex, bool masterComponent)
        {
            ElementIndex = elementIndex;
            MasterComponent = masterComponent;
            A1 = new Range { RangeName = "A1" };
            A2 = new Range { RangeName = "A2" };
            A3 = new Range { RangeName = "A3" };
            A4 = new Range { RangeName = "A4" };
            AddEvents();
        }

        protected ConnectorGeometry(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ElementIndex = info.GetString("ElementIndex");
            MasterComponent = info.GetBoolean("MasterComponent");
            ValidateA3 = info.GetBoolean("ValidateA3");
            Validate = info.GetBoolean("Validate");
            A1 = (Range)info.GetValue("A1", typeof(Range));
            A2 = (Range)info.GetValue("A2", typeof(Range));
            A3 = (Range)info.GetValue("A3", typeof(Range));
            A4 = (Range)info.GetValue("A4", typeof(Range));
            AddEvents();
        }
    }
}
