using System.Xml;

namespace CommonControls.ODBMS
{
    /// <summary>
    /// An object kept in the XML object store (XmlDBState).
    /// </summary>
    public interface IXmlDBSerializable
    {
        /// <summary>
        /// The object's element in the store, set when saved or loaded.
        /// </summary>
        XmlNode Node { get; set; }

        void Save(bool persistData);
    }
}
