/*
 * Shows a given UI element in a window with a title and an optional icon. The element is stored
 * when the window is built and put into the Container panel only when Container_Loaded runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CommonControls.Containers
{
	public partial class WPFWindow : Window
	{
		private UIElement Contents;
		
		public WPFWindow(UIElement elem, string title)
		{
			createWindow(elem, title, null);
		}

		public WPFWindow(UIElement elem, string title, ImageSource ico)
		{
			createWindow(elem, title, ico);
		}

		private void createWindow(UIElement e, string x, ImageSource y)
		{
			Contents = e;
			_contentLoaded = true;

			System.Reflection.AssemblyName _AssemblyName = GetType().Assembly.GetName();
			// Example: for an assembly named CommonControls, "CommonControls.Containers.WPFWindow"
			// becomes ".Containers.WPFWindow", then "/Containers/WPFWindow".
			string _ResourceName = GetType().FullName.Replace(_AssemblyName.Name, "");
			_ResourceName = _ResourceName.Replace(".", "/");

			Application.LoadComponent(this, new Uri(string.Format("", _AssemblyName.Name, _AssemblyName.Version, _ResourceName), UriKind.Relative));
			
			InitializeComponent();
			
			this.Title = x;

			// A null icon keeps the window's default icon.
			if (y != null)
				Icon = y;
		}

		protected void Container_Loaded(object sender, RoutedEventArgs e)
		{
			// Clearing first means a repeated load leaves one copy of the element instead of
			// adding it again.
			Container.Children.Clear();
			Container.Children.Add(Contents);
		}
	}
}
