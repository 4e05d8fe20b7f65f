using System.Windows.Controls;

namespace BraveRex.Dialogs
{
    /// <summary>
    /// The detail page of one issue in IssueSelector: its full name, whether it is calculated and
    /// whether its block stands in the calculation note.
    /// </summary>
    public partial class BlockIssueDetailsControl : Page
    {
        public BlockIssueDetailsControl()
        {
            InitializeComponent();
        }
    }
}
