/*
 * Extension methods that query and rearrange the blocks of a WPF flow document. Tag-based section
 * lookups share one pattern: snapshot the top-level Section blocks into an array, scan it for the
 * first section whose Tag hash code equals the requested tag's, then act on the live
 * BlockCollection. Positions passed in or returned are indexes into that section-only array, not
 * into all blocks. Image collection and the sub/superscript conversion walk nested sections, table
 * cells and paragraph inlines recursively. InsertSection, the move methods and RemoveAllSections
 * are built from ContainSection, MoveBefore/MoveAfter and RemoveSection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.CompilerServices;

namespace BraveRex.Reporting
{
    public static class FlowDocumentExtentions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Section[] Sections(this IEnumerable<Block> blocks)
        {
            // Only direct children are filtered, so sections inside other sections or table cells
            // are not included. The array is a snapshot, so callers can remove or insert blocks
            // while walking it.
            return blocks.OfType<Section>().ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Block[] Blocks(this IEnumerable<Block> blocks)
        {
            // Every element is already a Block, so this mainly copies the sequence into an array
            // that stays stable while the collection is changed.
            return blocks.OfType<Block>().ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Paragraph[] Paragraphs(this IEnumerable<Block> blocks)
        {
            return blocks.OfType<Paragraph>().ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Table[] Tables(this IEnumerable<Block> blocks)
        {
            return blocks.OfType<Table>().ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image[] Images(this IEnumerable<Block> blocks)
        {
            // Gathers images recursively in document order. A section recurses into its blocks, a
            // table into every cell, and a paragraph into its inlines. A BlockUIContainer adds its
            // child when that child is an Image. Any other block kind, such as a List, is passed
            // over.
            var list = new List<Image>();

            foreach (var block in blocks)
            {
                if (block is Section)
                {
                    var section = block as Section;

                    var imgs = section.Blocks.Images();
                    foreach (var im in imgs)
                    {
                        var iml = im;
                        list.Add(iml);
                    }

                    continue;
                }

                if (block is Table)
                {
                    var table = block as Table;

                    foreach (var tableRowGroup in table.RowGroups)
                    {
                        foreach (var tableRow in tableRowGroup.Rows)
                        {
                            foreach (var tableCell in tableRow.Cells)
                            {
                                var imgs = tableCell.Blocks.Images();
                                foreach (var im in imgs)
                                {
                                    var iml = im;
                                    list.Add(iml);
                                }
                            }
                        }
                    }

                    continue;
                }

                if (block is Paragraph)
                {
                    var para = block as Paragraph;
                    var imgs = para.Inlines.Images();
                    foreach (var im in imgs)
                    {
                        var iml = im;
                        list.Add(iml);
                    }

                    continue;
                }

                if (block is BlockUIContainer)
                {
                    var blk = block as BlockUIContainer;
                    // The as cast yields null when the child is some other UI element, so only
                    // Image children are added.
                    var img = blk.Child as Image;
                    if (img != null)
                        list.Add(img);

                    continue;
                }
            }

            return list.ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image[] Images(this IEnumerable<Inline> inlines)
        {
            var list = new List<Image>();

            // Only InlineUIContainer elements directly in this sequence are checked; inlines held
            // inside a Span are not descended into.
            foreach (var inline in inlines)
            {
                if (inline is InlineUIContainer)
                {
                    var inlineUI = inline as InlineUIContainer;
                    var img = inlineUI.Child as Image;
                    if (img != null)
                        list.Add(img);

                    continue;
                }
            }

            return list.ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveAfter(this BlockCollection blocks, Block b1, Block b2)
        {
            // Removing b2 first detaches it so it can be placed at its new spot; InsertAfter then
            // needs b1 to still be in the collection.
            blocks.Remove(b2);
            blocks.InsertAfter(b1, b2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveBefore(this BlockCollection blocks, Block b1, Block b2)
        {
            blocks.Remove(b2);
            blocks.InsertBefore(b1, b2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertSection(this BlockCollection blocks, Section sect, int pos)
        {
            int p;
            // A section whose tag has the same hash code is removed first, so inserting replaces
            // it rather than duplicating it. A null tag matches nothing, and this step is skipped.
            if (blocks.ContainSection(sect.Tag, out p))
            {
                blocks.RemoveSection(p);
            }

            // The section list is taken after that removal, so pos is counted among the remaining
            // sections. Example: with sections A, B, C, inserting D at pos 1 gives A, D, B, C.
            // With pos 3 or more, or with no sections at all, D is appended after all blocks.
            Section[] sects = blocks.Sections();
            int l = sects.GetLength(0);
            bool f1 = ((l != 0) && (pos < l));
            if (f1)
                blocks.InsertBefore(sects[pos], sect);
            else
                blocks.Add(sect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveSectionUp(this BlockCollection blocks, object sectTag)
        {
            Section[] sects = blocks.Sections();
            int l = sects.GetLength(0);
            bool f = false;
            int i = 0;
            // The loop's i++ runs once more after the matching iteration, so on exit i is one past
            // the match (a match at index 2 exits with i at 3). This is why i is decremented
            // afterwards. Sections with a null tag are skipped, and only hash codes are compared.
            for (; (f != true) && (i < l); i++)
            {
                object tag = sects[i].Tag;
                if (tag == null)
                    continue;

                f = (tag.GetHashCode() == sectTag.GetHashCode());
            }

            if (f) //found
            {
                i--;
                // The first section can't move up. MoveBefore puts the section directly before the
                // previous section, so non-section blocks that lay between them end up after it:
                // S0, P, S1 becomes S1, S0, P.
                if (i > 0)
                {
                    blocks.MoveBefore(sects[i - 1], sects[i]);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveSectionDown(this BlockCollection blocks, object sectTag)
        {
            Section[] sects = blocks.Sections();
            // ll is the last section index; a section there has no next section to move past.
            int ll = sects.GetLength(0) - 1;
            int l = sects.GetLength(0);
            bool f = false;
            int i = 0;
            for (; (f != true) && (i < l); i++)
            {
                object tag = sects[i].Tag;
                if (tag == null)
                    continue;

                f = (tag.GetHashCode() == sectTag.GetHashCode());
            }

            if (f) //found
            {
                i--;
                if (i < ll)
                {
                    // With blocks S0, P, S1, moving S0 down removes it and inserts it right after
                    // S1, giving P, S1, S0.
                    blocks.MoveAfter(sects[i + 1], sects[i]);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainSection(this BlockCollection blocks, object sectTag, out Section sect)
        {
            int l;
            bool f;
            Section[] sects = blocks.Sections();
            int i;

            sect = null;

            l = sects.GetLength(0);

            f = false;
            // Returns true with sect set to the first section whose tag hash matches, or false
            // with sect left null.
            for (i = 0; (f != true) && (i < l); i++)
            {
                object tag = sects[i].Tag;
                if (tag == null)
                    continue;

                f = (tag.GetHashCode() == sectTag.GetHashCode());
            }

            if (f)
                sect = sects[i - 1];
            return f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainSection(this BlockCollection blocks, object sectTag, out int pos)
        {
            int l;
            bool f;
            Section[] sects = blocks.Sections();
            int i;

            // pos is an index among sections only, which is what RemoveSection(int) and
            // InsertSection expect.
            pos = -1; //If not found -1 will be return as Position.

            if (sectTag == null)
                return false;

            l = sects.GetLength(0);

            f = false;
            for (i = 0; (f != true) && (i < l); i++)
            {
                object tag = sects[i].Tag;
                if (tag == null)
                    continue;

                f = (tag.GetHashCode() == sectTag.GetHashCode());
            }

            if (f)
                pos = i - 1;
            return f;
        }

        /// <summary>
        /// Removes the first section whose tag hash matches and returns it, so the caller can
        /// reinsert it. When nothing matches, it returns null and leaves the collection unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Section RemoveSection(this BlockCollection blocks, object sectTag)
        {
            Section[] sects = blocks.Sections();
            int l = sects.GetLength(0);
            bool f = false;
            int i = 0;
            Section backup = null;

            f = false;
            for (i = 0; (f != true) && (i < l); i++)
            {
                object tag = sects[i].Tag;
                if (tag == null)
                    continue;

                f = (tag.GetHashCode() == sectTag.GetHashCode());
            }

            if (f)
            {
                i--;
                backup = sects[i];
                blocks.Remove(backup);
            }
            return backup;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Section RemoveSection(this BlockCollection blocks, int pos)
        {
            Section[] sects = blocks.Sections();
            int l = sects.GetLength(0);
            Section backup = null;
            bool f;

            // A negative pos, or one at or past the section count, counts as out of range; then
            // nothing is removed and null is returned. Example: with 3 sections, pos 2 removes the
            // last one and pos 3 returns null.
            if (pos <= -1)
            {
                f = true;
            }
            else
            {
                f = (pos >= l);
            }

            if (!f)
            {
                backup = sects[pos];
                blocks.Remove(backup);
            }
            
            return backup;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SectionCount(this BlockCollection blocks)
        {
            Section[] sects = blocks.Sections();
            return sects.GetLength(0);
        }

        /// <summary>
        /// Removes every top-level section except those whose tag equals a name in withoutNames.
        /// Tags are cast to string, so each section tag here must be a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveAllSections(this BlockCollection blocks, List<string> withoutNames)
        {
            Section[] sects = blocks.Sections();
            int l = sects.GetLength(0);
            List<string> list_sects = new List<string>();
            for (int i = 0; i < l; i++)
            {
                string tag = (string)sects[i].Tag;
                //skip without names
                bool f = false;
                foreach (string s in withoutNames)
                {
                    // This is string equality. If withoutNames holds null, null-tagged sections
                    // also match and are kept.
                    if (tag == s) { f = true; break; }
                }

                if (f == true)
                    continue;
                if (tag == null)
                {
                    // Null-tagged sections can't be removed by tag, so they are removed directly.
                    // The loop walks the snapshot array, so the removal doesn't disturb it.
                    blocks.Remove(sects[i]);
                    continue;
                }
                list_sects.Add(tag);
            }
            // Removal by tag runs after the scan. Each call removes the first section still
            // carrying that tag, so two sections sharing a tag are both removed by their two list
            // entries.
            foreach(string tag in list_sects)
            { 
                blocks.RemoveSection(tag);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertSubSupToRTBFormat(this IEnumerable<Block> blocks)
        {
            // Same conversion, keeping the font size unchanged.
            return blocks.ConvertSubSupToRTBFormat(false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertSubSupToRTBFormat(this IEnumerable<Block> blocks, bool decreaseFont)
        {
            // Sums the conversions found through nested sections and paragraphs while walking the
            // blocks recursively.
            int count = 0;
            foreach (var block in blocks)
            {
                if (block is Section)
                {
                    var section = block as Section;
                    count += section.Blocks.ConvertSubSupToRTBFormat(decreaseFont);
                    continue;
                }

                // A Paragraph is neither a Section nor a Table, so for it the later Table check
                // simply fails.
                var para = block as Paragraph;
                if (para != null)
                    count += para.Inlines.ConvertSubSupToRTBFormat(decreaseFont);
                
                if (block is Table)
                {
                    var table = block as Table;

                    foreach (var tableRowGroup in table.RowGroups)
                    {
                        foreach (var tableRow in tableRowGroup.Rows)
                        {
                            foreach (var tableCell in tableRow.Cells)
                            {
                                // Each cell's blocks go through the same block-level walk, so
                                // sections and tables nested in cells are converted too.
                                tableCell.Blocks.ConvertSubSupToRTBFormat(decreaseFont);
                            }
                        }
                    }
                }
            }

            return count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertSubSupToRTBFormat(this InlineCollection inlines)
        {
            return inlines.ConvertSubSupToRTBFormat(false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertSubSupToRTBFormat(this InlineCollection inlines, bool decreaseFont)
        {
            // Only inlines directly in this collection are examined; runs inside a Span are not
            // reached.
            int count = 0;
            // With decreaseFont the size is divided by 1.2, so 12 becomes 10; otherwise the size
            // is unchanged.
            double scaleFactor = decreaseFont ? 1.2 : 1.0;
            foreach (var inline in inlines)
            {
                // The font variant is replaced by a baseline shift on the inline, and Variants is
                // reset to Normal. A repeated call therefore finds nothing to convert and does not
                // shrink the text again.
                var v = inline.Typography.Variants;
                if (v == FontVariants.Superscript)
                {
                    count++;
                    // Reading FontSize gives the effective, possibly inherited size; writing it
                    // sets the value locally on this inline.
                    inline.FontSize = inline.FontSize / scaleFactor;
                    inline.BaselineAlignment = System.Windows.BaselineAlignment.Superscript;
                    inline.Typography.Variants = FontVariants.Normal;
                }
                else
                    if (v == FontVariants.Subscript)
                    {
                        count++;
                        inline.FontSize = inline.FontSize / scaleFactor;
                        inline.BaselineAlignment = System.Windows.BaselineAlignment.Subscript;
                        inline.Typography.Variants = FontVariants.Normal;
                    }
            }
            return count;
        }
    }


}
