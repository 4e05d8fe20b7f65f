using System.Windows.Controls;


namespace EC7.Views
{	/// <summary>
	/// Interaction logic for ULSView.xaml
	/// </summary>
	public partial class ULSView : UserControl
	{
		/// <summary>
		/// Builds the case combo box from ULSView.xaml; it starts with no items.
		/// </summary>
		public ULSView()
		{
			this.InitializeComponent();			
		}
	}
}
