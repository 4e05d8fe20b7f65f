namespace EC7.Views
{
    using System.Windows;
    
    
    /// <summary>
    /// Logique d'interaction pour ImportDesignLoadsFromARSA.xaml
    /// </summary>
    public partial class ImportDesignLoadsFromARSA : System.Windows.Window {
        
        /// <summary>
        /// ImportDesignLoadsFromARSA
        /// </summary>
        public ImportDesignLoadsFromARSA() {
            // Loads the markup and creates the AllCombination radio button; that field is unset
            // until this runs.
            this.InitializeComponent();
        }
    }
}
