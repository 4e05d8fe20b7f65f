namespace EC7.Viewers
{
    /// <summary>
    /// Logique d'interaction pour PadTwoViewer.xaml
    /// </summary>
    public partial class PadTwoViewer
    {
        public PadTwoViewer()
        {
            // Loads this control's XAML layout; the named element "uc" exists only after this
            // call.
            InitializeComponent();
        }
    }
}
