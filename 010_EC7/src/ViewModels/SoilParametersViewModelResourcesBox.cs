/*
 * Holds a SoilParametersViewModel in a dependency property of a Freezable, so the view model can
 * be declared as a resource and reached through bindings. Each new box, including one made by
 * CreateInstanceCore, starts with its own view model built with a null argument.
 */
using System.Windows;
using EC7.Models;

namespace EC7.ViewModels
{
    public class SoilParametersViewModelResourcesBox : Freezable
    {
        /// <summary>
        /// The property is registered under the name ProjectData, while its CLR wrapper is named
        /// SoilParametersViewModel; GetValue and SetValue go through this one registered property.
        /// </summary>
        public static readonly DependencyProperty ProjectDataProperty =
            DependencyProperty.Register("ProjectData", typeof(SoilParametersViewModel), typeof(SoilParametersViewModelResourcesBox), new UIPropertyMetadata(null));

        protected override Freezable CreateInstanceCore()
        {
            return new SoilParametersViewModelResourcesBox();
        }

        /// <summary>
        /// Подключение источника к окну
        /// </summary>
        public SoilParametersViewModel SoilParametersViewModel
        {
            get { return (SoilParametersViewModel)GetValue(ProjectDataProperty); }
            set { SetValue(ProjectDataProperty, value); }
        }

        public SoilParametersViewModelResourcesBox()
        {
            SoilParametersViewModel = new SoilParametersViewModel(null);
        }
    }
}
