using System.Windows.Controls;

namespace EC7.Views
{
    /// <summary>
    /// The SLS preview: the settlement checks of the issue, calculated and added to the note
    /// through SLSViewModel.
    /// </summary>
    public partial class SLSView : UserControl
    {
        public SLSView()
        {
            InitializeComponent();
        }
    }
}
