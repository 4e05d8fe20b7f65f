/*
 * Builds the EnviromentClass1 value-and-string pairs through the base map, keeps the culture, and
 * puts a filter on the list's default collection view. Bindings through that view hide XD3 for
 * French or null cultures.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Data;
using BraveRex.Data;

namespace EC2.Data
{
    /// <summary>
    /// Maps CalculationData.EnviromentClass1 enum members to strings resources
    /// </summary>
    public partial class EnviromentClassMap1 : EnumToValueMap<CalculationData.EnviromentClass1>
    {
        /// <summary>
        /// Gives the inherited Names member one shared instance when the type is first used.
        /// </summary>
        static EnviromentClassMap1()
        {
            Names = new EnviromentClassMap1();
        }

        protected override void Create(ObservableCollection<EnumValuePair<CalculationData.EnviromentClass1>> strings,
            ResourceManager manager,
            CultureInfo culture)
        {
            base.Create(strings, manager, culture);

            // Kept for CultureFilter, which the view calls later for each item.
            culture_ = culture;

            // The default view is shared by bindings to this same collection, so each of them sees
            // the filter.
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(strings);
            collectionView.Filter = CultureFilter;
        }

        public bool CultureFilter(object pair)
        {
            // IndexOf returns 0 only for a leading "fr". "fr-CH" gives 0 and goes on to the XD3
            // test, while "de-DE" gives -1 and shows every item. A null culture_ also goes on to
            // the test.
            if (culture_ != null && culture_.Name.IndexOf("fr") != 0)
            {
                return true;
            }

            EnumValuePair<CalculationData.EnviromentClass1> pairf =
            pair as EnumValuePair<CalculationData.EnviromentClass1>;

            if (pair == null)
            {
                return false;
            }

            return pairf.Key != CalculationData.EnviromentClass1.XD3;
        }
    }
}
