/*
 * Keeps an ordered list of StemElement items for a column inside a FooterOrHeader. Text and image
 * items are made by StemElement factories that receive this column, while ready-made items can be
 * appended or inserted; every add returns the item's index. Items can be found by control mark,
 * and MyNumberIs finds the column's own index by scanning its owner.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace BraveRex.Reporting.rMigraDoc
{
    public class ColumnElement : IEnumerable<StemElement>
    {
        /// <summary>
        /// List order is the index used by the indexer, the Add and Insert results and
        /// EraseElement.
        /// </summary>
        private List<StemElement> Stems = new List<StemElement>();
        private PointF positionSnap;
        /// <summary>
        /// Set by the constructor to the footer or header that creates the column; MyNumberIs
        /// looks the column up there.
        /// </summary>
        private FooterOrHeader Container;

        public ColumnElement(FooterOrHeader owner)
        {
            Container = owner;
        }

        /// <summary>
        /// Lazy iterator over the list; changing Stems during a foreach makes the list enumerator
        /// throw InvalidOperationException.
        /// </summary>
        public IEnumerator<StemElement> GetEnumerator()
        {
            foreach (StemElement stem in Stems)
            {
                yield return stem;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public StemElement this[int i]
        {
            get
            {
                return Stems[i];
            }
            set
            {
                Stems[i] = value;
            }
        }

        public enum Alignment { aTop, aBottom }

        public int Count
        {
            get
            {
                return Stems.Count;
            }
        }

        public PointF SnapPoint
        {
            get
            {
                return positionSnap;
            }
            set
            {
                positionSnap = value;
            }
        }

        public FooterOrHeader Owner
        {
            get
            {
                return Container;
            }
        }

        /// <summary>
        /// Returns the new item's index, so the first item added to an empty column gets 0.
        /// </summary>
        public int AddText(string controlMark, string text)
        {
            StemElement stEl = StemElement.CreateTextElement(this, controlMark, text);
            Stems.Add(stEl);
            return Stems.Count - 1;
        }

        public int AddImage(string controlMark, string path)
        {
            StemElement stEl = StemElement.CreateImageElement(this, controlMark, path);
            Stems.Add(stEl);
            return Stems.Count - 1;
        }

        /// <summary>
        /// The element is appended as given, and the same instance may be added twice.
        /// </summary>
        public int AddElement(StemElement element)
        {
            Stems.Add(element);
            return Stems.Count - 1;
        }

        /// <summary>
        /// Out-of-range positions are clamped rather than rejected: with 3 items, pos -2 inserts at
        /// 0, and pos 7 appends and returns 3.
        /// </summary>
        public int InsertElement(int pos, StemElement element)
        {
            if (pos < 0)
            {
                pos = 0;
            }

            if (pos < Stems.Count)
            {
                Stems.Insert(pos, element);
                return pos;
            }

            Stems.Add(element);
            return Stems.Count - 1;
        }

        /// <summary>
        /// Returns the first match only, or -1 when none; comparison is ordinal string equality.
        /// </summary>
        public int GetElementPositionByControlMark(string controlMark)
        {
            int position = -1;
            for (int index = 0; index < Stems.Count; index++)
            {
                if (Stems[index].ControlMark == controlMark)
                {
                    position = index;
                    break;
                }
            }

            return position;
        }

        public int MyNumberIs()
        {
            int positionIndex = -1;
            for (int index = 0; index < Owner.Count; index++)
            {
                // Reference identity, so the result is -1 if the owner does not hold this exact
                // instance.
                if (ReferenceEquals(Owner[index], this))
                {
                    positionIndex = index;
                    break;
                }
            }

            return positionIndex;
        }

        public void Clear()
        {
            Stems.Clear();
        }

        /// <summary>
        /// An invalid pos throws from the list; items after pos shift down by one index.
        /// </summary>
        public StemElement EraseElement(int pos)
        {
            StemElement st1 = Stems[pos];
            Stems.RemoveAt(pos);
            return st1;
        }
    }
}
