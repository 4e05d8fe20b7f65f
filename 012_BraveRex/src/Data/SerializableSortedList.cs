/*
 * Lets a generic SortedList round-trip through XML via IXmlSerializable, using the same
 * Item/Key/Value nesting as the dictionary version. Each key and value is handled by its own
 * XmlSerializer for TKey or TValue. WriteXml fills the enclosing element that the caller opens,
 * and ReadXml reads from that element's start tag through its end tag. Read entries are inserted
 * with Add, so the list's key ordering is restored regardless of the order in the XML.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraveRex.Data
{
    /// <summary>
    /// An implementation of SortedList which can be Serialized using the default XmlSerializer.
    /// </summary>
    /// <typeparam name="TKey">Type of an entry's key.</typeparam>
    /// <typeparam name="TValue">Type of an entry's value.</typeparam>
    [XmlRoot("SortedList")]
    public class SerializableSortedList<TKey, TValue>
        : SortedList<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// The same names must be used for writing and reading; ReadStartElement throws if the
        /// element found has a different name.
        /// </summary>
        static readonly string itemName = "Item";
        static readonly string keyName = "Key";
        static readonly string valueName = "Value";

        /// <summary>
        /// Always returns null.
        /// </summary>
		public XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Reads from reader stream.
        /// </summary>
        /// <param name="reader">XmlReader stream.</param>
		public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer;
            keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer;
            valueSerializer = new XmlSerializer(typeof(TValue));
            bool wasEmpty;
            // Read before Read() moves the reader off the root; for <SortedList/> there is no end
            // tag to consume, so the method returns early.
            wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }
            // Loops once per Item until the root's closing tag, which the last ReadEndElement
            // after the loop consumes.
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
                // Add inserts at the sorted position for the key and throws on a duplicate key,
                // leaving the entries read so far in place.
                Add(key, value);
                reader.ReadEndElement();
                // Moves past whitespace so the loop condition sees either the next Item start or
                // the root end.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes the SortedList to the stream.
        /// </summary>
        /// <param name="writer">XmlWriter stream.</param>
		public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer;
            keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer;
            valueSerializer = new XmlSerializer(typeof(TValue));
            // SortedList enumerates in ascending key order by its comparer, so Items are written
            // sorted.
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
