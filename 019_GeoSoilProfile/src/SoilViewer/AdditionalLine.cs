/*
 * Draws a thin level line with a small filled triangle marker near its right end, rebuilding the
 * marker from the line's X2 and Y1 whenever shapes are fetched or the line is resized.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeoSoilDatabase.Objects;

namespace GeoSoilProfile.SoilViewer
{
    public class AdditionalLine : LevelLine
    {
        private Polygon triangle;

        //нужно для понимания нужна ли нам начальная линия
        private bool isStartLine;

        protected override void SetStroke(SolidColorBrush newColor)
        {
            base.SetStroke(newColor);
            levelLine.StrokeThickness = 1;
            levelLine.StrokeLineJoin = PenLineJoin.Round;

            // The marker shares the line's brush for outline and fill, and z-index 100 puts it
            // above lower-indexed siblings.
            triangle.Stroke = levelLine.Stroke;
            triangle.Fill = levelLine.Stroke;
            Panel.SetZIndex(triangle, 100);
        }

        protected override void SetTextBlockProperties(string description, SolidColorBrush newColor)
        {
            base.SetTextBlockProperties(description, newColor);
        }

        private void InitTriangle()
        {
            triangle.Points.Clear();

            //рассчитываем координаты треугольника
            //находим угол а
            var radians = Math.Atan2(100.0, 0.0);
            var cosineAlpha = Math.Cos(radians);
            var sineAlfa = Math.Sin(radians);

            var point1 = new Point(levelLine.X2 - 20 - (6*cosineAlpha + 6*sineAlfa),
                levelLine.Y1 + (6*cosineAlpha - 6*sineAlfa));

            var point2 = new Point(levelLine.X2 - 20, levelLine.Y1);

            var point3 = new Point(levelLine.X2 - 20 - (6*cosineAlpha - 6*sineAlfa),
                levelLine.Y1 - (6*sineAlfa + 6*cosineAlpha));

            //добавляем точки
            triangle.Points.Add(point1);
            triangle.Points.Add(point2);
            triangle.Points.Add(point3);
        }


        protected override List<FrameworkElement> GetShapes()
        {
            var result = base.GetShapes();

            // Unless this is the start line, the first shape from the base list is dropped.
            if (!isStartLine)
            {
                result.RemoveAt(0);
            }
            InitTriangle();
            result.Add(triangle);
            return result;
        }

        public void Resize(double chartPixelWidth, double Y)
        {
            // A chart width of 500 gives X2 = 465 and a marker tip at 445.
            SetPosition(X1, Y, chartPixelWidth - 35, Y);
            InitTriangle();
        }
    }
}
