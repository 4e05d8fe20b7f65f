using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Resources;
using System.Windows.Data;
using BraveRex.Data;
using EC7;
using CalculationData = GeoSoilSolver.Data;


namespace EC2.Data
{
	/// <summary>
	/// Map for Environmental Class
    /// Enviromental Class no.3 is not included into EC7.
	/// </summary>
    public class EnviromentClassMap1 : EnumToValueMap<CalculationData.EnviromentClass1>
    {
        private CultureInfo m_Culture;

        /// <summary>
        /// Creates map entries and filters them by the given culture
        /// </summary>
        protected override void Create(ObservableCollection<EnumValuePair<CalculationData.EnviromentClass1>> strings, ResourceManager manager, CultureInfo culture)
        {
            base.Create(strings, manager, culture);
            // The culture must be stored before the filter is attached, because attaching it
            // refreshes the view, and the refresh calls CultureFilter.
            m_Culture = culture;
            // The filter acts on the default view, so bound lists hide entries while the
            // collection still holds all of them.
            var view = CollectionViewSource.GetDefaultView(strings);
            view.Filter = CultureFilter;
        }
            
        /// <summary>
        /// Filter collection of enviromental class not implemented in EC7-1
        /// </summary>
        /// <param name="pair">A pair of enviromental class</param>
        /// <returns>True if the pair is shown</returns>
        public bool CultureFilter(object pair)
        {
            // A culture name that does not start with the Slovak resource string shows every
            // class. A null culture goes on to the XD3 check.
            if (m_Culture != null && m_Culture.Name.IndexOf(EC7.Properties.Resources.Slovak) != 0)
                return true;

            EnumValuePair<CalculationData.EnviromentClass1> valuePair = pair as EnumValuePair<CalculationData.EnviromentClass1>;

            if (pair == null)
                return false;

            // For a matching culture, XD3 is the only class hidden.
            return valuePair.Key != CalculationData.EnviromentClass1.XD3;

        }

        


        /// <summary>
        /// Creates get-only property Names for xaml purposes
        /// </summary>
        public readonly static EnviromentClassMap1 Names = new EnviromentClassMap1();
 

 
   }
}
