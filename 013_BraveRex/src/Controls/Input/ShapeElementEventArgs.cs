using System;
using System.Windows;

namespace BraveRex.Controls.Input
{
    /// <summary>Represents the event arguments for events that relay user interaction with shape elements.</summary>
    public class ShapeElementEventArgs : RoutedEventArgs
    {
        /// <summary>Initializes a new instance of <see cref="ShapeElementEventArgs"/>.</summary>
        /// <param name="routedEvent">The underlying identifier for the event.</param>
        /// <param name="source">Object to assign to the <see cref="System.Windows.RoutedEventArgs.Source"/> property.</param>
        /// <param name="elementName">The name of the element to which the event arguments relate.</param>
        public ShapeElementEventArgs(RoutedEvent routedEvent, object source, string elementName)
            : base(routedEvent, source)
        {
            // The name is stored as given, with no check; a null or empty name passes straight
            // through, and that is the null case the DrawingName documentation describes.
            DrawingName = elementName;
        }

        /// <summary>Initializes a new instance of <see cref="ShapeElementEventArgs"/>.</summary>
        /// <param name="routedEvent">The underlying identifier for the event.</param>
        /// <param name="source">Object to assign to the <see cref="System.Windows.RoutedEventArgs.Source"/> property.</param>
        /// <param name="originalSource">The object that first raised the event (the part's visual).</param>
        /// <param name="elementName">The name of the element to which the event arguments relate.</param>
        public ShapeElementEventArgs(RoutedEvent routedEvent, object source, object originalSource, string elementName)
            : base(routedEvent, originalSource ?? source)
        {
            Source = source;
            DrawingName = elementName;
        }

        /// <summary>Initializes a new instance of <see cref="ShapeElementEventArgs"/>.</summary>
        /// <param name="routedEvent">The underlying identifier for the event.</param>
        /// <param name="elementName">The name of the element to which the event arguments relate.</param>
        public ShapeElementEventArgs(RoutedEvent routedEvent, string elementName)
            : this(routedEvent, null, elementName)
        {
        }

        /// <summary>Initializes a new instance of <see cref="ShapeElementEventArgs"/>.</summary>
        /// <param name="elementName">The name of the element to which the event arguments relate.</param>
        public ShapeElementEventArgs(string elementName)
        {
            // This overload uses the base parameterless constructor, so RoutedEvent and Source
            // stay unset and must be assigned before the args are raised.
            DrawingName = elementName;
        }

        /// <summary>Gets the name of the <see cref="ElementExt"/> for which the input event was fired.</summary>
        /// <value>A <see cref="string"/> representing an element name, or <c>null</c> if no name can be associated with the shape element.</value>
        public string DrawingName
        {
            get;
            // The private setter means the name is fixed once the args are built, so every handler
            // along the route sees the same element name.
            private set;
        }
    }
}
