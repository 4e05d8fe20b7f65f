/*
 * Declares a serializable connector base on NotifyObject that takes over its own runtime
 * serialization through ISerializable, writing and restoring no data at this level.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EC7;

namespace EC7.Common.Connectors
{
    [Serializable]
    public class Connector : NotifyObject, ISerializable
    {
        public delegate void ConnectionParameterChangedEventHandler(object sender, EventArgs e);

        public event ConnectionParameterChangedEventHandler OnConnectorParameterChanged;




        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public Connector()
        {
        }

        /// <summary>
        /// Deserialization calls this constructor, which restores nothing, so derived types must
        /// read back their own values.
        /// </summary>
        protected Connector(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
