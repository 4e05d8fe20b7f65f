/*
 * Code-behind for a user control whose constructor only prepares the view and then loads its
 * markup.
 */
using System.Windows.Controls;

namespace EC7.Views
{
	public partial class GeometryView : UserControl
	{
		public GeometryView()
		{
			// Runs before InitializeComponent, so it acts before any XAML elements exist.
			PrepareView(this);
			InitializeComponent();
		}
	}
}
