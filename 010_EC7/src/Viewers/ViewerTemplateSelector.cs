/*
 * Picks the WPF data template for a viewer model by testing the item's runtime type against ten
 * model types in a fixed order and returning the template stored in the matching property.
 * Templates are assigned from outside through the properties, and the selector holds no other
 * state.
 */
using System.Windows;
using System.Windows.Controls;
using EC7.ViewerModels;
namespace EC7.Viewers
{
    /// <summary>
    /// A viewer selector based on the model type
    /// </summary>
    public class ViewerTemplateSelector : DataTemplateSelector
    {
        #region public properties

        /// <summary>
        /// Each property maps one model type to its template; a property left unset stays null, so
        /// items of that model get no template.
        /// </summary>
        public DataTemplate PadOne { get; set; }
        public DataTemplate StepOne { get; set; }
        public DataTemplate TrapezOne { get; set; }
        public DataTemplate PadTwo { get; set; }
        public DataTemplate StepTwo { get; set; }
        public DataTemplate TrapezTwo { get; set; }
        public DataTemplate CircPadOne { get; set; }
        public DataTemplate Strip { get; set; }
        public DataTemplate StepStrip { get; set; }
        public DataTemplate TrapezStrip { get; set; }
        #endregion
        public ViewerTemplateSelector()
		{

			
		}
        #region overrides

        /// <summary>
        /// The checks run top to bottom, so an item whose type passes more than one check gets the
        /// first match's template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {


            if (item is PadOneModel)
            {

                return PadOne;
            }
            if (item is StepOneModel)
            {

                return StepOne;
            }
            if (item is TrapezOneModel)
            {

                return TrapezOne;
            }
            if (item is PadTwoModel)
            {

                return PadTwo;
            }
            if (item is StepTwoModel)
            {

                return StepTwo;
            }
            if (item is TrapezTwoModel)
            {

                return TrapezTwo;
            }
            if (item is CircPadOneModel)
            {

                return CircPadOne;
            }
            if (item is StripModel)
            {

                return Strip;
            }
            if (item is StepStripModel)
            {

                return StepStrip;
            }
            if (item is TrapezStripModel)
            {

                return TrapezStrip;
            }

            // A null item, or any type not listed above, gets no template.
            return null;
        }
		
        #endregion
    }
}
