/*
 * A plain dialog window whose constructor only loads its XAML content.
 */
using System.Windows;


namespace EC7.Views
    {
    /// <summary>
    /// Logique d'interaction pour DefaultEC7DialogView.xaml
    /// </summary>
    public partial class DefaultEC7DialogView : Window
        {

#region INITIALISATION 

        public DefaultEC7DialogView() 
            {
            // Builds the controls declared in the XAML.
            InitializeComponent();
          
            }

#endregion

        }
    }
