namespace EC7.Viewers
{
    /// <summary>
    /// Logique d'interaction pour CircPadOneViewer.xaml
    /// </summary>
    public partial class CircPadOneViewer
    {
        public CircPadOneViewer()
        {
            // Loads this control's XAML layout; the named element "uc" exists only after this
            // call.
            InitializeComponent();
        }
    }
}
