/*
 * Serves material environment class pairs from the collection in m_Strings picked by the current
 * national annex, which is read once when the type is first used.
 */
using System.Linq;
using System.Resources;
using System.Collections.ObjectModel;
using BraveRex;

namespace EC2.Data
{
    using CalculationData;
    using EC7.Properties;

    /// <summary>
    /// Maps codes for material environment class to strings from resources.
    /// </summary>
    public class EnviromentClassMaterial : BraveRex.Data.EnumToValueMap<EnviromentClass1>
    {
        private static string Accesor;

        public override ObservableCollection<EnumValuePair<EnviromentClass1>> Strings
        {
            get { return m_Strings[Accesor]; }
        }

        static EnviromentClassMaterial()
        {
            // Accesor is set before Names is created, so the new instance already has the annex
            // key.
            Accesor = Culture.CurrentNationalAnnex;
            Names = new EnviromentClassMaterial();
        }

    }
}
