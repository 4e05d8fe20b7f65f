namespace EC7.Viewers
{
    /// <summary>
    /// Логика взаимодействия для StepPadOneViewer.xaml
    /// </summary>
    public partial class StepPadOneViewer : BraveRex.Controls.ScalableUserControl
    {
        public StepPadOneViewer()
        {
            // InitializeComponent loads the matching XAML and applies its root x:Name "uc". Code
            // touching named elements must come after it.
            InitializeComponent();
        }
    }
}
