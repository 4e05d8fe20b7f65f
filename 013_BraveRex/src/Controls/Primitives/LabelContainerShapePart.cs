/*
 * Holds a text value and copies it to every child label part whenever Text is set.
 */
using System.Windows;

namespace BraveRex.Controls.Primitives
{
    public partial class LabelContainerShapePart : ContainerShapePartGeneric<ILabelShapePart>, ILabelShapePart
    {
        string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                foreach (var child in Children)
                {
                    child.Text = _Text;
                }
            }
        }

        public LabelContainerShapePart(string name)
            : this(name, name)
        {
        }

        public LabelContainerShapePart(string name, string text)
            : base(name)
        {
            // Only stored here; children are not given this text until Text is next assigned.
            _Text = text;
        }
    }
}
