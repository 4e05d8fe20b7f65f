using System.Windows.Controls;

namespace EC7.Views
{
    /// <summary>
    /// The shared screen TemplateControls holds beside the others; it has no content of its own.
    /// </summary>
    public class EC7View : UserControl
    {
    }
}
