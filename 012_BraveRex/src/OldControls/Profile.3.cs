/*
 * Holds the numeric type code, shape kind, placement transforms, colours, cut geometry and drawing
 * routine of a profile. Assigning IDType also overwrites Type, so Type can be set directly
 * afterwards and then disagree with IDType. InsertionPoint moves both TranslateTransform and the
 * ScaleTransform centre, while TransformOrigin and ScaleTransOrigin each move only one of them, so
 * the setter called last decides the offset. Assigning CutObject calls CutByObject at once.
 * DrawHShape reads InsertionPoint and View and appends figures to _geometry.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;
using EC3.Const;

namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        private int _idType;

        public int IDType
        {
            get { return _idType; }
            // The branches' value sets do not overlap, so their order does not change the result.
            // Worked examples: 27 gives T_Shape, 40 gives JC_Shape and 1005 gives G_Shape, while
            // any unlisted value such as 0, 5 or 100 reaches the final else and becomes H_Shape.
            set
            {
                _idType = value;
                // All ranges are inclusive. -1 is listed explicitly, but it would reach H_Shape
                // through the else anyway.
                if (value == -1 ||
                    (value >= 10 && value <= 15) ||
                    (value >= 20 && value <= 25) ||
                    value == 30)
                {
                    Type = ProfileType.H_Shape;
                }
                else if (value == 16 || value == 19)
                {
                    Type = ProfileType.HH_Shape;
                }
                else if (value >= 1 && value <= 4)
                {
                    Type = ProfileType.L_Shape;
                }
                else if (value == 6 || value == 8 || value == 9)
                {
                    Type = ProfileType.LL_Shape;
                }
                else if ((value >= 26 && value <= 29) || value == 32 || value == 33)
                {
                    Type = ProfileType.T_Shape;
                }
                else if (value == 37 ||
                         value == 38 ||
                         value == 42 ||
                         value == 1004 ||
                         value == 46)
                {
                    Type = ProfileType.C_Shape;
                }
                else if (value == 39 || value == 40)
                {
                    Type = ProfileType.JC_Shape;
                }
                else if (value == 48)
                {
                    Type = ProfileType.CJ_Shape;
                }
                else if (value == 36)
                {
                    Type = ProfileType.O_Shape;
                }
                else if (value == 31 || value == 35 || value == 47)
                {
                    Type = ProfileType.D_Shape;
                }
                else if (value == 45 || value == 1005 || value == 1010)
                {
                    Type = ProfileType.G_Shape;
                }
                else
                {
                    Type = ProfileType.H_Shape;
                }
            }
        }
        public string Name { get; set; }
        public ProfileType Type { get; set; }
        public Direction SideDirection { get; set; }
        public Point InsertionPoint
        {
            get { return _insertPoint; }
            set
            {
                // Both transforms follow the same point, so scaling is centred on the insertion
                // point. For example, (50, 20) gives a translation of 50, 20 and a scale centre of
                // (50, 20).
                _insertPoint = value;
                TranslateTransform.X = _insertPoint.X;
                TranslateTransform.Y = _insertPoint.Y;
                ScaleTransform.CenterX = _insertPoint.X;
                ScaleTransform.CenterY = _insertPoint.Y;
            }
        }
        public Point TransformOrigin
        {
            get { return _trOrigin; }
            set
            {
                // This setter leaves _insertPoint unchanged, so afterwards InsertionPoint no
                // longer matches the translation offset.
                _trOrigin = value;
                TranslateTransform.X = value.X;
                TranslateTransform.Y = value.Y;
            }
        }
        public Point ScaleTransOrigin
        {
            get { return _scaleTrOrigin; }
            set
            {
                // This setter moves only the scale centre, overriding the centre that
                // InsertionPoint set.
                _scaleTrOrigin = value;
                ScaleTransform.CenterX = value.X;
                ScaleTransform.CenterY = value.Y;
            }
        }
        public Geometry Cutting { get; set; }
        public ViewType View { get; set; }
        public SolidColorBrush FillColor { get; set; }
        public SolidColorBrush StrokeColor { get; set; }
        public SolidColorBrush SelectedColor { get; set; }
        /// <summary>
        /// Both properties return the _points and _figs fields themselves, not new collections.
        /// </summary>
        public EC3Collection<Point> PathPoints => _points;
        public EC3Collection<Path> Figures => _figs;
        public Geometry CutObject
        {
            get { return _cutObject; }
            set
            {
                _cutObject = value;
                // CutByObject runs on every assignment, including a repeated assignment of the
                // same geometry.
                CutByObject(value);
            }
        }
        public bool IsStartGaped { get; set; }
        public bool IsEndGaped { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// This method only appends to _geometry and does not clear it first. A View value other
        /// than Section, Side or Top adds nothing.
        /// </summary>
        private void DrawHShape()
        {
            Point ptOrigin = new Point(InsertionPoint.X, InsertionPoint.Y);
            ViewType view = View;

            switch (view)
            {
                case ViewType.Section:
                {
                    // The start point is the bounding box corner at minus half width and minus
                    // half height. For example, origin (0,0), width 200 and height 300 give
                    // (-100,-150).
                    Point ptStart = new Point(ptOrigin.X - _width / 2, ptOrigin.Y - _height / 2);
                    SetStartPoint(_sectionFigure, ptStart);
                    double flangeInner = tf - rs;
                    double width = _width;
                    // Worked example with width 200, tw 10, rs 5 and ra 12: 100 - 5 - 5 - 12 = 78.
                    double flangeOutstand = _width / 2 - tw / 2 - rs - ra;
                    // With height 300, tf 15 and ra 12, the result is 300 - 30 - 24 = 246.
                    double webHeight = _height - tf * 2 - ra * 2;
                    Size rootRadius = new Size(ra, ra);
                    Size toeRadius = new Size(rs, rs);
                    CreateSectionFigure(_sectionFigure, ptStart, flangeInner, width, flangeOutstand, webHeight,
                        rootRadius, toeRadius);
                    _geometry.Figures.Add(_sectionFigure);
                    break;
                }
                case ViewType.Side:
                    // The three side figures are filled from the origin alone and then added in
                    // this order.
                    CreateSideFigures(_sideFigure1, _sideFigure2, _sideFigure3, ptOrigin);
                    _geometry.Figures.Add(_sideFigure1);
                    _geometry.Figures.Add(_sideFigure2);
                    _geometry.Figures.Add(_sideFigure3);
                    break;
                case ViewType.Top:
                    // The top figure is built from the origin and _width only, not _height.
                    CreateTopFigure(_topFigure, ptOrigin, _width);
                    _geometry.Figures.Add(_topFigure);
                    break;
            }
        }
    }
}
