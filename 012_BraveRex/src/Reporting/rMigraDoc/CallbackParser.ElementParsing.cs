/*
 * Handles one parsed tag, either a start or an end tag, and turns it into MigraDoc output. It
 * works on two documents kept side by side: currentReport, reached through currentParagraph and
 * currentContainer, and currentReportSimple, reached through simpleParagraph and simpleContainer.
 * Start tags push entries onto styleStack (while trackTags is set) and onto the block, scope and
 * replacer stacks. Each end tag pops what its start tag pushed, so start and end calls must arrive
 * in matching order. While conditionalMode is on, EvaluateCondition decides for every tag whether
 * it is processed at all. generateMode changes how paragraphs, spacing and images are produced for
 * PDF, RTF and RTF preview.
 */
namespace BraveRex.Reporting.rMigraDoc
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;

    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Shapes;


    using MigraDocCore.Rendering;

    using Color = MigraDocCore.DocumentObjectModel.Color;
    #region Новые операторы
    using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;
    #endregion

    public partial class CallbackParser
    {
        /// <summary>
        /// Метод  разбирает один тэг.
        /// </summary>
        /// <param name="node"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ComeElement2(HTMLElement node)
        {
            string tagName;
            bool conditionMet;
            StyleEntry style;
            // Set when the tag's style attribute holds the value StringTable.Get(17764) or
            // StringTable.Get(17922); such a tag joins the previous paragraph instead of opening
            // its own.
            bool attached = false;

            // End tags go through this branch and always return early; start-tag handling begins
            // after it.
            if (!IsStartTag(node))
            {
                if (!IsEndTag(node))
                    return;

                tagName = node.Name;
                // Clearing trackTags here, before the pop check at the end of this branch, means
                // this end tag pops styleStack only when its name also equals
                // StringTable.Get(18656).
                if (tagName == StringTable.Get(18592))
                    trackTags = false;
                conditionMet = true;
                // The end of a conditional section evaluates the node one last time, then leaves
                // conditional mode and returns; its own start tag pushed nothing onto styleStack
                // when conditionalMode was already set.
                if (tagName == StringTable.Get(18604))
                {
                    EvaluateCondition(node);
                    conditionalMode = false;
                    conditionMet = false;
                }
                // Inside a conditional section, an end tag is skipped entirely when its condition
                // fails, and the stacks are left as they are.
                if (conditionalMode)
                    conditionMet = EvaluateCondition(node);
                if (!conditionMet)
                    return;

                if (!trackTags && tagName == StringTable.Get(18618))
                {
                    inStyleBlock = false;
                }
                else if (tagName == StringTable.Get(18632))
                {
                    // In PDF mode, a closing paragraph whose last run ends in a '\0' Character
                    // gets a trailing space appended. The check walks from the paragraph's last
                    // element to that FormattedText's last element.
                    if (generateMode == eGenerate.egPDF && currentParagraph != null)
                    {
                        int elementCount = currentParagraph.Elements.Count;
                        if (elementCount > 0)
                        {
                            FormattedText lastText = currentParagraph.Elements[elementCount - 1] as FormattedText;
                            if (lastText != null)
                            {
                                int lastIndex = lastText.Elements.Count;
                                if (lastIndex > 0)
                                {
                                    Character lastCharacter = lastText.Elements[lastIndex - 1] as Character;
                                    if (lastCharacter != null && lastCharacter.Char == '\0')
                                        lastText.Elements.AddCharacter(' ');
                                }
                            }
                        }
                    }
                    // Both current paragraphs are dropped, so any text that follows needs a new
                    // paragraph start tag or a container before it is written.
                    currentParagraph = null;
                    simpleParagraph = null;
                }
                else if (tagName == StringTable.Get(18638))
                {
                    // Pops one entry from each scope stack. dynamicScopeStack is fed by the
                    // StringTable.Get(17814) start tag and the other three stacks by the
                    // StringTable.Get(18452) start tag, so both pushes must have happened first.
                    dynamicScopeStack.Pop();
                    blockIndexStack.Pop();
                    blockNameStack.Pop();
                    // replacerPushedStack records whether the matching start tag pushed a block
                    // replacer, so replacerStack is popped only in that case and the outer
                    // replacer stays on top.
                    if (replacerPushedStack.Pop())
                        replacerStack.Pop();
                }

                // The popped entry should be the one pushed by this tag's start; when the names
                // differ, a message box reports it, but processing still goes on.
                if (trackTags || tagName == StringTable.Get(18656))
                {
                    style = styleStack.Pop();
                    if (style.TagName != tagName)
                        MessageBox.Show(TagMismatchMessage(), TagMismatchCaption(), MessageBoxButton.OK);
                }
                return;
            }

            tagName = node.Name;
            // Setting trackTags before the push at the end of the method means this start tag's
            // own StyleEntry is already pushed.
            if (tagName == StringTable.Get(17690))
                trackTags = true;
            if (tagName == StringTable.Get(17702))
                conditionalMode = true;
            conditionMet = true;
            // Once conditionalMode is on, including on the tag that switched it on, a failing
            // condition drops the start tag before anything is pushed.
            if (conditionalMode)
                conditionMet = EvaluateCondition(node);
            if (!conditionMet)
                return;

            // Each new entry inherits font style and size from the top of styleStack. With an
            // empty stack it takes defaultFontStyle and defaultFontSize, so nested tags accumulate
            // formatting.
            style = new StyleEntry(tagName);
            if (styleStack.Count > 0)
            {
                style.SetFontStyle(styleStack.Peek().GetFontStyle());
                style.SetFontSize(styleStack.Peek().GetFontSize());
            }
            else
            {
                style.SetFontStyle(new int?(defaultFontStyle));
                style.SetFontSize(new float?(defaultFontSize));
            }

            // Outside tracked content, this start tag opens the region where the
            // StringTable.Get(17934) tag defines base styles (see the inStyleBlock branch below).
            if (!trackTags && tagName == StringTable.Get(17716))
            {
                inStyleBlock = true;
            }
            else if (tagName == StringTable.Get(17730))
            {
                attached = false;
                string styleAttribute = null;
                // attached is read from the style attribute: GetStyleValue extracts one property,
                // and only the exact value StringTable.Get(17764) sets it.
                if (HasAttributes(node) && node.Attributes.TryGetValue(StringTable.Get(17736), out styleAttribute))
                {
                    string value = GetStyleValue(styleAttribute, StringTable.Get(17750));
                    if (value != null && value == StringTable.Get(17764))
                        attached = true;
                }

                // In RTF preview a new currentParagraph is always created. The simple document
                // gets a matching paragraph unless skipParagraph or attached is set, and either of
                // those only clears skipParagraph.
                if (generateMode == eGenerate.egRTFPreview)
                {
                    if (currentContainer == null)
                    {
                        Section section = currentReport.LastSection;
                        currentParagraph = section.AddParagraph();
                        // Without a container the paragraph goes into the last section of each
                        // report. With currentContainer set, it goes into that container, and into
                        // simpleContainer if there is one.
                        if (skipParagraph || attached)
                        {
                            skipParagraph = false;
                        }
                        else
                        {
                            Section simpleSection = currentReportSimple.LastSection;
                            simpleParagraph = simpleSection.AddParagraph();
                        }
                    }
                    else
                    {
                        currentParagraph = currentContainer.AddParagraph();
                        if (skipParagraph || attached)
                            skipParagraph = false;
                        else if (simpleContainer != null)
                            simpleParagraph = simpleContainer.AddParagraph();
                    }
                }
                else
                {
                    // In the other modes no paragraph is created when skipParagraph is set, or
                    // when paragraphContinued and attached both hold. currentParagraph then keeps
                    // pointing at the previous paragraph, so the text continues there.
                    if (skipParagraph || (paragraphContinued && attached))
                    {
                        skipParagraph = false;
                    }
                    else if (currentContainer == null)
                    {
                        Section section = currentReport.LastSection;
                        currentParagraph = section.AddParagraph();
                    }
                    else
                    {
                        currentParagraph = currentContainer.AddParagraph();
                        if (simpleContainer != null)
                            simpleParagraph = simpleContainer.AddParagraph();
                    }
                }
                // maxFontSize restarts for each paragraph; the text branch below raises it to the
                // largest font point size used.
                maxFontSize = 0F;
            }
            else if (tagName == StringTable.Get(17776))
            {
                // This and the next four branches OR one flag into the parent's font style, so
                // nested tags combine, for example Bold and then Italic gives Bold|Italic. They
                // rely on styleStack already holding a parent entry.
                style.SetFontStyle(styleStack.Peek().GetFontStyle() | ReportFactory.FontStyle.Bold);
            }
            else if (tagName == StringTable.Get(17782))
            {
                style.SetFontStyle(styleStack.Peek().GetFontStyle() | ReportFactory.FontStyle.Italic);
            }
            else if (tagName == StringTable.Get(17788))
            {
                style.SetFontStyle(styleStack.Peek().GetFontStyle() | ReportFactory.FontStyle.Underlined);
            }
            else if (tagName == StringTable.Get(17794))
            {
                style.SetFontStyle(styleStack.Peek().GetFontStyle() | ReportFactory.FontStyle.Subscript);
            }
            else if (tagName == StringTable.Get(17804))
            {
                style.SetFontStyle(styleStack.Peek().GetFontStyle() | ReportFactory.FontStyle.Superscript);
            }
            else if (tagName == StringTable.Get(17814))
            {
                // Marks the start of a dynamic scope; the text branch uses
                // dynamicScopeStack.Peek() to decide whether to look up replacements in the
                // current dynamic block item.
                dynamicScopeStack.Push(true);
            }
            else if (tagName == StringTable.Get(17832))
            {
                // Adds a fixed text run to whichever paragraphs exist: one string in PDF mode and
                // another otherwise, while the simple paragraph always gets a third string.
                if (currentParagraph != null)
                {
                    if (generateMode == eGenerate.egPDF)
                        currentParagraph.AddFormattedText(StringTable.Get(17840), GetFontOfText());
                    else
                        currentParagraph.AddFormattedText(StringTable.Get(17846), GetFontOfText());
                }
                if (simpleParagraph != null)
                    simpleParagraph.AddFormattedText(StringTable.Get(17852), GetFontOfText());
            }
            else if (tagName == StringTable.Get(17858))
            {
                // A line of repeated lineChar is built only when no paragraph is open; it is
                // always added as its own centered paragraph in the last section.
                if (currentParagraph == null)
                {
                    int widthPercent = 100;
                    if (HasAttributes(node))
                    {
                        // For the StringTable.Get(17866) attribute, the width value drops its last
                        // character before parsing, so "80" followed by one suffix character gives
                        // widthPercent 80. Without the attribute the width stays at 100.
                        foreach (Pair<string, string> attribute in node)
                        {
                            if (attribute.First != StringTable.Get(17866))
                                continue;
                            string widthString = GetStyleValue(attribute.Second, StringTable.Get(17880));
                            if (widthString != null)
                                widthPercent = int.Parse(widthString.Substring(0, widthString.Length - 1), NumberStyles.Number);
                        }
                    }

                    attached = false;
                    string styleAttribute = null;
                    if (HasAttributes(node) && node.Attributes.TryGetValue(StringTable.Get(17894), out styleAttribute))
                    {
                        string value = GetStyleValue(styleAttribute, StringTable.Get(17908));
                        if (value != null && value == StringTable.Get(17922))
                            attached = true;
                    }

                    if (currentReport != null)
                    {
                        Section section = currentReport.LastSection;
                        Section simpleSection = null;
                        if (currentReportSimple != null)
                            simpleSection = currentReportSimple.LastSection;

                        // Example: pageWidth 500 and widthPercent 80 give lineWidth 400. If one
                        // lineChar measures 8 wide in the current font, length is (int)(400 / 8) =
                        // 50 characters. A width of 0 leaves length at 0, and nothing is added.
                        float lineWidth = pageWidth * widthPercent / 100f;
                        Font font = GetFontOfText();
                        Point charSize = GetTextDimension(section, font, new string(lineChar, 1));
                        int length = (int)(lineWidth / charSize.X);
                        if (length > 0)
                        {
                            char[] bDotChar = new char[length];
                            int i = 0;
                            while (i < length)
                            {
                                bDotChar[i] = lineChar;
                                i += 1;
                            }

                            string sDot = new string(bDotChar);
                            Paragraph par;
                            // RTF preview always adds the line to the main report and adds it to
                            // the simple report unless attached. Other modes add it only to the
                            // main report, and skip it when paragraphContinued and attached both
                            // hold.
                            if (generateMode == eGenerate.egRTFPreview)
                            {
                                par = section.AddParagraph();
                                par.AddFormattedText(sDot, font);
                                par.Format.Alignment = ParagraphAlignment.Center;
                                if (simpleSection != null && !attached)
                                {
                                    Paragraph simplePar = simpleSection.AddParagraph();
                                    simplePar.AddFormattedText(sDot, font);
                                    simplePar.Format.Alignment = ParagraphAlignment.Center;
                                }
                            }
                            else if (!(paragraphContinued && attached))
                            {
                                par = section.AddParagraph();
                                par.AddFormattedText(sDot, font);
                                par.Format.Alignment = ParagraphAlignment.Center;
                            }
                        }
                    }
                }
            }

            // This second chain runs after the first one. A tag without attributes is handled here
            // only when it is StringTable.Get(18586), which gets fixed spacing: left and right
            // indent 2, space before and after 1, on both paragraphs.
            if (!HasAttributes(node))
            {
                if (tagName == StringTable.Get(18586))
                {
                    float leftIndent = 2f;
                    float rightIndent = 2f;
                    float spaceAfter = 1f;
                    float spaceBefore = 1f;
                    if (currentParagraph != null)
                    {
                        currentParagraph.Format.LeftIndent = leftIndent;
                        currentParagraph.Format.RightIndent = rightIndent;
                        currentParagraph.Format.SpaceBefore = spaceBefore;
                        currentParagraph.Format.SpaceAfter = spaceAfter;
                    }
                    if (simpleParagraph != null)
                    {
                        simpleParagraph.Format.LeftIndent = leftIndent;
                        simpleParagraph.Format.RightIndent = rightIndent;
                        simpleParagraph.Format.SpaceBefore = spaceBefore;
                        simpleParagraph.Format.SpaceAfter = spaceAfter;
                    }
                }
            }
            else if (inStyleBlock && tagName == StringTable.Get(17934))
            {
                // Inside a style block, every StringTable.Get(17952) attribute pushes a finished
                // StyleEntry straight onto styleStack, whether trackTags is set or not. It falls
                // back to the font name StringTable.Get(18020) and to defaultFontSize when the
                // attribute does not give them.
                foreach (Pair<string, string> attribute in node)
                {
                    if (attribute.First != StringTable.Get(17952))
                        continue;
                    StyleEntry blockStyle = new StyleEntry(StringTable.Get(17970));
                    string styleText = attribute.Second;
                    string fontName = GetStyleValue(styleText, StringTable.Get(17994));
                    if (fontName != null)
                        blockStyle.SetFontName(fontName);
                    else
                        blockStyle.SetFontName(StringTable.Get(18020));
                    string fontSize = GetStyleValue(styleText, StringTable.Get(18034));
                    if (fontSize != null)
                    {
                        // The last two characters are cut off before parsing, so a value of "12.5"
                        // followed by two suffix characters parses as 12.5 once
                        // ReductionDecimalFormat has run on it.
                        string number = fontSize.Substring(0, fontSize.Length - 2);
                        number = ReductionDecimalFormat(number);
                        blockStyle.SetFontSize(new float?(float.Parse(number)));
                    }
                    else
                    {
                        blockStyle.SetFontSize(new float?(defaultFontSize));
                    }
                    blockStyle.SetFontStyle(new int?(defaultFontStyle));
                    // The font is built from the parsed size and defaultFontStyle through
                    // reportFactory. The name set just above is stored on the entry but is not
                    // passed to GetFont.
                    blockStyle.SetFont(reportFactory.GetFont(blockStyle.GetFontSize().Value, blockStyle.GetFontStyle().Value));
                    styleStack.Push(blockStyle);
                }
            }
            else if (trackTags && tagName == StringTable.Get(18056))
            {
                // Text content is written only while trackTags is set. Each StringTable.Get(18068)
                // attribute carries text, which is written in a clone of the current font so that
                // recoloring does not change the font of the entry on styleStack.
                foreach (Pair<string, string> attribute in node)
                {
                    if (attribute.First != StringTable.Get(18068))
                        continue;
                    Font currentFont = GetFontOfText();
                    if (maxFontSize < (float)currentFont.Size.Point)
                        maxFontSize = (float)currentFont.Size.Point;
                    Font textFont = currentFont.Clone();
                    string text = attribute.Second;
                    StringReplacer replacer = replacerStack.Peek();
                    // Inside a dynamic scope with a block index of 0 or more, replacements come
                    // from the numbered item of the named dynamic block. If the block or the item
                    // is missing, the replacer on top of replacerStack is used.
                    if (dynamicScopeStack.Peek() && blockIndexStack.Peek() > -1)
                    {
                        StringReplacer block = replacer.GetDynamicBlockByName(blockNameStack.Peek());
                        if (block != null)
                        {
                            StringReplacer blockItem = block.GetDynamicBlockByNum(blockIndexStack.Peek());
                            if (blockItem != null)
                                replacer = blockItem;
                        }
                    }
                    if (replacer != null)
                    {
                        // HTMLParser.ReplacementCash is keyed by the text's hash and lists the
                        // placeholder keys found in that text. Only keys the active replacer
                        // contains are substituted, and each one is wrapped in
                        // StringTable.Get(18086) and StringTable.Get(18092) before it is replaced.
                        int hash = text.GetHashCode();
                        if (HTMLParser.ReplacementCash.HasKey(hash))
                        {
                            List<string> keys = HTMLParser.ReplacementCash[hash];
                            foreach (string key in keys)
                            {
                                if (!replacer.ContainsString(key))
                                    continue;
                                ColoredString replacement = replacer[key];
                                // A key whose replacement is null or has no text suppresses the
                                // whole paragraph. The last Paragraph of each report's last
                                // section is removed, both paragraph references are cleared and
                                // textFont is set to null, so nothing is written for this
                                // attribute.
                                if (replacement == null || replacement.Text == null)
                                {
                                    if (currentParagraph != null)
                                    {
                                        Section section = currentReport.LastSection;
                                        int count = section.Elements.Count;
                                        if (count > 0 && section.Elements[count - 1] is Paragraph)
                                            section.Elements.RemoveObjectAt(count - 1);
                                    }
                                    if (simpleParagraph != null)
                                    {
                                        Section simpleSection = currentReportSimple.LastSection;
                                        int count = simpleSection.Elements.Count;
                                        if (count > 0 && simpleSection.Elements[count - 1] is Paragraph)
                                            simpleSection.Elements.RemoveObjectAt(count - 1);
                                    }
                                    currentParagraph = null;
                                    simpleParagraph = null;
                                    textFont = null;
                                    break;
                                }
                                text = text.Replace(string.Concat(StringTable.Get(18086), key, StringTable.Get(18092)), replacement.Text);
                                // A nonzero replacement color is forced to full alpha by OR-ing in
                                // the top byte, so 0x336699 becomes 0xFF336699 before it is passed
                                // to MigraDoc's Color.
                                if (replacement.Color != 0)
                                    textFont.Color = new Color((uint)(-16777216 | replacement.Color));
                            }
                        }
                    }
                    // TrackFont runs before and after the write. Outside plain RTF mode the text
                    // is added with a fresh clone, so the font in the paragraph is a different
                    // object from the one tracked first.
                    if (textFont != null)
                    {
                        TrackFont(textFont);
                        if (generateMode != eGenerate.egRTF)
                            textFont = textFont.Clone();
                        if (currentParagraph != null)
                            currentParagraph.AddFormattedText(text, textFont);
                        if (simpleParagraph != null)
                            simpleParagraph.AddFormattedText(text, textFont);
                        TrackFont(textFont);
                        textWritten = true;
                    }
                }
            }
            else if (tagName == StringTable.Get(18098))
            {
                // Formatting tag: every StringTable.Get(18104) attribute is parsed on its own, and
                // the defaults are reset for each attribute: indents 2, spacing 1, first-line
                // indent 0.
                foreach (Pair<string, string> attribute in node)
                {
                    float leftIndent = 2f;
                    bool hasLeftIndent = false;
                    float rightIndent = 2f;
                    bool hasRightIndent = false;
                    float spaceAfter = 1f;
                    bool hasSpaceAfter = false;
                    float spaceBefore = 1f;
                    bool hasSpaceBefore = false;
                    float firstLineIndent = 0f;
                    bool hasFirstLineIndent = false;
                    if (attribute.First != StringTable.Get(18104))
                        continue;

                    string number;
                    string leftValue = GetStyleValue(attribute.Second, StringTable.Get(18118));
                    if (leftValue != null)
                    {
                        // Each measurement drops its last two characters and goes through
                        // ReductionDecimalFormat before float.Parse. Space after and space before
                        // are read with FindStyle, while the others use GetStyleValue.
                        number = leftValue.Substring(0, leftValue.Length - 2);
                        number = ReductionDecimalFormat(number);
                        leftIndent = float.Parse(number);
                        hasLeftIndent = true;
                    }
                    string rightValue = GetStyleValue(attribute.Second, StringTable.Get(18144));
                    if (rightValue != null)
                    {
                        number = rightValue.Substring(0, rightValue.Length - 2);
                        number = ReductionDecimalFormat(number);
                        rightIndent = float.Parse(number);
                        hasRightIndent = true;
                    }
                    string afterValue = FindStyle(attribute.Second, StringTable.Get(18172));
                    if (afterValue != null)
                    {
                        number = afterValue.Substring(0, afterValue.Length - 2);
                        number = ReductionDecimalFormat(number);
                        spaceAfter = float.Parse(number);
                        hasSpaceAfter = true;
                    }
                    string beforeValue = FindStyle(attribute.Second, StringTable.Get(18202));
                    if (beforeValue != null)
                    {
                        number = beforeValue.Substring(0, beforeValue.Length - 2);
                        number = ReductionDecimalFormat(number);
                        spaceBefore = float.Parse(number);
                        hasSpaceBefore = true;
                    }
                    string indentValue = GetStyleValue(attribute.Second, StringTable.Get(18226));
                    if (indentValue != null)
                    {
                        number = indentValue.Substring(0, indentValue.Length - 2);
                        number = ReductionDecimalFormat(number);
                        firstLineIndent = float.Parse(number);
                        hasFirstLineIndent = true;
                    }
                    // Font name and size set here change this tag's StyleEntry, so they apply to
                    // text inside the tag once the entry is pushed at the end of the method.
                    string fontName = GetStyleValue(attribute.Second, StringTable.Get(18252));
                    if (fontName != null)
                        style.SetFontName(fontName);
                    string fontSize = GetStyleValue(attribute.Second, StringTable.Get(18278));
                    if (fontSize != null)
                    {
                        number = fontSize.Substring(0, fontSize.Length - 2);
                        number = ReductionDecimalFormat(number);
                        style.SetFontSize(new float?(float.Parse(number)));
                    }

                    // The alignment value is compared in lower case. Only the values
                    // StringTable.Get(18324) and StringTable.Get(18340) change the alignment, and
                    // any other value leaves it at Left.
                    ParagraphAlignment alignment = ParagraphAlignment.Left;
                    string alignValue = GetStyleValue(attribute.Second, StringTable.Get(18300));
                    if (alignValue != null)
                    {
                        string align = alignValue.ToLower();
                        if (align == StringTable.Get(18324))
                            alignment = ParagraphAlignment.Center;
                        else if (align == StringTable.Get(18340))
                            alignment = ParagraphAlignment.Right;
                    }

                    string visibilityValue = GetStyleValue(attribute.Second, StringTable.Get(18354));
                    if (visibilityValue != null)
                    {
                        string visibility = visibilityValue.ToLower();
                        // Outside PDF mode, the hidden-visibility value removes the last Paragraph
                        // from the last section of each report and clears both paragraph
                        // references. The formatting below then finds no paragraph to apply to.
                        if (visibility == StringTable.Get(18366) && generateMode != eGenerate.egPDF)
                        {
                            if (currentParagraph != null)
                            {
                                Section section = currentReport.LastSection;
                                int count = section.Elements.Count;
                                if (count > 0 && section.Elements[count - 1] is Paragraph)
                                    section.Elements.RemoveObjectAt(count - 1);
                            }
                            if (simpleParagraph != null)
                            {
                                Section simpleSection = currentReportSimple.LastSection;
                                int count = simpleSection.Elements.Count;
                                if (count > 0 && simpleSection.Elements[count - 1] is Paragraph)
                                    simpleSection.Elements.RemoveObjectAt(count - 1);
                            }
                            currentParagraph = null;
                            simpleParagraph = null;
                        }
                    }

                    // The break value removes only the simple report's paragraph in RTF preview.
                    // In the other modes it removes the main paragraph, and only while
                    // paragraphContinued is set.
                    string breakValue = GetStyleValue(attribute.Second, StringTable.Get(18376));
                    if (breakValue != null && breakValue == StringTable.Get(18390))
                    {
                        if (generateMode == eGenerate.egRTFPreview)
                        {
                            if (simpleParagraph != null)
                            {
                                Section simpleSection = currentReportSimple.LastSection;
                                int count = simpleSection.Elements.Count;
                                if (count > 0 && simpleSection.Elements[count - 1] is Paragraph)
                                    simpleSection.Elements.RemoveObjectAt(count - 1);
                            }
                            simpleParagraph = null;
                        }
                        else if (paragraphContinued)
                        {
                            if (currentParagraph != null)
                            {
                                Section section = currentReport.LastSection;
                                int count = section.Elements.Count;
                                if (count > 0 && section.Elements[count - 1] is Paragraph)
                                    section.Elements.RemoveObjectAt(count - 1);
                            }
                            currentParagraph = null;
                        }
                    }

                    // From here the indent and spacing values are applied whether the style gave
                    // them or not, so missing ones fall back to 2, 2, 1, 1. Only the first-line
                    // indent stays conditional.
                    hasLeftIndent = true;
                    hasRightIndent = true;
                    hasSpaceAfter = true;
                    hasSpaceBefore = true;

                    if (currentParagraph != null)
                    {
                        if (hasFirstLineIndent)
                            currentParagraph.Format.FirstLineIndent = firstLineIndent;
                        if (hasLeftIndent)
                            currentParagraph.Format.LeftIndent = leftIndent;
                        if (hasRightIndent)
                            currentParagraph.Format.RightIndent = rightIndent;
                        if (hasSpaceBefore)
                            currentParagraph.Format.SpaceBefore = spaceBefore;
                        if (hasSpaceAfter)
                            currentParagraph.Format.SpaceAfter = spaceAfter;
                        currentParagraph.Format.Alignment = alignment;
                    }
                    if (simpleParagraph != null)
                    {
                        if (hasFirstLineIndent)
                            simpleParagraph.Format.FirstLineIndent = firstLineIndent;
                        if (hasLeftIndent)
                            simpleParagraph.Format.LeftIndent = leftIndent;
                        if (hasRightIndent)
                            simpleParagraph.Format.RightIndent = rightIndent;
                        if (hasSpaceBefore)
                            simpleParagraph.Format.SpaceBefore = spaceBefore;
                        // The simple paragraph keeps its existing space-after when the parsed
                        // value is 0; the main paragraph takes 0 as given.
                        if (hasSpaceAfter && spaceAfter != 0f)
                            simpleParagraph.Format.SpaceAfter = spaceAfter;
                        simpleParagraph.Format.Alignment = alignment;
                    }
                }
            }
            else if (tagName == StringTable.Get(18402))
            {
                // With the StringTable.Get(18412) attribute, the image is looked up by id. The
                // first replacer on replacerStack may map the id to a file path; otherwise the id
                // itself is tried as a path.
                string imageId = node[StringTable.Get(18412)];
                if (imageId != null)
                {
                    byte[] imageData = null;
                    string imagePath = replacerStack.First().GetReplacementImage(imageId);
                    if (imagePath != null && File.Exists(imagePath))
                        imageData = File.ReadAllBytes(imagePath);
                    else if (File.Exists(imageId))
                        imageData = File.ReadAllBytes(imageId);

                    // The image is built from the bytes in memory, and a clone goes to the simple
                    // report. Any exception while building or placing it is caught, the image is
                    // skipped, and the id is not added to images.
                    if (imageData != null)
                    {
                        try
                        {
                            Uri imageUri = CreateMemoryResourceUri(imageData, imageData.Length);
                            Image image = MemoryImage.CreateImage(imageUri);
                            Image simpleImage = image.Clone();
                            Section section = currentReport.LastSection;
                            // Wide images are scaled to fit: pageWidth 500 and an image 800 wide
                            // give scale 0.625. Images narrower than the page keep scale 1.
                            Point imageSize = PdfDocumentRenderer.GetObjDimension(section, image);
                            double scale = 1d;
                            if (pageWidth < imageSize.X)
                                scale = pageWidth / imageSize.X;

                            // Both RTF modes also multiply the fit scale by scaleImage; PDF uses
                            // the fit scale alone.
                            if (generateMode == eGenerate.egRTF || generateMode == eGenerate.egRTFPreview)
                            {
                                image.ScaleHeight = scaleImage * scale;
                                image.ScaleWidth = scaleImage * scale;
                                simpleImage.ScaleHeight = scaleImage * scale;
                                simpleImage.ScaleWidth = scaleImage * scale;
                            }
                            else
                            {
                                image.ScaleHeight = scale;
                                image.ScaleWidth = scale;
                                simpleImage.ScaleHeight = scale;
                                simpleImage.ScaleWidth = scale;
                            }

                            // The image goes into the open paragraph, or into a new paragraph in
                            // the container. With neither present it is not placed, but the id is
                            // still added to images.
                            if (currentParagraph != null)
                            {
                                currentParagraph.Add(image);
                                if (simpleParagraph != null)
                                    simpleParagraph.Add(simpleImage);
                            }
                            else if (currentContainer != null)
                            {
                                Paragraph imageParagraph = currentContainer.AddParagraph();
                                imageParagraph.Add(image);
                                if (simpleContainer != null)
                                {
                                    imageParagraph = simpleContainer.AddParagraph();
                                    imageParagraph.Add(simpleImage);
                                }
                            }
                            images.Add(imageId);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    foreach (Pair<string, string> attribute in node)
                    {
                        if (attribute.First != StringTable.Get(18420))
                            continue;
                        // Without an id, each StringTable.Get(18420) attribute is resolved against
                        // pathToTemplate with a separator, and one separator string is then
                        // replaced by another throughout the path.
                        string fileName = string.Concat(pathToTemplate, StringTable.Get(18430), attribute.Second);
                        fileName = fileName.Replace(StringTable.Get(18436), StringTable.Get(18446));
                        try
                        {
                            Image image = MemoryImage.CreateImage(fileName);
                            Image simpleImage = image.Clone();
                            Section section = currentReport.LastSection;
                            Point imageSize = PdfDocumentRenderer.GetObjDimension(section, image);
                            // Unlike the id branch, scale is set only when the image is wider than
                            // the page, and no scaleImage factor is applied in any mode.
                            if (pageWidth < imageSize.X)
                            {
                                double scale = pageWidth / imageSize.X;
                                image.ScaleHeight = scale;
                                image.ScaleWidth = scale;
                                simpleImage.ScaleHeight = scale;
                                simpleImage.ScaleWidth = scale;
                            }

                            if (currentParagraph != null)
                            {
                                currentParagraph.Add(image);
                                if (simpleParagraph != null)
                                    simpleParagraph.Add(simpleImage);
                            }
                            else if (currentContainer != null)
                            {
                                // In this branch the image is added directly to the containers
                                // rather than wrapped in a new paragraph, and StaticImage is
                                // recorded in images in place of a file id.
                                currentContainer.Add(image);
                                if (simpleContainer != null)
                                    simpleContainer.Add(simpleImage);
                            }
                            images.Add(StaticImage);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (tagName == StringTable.Get(18452))
            {
                // Block start: defaults of index -1 and an empty name are pushed, then overwritten
                // by the StringTable.Get(18470) and StringTable.Get(18486) attributes. The end tag
                // StringTable.Get(18638) pops both again.
                blockIndexStack.Push(-1);
                blockNameStack.Push(string.Empty);
                foreach (Pair<string, string> attribute in node)
                {
                    if (attribute.First == StringTable.Get(18470))
                    {
                        blockIndexStack.Pop();
                        blockIndexStack.Push(int.Parse(attribute.Second));
                    }
                    else if (attribute.First == StringTable.Get(18486))
                    {
                        blockNameStack.Pop();
                        blockNameStack.Push(attribute.Second);
                    }
                }

                bool replacerPushed = false;
                // A block replacer is pushed only when both the index and the name were given and
                // the named block has that item. The outcome goes on replacerPushedStack, so the
                // end tag pops replacerStack exactly as often as it was pushed.
                if (blockIndexStack.Peek() != -1 && !string.IsNullOrEmpty(blockNameStack.Peek()))
                {
                    StringReplacer replacer = replacerStack.Peek();
                    StringReplacer block = replacer.GetDynamicBlockByName(blockNameStack.Peek());
                    if (block != null)
                    {
                        StringReplacer blockItem = block.GetDynamicBlockByNum(blockIndexStack.Peek());
                        if (blockItem != null)
                        {
                            replacerStack.Push(blockItem);
                            replacerPushed = true;
                        }
                    }
                }
                replacerPushedStack.Push(replacerPushed);
            }
            else
            {
                // Any other tag reads font name and size from its StringTable.Get(18498) style
                // attribute into its StyleEntry. It goes on to the display check only when that
                // style holds the display value StringTable.Get(18574).
                foreach (Pair<string, string> attribute in node)
                {
                    if (attribute.First != StringTable.Get(18498))
                        continue;
                    string fontName = GetStyleValue(attribute.Second, StringTable.Get(18512));
                    if (fontName != null)
                        style.SetFontName(fontName);
                    string fontSize = GetStyleValue(attribute.Second, StringTable.Get(18538));
                    if (fontSize != null)
                    {
                        string number = fontSize.Substring(0, fontSize.Length - 2);
                        number = ReductionDecimalFormat(number);
                        style.SetFontSize(new float?(float.Parse(number)));
                    }
                    string display = GetStyleValue(attribute.Second, StringTable.Get(18560));
                    if (display == null || display != StringTable.Get(18574))
                        continue;

                    // A hidden element in RTF preview removes the simple report's last Paragraph.
                    // If no simple paragraph is open and there is no simple container,
                    // skipParagraph is set so the next paragraph start creates none.
                    if (generateMode == eGenerate.egRTFPreview)
                    {
                        if (simpleParagraph != null)
                        {
                            Section simpleSection = currentReportSimple.LastSection;
                            int count = simpleSection.Elements.Count;
                            if (count > 0 && simpleSection.Elements[count - 1] is Paragraph)
                                simpleSection.Elements.RemoveObjectAt(count - 1);
                        }
                        // The second null test chooses between two effects: clearing the open
                        // paragraph, or, when none is open, deferring the hide to the next
                        // paragraph through skipParagraph.
                        if (simpleParagraph != null)
                            simpleParagraph = null;
                        else if (simpleContainer == null)
                            skipParagraph = true;
                    }
                    else if (paragraphContinued)
                    {
                        if (currentParagraph != null)
                        {
                            Section section = currentReport.LastSection;
                            int count = section.Elements.Count;
                            if (count > 0 && section.Elements[count - 1] is Paragraph)
                                section.Elements.RemoveObjectAt(count - 1);
                        }
                        if (currentParagraph != null)
                            currentParagraph = null;
                        else if (currentContainer == null)
                            skipParagraph = true;
                    }
                }
            }

            // The entry is pushed only while trackTags is set, matching the pop done by end tags
            // under the same condition.
            if (trackTags)
                styleStack.Push(style);
        }
    }
}
