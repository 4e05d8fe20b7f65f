using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Units in which the Kx chart shows its values, and the decimals of depths and values in its
    /// tips, taken from a unit settings set.
    /// </summary>
    public class KxChartUnits
    {
        public KxChartUnits(UnitsSettingsBase settings)
        {
            RobotCoefficientOfSubgradeReactionByLength = settings.ListOfProperties[GroupsEnum.UNITWEIGHTUNIT.ToString()];
            RobotForceBySquareLength = settings.ListOfProperties[GroupsEnum.STRESS.ToString()];
            RobotForceByLength = settings.ListOfProperties[GroupsEnum.LINEARFORCEUNIT.ToString()];
            RobotLength = Decimals(settings.ListOfProperties[GroupsEnum.LENGTH.ToString()]);
            RobotStress = Decimals(RobotForceBySquareLength);
        }

        public XElement RobotCoefficientOfSubgradeReactionByLength { get; private set; }

        public XElement RobotForceBySquareLength { get; private set; }

        public XElement RobotForceByLength { get; private set; }

        public int RobotLength { get; private set; }

        public int RobotStress { get; private set; }

        // A format such as "F3" gives 3 decimals; any other gives 2.
        private static int Decimals(XElement unit)
        {
            string format = UnitsHelper.GetFormat(unit);
            int decimals;
            return format.Length > 1 && int.TryParse(format.Substring(1), out decimals) && decimals <= 15 ? decimals : 2;
        }
    }
}
