/*
 * Holds the drawing defaults as static fields: a stroke thickness and a brush for each kind of
 * drawn element, plus text sizes and text brushes. All of them are assigned once in the static
 * constructor. The fields are public and writable, so any code can change a value, and every later
 * reader sees the change. Nothing resets them. The struct has no instance data, so all use goes
 * through the type name.
 */
using System.Windows.Media;

namespace BraveRex.OldControls
{
    public struct DrawSettings
    {
        /// <summary>
        /// Stroke widths for each element kind. Each is 0.5, except the weld path (1.5), the
        /// section line and force (1), and the catch-all Other (2.5).
        /// </summary>
        public static double OtherThickness;

        public static double ProfileThickness;

        public static double PlateThickness;

        public static double DimLineThickness;

        public static double WeldPathThickness;

        public static double WeldMarkThickness;

        public static double DescriptionThickness;

        public static double GapLineThickness;

        public static double AxisLineThickness;

        public static double SecLineThickness;

        public static double StiffenerThickness;

        public static double BoltThickness;

        public static double ForceThickness;

        public static double HiddenThickness;


        /// <summary>
        /// Stroke brushes are all black except Other (yellow), the dimension and axis lines (gray),
        /// the active dimension line (red) and hidden lines (light gray).
        /// </summary>
        public static Brush OtherBrush;

        public static Brush ProfileBrush;

        public static Brush PlateBrush;

        public static Brush DimLineBrush;

        public static Brush DimLineBrushActive;

        public static Brush WeldPathBrush;

        public static Brush WeldMarkBrush;

        public static Brush DescriptionBrush;

        public static Brush GapLineBrush;

        public static Brush AxisLineBrush;

        public static Brush SecLineBrush;

        public static Brush StiffenerBrush;

        public static Brush BoltBrush;

        public static Brush ForceBrush;

        public static Brush HiddenBrush;


        /// <summary>
        /// Text sizes are 8 for each named kind and 20 for Other.
        /// </summary>
        public static double OtherTextSize;

        public static double DimTextSize;

        public static double SecTextSize;

        public static double DescriptionTextSize;

        public static double ForceTextSize;

        public static double WeldTextSize;


        /// <summary>
        /// Text brushes are all black by default. There is no text brush for Other.
        /// </summary>
        public static Brush DimTextBrush;

        public static Brush SecTextBrush;

        public static Brush DescriptionTextBrush;

        public static Brush ForceTextBrush;

        public static Brush WeldTextBrush;

        /// <summary>
        /// C# runs this before the first access to any static field, so readers never see unset
        /// zero or null values. The brushes come from the shared frozen Brushes instances, so
        /// replace a field with a new brush instead of modifying the one assigned here.
        /// </summary>
        static DrawSettings()
        {
            OtherThickness = 2.5;
            ProfileThickness = 0.5;
            PlateThickness = 0.5;
            DimLineThickness = 0.5;
            WeldPathThickness = 1.5;
            WeldMarkThickness = 0.5;
            DescriptionThickness = 0.5;
            GapLineThickness = 0.5;
            AxisLineThickness = 0.5;
            SecLineThickness = 1;
            StiffenerThickness = 0.5;
            BoltThickness = 0.5;
            ForceThickness = 1;
            HiddenThickness = 0.5;

            OtherBrush = Brushes.Yellow;
            ProfileBrush = Brushes.Black;
            PlateBrush = Brushes.Black;
            DimLineBrush = Brushes.Gray;
            DimLineBrushActive = Brushes.Red;
            WeldPathBrush = Brushes.Black;
            WeldMarkBrush = Brushes.Black;
            DescriptionBrush = Brushes.Black;
            GapLineBrush = Brushes.Black;
            AxisLineBrush = Brushes.Gray;
            SecLineBrush = Brushes.Black;
            StiffenerBrush = Brushes.Black;
            BoltBrush = Brushes.Black;
            ForceBrush = Brushes.Black;
            HiddenBrush = Brushes.LightGray;

            OtherTextSize = 20;
            DimTextSize = 8;
            SecTextSize = 8;
            DescriptionTextSize = 8;
            ForceTextSize = 8;
            WeldTextSize = 8;

            DimTextBrush = Brushes.Black;
            SecTextBrush = Brushes.Black;
            DescriptionTextBrush = Brushes.Black;
            ForceTextBrush = Brushes.Black;
            WeldTextBrush = Brushes.Black;
        }
    }
}
