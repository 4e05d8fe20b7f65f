using BraveRex.Common;
using BraveRex.Controls;
using System.Windows;
using System.Windows.Controls;
using BraveRex.TechnicalDrawing;
using System.Windows.Media.Effects;


namespace EC7.Viewers
{
    /// <summary>
    /// Логика взаимодействия для TrapezPadOneViewer.xaml
    /// </summary>
    public partial class TrapezPadOneViewer : BraveRex.Controls.ScalableUserControl
    {
        public TrapezPadOneViewer()
        {
            // InitializeComponent loads the matching XAML. Any setup that reads markup-defined
            // values or names must follow this call.
            InitializeComponent();
        }
    }
}
