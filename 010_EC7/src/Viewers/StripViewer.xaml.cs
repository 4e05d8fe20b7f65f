namespace EC7.Viewers
{
    /// <summary>
    /// Логика взаимодействия для StripViewer.xaml
    /// </summary>
    public partial class StripViewer : BraveRex.Controls.ScalableUserControl
    {
        /// <summary>
        /// The parameterless constructor lets the XAML loader and designers create this panel.
        /// </summary>
        public StripViewer()
        {
            // Loads the markup first. Any later setup relying on XAML-applied values belongs after
            // it.
            InitializeComponent();
        }
    }
}
