using BraveRex.Common;
using BraveRex.Controls;
using System.Windows;
using System.Windows.Controls;
using BraveRex.TechnicalDrawing;
using System.Windows.Media.Effects;


namespace EC7.Viewers
{
    /// <summary>
    /// Логика взаимодействия для StepStripViewer.xaml
    /// </summary>
    public partial class StepStripViewer : BraveRex.Controls.ScalableUserControl
    {
        public StepStripViewer()
        {
            // InitializeComponent loads the matching XAML. Before this call the markup-set name
            // "uc" and attributes are not yet applied.
            InitializeComponent();
        }
    }
}
