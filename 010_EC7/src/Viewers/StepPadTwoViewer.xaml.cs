namespace EC7.Viewers
{
    /// <summary>
    /// Логика взаимодействия для StepPadTwoViewer.xaml
    /// </summary>
    public partial class StepPadTwoViewer : BraveRex.Controls.ScalableUserControl
    {
    }
}
