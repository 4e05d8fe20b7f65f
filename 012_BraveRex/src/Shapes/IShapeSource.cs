/*
 * Supplies named geometries and named labels for a shape, plus Refresh taking a Double and Animate
 * taking a Duration and a Double.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using BraveRex.OldControls.Primitives;
using System.Windows;

namespace Shapes
{
    internal interface IShapeSource
    {
        List<KeyValuePair<String, Geometry>> Geometries { get; }
        List<KeyValuePair<String, LabelDescription>> Labels { get; }
        void Refresh(Double p0);
        void Animate(Duration p0, Double p1);
    }
}
