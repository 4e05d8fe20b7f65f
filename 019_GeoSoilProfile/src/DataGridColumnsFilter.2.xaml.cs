using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile
{
    /// <summary>
    /// DataGridColumnsFilter.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DataGridColumnsFilter : Window
    {
        /// <summary>
        /// Loads the 23 column checkboxes from the markup; none is checked or wired to a column
        /// here, so each starts in its default state.
        /// </summary>
        public DataGridColumnsFilter()
        {
            InitializeComponent();
        }
    }
}
