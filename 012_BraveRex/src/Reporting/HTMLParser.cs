/*
 * Turns an HTML report template into a stream of `HTMLElement` events, expanding repeatable blocks
 * along the way. `Parse` loads the template into an `XDocument`, either from the file in
 * `PathToHTML` or from the report the localizator builds, and hands it to `ParseXDocument`. The
 * walk is depth-first and raises `ElementCame` twice per element: first an element carrying its
 * name and attributes, then, after all children, an `HTMLElement` built with `false`. Elements
 * with one fixed name are repeatable blocks, emitted once per entry of the matching
 * `StringReplacer`. The replacer stack tracks how deeply such blocks are nested, so callers
 * construct a parser and then call `Parse`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using BraveRex.Properties;

namespace BraveRex.Reporting
{
    public class HTMLParser
    {
        private string pathToHTML;
        /// <summary>
        /// Static, so it is shared by every parser; each constructor clears it, which empties
        /// anything an earlier parser stored.
        /// </summary>
        public static MultiMap<int, string> ReplacementCash = new MultiMap<int, string>();
        /// <summary>
        /// The top of this stack is the replacer that applies to the element being walked.
        /// Constructors push one root, and `ParseXElement` pushes the replacer of each block
        /// instance and pops it once that instance's children are done.
        /// </summary>
        private Stack<StringReplacer> strRepls = new Stack<StringReplacer>();
        private ReportLocalizator localizator = new ReportLocalizator();

        /// <summary>
        /// Handlers receive the opening element from `GetElementHTMLName` and later the
        /// `false`-flagged element of the same name, with all child events in between.
        /// </summary>
        public event Action<HTMLElement> ElementCame;

        public string PathToHTML
        {
            get
            {
                return pathToHTML;
            }
        }

        /// <summary>
        /// The localizator stays the instance created by the field initializer, so `Parse` decides
        /// from its `UseLocalizationFiles` whether this path is read.
        /// </summary>
        public HTMLParser(string pathToHTML, Action<HTMLElement> callbackFunction, StringReplacer strRepl)
        {
            ReplacementCash.Clear();
            this.pathToHTML = pathToHTML;
            ElementCame += callbackFunction;
            strRepls.Clear();
            strRepls.Push(strRepl);
        }

        /// <summary>
        /// No path is stored here, so `pathToHTML` stays null.
        /// </summary>
        public HTMLParser(Action<HTMLElement> callbackFunction, StringReplacer strRepl, ReportLocalizator localizator)
        {
            ReplacementCash.Clear();
            ElementCame += callbackFunction;
            strRepls.Clear();
            strRepls.Push(strRepl);
            this.localizator = localizator;
        }

        /// <summary>
        /// If loading fails, the loader reports it and returns null. `ParseXDocument` then throws
        /// on the null document inside its own try block, which shows its own error message.
        /// </summary>
        public void Parse()
        {
            XDocument xDoc;
            if (localizator.UseLocalizationFiles)
            {
                xDoc = HTMLToXDocument(localizator);
            }
            else
            {
                xDoc = HTMLToXDocument(pathToHTML);
            }
            ParseXDocument(xDoc);
        }

        /// <summary>
        /// Any exception while opening or reading the file is shown in a message box and logged,
        /// and null is returned instead of a document.
        /// </summary>
        public static XDocument HTMLToXDocument(string pathFromFile)
        {
            XDocument xDoc = null;
            try
            {
                using (TextReader tr = new StreamReader(pathFromFile))
                {
                    xDoc = tr.AsXDocumentFromHtml();
                    tr.Close();
                }
            }
            catch (Exception ex)
            {
                string str = string.Format(Resources.Error + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15860), ex.Message);
                MessageBox.Show(str, Resources.Error, MessageBoxButton.OK);
                LogWriter.WriteLine(ex.Message, true);
                return null;
            }
            return xDoc;
        }

        public static XDocument HTMLToXDocument(ReportLocalizator localizator)
        {
            XDocument xDoc = null;
            // `BuildReport` runs before `ReportContent` is read, so the parsed text is the freshly
            // built report.
            localizator.BuildReport();

            try
            {
                using (TextReader tr = new StringReader(localizator.ReportContent))
                {
                    xDoc = tr.AsXDocumentFromHtml();
                }
            }
            catch (Exception ex)
            {
                string str = string.Format(Resources.Error + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15874), ex.Message);
                MessageBox.Show(str, Resources.Error, MessageBoxButton.OK);
                LogWriter.WriteLine(ex.Message, true);
                return null;
            }
            return xDoc;
        }

        /// <summary>
        /// On an `XDocument`, `Elements()` yields only the root element; the recursion below walks
        /// the rest of the tree. Any exception in the walk stops it and is shown to the user
        /// without being logged.
        /// </summary>
        public void ParseXDocument(XDocument xDoc)
        {
            try
            {
                foreach (XElement xEl in xDoc.Elements())
                {
                    if (strRepls.Count != 0)
                    {
                        ParseXElement(xEl);
                    }
                    else
                    {
                        ParsePlainXElement(xEl);
                    }
                }
            }
            catch (Exception ex)
            {
                string str = string.Format(Resources.Error + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15888), ex.Message);
                MessageBox.Show(str, Resources.Error, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Walks a subtree without any replacement: opening event, each child in document order,
        /// then closing event.
        /// </summary>
        private void ParsePlainXElement(XElement xEl)
        {
            if (xEl == null) return;

            string htmlElName = GetElementHTMLName(xEl);
            if (xEl.HasElements)
            {
                foreach (XElement xEl2 in xEl.Elements())
                {
                    ParsePlainXElement(xEl2);
                }
            }
            HTMLElement htmlEl = new HTMLElement(htmlElName, false);
            if (ElementCame != null)
            {
                ElementCame(htmlEl);
            }
        }

        private void ParseXElement(XElement xEl)
        {
            if (xEl == null) return;

            string name = xEl.Name.ToString();
            // Elements with this name are repeatable blocks; all other elements fall through to
            // the generic walk at the end.
            if (name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15902))
            {
                string id = string.Empty;
                string idValue = string.Empty;
                // Two attributes are read: one names the block to look up, the other changes how
                // many times the block is emitted and how. If an attribute appears more than once,
                // its last value wins.
                if (xEl.HasAttributes)
                {
                    foreach (var el in xEl.Attributes())
                    {
                        string attrName = el.Name.ToString();
                        if (attrName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15920))
                        {
                            id = el.Value;
                        }
                        else if (attrName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15932))
                        {
                            idValue = el.Value;
                        }
                    }
                }
                StringReplacer strRepl = strRepls.Peek().GetDynamicBlockByName(id);
                // A block that is unknown in the current scope is dropped with its whole subtree,
                // and no events are raised for it.
                if (strRepl == null)
                {
                    return;
                }
                int replCount = strRepl.GetDynamicBlockCount();
                if (replCount > -1 && xEl.Attribute(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15944)) == null)
                {
                    xEl.Add(new XAttribute(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15960), string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15976), 0)));
                }
                // When `idValue` matches this string, the loop runs one extra time; for example, a
                // count of 3 yields 4 copies.
                if (idValue == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15986))
                {
                    replCount++;
                }
                // A count of zero or less means no iterations, so nothing is emitted for the
                // block.
                for (int i = 0; i < replCount; i++)
                {
                    // Before each copy, an attribute is set to the index, written as `i - 1` when
                    // `idValue` matches a fixed string, so 4 iterations would write -1, 0, 1, 2.
                    xEl.Attribute(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(15998)).SetValue(string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(16014), idValue == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(16024) ? i - 1 : i));
                    // Called after the attribute update, so each copy's opening event carries its
                    // own index.
                    string htmlElName = GetElementHTMLName(xEl);
                    if (idValue != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(16036))
                    {
                        // The i-th instance's replacer stays on top while the children are walked,
                        // so nested blocks are looked up inside that instance and not in the outer
                        // scope.
                        strRepls.Push(strRepl.GetDynamicBlockByNum(i));
                        if (xEl.HasElements)
                        {
                            foreach (XElement xEl2 in xEl.Elements())
                            {
                                ParseXElement(xEl2);
                            }
                        }
                        strRepls.Pop();
                    }
                    else if (xEl.HasElements)
                    {
                        foreach (XElement xEl2 in xEl.Elements())
                        {
                            ParsePlainXElement(xEl2);
                        }
                    }
                    HTMLElement htmlEl = new HTMLElement(htmlElName, false);
                    if (ElementCame != null)
                    {
                        ElementCame(htmlEl);
                    }
                }
                // Returning here stops the block from also being emitted once more by the generic
                // walk below.
                return;
            }

            // Ordinary element: open, recurse into children (which may hold blocks), then close.
            string elementName = GetElementHTMLName(xEl);
            if (xEl.HasElements)
            {
                foreach (XElement xEl2 in xEl.Elements())
                {
                    ParseXElement(xEl2);
                }
            }
            HTMLElement endEl = new HTMLElement(elementName, false);
            if (ElementCame != null)
            {
                ElementCame(endEl);
            }
        }

        /// <summary>
        /// `XName.ToString()` puts a namespace in braces before the local name when there is one.
        /// The returned name is reused by callers for the matching closing event.
        /// </summary>
        private string GetElementHTMLName(XElement xEl)
        {
            string elementName = xEl.Name.ToString();
            HTMLElement htmlEl = new HTMLElement(elementName);

            if (xEl.HasAttributes)
            {
                foreach (var attr in xEl.Attributes())
                {
                    htmlEl.AddAttribute(attr.Name.ToString(), attr.Value);
                }
            }

            if (ElementCame != null)
            {
                ElementCame(htmlEl);
            }

            return elementName;
        }
    }
}
