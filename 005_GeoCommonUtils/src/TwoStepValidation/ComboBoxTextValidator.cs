using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace GeoCommonUtils.TwoStepValidation
{
    /// <summary>
    /// Decorator that revalidates the text of a ComboBox child and pushes it to the binding source
    /// on edits, focus loss and visibility changes.
    /// </summary>
    public class ComboBoxTextValidator : Decorator
    {
        #region Methods

        /// <summary>
        /// When a visual child is added (removed), monitors (unmonitors) it if it is a ComboBox.
        /// </summary>
        /// <param name="visualAdded"></param>
        /// <param name="visualRemoved"></param>
        protected override void OnVisualChildrenChanged( DependencyObject visualAdded, DependencyObject visualRemoved )
        {
            DependencyPropertyDescriptor dependencyPropertyDescriptor;
            DependencyPropertyDescriptor textboxDependencyPropertyDescriptor;

            base.OnVisualChildrenChanged( visualAdded, visualRemoved );
            var childAdded = visualAdded as ComboBox;

            // Monitor changes in the Text of the child if it is a ComboBox
            if( childAdded != null )
            {
                dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty( ComboBox.TextProperty, childAdded.GetType() );
                // The descriptor is looked up for the child's runtime type; removal looks it up
                // again the same way so the handler is detached from the same descriptor.
                dependencyPropertyDescriptor.AddValueChanged( childAdded, OnVisualChildSelectedItemChanged );

                // As the editable textbox of the ComboBox looses the focus we should force the validation
                childAdded.LostFocus += OnComboBoxLostFocus;
                // Handlers attached here must be detached when the child is removed, otherwise the
                // decorator stays referenced by a ComboBox it no longer holds.
                childAdded.IsVisibleChanged += OnVisibilityChanged;
            }

            var childRemoved = visualRemoved as ComboBox;

            // Unmonitor changes in the Text of the child if it is a ComboBox
            if( childRemoved != null )
            {
                textboxDependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty( ComboBox.TextProperty, childRemoved.GetType() );
                textboxDependencyPropertyDescriptor.RemoveValueChanged( childRemoved, OnVisualChildSelectedItemChanged );

                childRemoved.LostFocus -= OnComboBoxLostFocus;
                childRemoved.IsVisibleChanged -= OnVisibilityChanged;
            }
        }

        /// <summary>
        /// Pushes the text of the combobox to its source and refreshes it.
        /// This method exists to force the validation of the text (which is inside 
        /// an editable text box) when this textbox looses the focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComboBoxLostFocus( object sender, RoutedEventArgs e )
        {
            ComboBox cb = (ComboBox)sender;
            var currentBindingExpression = cb.GetBindingExpression( ComboBox.TextProperty );

            if( currentBindingExpression != null )
            {
                // The source is written first and then read back, so the box shows the value the
                // source actually kept.
                currentBindingExpression.UpdateSource();
                currentBindingExpression.UpdateTarget();
            }
        }

        /// <summary>
        /// Refreshes the text binding of the combobox when Combobox.IsVisibleChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibilityChanged( object sender, DependencyPropertyChangedEventArgs e )
        {
            // Invoked automatically on control show or hide.
            // Refresh bindings in both cases.
            var cb = (ComboBox)sender;
            var bindingExpression = cb.GetBindingExpression( ComboBox.TextProperty );
            if( bindingExpression != null )
            {
                // Only the target is refreshed, so hiding or showing never writes to the source.
                bindingExpression.UpdateTarget();
            }
        }

        /// <summary>
        /// The child is a combobox and his text has changed
        /// </summary>
        protected virtual void OnVisualChildSelectedItemChanged( object sender, System.EventArgs e )
        {
            // Only ComboBox children are registered for this handler, so the cast holds for them.
            ComboBox cb = (ComboBox)sender;
            var currentBindingExpression = cb.GetBindingExpression( ComboBox.TextProperty );

            if( currentBindingExpression != null )
            {
                // When the text does not pass the validation, we have to manually
                // tell WPF to update the source.
                if( !currentBindingExpression.ValidateWithoutUpdate() )
                {
                    // Pushing the failed value lets the binding record the validation error on
                    // this control instead of dropping it silently.
                    currentBindingExpression.UpdateSource();
                }
            }
        }

        #endregion
    }
}
