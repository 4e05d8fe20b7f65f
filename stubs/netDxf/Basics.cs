// Stand-in for the outside netDxf library (old API): a small working replacement with only the
// members the tree calls. Vectors, colours, text alignment and the DXF version.
using System;

namespace netDxf
{
    public struct Vector3f
    {
        public Vector3f(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public override string ToString() => $"{X}, {Y}, {Z}";
    }

    public struct Vector2f
    {
        public Vector2f(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public override string ToString() => $"{X}, {Y}";
    }

    /// <summary>An AutoCAD Color Index colour. A colour given as RGB takes the nearest palette index.</summary>
    public class AciColor
    {
        public static AciColor ByLayer => new AciColor(256);
        public static AciColor Default => new AciColor(7);

        public AciColor(short index) { Index = index; }

        public AciColor(byte r, byte g, byte b) { Index = Nearest(r, g, b); }

        public short Index { get; set; }

        // Black and white both show as index 7 (drawn against the background).
        static short Nearest(byte r, byte g, byte b)
        {
            if (r == g && g == b && (r == 0 || r == 255)) return 7;
            short best = 7; double bestDistance = double.MaxValue;
            for (short i = 1; i < 256; i++)
            {
                var c = Rgb(i);
                double d = Math.Pow(c[0] - r, 2) + Math.Pow(c[1] - g, 2) + Math.Pow(c[2] - b, 2);
                if (d < bestDistance) { bestDistance = d; best = i; }
            }
            return best;
        }

        // The ACI palette: 1-9 named colours, 10-249 24 hues x 5 shades x (full, half) saturation, 250-255 greys.
        static double[] Rgb(short i)
        {
            switch (i)
            {
                case 1: return new double[] { 255, 0, 0 };
                case 2: return new double[] { 255, 255, 0 };
                case 3: return new double[] { 0, 255, 0 };
                case 4: return new double[] { 0, 255, 255 };
                case 5: return new double[] { 0, 0, 255 };
                case 6: return new double[] { 255, 0, 255 };
                case 7: return new double[] { 255, 255, 255 };
                case 8: return new double[] { 128, 128, 128 };
                case 9: return new double[] { 192, 192, 192 };
            }
            if (i >= 250) { double v = 51 + (i - 250) * 40.8; return new double[] { v, v, v }; }
            double hue = (i / 10 - 1) * 15.0, value = new[] { 1.0, 0.65, 0.5, 0.3, 0.15 }[(i % 10) / 2];
            double saturation = i % 2 == 0 ? 1.0 : 0.5, sector = hue / 60.0, f = sector - Math.Floor(sector);
            double p = value * (1 - saturation), q = value * (1 - saturation * f), t = value * (1 - saturation * (1 - f));
            double[] rgb;
            switch ((int)Math.Floor(sector) % 6)
            {
                case 0: rgb = new[] { value, t, p }; break;
                case 1: rgb = new[] { q, value, p }; break;
                case 2: rgb = new[] { p, value, t }; break;
                case 3: rgb = new[] { p, q, value }; break;
                case 4: rgb = new[] { t, p, value }; break;
                default: rgb = new[] { value, p, q }; break;
            }
            return new[] { rgb[0] * 255, rgb[1] * 255, rgb[2] * 255 };
        }
    }

    public enum TextAlignment
    {
        TopLeft, TopCenter, TopRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        BottomLeft, BottomCenter, BottomRight,
        BaselineLeft, BaselineCenter, BaselineRight
    }
}

namespace netDxf.Header
{
    /// <summary>The version asked for when saving; this replacement always writes AutoCAD 2000 (AC1015).</summary>
    public enum DxfVersion
    {
        AutoCad12,
        AutoCad2000,
        AutoCad2004,
        AutoCad2007,
        AutoCad2010
    }
}

namespace netDxf.Tables
{
    public class Layer
    {
        public Layer(string name) { Name = name; }
        public string Name { get; }
        public AciColor Color { get; set; } = AciColor.Default;
        public LineType LineType { get; set; } = LineType.Continuous;
    }

    public class LineType
    {
        public LineType(string name, string description, params double[] pattern) { Name = name; Description = description; Pattern = pattern; }
        public string Name { get; }
        public string Description { get; }
        /// <summary>Dash lengths: positive drawn, negative gap, zero a dot.</summary>
        public double[] Pattern { get; }
        public static LineType ByLayer => new LineType("ByLayer", "");
        public static LineType Continuous => new LineType("Continuous", "Solid line");
        public static LineType DashDot => new LineType("DashDot", "Dash dot __ . __ . __", 0.5, -0.25, 0.0, -0.25);
    }

    /// <summary>A line weight in hundredths of a millimetre; negative values are ByLayer (-1), ByBlock (-2) and Default (-3).</summary>
    public class Lineweight
    {
        public Lineweight(short value) { Value = value; }
        public short Value { get; }
        public static Lineweight ByLayer => new Lineweight(-1);
        public static Lineweight ByBlock => new Lineweight(-2);
        public static Lineweight Default => new Lineweight(-3);
    }

    public class TextStyle
    {
        public TextStyle(string name, string font) { Name = name; Font = font; }
        public string Name { get; }
        public string Font { get; }
        public static TextStyle Default => new TextStyle("Standard", "simplex.shx");
    }
}
