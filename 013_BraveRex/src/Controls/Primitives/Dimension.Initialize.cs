using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Controls.Primitives
{
    public partial class Dimension
    {
        /// <summary>An unnamed dimension with no label or pins yet, drawing nothing.</summary>
        public Dimension()
        {
            line = new LineGeometry();
            geometries = new List<KeyValuePair<string, Geometry>>();
            labels = new List<KeyValuePair<string, ILabel>>();
        }

        /// <param name="isAligned">
        /// True when the measure line follows the pins (a rotateable dimension); otherwise it keeps
        /// the orientation given, or the direction from the first pin to the second.
        /// </param>
        public Dimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation, bool isAligned)
        {
            Name = name;
            Text = text;
            this.label = label;
            this.pinPoint1 = pinPoint1;
            this.pinPoint2 = pinPoint2;
            this.isAligned = isAligned;
            Orientation = (orientation ?? pinPoint2.Point - pinPoint1.Point).Normalise().Round(Constants.RoundFactor);
            line = new LineGeometry();
            geometries = new List<KeyValuePair<string, Geometry>>();
            labels = new List<KeyValuePair<string, ILabel>> { new KeyValuePair<string, ILabel>(name, label) };
            label.Shifted += Label_PositionChanged;
        }

        public Dimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isAligned)
            : this(name, name, label, pinPoint1, pinPoint2, null, isAligned)
        {
        }

        public Dimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isAligned)
            : this(name, text, label, pinPoint1, pinPoint2, null, isAligned)
        {
        }
    }
}
