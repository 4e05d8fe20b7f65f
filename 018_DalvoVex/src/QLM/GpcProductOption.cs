/*
 * Maps a product name to four feature flags and answers feature queries from those flags.
 */
namespace DalvoVex.QLM
{
    public class GpcProductOption
    {
        private const string TITLE = "EldaLio MWF ";
        public const string PROSUITE = "EldaLio MWF Pro Suite";
        public const string PROWOOD = "EldaLio MWF Pro Wood";
        public const string PROMETAL = "EldaLio MWF Pro Metal";
        public const string ADVMETAL = "EldaLio MWF Advanced Metal";

        private bool m_isWoodEnabled;
        private bool m_isMetalEnabled;
        private bool m_isMetalEngineeringEnabled;
        private bool m_isOutputDisabled;

        /// <summary>
        /// The name must match a constant exactly, including case; any other name, null included,
        /// leaves every flag false.
        /// </summary>
        public GpcProductOption(string productName)
        {
            // Pro Suite enables wood and metal, Pro Wood only wood, Pro Metal only metal, and
            // Advanced Metal metal plus metal engineering; the output-disabled flag is false for
            // all four.
            switch (productName)
            {
                case PROSUITE:
                    {
                        SetOptions(true, true, false, false); 
                        break;
                    }
                case PROWOOD:
                    {
                        SetOptions(true, false, false, false);
                        break;
                    }
                case PROMETAL:
                    {
                        SetOptions(false, true, false, false);
                        break;
                    }
                case ADVMETAL:
                    {
                        SetOptions(false, true, true, false);
                        break;
                    }
            }
        }

        private void SetOptions(bool isWoodEnabled, bool isMetalEnabled, bool isMetalEngineeringEnabled, bool isOutputDisabled)
        {
            m_isWoodEnabled = isWoodEnabled;
            m_isMetalEnabled = isMetalEnabled;
            m_isMetalEngineeringEnabled = isMetalEngineeringEnabled;
            m_isOutputDisabled = isOutputDisabled;
        }

        /// <summary>
        /// Feature codes are compared exactly, and unknown codes return false. For "+OUTPUT" the
        /// result is the output-disabled flag itself, which none of the listed products sets.
        /// </summary>
        public bool IsFeatureEnable(string featName)
        {
            switch (featName)
            {
                case "+WOOD1": return m_isWoodEnabled;
                case "+METAL1": return m_isMetalEnabled;
                case "+METEND1": return m_isMetalEngineeringEnabled;
                case "+OUTPUT":
                    return m_isOutputDisabled;
            }

            return false;
        }
    }
}
