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
