/*
 * Holds the drawing state of a steel profile shape for a WPF canvas and two ways to construct it.
 * Both constructors store the insertion point as the insertion point and as the transform origin,
 * and set the section size. They create the empty Path, PathGeometry, PathFigure and transform
 * objects, pick a SteelBlue brush, start in the Section view with IsEndGaped set, and attach mouse
 * enter, leave and left-button-up handlers to the profile path. The constructors differ only in
 * how the type and sizes arrive.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        // Оси для построения сборки
        public DashedLine AxisX { get; set; }
        public DashedLine AxisY { get; set; }

        #region KENDO

        /// <summary>
        /// These stay 0 when the ProfileType constructor is used, because only the id-based
        /// constructor assigns them.
        /// </summary>
        double _tf = 0.0;
        double _tw = 0.0;

        double HDepth = 0.0;    // глубина сечения
        double BTapper = 0.0;

        double _angle = 0.0;
        /// <summary>
        /// Scale factors start at 1, an identity scale, so a shape whose scale is never changed
        /// keeps its drawn size.
        /// </summary>
        double _scaleX = 1.0, _scaleY = 1.0;
        double _radius, _length;
        int _index;
        string _caption;
        object _nameOfShape;

        System.Windows.Point _startPoint, _endPoint, _centerPoint;

        private bool _isSelected = false;

        private double _height, _width, _roundness;

        private double _ribsThickness;

        // Типы отображений
        Profile.ViewType _View;
        // Типы сечений
        ProfileType _type;
        // Типы направлений
        Direction direction = Direction.Right;

        // Размерные линии          
        EC3Collection<System.Windows.Shapes.Path> _sizelines = new EC3Collection<System.Windows.Shapes.Path>();

        // Точки построения размерной линии
        EC3Collection<System.Windows.Point> _points = new EC3Collection<System.Windows.Point>();

        // Векторное изображение Колонны
        Geometry _shape;

        // Векторное изображение Колонны
        Geometry _InsertPointShape;

        // Основная кисть для отображения колонны
        SolidColorBrush _Brush;

        // Кисть для отображения балки (для левого и правого в этой функции присвоено одно и то же, более разделять их смысла нет)
        SolidColorBrush _Brush_2 = (SolidColorBrush)new BrushConverter().ConvertFrom("SteelBlue"),
            _Brush_3 = (SolidColorBrush)new BrushConverter().ConvertFrom("LightSteelBlue");

        #endregion

        private Path pathSchemeLeft;
        private Path profile;
        private bool showOnScheme;
        private bool _isHighlighted;

        private Canvas _canvas;
        private GapLine _gapLeft, _gapRight;

        private PathGeometry ExtArc, FilArc;
        private GeometryGroup gg;
        private CombinedGeometry cg;

        private PathFigure pfLeft_0;

        private PathFigure pfLeft_1;
        private PathFigure pfLeft_2;
        private PathFigure pfRight_1;
        private PathFigure pfRight_2;
        private PathFigure pfLeftViewMarkBegin;
        private PathFigure pfLeftViewMarkEnd;

        private ScaleTransform scaleT;
        private RotateTransform rotateT;
        private TransformGroup tGroup;

        /// <summary>
        /// Builds a profile from a ProfileType with a default size of 100 by 50 and roundness and
        /// ribs thickness of 5; tf and tw are left at 0.
        /// </summary>
        public Profile(Point insertPoint, ProfileType type)
        {
            _type = type;
            InsertionPoint = insertPoint;
            this.TransformOrigin = insertPoint;

            profile = new Path();
            _height = 100;
            _width = 50;
            _roundness = 5;
            _ribsThickness = 5;

            pathSchemeLeft = new Path();

            // These geometry, figure and transform objects are only created empty here; no figures
            // or segments are added and no transforms are grouped yet.
            ExtArc = new PathGeometry();
            FilArc = new PathGeometry();
            gg = new GeometryGroup();
            cg = new CombinedGeometry();

            pfLeft_0 = new PathFigure();
            pfLeft_1 = new PathFigure();
            pfLeft_2 = new PathFigure();
            pfRight_1 = new PathFigure();
            pfRight_2 = new PathFigure();
            pfLeftViewMarkBegin = new PathFigure();
            pfLeftViewMarkEnd = new PathFigure();

            scaleT = new ScaleTransform();
            rotateT = new RotateTransform();
            tGroup = new TransformGroup();

            // The main brush is SteelBlue, the same colour as _Brush_2, while _Brush_3 is the
            // lighter LightSteelBlue.
            _Brush = (SolidColorBrush)new BrushConverter().ConvertFrom("SteelBlue");

            IsEndGaped = true;
            this._View = ViewType.Section;

            // The handlers are attached to the inner profile Path and not to the Profile object,
            // so mouse events come from that drawn path.
            this.profile.MouseEnter += new MouseEventHandler(profile_MouseEnter);
            profile.MouseLeave += new MouseEventHandler(profile_MouseLeave);
            profile.MouseLeftButtonUp += new MouseButtonEventHandler(canvas_MouseLeftButtonUp);

            this._nameOfShape = ShapeNames.Profile;
        }

        /// <summary>
        /// Builds a profile from a numeric type id and explicit sizes; _type is not assigned here,
        /// so it keeps the default value of its enum.
        /// </summary>
        public Profile(Point insertPoint, int id_type, double height, double width, double tw, double tf)
        {
            this.IDType = id_type;
            this.TransformOrigin = insertPoint;
            InsertionPoint = insertPoint;

            // The given height, width, tw and tf are stored as passed, with no range check, so
            // zero or negative values are kept unchanged.
            _height = height;
            _width = width;
            _tw = tw;
            _tf = tf;
            _roundness = 5;
            _ribsThickness = 5;

            // This creates the same set of empty drawing objects as the other constructor, only
            // with pathSchemeLeft and profile in the opposite order; each object is independent,
            // so the order changes nothing.
            pathSchemeLeft = new Path();
            profile = new Path();
            ExtArc = new PathGeometry();
            FilArc = new PathGeometry();
            gg = new GeometryGroup();
            cg = new CombinedGeometry();

            pfLeft_0 = new PathFigure();
            pfLeft_1 = new PathFigure();
            pfLeft_2 = new PathFigure();
            pfRight_1 = new PathFigure();
            pfRight_2 = new PathFigure();
            pfLeftViewMarkBegin = new PathFigure();
            pfLeftViewMarkEnd = new PathFigure();

            scaleT = new ScaleTransform();
            rotateT = new RotateTransform();
            tGroup = new TransformGroup();

            _Brush = (SolidColorBrush)new BrushConverter().ConvertFrom("SteelBlue");

            _View = ViewType.Section;
            IsEndGaped = true;

            profile.MouseEnter += new MouseEventHandler(profile_MouseEnter);
            profile.MouseLeave += new MouseEventHandler(profile_MouseLeave);
            profile.MouseLeftButtonUp += new MouseButtonEventHandler(canvas_MouseLeftButtonUp);

            this._nameOfShape = ShapeNames.Profile;
        }
    }
}
