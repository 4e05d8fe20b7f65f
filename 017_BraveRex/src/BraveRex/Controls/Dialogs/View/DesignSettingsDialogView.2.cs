/*
 * Code-behind for a WPF dialog: the OK and Cancel handlers set DialogResult to true or false,
 * which closes a window opened with ShowDialog and hands that value back to the caller.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace BraveRex.Controls.Dialogs.View
{
	public partial class DesignSettingsDialogView : Window
	{
		public DesignSettingsDialogView()
		{
			// Called ahead of InitializeComponent, so it runs before the window's markup is
			// loaded.
			EnsureRuntime();
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
			InitializeComponent();
		}

		private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
		}

		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureRuntime()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}
	}
}
