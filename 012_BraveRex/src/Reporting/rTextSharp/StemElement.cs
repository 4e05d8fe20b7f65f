using iTextSharp.text;

namespace BraveRex.Reporting.rTextSharp
{
	/// <summary>
	/// Represents an element of a report. The element can be either text or an image, and is owned by a column element.
	/// </summary>
	public partial class StemElement
	{
		/// <summary>
		/// Contains all supported types for the element.
		/// </summary>
		public enum ElementType { etUncertain, etText, etImage };

		private ElementType FType;
		private string FControlMark;
		private float FLeading;
		private System.Drawing.PointF FSnapPoint;
		private ColumnElement FOwner;
		private Font fiTextFont;
		/// <summary>
		/// Shared by Text and Path; which one it holds depends on Type, so changing Type later
		/// exposes the same string under the other property.
		/// </summary>
		private string fiTextString;
		private int FVAlign;
		private int FHAlign;

		/// <summary> Gets the column element that owns this element.</summary>
		public ColumnElement Owner
		{
			get
			{
				return FOwner;
			}
		}

		// Constructors

		/// <summary> Instantiates a stem element of uncertain type, without setting the element value.
		/// The leading is taken from the font of the owning header or footer.
		/// </summary>
		public StemElement(ColumnElement Owner, string ControlMark)
		{
			FType = ElementType.etUncertain;
			// Default alignment
			VAlign = 5;
			HAlign = 1;
			FOwner = Owner;
			this.FControlMark = ControlMark;
			// Must run after FOwner is assigned, since OwnerFont reads through it. Leading is one
			// and a half times the owner's font size, so a 10-point font gives 15.
			this.FLeading = OwnerFont().Size * 1.5f;
		}

		/// <summary> Instantiates a stem element of the given type.</summary>
		public StemElement(ColumnElement Owner, ElementType Type, string ControlMark)
			: this(Owner, ControlMark)
		{
			FType = Type;
		}

		/// <summary> Creates and returns a new stem element representing text data.</summary>
		public static StemElement CreateTextElement(ColumnElement Owner, string ControlMark, string Text)
		{
			StemElement Result = null;
			// The type is fixed here, before Text is set, because the Text setter ignores
			// assignments unless the type is etText.
			StemElement element = new StemElement(Owner, ElementType.etText, ControlMark);
			Result = element;
			element.Text = Text;
			return Result;
		}

		/// <summary> Creates and returns a new stem element representing text data in the given font.</summary>
		public static StemElement CreateTextElement(ColumnElement Owner, string ControlMark, string Text, Font Font)
		{
			StemElement Result = null;
			StemElement element = CreateTextElement(Owner, ControlMark, Text);
			Result = element;
			// The Font setter stores the value for any type, but only a text element's getter
			// returns it.
			element.Font = Font;
			return Result;
		}

		/// <summary> Creates and returns a new stem element representing image data.</summary>
		public static StemElement CreateImageElement(ColumnElement Owner, string ControlMark, string Path)
		{
			StemElement Result = null;
			// The type must be etImage before Path is assigned, or the Path setter drops the
			// value.
			StemElement element = new StemElement(Owner, ElementType.etImage, ControlMark);
			Result = element;
			element.Path = Path;
			return Result;
		}

		/// <summary>
		/// Gets or sets the text of the element, as freeform data. Returns an empty string, and ignores
		/// assignments, unless the element is a text element.
		/// </summary>
		public string Text { get { string Result; if (Type == ElementType.etText) Result = fiTextString; else Result = string.Empty; return Result; } set { if (Type == ElementType.etText) fiTextString = value;;} }
		/// <summary>
		/// Gets or sets the path of the element. Returns an empty string, and ignores
		/// assignments, unless the element is an image element.
		/// </summary>
		public string Path { get { string Result; if (Type == ElementType.etImage) Result = fiTextString; else Result = string.Empty; return Result; } set { if (Type == ElementType.etImage) fiTextString = value;;} }
		/// <summary>
		/// Gets or sets the font of the element. For a text element, this is the font set on the element;
		/// otherwise it is the font of the owning header or footer.
		/// </summary>
		public Font Font { get { Font Result; if (Type == ElementType.etText) Result = fiTextFont; else Result = OwnerFont(); return Result; } set { fiTextFont = value;;} }

		/// <summary>
		/// Assumes the column's owner is a FooterOrHeader; the cast throws if it is not, and FOwner
		/// must be set before this is called.
		/// </summary>
		private Font OwnerFont()
		{
			return FOwner.Owner.Font;
		}

		/// <summary>
		/// Gets or sets the mark identifying the report control from the report layout file that stipulated this element.
		/// </summary>
		public string ControlMark { get { return FControlMark; } set { FControlMark = value;;} }
		/// <summary> Gets or sets the type of the element.</summary>
		public ElementType Type { get { return FType; } set { FType = value;;} }

		/// <summary>
		/// Returns the index of this element within its parent column element, or -1 if not found.
		/// </summary>
		public int MyNumberIs()
		{
			int Result = -1;
			// Compares by reference, so only this exact instance matches; the first match wins.
			for (int Element = 0; Element < FOwner.Count; Element++)
			{
				if (FOwner[Element] == this)
				{
					Result = Element;
					break;
				}
			}
			return Result;
		}
		/// <summary> Gets or sets the leading of the element. This represents the vertical distance between lines of text.</summary>
		public float Leading { get { return FLeading; } set { FLeading = value;;} }
		/// <summary>
		/// Gets or sets the vertical align of the element. Defaults to 5.
		/// </summary>
		public int VAlign
		{
			get => FVAlign;
			set => FVAlign = value;
		}
		/// <summary>
		/// Gets or sets the horizontal align of the element. Defaults to 1.
		/// </summary>
		public int HAlign
		{
			get => FHAlign;
			set => FHAlign = value;
		}
		/// <summary>
		/// Gets or sets the point where the element touches at its left and at its bottom. It's okay
		/// for this property to have left and bottom element values of zero.
		/// </summary>
		public System.Drawing.PointF SnapPoint
		{
			get => FSnapPoint;
			set => FSnapPoint = value;
		}
	}
}
