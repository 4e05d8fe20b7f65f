/*
 * Holds the drawing styles used throughout the viewer: a stroke thickness and brush for each
 * element category, plus text sizes and text brushes. All of them are public mutable static fields
 * of a struct, set to defaults by the static constructor. Every reader shares one set of values,
 * so an assignment anywhere restyles all later drawing.
 */
#region ENG: Drawing properties / RUS: Графические свойств [...]
using System.Windows.Media;

namespace EC7.TmpViewer
{
    public struct DrawEC7
    {
        /// <summary>
        /// The type declares an explicit static constructor, so the runtime runs it once, before
        /// the first access to any field. The first reader therefore sees these defaults rather
        /// than zero and null.
        /// </summary>
        static DrawEC7()
        {
            OtherThickness = 2.5;
            // The Brushes properties return frozen shared brushes. To restyle, assign a new brush
            // to the field rather than changing this brush's colour.
            OtherBrush = Brushes.Yellow;
            ProfileThickness = 0.5;
            ProfileBrush = Brushes.Black;
            PlateThickness = 1;
            PlateBrush = Brushes.Black;
            DimLineThickness = 0.5;
            DimLineBrush = Brushes.Black;
            // Dimension lines are the only category with a second brush: red here against black
            // for the normal one.
            DimLineBrushActive = Brushes.Red;
            WeldPathThickness = 1.5;
            WeldPathBrush = Brushes.Black;
            WeldMarkThickness = 0.5;
            WeldMarkBrush = Brushes.Black;
            DescriptionThickness = 0.5;
            DescriptionBrush = Brushes.Black;
            GapLineThickness = 0.5;
            GapLineBrush = Brushes.Black;
            AxisLineThickness = 0.5;
            AxisLineBrush = Brushes.Gray;
            SecLineThickness = 1;
            SecLineBrush = Brushes.Black;
            StiffenerThickness = 0.5;
            StiffenerBrush = Brushes.Black;
            BoltThickness = 0.5;
            BoltBrush = Brushes.Black;
            ForceThickness = 1;
            ForceBrush = Brushes.Black;

            // Text sizes carry no unit here. The 20 for other text is well above the 6 to 8 used
            // for every other kind.
            OtherTextSize = 20;
            DimTextSize = 8;
            DimTextBrush = Brushes.Black;
            SecTextSize = 8;
            SecTextBrush = Brushes.Black;
            DescriptionTextSize = 6;
            DescriptionTextBrush = Brushes.Black;
            ForceTextSize = 8;
            ForceTextBrush = Brushes.Black;
            WeldTextSize = 6;
            WeldTextBrush = Brushes.Black;
        }
        /// <summary>
        /// These fields are not readonly, and a struct instance holds none of this data.
        /// </summary>
        public static double OtherThickness;
        public static Brush OtherBrush;
        public static double ProfileThickness;
        public static Brush ProfileBrush;
        public static double PlateThickness;
        public static Brush PlateBrush;
        public static double DimLineThickness;
        public static Brush DimLineBrush, DimLineBrushActive;
        public static double WeldPathThickness;
        public static Brush WeldPathBrush;
        public static double WeldMarkThickness;
        public static Brush WeldMarkBrush;
        public static double DescriptionThickness;
        public static Brush DescriptionBrush;
        public static double GapLineThickness;
        public static Brush GapLineBrush;
        public static double AxisLineThickness;
        public static Brush AxisLineBrush;
        public static double SecLineThickness;
        public static Brush SecLineBrush;
        public static double StiffenerThickness;
        public static Brush StiffenerBrush;
        public static double BoltThickness;
        public static Brush BoltBrush;
        public static double ForceThickness;
        public static Brush ForceBrush;
        public static double OtherTextSize, DimTextSize, SecTextSize, DescriptionTextSize, ForceTextSize, WeldTextSize;
        public static Brush DimTextBrush, SecTextBrush, DescriptionTextBrush, ForceTextBrush, WeldTextBrush;
    };
}
#endregion
