#region Using
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using Sgml;

#endregion

namespace BraveRex.Reporting
{
  public static class XExtensions
  {
    // Data members
    static bool ignoreAttributes = false;

    static char varLeftCh = '[';
    static char varRightCh = ']';
    static Stack<int> _stack = new Stack<int>();

    #region Methods
    #region Public
    // XDocument Extensions
    /// <summary>
    /// <para>Returns XML as an <see cref="XDocument"/> object. Attributes and comments 
    /// are included. Text and CDATA are included as well.</para>
    /// </summary>
    /// <param name="reader">Reader object.</param>
    /// <returns>XML <see cref="XDocument"/> object.</returns>
    public static XDocument AsXDocument(this XmlReader reader)
    {
      return reader.AsXDocument(true, true);
    }
    /// <summary>
    /// <para>Returns XML as an <see cref="XDocument"/> object. 
    /// Attributes and comments are included.</para>
    /// </summary>
    /// <param name="reader">Reader object.</param>
    /// <param name="includeText">Add text to the <see cref="XDocument"/> object.</param>
    /// <param name="includeCDATA">Add CDATA to the <see cref="XDocument"/> object.</param>
    /// <returns>XML <see cref="XDocument"/> object.</returns>
    public static XDocument AsXDocument(
      this XmlReader reader, bool includeText, bool includeCDATA)
    {
      XDocument document = new XDocument();
      document.Declaration = new XDeclaration("1.0", "utf-8", "yes");

      LoadDocumentFromXml(document, null, reader, includeText, includeCDATA);

      return document;
    }
    /// <summary>
    /// <para>Returns HTML schema as an <see cref="XDocument"/> object. 
    /// Attributes and comments are included.</para>
    /// </summary>
    /// <param name="reader">Reader object.</param>
    /// <returns>XML <see cref="XDocument"/> object.</returns>
    public static XDocument AsXDocumentFromHtml(this TextReader reader)
    {
      SgmlReader sgmlReader = null;
      try
      {
        sgmlReader = new SgmlReader();
        // Parsing as HTML with lower-case folding lets tag names such as "IMG" match the "img"
        // check.
        sgmlReader.DocType = "HTML";
        sgmlReader.CaseFolding = CaseFolding.ToLower;
        sgmlReader.InputStream = reader;

        // The reader is disposed in finally only after the document has been fully built.
        return sgmlReader.AsXDocument();
      }
      finally
      {
        if (sgmlReader != null)
          sgmlReader.Dispose();
      }
    }
    #endregion
    #region Private
    /// <summary>
    /// Main method to read XML documents and translate to a an <see cref="XDocument"/> object.
    /// </summary>
    /// <param name="document">XML <see cref="XDocument"/> object.</param>
    /// <param name="container">Container element object as <see cref="XContainer"/>.</param>
    /// <param name="reader">Reader object.</param>
    /// <param name="includeText">Whether text to be include or not.</param>
    /// <param name="includeCDATA">Whether CDATA to be include or not.</param>
    static void LoadDocumentFromXml(XDocument document, XContainer container,
      XmlReader reader, bool includeText, bool includeCDATA)
    {
      XContainer parent;

      if (container == null)
        parent = document;
      else
        parent = container;

      // Convert XML nodes to XElement objects
      while (reader.Read())
      {
        try
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.EndElement:
              // Ends this recursion level: each nested call consumes the reader up to its
              // element's end tag and returns to the caller.
              return;
            case XmlNodeType.Whitespace:
              // Whitespace counts only directly inside an element named Text; it becomes a Text
              // node whose value is the literal "Text", not the whitespace itself.
              XElement lastNode = container as XElement;

              if (lastNode != null &&
                lastNode.Name == XName.Get("Text")
                && includeText)
              {
                XElement xElement = new XElement(XName.Get("Text"));
                parent.Add(xElement);

                string text = "Text";

                xElement.Add(new XAttribute(XName.Get("Value"), text));
                ValueParsing(text);
              }

              break;
            case XmlNodeType.Element:
              // Colons in prefixed names become underscores, because XName cannot hold a raw
              // prefix without a namespace; for example "o:p" becomes "o_p".
              XElement element = new XElement(
                XName.Get(reader.Name.Replace(':', '_')));

              if (reader.HasAttributes)
              {
                while (reader.MoveToNextAttribute())
                {
                  string val = (String.IsNullOrEmpty(reader.Value) ? string.Empty : reader.Value);

                  if (val != string.Empty)
                    val = val.Replace(Environment.NewLine, string.Empty);

                  element.Add(new XAttribute(XName.Get(reader.Name.Replace(':', '_')), val));
                }

                // Moves back from the last attribute so IsEmptyElement below reads the element
                // itself.
                reader.MoveToElement();
              }

              // A TextFrame is rewritten only at the outermost level: the recursive call below
              // sets ignoreAttributes, so nested TextFrame elements are copied as-is, while img
              // elements are rewritten at any depth.
              if ((!ignoreAttributes && element.Name == XName.Get("TextFrame"))
                || element.Name == XName.Get("img"))
              {
                bool foundAttribute = false;
                string val = string.Empty;

                if (element.HasAttributes)
                {
                  foreach (XAttribute attribute in element.Attributes())
                  {
                    string name = attribute.Name.ToString();

                    if (name == "Text")
                    {
                      val = attribute.Value;
                      foundAttribute = true;
                      break;
                    }
                  }
                }

                if (foundAttribute)
                {
                  bool addElem = false;
                  bool addAttrib = false;

                  var xElem = new XElement(XName.Get("TextFrame"));

                  xElem.Add(new XAttribute(XName.Get("Text"), val));

                  if (element.Name == XName.Get("TextFrame"))
                  {
                    xElem.Add(new XAttribute(XName.Get("DocRef.Visible"), "True"));
                    addAttrib = true;
                  }
                  else
                  {
                    if (element.Name == XName.Get("img"))
                    {
                      xElem.Add(new XAttribute(XName.Get("Format"), "img"));
                      addElem = true;
                    }
                  }

                  if (addElem)
                  {
                    // An img with a Text attribute is replaced by a TextFrame with Format="img";
                    // the original attributes are dropped, but children still load into the
                    // replacement below.
                    element = xElem;
                  }
                  else
                  {
                    if (addAttrib)
                    {
                      parent.Add(xElem);

                      xElem.Add(element);

                      // The flag is static, so it is shared by every call on every thread; it must
                      // be reset after the recursion, and an exception thrown inside the recursion
                      // is caught there, so the reset below still runs.
                      ignoreAttributes = true;

                      if (!(reader.IsEmptyElement))
                      {
                        // Children are loaded into the original element, which now sits inside the
                        // new wrapper, so the wrapper keeps the Text attribute and the original
                        // keeps its own markup.
                        LoadDocumentFromXml(
                          document, element, reader, includeText, includeCDATA);
                      }

                      ignoreAttributes = false;

                      // Leaves the switch so the original element is not added to the parent a
                      // second time.
                      break;
                    }
                  }
                }
              }

              parent.Add(element);

              // Empty elements such as <br/> have no end tag, so recursing into them would consume
              // the parent's following siblings.
              if (!(reader.IsEmptyElement))
                LoadDocumentFromXml(document, element, reader, includeText, includeCDATA);

              break;
            case XmlNodeType.Text:
              if (includeText)
              {
                XElement xElement = new XElement(XName.Get("Text"));
                parent.Add(xElement);

                string text = (String.IsNullOrEmpty(reader.Value) ? string.Empty : reader.Value);
                // CRLF pairs become "\n" here, whereas attribute values have newline pairs removed
                // entirely.
                text = text.Replace(Environment.NewLine, "\n");

                xElement.Add(new XAttribute(XName.Get("Value"), text));
                ValueParsing(text);
              }

              break;
            case XmlNodeType.CDATA:
              if (includeCDATA)
              {
                XElement xElement = new XElement(XName.Get("cData"));

                parent.Add(xElement);

                xElement.Add(new XCData(reader.Value));
              }

              break;
            case XmlNodeType.Comment:
              XElement commentElement = new XElement(XName.Get("Comment"));
              parent.Add(commentElement);

              commentElement.Add(new XAttribute(XName.Get("Value"),
                (String.IsNullOrEmpty(reader.Value) ? string.Empty : reader.Value)));
              break;
          }
        }
        catch (Exception exception)
        {
          // Each failing node is reported and skipped, and the loop continues with the next node.
          string message = String.Format(String.Concat(
            BraveRex.Properties.Resources.Error, " - [B]"), exception.Message);

          MessageBox.Show(message, BraveRex.Properties.Resources.Error, MessageBoxButton.OK);

          // A failing element is skipped together with its content, so its end tag does not end
          // this level.
          if (reader.NodeType == XmlNodeType.Attribute)
            reader.MoveToElement();

          if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
          {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth) { }
          }
        }
      }
    }

    /// <summary>
    /// Collects the text enclosed in brackets and stores it as replacement values.
    /// </summary>
    /// <param name="rawInput">Text to parse.</param>
    static void ValueParsing(string rawInput)
    {
      // The hash code acts as the cache key, so two texts with equal hash codes share one entry
      // and the second is skipped.
      int key = rawInput.GetHashCode();

      if (HTMLParser.ReplacementCash.HasKey(key))
        return;

      // The stack is static and shared, so one parse at a time is assumed.
      _stack.Clear();

      int length = rawInput.Length;

      // Brackets are paired innermost first: "[a[b]c]" records "b" and then "a[b]c". An unmatched
      // "]" is ignored, and unmatched "[" positions remain on the stack.
      for (int i = 0; i < length; i++)
      {
        if (rawInput[i] == varLeftCh)
        {
          _stack.Push(i);
        }
        else if (rawInput[i] == varRightCh && _stack.Count > 0)
        {
          int start = _stack.Pop();

          HTMLParser.ReplacementCash.Add(key,
            rawInput.Substring(start + 1, i - start - 1));
        }
      }
    }
    #endregion
    #endregion
  }
}
