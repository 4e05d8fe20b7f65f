/*
 * Describes one entry of a column, which is either text or an image, together with its font,
 * alignment, leading and snap point. Text and image path share one string field, and the element
 * type decides whether the Text or the Path property reads and writes it, so the type has to be
 * set before the content. The factory methods build typed elements. The constructor derives the
 * leading from the font two levels up the owner chain, so the owning column and its own owner must
 * already exist. MyNumberIs finds the element's position by scanning its owning column.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;


namespace BraveRex.Reporting.rMigraDoc
{
    public partial class StemElement
    {
        /// <summary>
        /// etUncertain is the type the two-argument constructor leaves in place; with it, Text and
        /// Path both read as empty and ignore writes.
        /// </summary>
        public enum ElementType 
        { 
            etUncertain, 
            etText, 
            etImage 
        };

        ElementType myType;

        string myControlMark;

        float myLeading;

        System.Drawing.PointF mySnapPoint;

        ColumnElement myOwner;

        Font myFont;

        /// <summary>
        /// Holds the text for etText elements and the file path for etImage elements; changing Type
        /// afterwards makes the same string appear under the other property.
        /// </summary>
        string myPath; 

        VerticalAlignment myVAlign;

        ParagraphAlignment myHAlign;

        public ColumnElement Owner
        {
            get
            {
                return myOwner;
            }
        }

        public StemElement(ColumnElement Owner, string ControlMark)
        {
            myType = StemElement.ElementType.etUncertain;

            myControlMark = ControlMark;

            myOwner = Owner;

            // Leading is one and a half times the size of the owner's owner's font, so size 10
            // gives 15; it is computed once here and does not follow later font changes.
            myLeading = (float)OwnerFont().Size*1.5f;

            this.VAlign = VerticalAlignment.Center;

            this.HAlign = ParagraphAlignment.Center;
        }

        /// <summary>A stem element of the given type.</summary>
        public StemElement(ColumnElement Owner, StemElement.ElementType Type, string ControlMark)
            : this(Owner, ControlMark)
        {
            // The type is assigned only after the chained constructor has run, and that
            // constructor does not depend on it.
            myType = Type;
        }

        public static StemElement CreateTextElement(ColumnElement Owner, string ControlMark, string Text)
        {
            StemElement e = new StemElement(Owner, StemElement.ElementType.etText, ControlMark);

            e.Text = Text;

            return e;
        }

        public static StemElement CreateTextElement(ColumnElement Owner, string ControlMark, string Text, Font Font)
        {
            StemElement e = CreateTextElement(Owner, ControlMark, Text);

            // The stored font is returned by the getter only because this element is etText.
            e.Font = Font;

            return e;
        }

        public static StemElement CreateImageElement(ColumnElement Owner, string ControlMark, string Path)
        {
            StemElement e = new StemElement(Owner, StemElement.ElementType.etImage, ControlMark);

            e.Path = Path;

            return e;
        }

        public string Text
        {
            get
            {
                if (myType == StemElement.ElementType.etText)
                {
                    return myPath;
                }

                return string.Empty;

            }
            set
            {
                // Writes are dropped silently for non-text elements, which is why the factory sets
                // the type before assigning the text.
                if (myType != StemElement.ElementType.etText)
                {
                    return;
                }

                myPath = value;
                
            }
        }

        public string Path
        {
            get
            {
                if (myType == StemElement.ElementType.etImage)
                {
                    return myPath;
                }

                return string.Empty;

            }
            set
            {
                if (myType != StemElement.ElementType.etImage)
                {
                    return;
                }

                myPath = value;

            }
        }

        public Font Font
        {
            get
            {
                // Non-text elements report the owner chain's font even if Font was assigned; a
                // text element returns myFont, which is null until set.
                if (myType != StemElement.ElementType.etText)
                {
                    return OwnerFont();
                }

                return myFont;
            }
            set
            {
                myFont = value;
            }
        }

        private Font OwnerFont()
        {
            return myOwner.Owner.Font;
        }

        public string ControlMark
        {
            get { return myControlMark; }
            set { myControlMark = value; }
        }

        public StemElement.ElementType Type
        {
            get { return myType; }
            set { myType = value; }
        }

        public int MyNumberIs()
        {
            // Returns the zero-based index of the first entry in the owning column that equals
            // this element, or -1 if none does.
            int lres = -1, lti = -1;

            for (lti = 0; lti < myOwner.Count; lti++)
			{
                if (myOwner[lti] == this)
                {
                    lres = lti;
                    break;
                }
			}

            return lres;
        }

        public float Leading
        {
            get
            {
                return myLeading;

            }
            set
            {
                myLeading = value;
            }
        }

        public VerticalAlignment VAlign
        {
            get { return myVAlign; }
            set { myVAlign = value; }
        }

        public ParagraphAlignment HAlign
        {
            get { return myHAlign; }
            set { myHAlign = value; }
        }

        /// <summary>
        /// Defaults to the origin (0, 0) until assigned.
        /// </summary>
        public System.Drawing.PointF SnapPoint
        {
            get
            {
                return mySnapPoint;
            }
            set
            {
                mySnapPoint = value;
            }
        }
    }
}
