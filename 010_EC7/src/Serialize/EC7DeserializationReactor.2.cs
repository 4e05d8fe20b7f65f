/*
 * Hooks EC7 into XML deserialization: both overrides pass each call to the base reactor and return
 * its result unchanged.
 */
using System.Xml.Serialization;
using BIMCommonUtils.Converters.Units;
using BraveRex.Data;
using BraveRex.Serialize;
using EC7;
using EC7.Data;

namespace EC7.Serialize
{
    public class EC7DeserializationReactor : DeserializationReactor
    {
        public override bool AfterDeserialization(XmlSerializer serializer, CommonData baseData)
        {
            if (base.AfterDeserialization(serializer, baseData))
                return true;

            return false;
        }
        /// <summary>
        /// The if and the two returns give the same result as returning the base call directly.
        /// </summary>
        public override bool UnknownElement(XmlSerializer serializer, XmlElementEventArgs e)
        {
            if (base.UnknownElement(serializer, e))
                return true;

            return false;
        }

    }
}
