/*
 * Scans a WPF FlowDocument template for placeholder text in Runs and fills it in. The placeholders
 * are ${...} markers, !if/!else/!end conditionals, {{image:...}} tags and {{ui:...}} tags, and
 * each is recorded in a dictionary keyed by its full matched text. AnalizeDocument walks the
 * document's blocks, collecting tags through ProcessInLineCollection and deleting paragraphs,
 * table cells, rows and row groups whose Runs start with one of the given filter strings. Callers
 * then supply values through the string indexer, SetImage and SetUIElement, whose keys must equal
 * tags already collected. ProcessTemplate applies UI controls, then text markers, then images, and
 * returns the edited document. The style properties build cached WPF styles sized from the
 * FontSize setting.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Controls;
using System.Linq;

using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.ReportEngine
{
    /// <summary>
    /// Класс для парсинга документа по шаблону и заполнения параметров, 
    /// введённых в шаблон для дальнейшей их подмены конкретными значениями при печати.
    /// </summary>
    public partial class ReportParser : IParserParameters
    {
        /// <summary>
        /// Pairs the Run that holds a {{ui:...}} tag with the UIElement that replaces it; one
        /// instance per tag key lives in hashControlTags.
        /// </summary>
        internal class RunControlContainer
        {
            protected UIElement uiElement;
            public UIElement UIControl
            {
                get { return uiElement; }
                set { uiElement = value; }
            }
            protected Table table;
            public Table TableControl
            {
                get { return table; }
                set { table = value; }
            }
            /// <summary>
            /// Filled by SetUIElement; when it is still null at Replace time the marker Run is
            /// removed and nothing is put in its place.
            /// </summary>
            protected UIElement contentUIElement;
            public UIElement ContentUIControl
            {
                get { return contentUIElement; }
                set { contentUIElement = value; }
            }
            private Run runWithMarker;
            public Run RunWithMarker
            {
                get { return runWithMarker; }
                set { runWithMarker = value; }
            }

            public RunControlContainer(Run runMarker)
            {
                runWithMarker = runMarker;
            }

            /// <summary>
            /// Walks up through TextElement parents until a Paragraph is found; for example Run →
            /// Span → Paragraph returns that Paragraph, while a Run hosted in a TextBlock yields
            /// null because TextBlock is not a TextElement.
            /// </summary>
            protected Paragraph GetParagraph(DependencyObject dep)
            {
                if (dep is Paragraph)
                {
                    return dep as Paragraph;
                }
                else if (dep is TextElement)
                {
                    return GetParagraph((dep as TextElement).Parent);
                }
                return null;
            }

            /// <summary>
            /// Does nothing once RunWithMarker has been cleared by a successful RemoveFromParent,
            /// so a second call is a no-op.
            /// </summary>
            public void Replace()
            {
                if (runWithMarker != null)
                {
                    try
                    {
                        // The paragraph must be found before the Run is detached, because removal
                        // clears the Run's Parent and the upward walk would then fail.
                        Paragraph par = this.GetParagraph(runWithMarker);

                        if (par != null && RemoveFromParent())
                        {
                            if (ContentUIControl != null)
                            {
                                // The control goes to the end of the paragraph's inlines, not to
                                // the Run's former position; InlineCollection.Add wraps a
                                // UIElement in an InlineUIContainer.
                                par.Inlines.Add(ContentUIControl);
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }


            /// <summary>
            /// Clears ContentUIControl after adding it, so the same element is not added again by a
            /// later call.
            /// </summary>
            protected void ReplaceInControl(Paragraph par)
            {
                par.Inlines.Add(ContentUIControl);
                ContentUIControl = null;
            }
            /// <summary>
            /// Handles only a Span, Paragraph or TextBlock parent; any other parent, including
            /// none, returns false and leaves the Run untouched.
            /// </summary>
            public bool RemoveFromParent()
            {
                if (RunWithMarker.Parent is Span)
                {
                    Span span = RunWithMarker.Parent as Span;
                    span.Inlines.Remove(RunWithMarker);
                }
                else if (RunWithMarker.Parent is Paragraph)
                {
                    Paragraph par = RunWithMarker.Parent as Paragraph;
                    par.Inlines.Remove(RunWithMarker);
                }
                else if (RunWithMarker.Parent is TextBlock)
                {
                    TextBlock tb = RunWithMarker.Parent as TextBlock;
                    tb.Inlines.Remove(RunWithMarker);
                }
                else
                {
                    return false;
                }
                RunWithMarker = null;
                return true;
            }
        };

        /// <summary>
        /// Pairs the first Run found with a given {{image:...}} tag with the Image that SetImage
        /// supplies; Replace swaps the Run for the image.
        /// </summary>
        internal class ImageTag
        {
            private Figure figure;
            private Image image;
            private Run runWithImage;
            /// <summary>
            /// Default size of 200, overwritten by SetImage.
            /// </summary>
            private double size = 200;

            public double Size
            {
                get { return size; }
                set { size = value; }
            }

            public Image Image
            {
                get { return image; }
                set { image = value; }
            }

            private Figure Figure
            {
                get { return figure; }
                set { figure = value; }
            }

            private Run RunWithImage
            {
                get { return runWithImage; }
                set { runWithImage = value; }
            }

            public ImageTag(Run runImage)
            {
                runWithImage = runImage;
            }

            /// <summary>
            /// Works only after SetImage has stored an Image, and clears it on success, so repeated
            /// calls add the image once.
            /// </summary>
            public void Replace()
            {
                if (Image != null)
                {
                    if (RunWithImage != null)
                    {
                        Paragraph par = GetParagraph(RunWithImage);
                        if (par != null && RemoveFromParent())
                        {
                            ReplaceInControl(par);
                        }
                    }
                    else if (Figure.Parent is Paragraph)
                    {
                        // Used when the Run is already gone: a Figure sitting directly in a
                        // Paragraph is taken out and the image added to that paragraph instead.
                        Paragraph par = Figure.Parent as Paragraph;
                        par.Inlines.Remove(Figure);
                        ReplaceInControl(par);
                    }
                }
            }

            /// <summary>
            /// Same removal rule as in RunControlContainer: Span, TextBlock or Paragraph parents
            /// only; otherwise false.
            /// </summary>
            protected bool RemoveFromParent()
            {
                if (RunWithImage.Parent is Span)
                {
                    Span span = RunWithImage.Parent as Span;
                    span.Inlines.Remove(RunWithImage);
                }
                else if (RunWithImage.Parent is TextBlock)
                {
                    TextBlock tb = RunWithImage.Parent as TextBlock;
                    tb.Inlines.Remove(RunWithImage);
                }
                else if (RunWithImage.Parent is Paragraph)
                {
                    Paragraph par = RunWithImage.Parent as Paragraph;
                    par.Inlines.Remove(RunWithImage);
                }
                else
                {
                    return false;
                }
                RunWithImage = null;
                return true;
            }

            protected void ReplaceInControl(Paragraph par)
            {
                par.Inlines.Add(Image);
                // Clearing Image makes the next Replace skip both branches.
                Image = null;
            }

            /// <summary>
            /// Walks up TextElement parents to the nearest Paragraph; returns null when a
            /// non-TextElement such as a TextBlock is reached.
            /// </summary>
            protected Paragraph GetParagraph(DependencyObject dep)
            {
                if (dep is Paragraph)
                {
                    return dep as Paragraph;
                }
                else if (dep is TextElement)
                {
                    return GetParagraph((dep as TextElement).Parent);
                }
                return null;
            }
        }

        internal partial class MarkerTag
        {
            /// <summary>
            /// tag is the exact text to search for in the Run, and replacement the text put in its
            /// place; both start as the matched text, so an untouched marker is replaced by itself.
            /// </summary>
            private string tag;
            private string replacement;
            private Run runWithMarker;

            public string Tag
            {
                get { return tag; }
                set { tag = value; }
            }

            public string Value
            {
                get { return replacement; }
                set { replacement = value; }
            }

            public Run RunWithMarker
            {
                get { return runWithMarker; }
            }

            public MarkerTag(string tag, string value, Run runWithMarker)
            {
                this.tag = tag;
                replacement = value;
                this.runWithMarker = runWithMarker;
            }

            /// <summary>
            /// After the first call Tag equals Value, so a repeat call replaces Value with itself
            /// and leaves the text unchanged.
            /// </summary>
            public void Replace()
            {
                if (runWithMarker != null)
                {
                    try
                    {
                        // For example, text "Total: ${sum}" with Tag "${sum}" and Value "12"
                        // becomes "Total: 12". A null Value removes the tag text; Tag then becomes
                        // null and a later call throws ArgumentNullException, which the
                        // ArgumentException catch absorbs.
                        RunWithMarker.Text = RunWithMarker.Text.Replace(Tag, Value);
                        Tag = Value;
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
        }

        protected const int FontSize = 9;
        protected string documentContent;
        /// <summary>
        /// One list per tag text, because the same marker can occur in many Runs and each
        /// occurrence gets its own MarkerTag.
        /// </summary>
        internal Dictionary<string, List<MarkerTag>> hashMarkerTags;
        /// <summary>
        /// One entry per image tag text; CollectImageTag ignores later Runs with the same tag.
        /// </summary>
        internal Dictionary<string, ImageTag> hashImageTags;
        /// <summary>
        /// One entry per ui tag text; a duplicate key makes Dictionary.Add throw inside
        /// CollectUIElementTag.
        /// </summary>
        internal Dictionary<string, RunControlContainer> hashControlTags;
        protected string TemplateName;

        protected Regex markerTagRegex;
        protected Regex imageTagRegex;

        protected Regex uiTagRex;
        protected Regex cndTagRex;

        protected FlowDocument document;
        protected List<Guid> lGuid;
        protected string precision;
        /// <summary>
        /// Null gives an empty string and NaN or ±Infinity gives "-". Otherwise a non-empty
        /// precision is used as a .NET format string: 3.14159 with "F2" gives "3.14", and without
        /// precision the default ToString form is used. Both follow the current culture.
        /// </summary>
        public static string DoubleConverse(double? d, string precision)
        {
            string dval = "-";
            if (d != null)
            {
                if (double.IsInfinity((double)d) || double.IsNaN((double)d))
                {
                    return dval;
                }
                else
                {
                    if (!string.IsNullOrEmpty(precision))
                    {
                        return ((double)d).ToString(precision);
                    }
                    return d.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Empty here; derived parsers can override it to adjust a table.
        /// </summary>
        public virtual void PrepareTable(Table table)
        {

        }

        /// <summary>
        /// Keys are full tag texts such as "{{image:x}}" including the braces; a key that was never
        /// collected is silently ignored.
        /// </summary>
        public void SetImage(string key, Image image, double size)
        {
            if (hashImageTags.Keys.Contains(key))
            {
                hashImageTags[key].Image = image;
                hashImageTags[key].Size = size;
            }
        }

        /// <summary>
        /// Same key rule as SetImage: only keys collected from {{ui:...}} Runs take effect, others
        /// are ignored.
        /// </summary>
        public void SetUIElement(string key, UIElement control)
        {
            if (hashControlTags.ContainsKey(key))
            {
                hashControlTags[key].ContentUIControl = control;
            }
        }

        /// <summary>
        /// Creates the list on the first occurrence of a key and appends on later ones, so
        /// occurrences stay in collection order.
        /// </summary>
        private void AddToHash(string key, MarkerTag markerTag)
        {
            if (hashMarkerTags.Keys.Contains(key))
            {
                hashMarkerTags[key].Add(markerTag);
            }
            else
            {
                hashMarkerTags[key] = new List<MarkerTag>();
                hashMarkerTags[key].Add(markerTag);
            }
        }

        /// <summary>
        /// Built on first access and cached in singleStyle; it sets only the font family.
        /// </summary>
        public System.Windows.Style SinglePar
        {
            get
            {
                if (singleStyle == null)
                {
                    singleStyle = new Style();
                    Setter setter1 = new Setter(TextElement.FontFamilyProperty, new FontFamily("Bookman Old Style"));
                    singleStyle.Setters.Add(setter1);
                }
                return singleStyle;
            }
        }

        /// <summary>
        /// Built once per parser and cached, so a later change of the FontSize setting does not
        /// reach an existing style.
        /// </summary>
        public System.Windows.Style ParStyle
        {
            get
            {
                if (parStyle == null)
                {
                    parStyle = new Style();
                    Setter setter1 = new Setter(TextElement.FontFamilyProperty, new FontFamily("Bookman Old Style"));
                    parStyle.Setters.Add(setter1);
                    Setter setter2 = new Setter(TextElement.FontWeightProperty, FontWeights.Normal);
                    parStyle.Setters.Add(setter2);
                    Setter setter3 = new Setter(Block.TextAlignmentProperty, TextAlignment.Center);
                    parStyle.Setters.Add(setter3);
                    // double.Parse throws FormatException when the FontSize setting is not a
                    // number in the current culture's format.
                    Setter setter4 = new Setter(TextElement.FontSizeProperty, double.Parse(Properties.Settings.Default.FontSize));
                    parStyle.Setters.Add(setter4);
                    Setter setter5 = new Setter(Block.BorderThicknessProperty, new Thickness(0));
                    parStyle.Setters.Add(setter5);
                }

                return parStyle;
            }
        }

        /// <summary>
        /// Cached like ParStyle; centred cell text with a thin black border, padding of 3 and a
        /// BlanchedAlmond background.
        /// </summary>
        public System.Windows.Style ZoneCellStyle
        {
            get
            {
                if (zoneCellStyle == null)
                {
                    zoneCellStyle = new Style();
                    Setter setter0 = new Setter(TableCell.TextAlignmentProperty, TextAlignment.Center);
                    zoneCellStyle.Setters.Add(setter0);
                    Setter setter1 = new Setter(TableCell.BorderThicknessProperty, new Thickness(0.5));
                    zoneCellStyle.Setters.Add(setter1);
                    Setter setter2 = new Setter(TableCell.BorderBrushProperty, Brushes.Black);
                    zoneCellStyle.Setters.Add(setter2);
                    Setter setter3 = new Setter(TableCell.PaddingProperty, new Thickness(3));
                    zoneCellStyle.Setters.Add(setter3);
                    Setter setter4 = new Setter(TableCell.FontSizeProperty, double.Parse(Properties.Settings.Default.FontSize));
                    zoneCellStyle.Setters.Add(setter4);
                    Setter setter5 = new Setter(TextElement.BackgroundProperty, Brushes.BlanchedAlmond);
                    zoneCellStyle.Setters.Add(setter5);
                }
                return zoneCellStyle;
            }
        }

        /// <summary>
        /// Cached in cellStyle; a thin black border with padding of 3 and the configured font size,
        /// without zone colouring.
        /// </summary>
        public System.Windows.Style CellStyle
        {
            get
            {
                if (cellStyle == null)
                {
                    cellStyle = new Style();
                    Setter setter0 = new Setter(TableCell.BorderThicknessProperty, new Thickness(0));
                    cellStyle.Setters.Add(setter0);
                    Setter setter1 = new Setter(TableCell.BorderThicknessProperty, new Thickness(0.5));
                    cellStyle.Setters.Add(setter1);
                    Setter setter2 = new Setter(TableCell.BorderBrushProperty, Brushes.Black);
                    cellStyle.Setters.Add(setter2);
                    Setter setter3 = new Setter(TableCell.PaddingProperty, new Thickness(3));
                    cellStyle.Setters.Add(setter3);
                    Setter setter4 = new Setter(TableCell.FontSizeProperty, double.Parse(Properties.Settings.Default.FontSize));
                    cellStyle.Setters.Add(setter4);
                    return cellStyle;
                }
                return cellStyle;
            }
        }
        /// <summary>
        /// Sets the replacement for every occurrence of a marker key, for example this["${name}"] =
        /// "A" changes all MarkerTags under "${name}". Unknown keys are ignored; values take effect
        /// only at ProcessTemplate.
        /// </summary>
        public string this[string key]
        {
            get
            {
                // Reading always yields null; values can only be written.
                return null;
            }
            set
            {
                if (this.hashMarkerTags.Keys.Contains(key))
                {
                    foreach (MarkerTag markerTag in hashMarkerTags[key])
                    {
                        markerTag.Value = value;
                    }
                }
            }
        }

        #region Конструкторы
        /// <summary>
        /// Starts with an empty FlowDocument and empty tag dictionaries; tags are collected only by
        /// the later AnalizeDocument pass.
        /// </summary>
        public ReportParser()
        {
            documentContent = String.Empty;
            TemplateName = String.Empty;
            hashMarkerTags = new Dictionary<string, List<MarkerTag>>();
            hashImageTags = new Dictionary<string, ImageTag>();
            hashControlTags = new Dictionary<string, RunControlContainer>();

            // Lazy match: "${a} and ${b}" yields the two keys "${a}" and "${b}". The image pattern
            // below is lazy in the same way.
            markerTagRegex = new Regex(@"\$\{.{0,}?\}");
            imageTagRegex = new Regex(@"\{\{image:.{0,}?\}\}");
            // Greedy match: "{{ui:a}} {{ui:b}}" in one Run yields a single key spanning both tags.
            uiTagRex = new Regex(@"\{\{ui:(.*)\}\}");
            // Takes the keyword, an optional space and the rest of the line, so "!if x > 0"
            // becomes one key containing the whole condition text.
            cndTagRex = new Regex(@"\!(if|else|end)( ?)(.*)");
            document = new FlowDocument();

            lGuid = new List<Guid>();
            precision = String.Empty;
        }
        #endregion

        /// <summary>
        /// Same upward walk as in the nested classes: the nearest Paragraph among TextElement
        /// ancestors, or null.
        /// </summary>
        protected Paragraph GetParagraph(DependencyObject dep)
        {
            if (dep is Paragraph)
            {
                return dep as Paragraph;
            }
            else if (dep is TextElement)
            {
                return GetParagraph((dep as TextElement).Parent);
            }
            return null;
        }

        /// <summary>
        /// Recognises only the exact chain Run → Span → Paragraph → TableCell → TableRow; a Run
        /// placed directly in the cell's paragraph gives null.
        /// </summary>
        protected TableRow GetTableRow(Run run)
        {
            if (run.Parent is Span)
            {
                Span span = run.Parent as Span;
                if (span.Parent is Paragraph)
                {
                    Paragraph par = span.Parent as Paragraph;
                    if (par.Parent is TableCell)
                    {
                        TableCell cell = par.Parent as TableCell;
                        return cell.Parent as TableRow;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when any Run in the collection, including Runs nested in Spans, starts with
        /// one of the filters. Every Run is still scanned to the end, so tags are collected even
        /// from blocks that will then be removed, and those tags stay in the dictionaries.
        /// </summary>
        protected bool ProcessInLineCollection(InlineCollection inlineCollection, List<string> filters)
        {
            bool ret = false;
            foreach (Inline inline in inlineCollection)
            {
                if (inline is Run)
                {
                    Run run = inline as Run;
                    // StartsWith is checked against the whole Run text, so a filter appearing
                    // later in the Run does not count.
                    foreach (string filter in filters)
                    {
                        if (run.Text.StartsWith(filter))
                        {
                            ret = true;
                        }
                    }
                    // A Run containing both "$" and a conditional word is collected twice, so each
                    // of its matches gets two MarkerTag entries for the same Run.
                    if ((run.Text.Contains("$")))
                    {
                        CollectMarkerTag(run);
                    }
                    if (run.Text.Contains("!end") || run.Text.Contains("!if") || run.Text.Contains("!else"))
                    {
                        CollectMarkerTag(run);
                    }
                    // Image and ui tags also reach hashMarkerTags through CollectMarkerTag, but
                    // only when their Run also contains "$" or a conditional word.
                    if (run.Text.Contains("{{image:"))
                    {
                        CollectImageTag(run);
                    }
                    if (run.Text.Contains("{{ui:"))
                    {
                        CollectUIElementTag(run);
                    }
                }
                else if (inline is Span)
                {
                    Span span = inline as Span;
                    // Nested spans are searched recursively and their result is OR-ed in.
                    ret |= ProcessInLineCollection(span.Inlines, filters);
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs only when the DeleteConditional setting is on; otherwise no tags are collected and
        /// no blocks are removed here.
        /// </summary>
        protected void AnalizeDocument(List<string> filters)
        {
            if (Properties.Settings.Default.DeleteConditional)
            {
                // Iterates a copy, because removing from document.Blocks while enumerating it
                // would throw InvalidOperationException.
                List<Block> blocks = new List<Block>(document.Blocks);
                List<Block> removeBlock = new List<Block>();
                foreach (Block block in blocks)
                {
                    if (Analize(block, filters))
                    {
                        removeBlock.Add(block);
                    }
                }
                foreach (Block block in removeBlock)
                {
                    blocks.Remove(block);
                    document.Blocks.Remove(block);
                }
            }
        }

        /// <summary>
        /// Paragraphs report whether a filter matched. Tables are trimmed in place and always
        /// report false, so a table is never removed as a whole. Other block types are neither
        /// scanned nor removed.
        /// </summary>
        protected bool Analize(Block block, List<string> filters)
        {
            bool ret = false;


            if (block is Paragraph)
            {
                Paragraph par = block as Paragraph;
                ret |= ProcessInLineCollection(par.Inlines, filters);
            }
            else if (block is Table)
            {
                // Also counts tables nested inside cells, because cell blocks are analysed
                // recursively.
                tablesCount++;
                Table table = block as Table;
                // Removals are collected first and applied after each loop, since the row and cell
                // collections cannot change during enumeration.
                List<TableRowGroup> removedTableRowGroups = new List<TableRowGroup>();
                foreach (TableRowGroup rowGroup in table.RowGroups)
                {
                    List<TableRow> removedRows = new List<TableRow>();
                    foreach (TableRow row in rowGroup.Rows)
                    {
                        // ret is reset per cell, so a cell is removed when any of its blocks
                        // matched a filter.
                        ret = false;
                        List<TableCell> removedCells = new List<TableCell>();
                        foreach (TableCell cell in row.Cells)
                        {
                            // Only the first table met since tablesCount was last reset gets
                            // borderless, light grey cells.
                            if (tablesCount == 1)
                            {
                                cell.BorderThickness = new Thickness(0);
                                cell.Background = Brushes.LightGray;
                            }
                            ret = false;
                            foreach (Block cBlock in cell.Blocks)
                            {
                                ret |= Analize(cBlock, filters);
                            }
                            if (ret)
                            {
                                removedCells.Add(cell);
                            }
                        }
                        // For example, a row with 3 cells of which 2 matched keeps its one
                        // remaining cell; if all 3 matched, the whole row is removed instead.
                        if (removedCells.Count == row.Cells.Count)
                        {
                            removedRows.Add(row);
                        }
                        else
                        {
                            foreach (TableCell cell in removedCells)
                            {
                                row.Cells.Remove(cell);
                            }
                        }
                    }
                    // A row group whose every row matched is removed as a group rather than row by
                    // row.
                    if (rowGroup.Rows.Count == removedRows.Count)
                    {
                        removedTableRowGroups.Add(rowGroup);
                    }
                    else
                    {
                        foreach (TableRow row in removedRows)
                        {
                            rowGroup.Rows.Remove(row);
                        }
                    }
                }
                foreach (TableRowGroup rowGroup in removedTableRowGroups)
                {
                    table.RowGroups.Remove(rowGroup);
                }
                // Cleared so the enclosing cell or the document keeps the table even if its last
                // cell matched.
                ret = false;
            }

            return ret;
        }

        #region Обработчики меток и тегов

        /// <summary>
        /// Does nothing unless the Marker setting is on. Every match of all four patterns is added,
        /// duplicates included.
        /// </summary>
        protected void CollectMarkerTag(Run runWithMarker)
        {
            if (Properties.Settings.Default.Marker)
            {
                try
                {
                    MatchCollection matchMarkers = markerTagRegex.Matches(runWithMarker.Text);
                    foreach (Match match in matchMarkers)
                    {
                        AddToHash(match.Value, new MarkerTag(match.Value, match.Value, runWithMarker));
                    }
                    matchMarkers = cndTagRex.Matches(runWithMarker.Text);
                    foreach (Match match in matchMarkers)
                    {
                        AddToHash(match.Value, new MarkerTag(match.Value, match.Value, runWithMarker));
                    }
                    matchMarkers = imageTagRegex.Matches(runWithMarker.Text);
                    foreach (Match match in matchMarkers)
                    {
                        AddToHash(match.Value, new MarkerTag(match.Value, match.Value, runWithMarker));
                    }
                    matchMarkers = uiTagRex.Matches(runWithMarker.Text);
                    foreach (Match match in matchMarkers)
                    {
                        AddToHash(match.Value, new MarkerTag(match.Value, match.Value, runWithMarker));
                    }

                }
                catch (Exception)
                {
                    // Any failure drops the remaining matches of this Run; those already added
                    // stay.
                    return;
                }
            }
        }

        /// <summary>
        /// Keys are the full tag texts; matching stays lazy, so "{{image:a}}{{image:b}}" gives two
        /// tags sharing one Run.
        /// </summary>
        protected void CollectImageTag(Run runWithImage)
        {
            MatchCollection matchMarkers = imageTagRegex.Matches(runWithImage.Text);
            foreach (Match match in matchMarkers)
            {
                // Only the first Run with a given image tag is kept; a later one with the same
                // tag is not collected.
                if (!hashImageTags.ContainsKey(match.Value))
                {
                    hashImageTags.Add(match.Value, new ImageTag(runWithImage));
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a key already present; the catch ends the loop for this Run and
        /// keeps the first container.
        /// </summary>
        protected void CollectUIElementTag(Run runWithMarker)
        {
            try
            {
                MatchCollection matchMarkers = uiTagRex.Matches(runWithMarker.Text);
                foreach (Match match in matchMarkers)
                {
                    hashControlTags.Add(match.Value, new RunControlContainer(runWithMarker));
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Must follow AnalizeDocument and the value setters, since only collected tags with
        /// assigned values or elements change anything.
        /// </summary>
        public FlowDocument ProcessTemplate()
        {
            // Resets the table counter so the next AnalizeDocument pass again styles its first
            // table.
            tablesCount = 0;
            try
            {
                // Controls go first and detach their Runs. Each group has its own try, so a
                // failure stops only the rest of that group.
                foreach (string key in hashControlTags.Keys)
                {
                    hashControlTags[key].Replace();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // Replaces text in every collected Run, including Runs already detached by the
                // control pass.
                foreach (string key in hashMarkerTags.Keys)
                {
                    foreach (MarkerTag markerTag in hashMarkerTags[key])
                    {
                        markerTag.Replace();
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // Images go last; an image tag whose Run was also collected as a marker has had
                // its text replaced by then.
                foreach (string key in hashImageTags.Keys)
                {
                    hashImageTags[key].Replace();
                }
            }
            catch (Exception)
            {
            }
            // Returns the same document instance the parser edits, not a copy.
            return document;
        }
        /// <summary>
        /// Counts tables met by Analize since the last ProcessTemplate; only the value 1 triggers
        /// the grey first-table styling.
        /// </summary>
        protected int tablesCount;
        /// <summary>
        /// Backing fields for the lazily built style properties above; null until first access.
        /// </summary>
        protected Style singleStyle;
        protected Style cellStyle;
        protected Style parStyle;
        protected Style zoneCellStyle;
    }
}
