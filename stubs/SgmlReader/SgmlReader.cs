// Stand-in for SgmlReader (not served): reads HTML through HtmlAgilityPack and hands it on as well-formed XML.
using System;
using System.IO;
using System.Xml;
using HtmlAgilityPack;

namespace Sgml
{
    public enum CaseFolding
    {
        None,
        ToUpper,
        ToLower
    }

    public class SgmlReader : XmlReader
    {
        private XmlReader inner;

        public string DocType { get; set; }
        public CaseFolding CaseFolding { get; set; }
        public TextReader InputStream { get; set; }

        private XmlReader Inner
        {
            get
            {
                if (inner == null)
                {
                    var html = new HtmlDocument { OptionOutputAsXml = true, OptionFixNestedTags = true };
                    html.Load(InputStream ?? TextReader.Null);
                    if (CaseFolding != CaseFolding.None)
                        foreach (HtmlNode node in html.DocumentNode.Descendants())
                            if (node.NodeType == HtmlNodeType.Element)
                                node.Name = CaseFolding == CaseFolding.ToLower ? node.Name.ToLowerInvariant() : node.Name.ToUpperInvariant();
                    var xml = new StringWriter();
                    html.Save(xml);
                    inner = XmlReader.Create(new StringReader(xml.ToString()),
                        new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, ConformanceLevel = ConformanceLevel.Fragment });
                }
                return inner;
            }
        }

        public override int AttributeCount => Inner.AttributeCount;
        public override string BaseURI => Inner.BaseURI;
        public override int Depth => Inner.Depth;
        public override bool EOF => Inner.EOF;
        public override bool IsEmptyElement => Inner.IsEmptyElement;
        public override string LocalName => Inner.LocalName;
        public override string NamespaceURI => Inner.NamespaceURI;
        public override XmlNameTable NameTable => Inner.NameTable;
        public override XmlNodeType NodeType => Inner.NodeType;
        public override string Prefix => Inner.Prefix;
        public override ReadState ReadState => inner == null ? ReadState.Initial : inner.ReadState;
        public override string Value => Inner.Value;
        public override string GetAttribute(int i) => Inner.GetAttribute(i);
        public override string GetAttribute(string name) => Inner.GetAttribute(name);
        public override string GetAttribute(string name, string namespaceURI) => Inner.GetAttribute(name, namespaceURI);
        public override string LookupNamespace(string prefix) => Inner.LookupNamespace(prefix);
        public override bool MoveToAttribute(string name) => Inner.MoveToAttribute(name);
        public override bool MoveToAttribute(string name, string ns) => Inner.MoveToAttribute(name, ns);
        public override bool MoveToElement() => Inner.MoveToElement();
        public override bool MoveToFirstAttribute() => Inner.MoveToFirstAttribute();
        public override bool MoveToNextAttribute() => Inner.MoveToNextAttribute();
        public override bool Read() => Inner.Read();
        public override bool ReadAttributeValue() => Inner.ReadAttributeValue();
        public override void ResolveEntity() => Inner.ResolveEntity();

        public override void Close()
        {
            inner?.Close();
        }
    }
}
