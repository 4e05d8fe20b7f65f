/*
 * Reads the project's unit preferences from a Robot application once, when the object is built.
 * For each of ten quantities it keeps a name, a precision and a conversion coefficient. The
 * constructor asks the project's unit manager for each unit type through a shared static helper,
 * which packs the three values into a RobotGeoUnitData. The properties are read-only, so the
 * values stay fixed after construction. When the application passed in is null, IsUnits stays
 * false and every unit field keeps its default value.
 */
using RobotOM;

namespace GeoRobot
{
    public class RobotGeoUnit
    {
        /// <summary>
        /// Set to true only at the end of the non-null constructor path, so callers can test it
        /// before trusting the unit properties.
        /// </summary>
        private bool _isUnits = false;
        private bool _isMetricAsDefault = false;

        private RobotGeoUnitData _StructureDimension;
        private RobotGeoUnitData _SectionDimension;
        private RobotGeoUnitData _SectionProperties;
        private RobotGeoUnitData _Force;
        private RobotGeoUnitData _Moment;
        private RobotGeoUnitData _StressDimension;
        private RobotGeoUnitData _Displacement;
        private RobotGeoUnitData _Angle;
        private RobotGeoUnitData _Weight;
        private RobotGeoUnitData _Mass;

        public bool IsUnits
        {
            get { return _isUnits; }
        }

        public bool IsMetricAsDefault
        {
            get { return _isMetricAsDefault; }
        }

        public RobotGeoUnitData StructureDimension
        {
            get { return _StructureDimension; }
        }

        public RobotGeoUnitData SectionDimension
        {
            get { return _SectionDimension; }
        }

        public RobotGeoUnitData SectionProperties
        {
            get { return _SectionProperties; }
        }

        public RobotGeoUnitData Force
        {
            get { return _Force; }
        }

        public RobotGeoUnitData Moment
        {
            get { return _Moment; }
        }


        public RobotGeoUnitData StressDimension
        {
            get { return _StressDimension; }
        }

        public RobotGeoUnitData Displacement
        {
            get { return _Displacement; }
        }

        public RobotGeoUnitData Angle
        {
            get { return _Angle; }
        }

        public RobotGeoUnitData Weight
        {
            get { return _Weight; }
        }

        public RobotGeoUnitData Mass
        {
            get { return _Mass; }
        }

        public RobotGeoUnit(RobotOM.IRobotApplication robapp)
        {
            if (robapp != null)
            {
                RobotOM.RobotUnitMngr g = null;

                // This one manager supplies both the unit descriptions and the coefficients for
                // every quantity read below.
                g = robapp.Project.Preferences.Units;

                _isMetricAsDefault = g.UseMetricAsDefault;

                _StructureDimension = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_STRUCTURE_DIMENSION);

                _SectionDimension = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_SECTION_DIMENSION);

                _SectionProperties = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_SECTION_PROPERTIES);

                _Force = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_FORCE);

                // Force is rebuilt with a fixed precision of 2 in place of the project's own
                // precision, keeping its name and coefficient. For example, a project set to 3
                // decimals for force still yields 2 here, while every other quantity keeps the
                // project value.
                _Force = new RobotGeoUnitData(
                    _Force.Name,
                    2,
                    _Force.Coeff);

                _Moment = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_MOMENT);

                _StressDimension = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_STRESS);

                _Displacement = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_DISPLACEMENT);

                _Angle = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_ANGLE_ROTATION_DATA);

                _Weight = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_WEIGHT);

                _Mass = GetRobotGeoUnitData(
                    g, RobotOM.IRobotUnitType.I_UT_MASS);

                // Only reached when an application was given, so a false flag means no units were
                // read at all.
                _isUnits = true;

                g = null;
            }
        }

        /// <summary>
        /// Takes the name and precision from the unit description returned by Get, and the
        /// coefficient from a separate GetCoeff call for the same type. The precision becomes the
        /// second constructor argument.
        /// </summary>
        private static RobotGeoUnitData GetRobotGeoUnitData(RobotOM.RobotUnitMngr g, RobotOM.IRobotUnitType n)
        {
            RobotOM.RobotUnitData ro = null;
            double dCoeff = 0;
            string dName = null;
            int layerCount = 0;

            if(g == null)
            {
                // Nothing is read in this case; the caller gets the type's default value with no
                // name or coefficient.
                return default(RobotGeoUnitData);
            }

            ro = g.Get(n);

            dCoeff = g.GetCoeff(n);

            dName = ro.Name;

            layerCount = ro.Precision;

            ro = null;

            return new RobotGeoUnitData(dName, layerCount, dCoeff);
        }
    }
}
