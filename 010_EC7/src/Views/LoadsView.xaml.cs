/*
 * Code-behind for the loads view that builds its XAML content and, when the import button is
 * clicked, starts playback on the element named PasteFromTableMoviePlayer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EC7.Views
{
    /// <summary>
    /// Interaction logic for LoadsView.xaml
    /// </summary>
    public partial class LoadsView : UserControl
    {
        public LoadsView()
        {
            // InitializeComponent has to run first so that named XAML elements such as the player
            // exist before any click handler uses them.
            InitializeComponent();
            
        }

        private void buttonImport_Click(object sender, RoutedEventArgs e)
        {
            PasteFromTableMoviePlayer.Play();
        }

        private void PasteFromTableMoviePlayer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
