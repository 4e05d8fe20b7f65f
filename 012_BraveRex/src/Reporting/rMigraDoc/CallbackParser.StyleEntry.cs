/*
 * Defines a named record of optional formatting values (text, font style, size, width, height,
 * font), an output-target enum, and static helpers that each cast `object` arguments to concrete
 * types and forward to one MigraDoc, string, packaging, resource or converter call. A helper given
 * an argument of the wrong type throws InvalidCastException. A helper given null throws once a
 * member is used, except where the called API itself accepts null. The packaging helpers cover
 * opening a package over a stream, creating a part, writing to the part's stream, building a pack
 * URI and registering the package in PackageStore.
 */
#region REFERENCES

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Runtime.CompilerServices;
using BraveRex.Converters;
using BraveRex.Properties;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

#endregion

#region NAMESPACE

//
// NAMESPACE SHOULD NOT BE CHANGED!!!!!
//
namespace BraveRex.Reporting.rMigraDoc
{
    #region CLASS CallbackParser

    public partial class CallbackParser
    {
        internal partial class StyleEntry
        {
            /// <summary>
            /// Only the constructor sets name, and Name exposes it read-only. The nullable fields
            /// stay null until assigned, which separates an unset value from an explicit zero.
            /// </summary>
            private string name;
            private string text;
            private int? fontStyle;
            private float? fontSize;
            private float? width;
            private float? height;
            private Font font;

            /// <summary>
            /// Stores the name as given, with no null or empty check.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public StyleEntry(string name)
            {
                this.name = name;
            }

            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.name; }
            }

            public string Text
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.text; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { this.text = value; }
            }

            public int? FontStyle
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.fontStyle; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { this.fontStyle = value; }
            }

            public float? FontSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.fontSize; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { this.fontSize = value; }
            }

            public float? Width
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.width; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { this.width = value; }
            }

            public float? Height
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.height; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { this.height = value; }
            }

            public Font Font
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.font; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { this.font = value; }
            }
        }

        /// <summary>
        /// Members take the underlying values 0, 1 and 2 in declaration order.
        /// </summary>
        public enum eGenerate
        {
            egRTFPreview,
            egRTF,
            egPDF
        }

        /// <summary>
        /// The cast to Cell fails on any other object, so callers must pass the cell itself and not
        /// its format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static VerticalAlignment GetCellVerticalAlignment(object b) => ((Cell)b).VerticalAlignment;

        [MethodImpl(MethodImplOptions.NoInlining)] internal static ParagraphAlignment GetParagraphAlignment(object b) => ((ParagraphFormat)b).Alignment;

        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetShadingColor(object b) => ((Shading)b).Color;

        /// <summary>
        /// The cast needs exactly List&lt;float&gt;, so a List&lt;double&gt; or a float array
        /// fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetFloatListCount(object b) => ((List<float>)b).Count;

        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetCellListCount(object b) => ((List<Cell>)b).Count;

        /// <summary>
        /// Returns the Column that MigraDoc appends to the table, boxed as `object`, with its width
        /// taken from the Unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object AddTableColumn(object b, Unit c) => ((Table)b).AddColumn(c);

        /// <summary>
        /// String.IndexOf(string) compares using the current culture, returns -1 when absent and 0
        /// for an empty search string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int IndexOfString(object b, object c) => ((string)b).IndexOf((string)c);

        /// <summary>
        /// Ordinal search from index d. For "a;b;c", ';' and 2 it returns 3. A d outside 0..Length
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int IndexOfChar(object b, char c, int d) => ((string)b).IndexOf(c, d);

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetEntryFont(object b) => ((CallbackParser.StyleEntry)b).Font;

        /// <summary>
        /// The int comes from ReportFactory.FontStyle.GetStyle, matching the int? type of
        /// StyleEntry.FontStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetFontStyle(object b)
        {
            return ReportFactory.FontStyle.GetStyle((Font)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetEntryText(object b) => ((CallbackParser.StyleEntry)b).Text;

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetFont(object b, float size, int style) => ((ReportFactory)b).GetFont(size, style);

        /// <summary>
        /// Returns a new string instance with the same characters; a null argument throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object CopyString(object b)
        {
            return string.Copy((string)b);
        }

        /// <summary>
        /// Finds the first index at or after d holding any character of the array, or -1 if none
        /// does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int IndexOfAnyChar(object b, object c, int d) => ((string)b).IndexOfAny((char[])c, d);

        [MethodImpl(MethodImplOptions.NoInlining)] internal static char GetCharAt(object b, int c) => ((string)b)[c];

        /// <summary>
        /// Parses with the current culture and returns 0 for null. Under a culture whose decimal
        /// separator is a comma, "12.5" reads '.' as a group separator and yields 125.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static float ToSingle(object b)
        {
            return Convert.ToSingle((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetErrorString()
        {
            return Resources.StringError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object OpenPackage(object b, FileMode c, FileAccess d)
        {
            return Package.Open((Stream)b, c, d);
        }

        /// <summary>
        /// Replaces {0} in the format with c; a null c formats as an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatString(object b, object c)
        {
            return string.Format((string)b, c);
        }

        /// <summary>
        /// A null operand is treated as an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatStrings(object b, object c)
        {
            return string.Concat((string)b, (string)c);
        }

        /// <summary>
        /// Registers the package under an absolute URI; adding a URI that is already registered
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddPackageToStore(object b, object c)
        {
            PackageStore.AddPackage((Uri)b, (Package)c);
        }

        /// <summary>
        /// Creates a part with the given part URI and content type; a URI already used in the
        /// package throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object CreatePackagePart(object b, object c, object d) => ((Package)b).CreatePart((Uri)c, (string)d);

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetPartStream(object b) => ((PackagePart)b).GetStream();

        /// <summary>
        /// Writes e bytes starting at offset d of the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void WriteToStream(object b, object c, int d, int e) => ((Stream)b).Write((byte[])c, d, e);

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetPartUri(object b) => ((PackagePart)b).Uri;

        [MethodImpl(MethodImplOptions.NoInlining)] internal static object CreatePackUri(object b, object c)
        {
            return PackUriHelper.Create((Uri)b, (Uri)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] internal static Type GetTypeFromHandle(RuntimeTypeHandle b)
        {
            return Type.GetTypeFromHandle(b);
        }

        /// <summary>
        /// Calls ConvertBack on the converter with the given value, target type, parameter and
        /// culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConvertBitmapBack(object b, object c, Type targetType, object d, object e) => ((BitmapImageToByteArrayConverter)b).ConvertBack(c, targetType, d, (CultureInfo)e);
    }

    #endregion
}

#endregion
