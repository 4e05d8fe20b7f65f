/*
 * Lets a generic Dictionary be written to and read back from XML through IXmlSerializable.
 * WriteXml emits one Item element per entry, wrapping a key element and a value element that are
 * each filled by an XmlSerializer built for TKey or TValue. ReadXml walks the same nesting and
 * adds each pair. WriteXml writes only the content inside the enclosing element, while ReadXml
 * also consumes that element's start and end tags.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraveRex.Data
{
    /// <summary>
    /// An implementation of Dictionary which can be Serialized using the default XmlSerializer.
    /// </summary>
    /// <typeparam name="TKey">Type of an entry's key.</typeparam>
    /// <typeparam name="TValue">Type of an entry's value.</typeparam>
    [XmlRoot("Dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// Element names shared by ReadXml and WriteXml, so changing one changes both the written
        /// layout and what ReadXml expects.
        /// </summary>
        static readonly string itemName = "Item";
        static readonly string keyName = " ".ToString();
        static readonly string valueName = " ".ToString();

        /// <summary>
        /// Always returns null.
        /// </summary>
        public XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Reads object from reader stream.
        /// </summary>
        /// <param name="reader">XmlReader stream.</param>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer;
            keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer;
            valueSerializer = new XmlSerializer(typeof(TValue));
            bool wasEmpty;
            // An empty root such as <Dictionary/> has no end tag, so the flag is taken before Read
            // moves past it; returning then adds no entries and leaves the reader after the
            // element.
            wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }
            // Each pass consumes one Item with its key and value; the loop stops at the root's end
            // tag, which the final ReadEndElement consumes.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement(itemName);
                reader.ReadStartElement(keyName);
                TKey key;
                key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement(valueName);
                TValue value;
                value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                // Add throws on a duplicate key, so XML with a repeated key fails partway, keeping
                // the entries added before it.
                Add(key, value);
                reader.ReadEndElement();
                // Skips whitespace and comments between Item elements so the NodeType test sees
                // the next element or the end tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes the Dictionary to the stream.
        /// </summary>
        /// <param name="writer">XmlWriter stream.</param>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer valueSerializer;
            valueSerializer = new XmlSerializer(typeof(TValue));

            XmlSerializer keySerializer;
            keySerializer = new XmlSerializer(typeof(TKey));
            // Entries are written in the dictionary's enumeration order; an empty dictionary
            // writes nothing, and either form of the resulting empty root reads back with no
            // entries.
            foreach (KeyValuePair<TKey, TValue> entry in this)
            {
                writer.WriteStartElement(itemName);
                writer.WriteStartElement(keyName);
                keySerializer.Serialize(writer, entry.Key);
                writer.WriteEndElement();
                writer.WriteStartElement(valueName);
                valueSerializer.Serialize(writer, entry.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
