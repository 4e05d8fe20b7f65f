using BraveRex.Common;
using BraveRex.Controls;
using System.Windows;
using System.Windows.Controls;
using BraveRex.TechnicalDrawing;
using System.Windows.Media.Effects;

namespace EC7.Viewers
{
    /// <summary>
    /// Логика взаимодействия для StepPadTwoViewer.xaml
    /// </summary>
    public partial class StepPadTwoViewer : BraveRex.Controls.ScalableUserControl
    {
    }
}
