/*
 * Separator control that forwards its colour and height to an inner element named upper.
 */
namespace BraveRex.SideMenu
{
	/// <summary>
	/// Interaction logic for SideMenuSeparator.xaml
	/// </summary>
	public partial class SideMenuSeparator : System.Windows.Controls.UserControl
	{
		public System.Windows.Media.Brush Foreground
		{
			get { return upper.Background; }
			set { upper.Background = value; }
		}
		public double Height
		{
			get { return upper.Height; }
			// Stores half the given value, so setting 10 makes the getter return 5.
			set { upper.Height = value / 2; }
		}

		public SideMenuSeparator()
		{
			InitializeComponent();
		}

		public void SwapColors()
		{
		}
	}
}
