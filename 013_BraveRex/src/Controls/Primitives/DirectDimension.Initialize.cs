using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Controls.Primitives
{
    public partial class DirectDimension
    {
        /// <summary>An unnamed dimension with no label or pins yet, drawing nothing.</summary>
        public DirectDimension()
        {
            dimensionLine = new LineGeometry();
            geometries = new List<KeyValuePair<string, Geometry>>();
            labels = new List<KeyValuePair<string, ILabel>>();
        }

        /// <param name="isRotateable">True when the dimension line follows the pins.</param>
        /// <param name="isDirect">True when the line is drawn between the pins themselves, with no extension line.</param>
        public DirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation, bool isRotateable, bool isDirect)
        {
            Name = name;
            Text = text;
            this.label = label;
            defaultPinPoint1 = this.pinPoint1 = pinPoint1;
            defaultPinPoint2 = this.pinPoint2 = pinPoint2;
            isMirrored = isRotateable;
            isLabeled = isDirect;
            Orientation = (orientation ?? pinPoint2.Point - pinPoint1.Point).Normalise().Round(Constants.RoundFactor);
            dimensionLine = new LineGeometry();
            geometries = new List<KeyValuePair<string, Geometry>>();
            labels = new List<KeyValuePair<string, ILabel>> { new KeyValuePair<string, ILabel>(name, label) };
            label.Shifted += Shifter_LabelShifted;
        }

        public DirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
            : this(name, name, label, pinPoint1, pinPoint2, null, isRotateable, false)
        {
        }

        public DirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
            : this(name, text, label, pinPoint1, pinPoint2, null, isRotateable, false)
        {
        }
    }
}
