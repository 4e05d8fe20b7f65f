/*
 * Static helpers that cast loosely typed object arguments to WPF types to read or register values,
 * plus a value struct holding the section's numeric inputs and one flag.
 */
using System;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {

        /// <summary>
        /// Vector addition translates the point, so (1, 2) offset by (3, 4) gives (4, 6).
        /// </summary>
        internal static Point OffsetPoint(Point point, Vector offset)
        {
            return point + offset;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the argument is not a Shape.
        /// </summary>
        internal static double GetStrokeThickness(object shape)
        {
            return ((Shape)shape).StrokeThickness;
        }

        /// <summary>
        /// DesiredSize stays empty until the element has been measured.
        /// </summary>
        internal static Size GetDesiredSize(object element)
        {
            return ((UIElement)element).DesiredSize;
        }

        /// <summary>
        /// WPF rejects a second registration of the same name on the same owner type.
        /// </summary>
        internal static object RegisterProperty(object name, Type propertyType, Type ownerType, object metadata)
        {
            return DependencyProperty.Register((string)name, propertyType, ownerType, (PropertyMetadata)metadata);
        }

        /// <summary>
        /// As a struct, each assignment copies all nine values.
        /// </summary>
        protected internal struct Data
        {


            public double h { get; set; }

            public double R { get; set; }

            public double l1 { get; set; }

            public double b1 { get; set; }

            public double ex1 { get; set; }

            public double ey { get; set; }

            public double r1 { get; set; }

            public double De { get; set; }

            public bool isCircCol { get; set; }



        }

    }

}
