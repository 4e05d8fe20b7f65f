/*
 * Picks a data template for a geometry view model by its selection type, and runs the rectangular
 * geometry editor behind its XAML. The editor works with the static BaseRule.FreezValidation flag,
 * which is shared by every view that uses those rules. The flag is set at construction and on each
 * data context change, so validation stays frozen while bindings fill the fields. It is cleared on
 * Loaded, or by a queued dispatcher callback when the view is already loaded. Demo mode disables
 * the material list and H inputs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using EC7.Validations; 
using BIMCommonUtils.Controls;
namespace EC7.Views
{
    public class GeometryDataViewTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Rect { get; set; }
        public DataTemplate Circ { get; set; }
        public DataTemplate Strip { get; set; }
        public GeometryDataViewTemplateSelector()
        {
        }
        /// <summary>
        /// Pad, stepped pad, trapezoid pad and pile-cap types get Rect, CircPadOne gets Circ, and
        /// the strip types get Strip. Any other type, or an item that is not a
        /// GeometryDataViewModel, returns null.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var c = item as ViewModels.GeometryDataViewModel;
            if(c != null)
            {
                switch(c.Type)
                {
                    case ViewModels.SelectionTypes.PadOne:
                    case ViewModels.SelectionTypes.StepPadOne:
                    case ViewModels.SelectionTypes.TrapezPadOne:
                    case ViewModels.SelectionTypes.PadTwo:
                    case ViewModels.SelectionTypes.StepPadTwo:
                    case ViewModels.SelectionTypes.TrapezPadTwo:
                    case ViewModels.SelectionTypes.PileCapSimple:
                    case ViewModels.SelectionTypes.PileCapPermuted:
                    case ViewModels.SelectionTypes.PileCap3:
                        return Rect;
                    case ViewModels.SelectionTypes.CircPadOne:
                        return Circ;
                    case ViewModels.SelectionTypes.Strip:
                    case ViewModels.SelectionTypes.StepStrip:
                    case ViewModels.SelectionTypes.TrapezStrip:
                        return Strip;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Interaction logic for GeometryRectDataView.xaml
    /// </summary>
    public partial class GeometryRectDataView : UserControl
    {
        public GeometryRectDataView()
        {
            // This is set before InitializeComponent so that bindings created there see validation
            // frozen.
            BaseRule.FreezValidation = true;
            InitializeComponent();
            if(BraveRex.Workspace.IsEC7DemoMode)
            {
                MaterialList.IsEnabled = false;
                H.IsEnabled = false;
            }
        }
        private void TextBoxTextChanged(object sender, RoutedEventArgs e)
        {
            var s = sender as BIMTextBox;
            if(s != null)
            {
                var b = s.GetBindingExpression(TextBox.TextProperty);
                if(b != null)
                {
                    // UpdateTarget rewrites the box from the bound source value, which drops text
                    // that failed validation and never reached the source.
                    if(b.HasError)
                    {
                        b.UpdateTarget();
                    }
                }
            }
        }
        private void GeometryRectData_Loaded(object sender, RoutedEventArgs e)
        {
            BaseRule.FreezValidation = false;
        }
        private void GeometryRectData_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A new data context rebinds every field; validation is frozen again until Loaded clears
            // it, or, if the view is already loaded, until the rebinding has been processed.
            BaseRule.FreezValidation = true;
            if(IsLoaded)
            {
                // Loaded will not fire again here, so the flag is cleared at Loaded dispatcher
                // priority, which runs after the pending binding work queued at higher priority.
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => BaseRule.FreezValidation = false));
            }
        }
    }
}
