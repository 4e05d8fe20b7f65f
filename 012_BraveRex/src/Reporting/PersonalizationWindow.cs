/*
 * Code-behind for a WPF page where users edit personalization settings bound to a CommonData data
 * context. A command lets the user pick a logo image; images wider than the limit are decoded
 * again at that width before being shown. Other commands load or save the settings and move an
 * item up, and the texts are refreshed whenever a new data context arrives. On load the page shows
 * the working directory as its title and hides the whole element ID row.
 */
namespace BraveRex.Reporting
{
    using BraveRex.Data;
    using BraveRex.Data.Personalization;
    using Microsoft.Win32;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;

    public partial class PersonalizationWindow : Page
    {
        /// <summary>
        /// Wider images are decoded again at this width rather than shown at full size.
        /// </summary>
        private const int MAXIMUM_LOGO_SIZE = 150;

        public PersonalizationWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// An empty element ID falls back to automatic numbering by re-checking the Automatic box.
        /// </summary>
        private void ElementID_LostFocus(object sender, RoutedEventArgs e)
        {
            bool hasText = false;
            if (!string.IsNullOrEmpty(this.ElementID.Text))
            {
                hasText = true;
            }
            if (!hasText)
            {
                this.ElementIDAutomatic.IsChecked = true;
            }
        }

        private void OnAddLogoCommand(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The resource text is the filter's display name, and the part after the bar is the
            // list of accepted extensions.
            dialog.Filter = BraveRex.Properties.Resources.AllSupportedImages + "|*.gif;*.jpg;*.bmp;*.png;*.tif";
            bool? dialogResult = dialog.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                string filename = dialog.FileName;
                BitmapImage source = new BitmapImage(new Uri(filename));
                double width = source.Width;
                // A 600-wide image goes to the else branch and is decoded at 150 pixels; with no
                // decode height set, WPF keeps the aspect ratio.
                if (width <= MAXIMUM_LOGO_SIZE)
                {
                    this.Logo.Source = source;
                }
                else
                {
                    // DecodePixelWidth only takes effect when set between BeginInit and EndInit,
                    // so a fresh image is built from the same URI.
                    BitmapImage scaled = new BitmapImage();
                    scaled.BeginInit();
                    scaled.UriSource = source.UriSource;
                    scaled.DecodePixelWidth = MAXIMUM_LOGO_SIZE;
                    scaled.EndInit();
                    this.Logo.Source = scaled;
                }
            }
        }

        private void OnClearLogoExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.Logo.Source = null;
        }

        private void OnLoadDefaultsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            CommonData dataContext = base.DataContext as CommonData;
            if (dataContext != null)
            {
                dataContext.LoadSettings();
            }
        }

        private void OnSaveDefaultsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            CommonData dataContext = base.DataContext as CommonData;
            if (dataContext != null)
            {
                dataContext.SaveSettings();
            }
        }

        private void OnIncreasePosition(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter carries the item whose position is raised.
            PersonalizationItem parameter = e.Parameter as PersonalizationItem;
            parameter.IncrementPosition();
        }

        private void PersonalizationPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any data context that is not CommonData is ignored.
            CommonData dataContext = base.DataContext as CommonData;
            if (dataContext != null)
            {
                PersonalizationData personalization = dataContext.Personalization;
                personalization.RefreshTexts();
            }
        }

        private void PersonalizationPage_Loaded(object sender, RoutedEventArgs e)
        {
            string str;
            str = Environment.CurrentDirectory;
            this.Title = str;
            // Going through the property setter hides the field, its label and its four companion
            // controls, and resizes their row.
            this.ElementIDVisibility = Visibility.Collapsed;
        }

        public Visibility ElementIDVisibility
        {
            get => 
                this.ElementID.Visibility;
            set
            {
                // Collapsing sets the element ID row to Auto so the empty row takes no space;
                // showing it copies the Company row's height, so both rows match.
                int elementIdRow = Grid.GetRow(this.ElementID);
                int companyRow = Grid.GetRow(this.Company);
                RowDefinition definition = this.MainGrid.RowDefinitions[companyRow];
                GridLength height;
                if (value == Visibility.Collapsed)
                {
                    height = GridLength.Auto;
                }
                else
                {
                    height = definition.Height;
                }
                this.MainGrid.RowDefinitions[elementIdRow].Height = height;
                this.ElementID.Visibility = value;
                this.ElementIDLabel.Visibility = value;
                this.ElementIDPosition.Visibility = value;
                this.ElementIDAlign.Visibility = value;
                this.ElementIDUp.Visibility = value;
                this.ElementIDAutomatic.Visibility = value;
            }
        }
    }
}
