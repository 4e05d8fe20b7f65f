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
