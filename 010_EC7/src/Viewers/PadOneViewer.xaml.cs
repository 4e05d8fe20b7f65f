namespace EC7.Viewers
{
    /// <summary>
    /// Logique d'interaction pour PadOneViewer.xaml
    /// </summary>
    public partial class PadOneViewer
    {
        public PadOneViewer()
        {
            // Loads this control's XAML layout; the named element "uc" exists only after this
            // call.
            InitializeComponent();
        }
    }
}
