/*
 * Tracks a document version number for type T in XML. Writing always emits the fixed current
 * version. Reading stores the value it finds and rejects any value newer than the current one.
 * Serialize and Deserialize wrap XmlSerializer, which in turn calls WriteXml and ReadXml on this
 * class.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace BraveRex.Data
{
    [Serializable]
    public class ClassVersion<T> : IXmlSerializable
    {
        uint _ReadVersion;

        public uint _ReadedVersion
        {
            get
            {
                return _ReadVersion;
            }
        }
        public uint _CurrentVersion
        {
            get
            {
                return _WriteVersion;
            }
        }

        static readonly string tagElement = "Version";
        const string AllError = "Readed document version '{0}' must be in range  0 to '{1}'";
        /// <summary>
        /// This is the current version that WriteXml emits and the upper bound that ReadXml
        /// accepts, so stored values 0, 1 and 2 load.
        /// </summary>
        uint _WriteVersion = 2;

        #region IXmlSerializable Members
        
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // ReadElementContentAsInt consumes the whole element and leaves the reader after its
            // end tag.
            _ReadVersion = (uint)reader.ReadElementContentAsInt();

            if (_ReadVersion > _WriteVersion)
            {
                throw new Exception(AllError);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue((int)_WriteVersion);
        }

        #endregion
        #region Version as xml serialized object handle

        public void Serialize(XmlWriter writer)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ClassVersion<T>));
            xmlSerializer.Serialize(writer, this);
        }

        public static ClassVersion<T> Deserialize(XmlReader reader)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ClassVersion<T>));

            return (ClassVersion<T>)xmlSerializer.Deserialize(reader);
        }


        #endregion

        public override string ToString()
        {
            // With read version 1 and a T named A.B, this gives "Version 1 (.Project.A.B.v2)".
            return string.Format(format, _ReadVersion, _WriteVersion);
        }

        const string prefix = "Project.";
        static readonly string format = "Version {0} (." + prefix + typeof(T).FullName + ".v{1})";
    }
}
