/*
 * Reads a Robot project's unit settings once, at construction, into fixed values that callers can
 * query by quantity: force, moment, stress, lengths, angle, weight, mass and section properties.
 * The constructor takes the unit manager from the project preferences. It passes that manager and
 * each unit type to GetRobotUnitData, which combines the unit's name, precision and conversion
 * coefficient into one RobotGeoUnitData. Without an application nothing is read, so IsUnits and
 * IsMetricAsDefault stay false and every unit field keeps its default value. The internal helpers
 * take plain objects and cast them to the Robot types, so an argument of the wrong type throws
 * InvalidCastException.
 */
using RobotOM;
using System.Xml.Serialization;

namespace GeoRobot
{
    public class RobotGeoUnit
    {
        #region Private member data
        /// <summary>
        /// Set to true only when an application was supplied, so callers can tell whether the unit
        /// fields hold values read from Robot.
        /// </summary>
        bool isUnits = false;
        bool isMetricAsDefault = false;                     // UseMetricAsDefault in IRobotUnitMngr
        RobotGeoUnitData structureDimension;                // element geometry.
        RobotGeoUnitData sectionDimension;                  // section geometry
        RobotGeoUnitData sectionProperties;                 // section properties
        RobotGeoUnitData force;                             // Force.
        RobotGeoUnitData moment;                            // moment.
        RobotGeoUnitData dispersedLoad;                     // Dispersed load
        RobotGeoUnitData stressDimension;                   // stress.
        RobotGeoUnitData displacement;                      // displacement.
        RobotGeoUnitData angle;                             // angle
        RobotGeoUnitData weight;                            // weight
        RobotGeoUnitData mass;                              // mass
        #endregion
        #region Constructors
        /// <summary>
        /// C'tor. 
        /// </summary>
        /// <param name="robapp"> Robot Application</param>
        public RobotGeoUnit(IRobotApplication robapp)
        {
            RobotUnitMngr genral=null;
            if (robapp != null)
            {
                this.isUnits = true;
                genral = robapp.Project.Preferences.Units;
                //----section properties------
                sectionProperties = GetRobotUnitData(genral, IRobotUnitType.I_UT_SECTION_PROPERTIES);
                //----force------
                force = GetRobotUnitData(genral, IRobotUnitType.I_UT_FORCE);
                // Keeps the name and coefficient that Robot reports for force but fixes the
                // precision at 2 digits, so Force does not follow the precision set in the
                // project.
                force = new RobotGeoUnitData(force.Name, 2,  force.Coeff); 
                // Metric units
                isMetricAsDefault = UseMetricAsDefault(genral);
                //--Structure Dimension---
                structureDimension = GetRobotUnitData(genral, IRobotUnitType.I_UT_STRUCTURE_DIMENSION);
                //--section Dimension---
                sectionDimension = GetRobotUnitData(genral, IRobotUnitType.I_UT_SECTION_DIMENSION);
                //---moment----
                moment =GetRobotUnitData(genral, IRobotUnitType.I_UT_MOMENT);
                //--stress----
                stressDimension =GetRobotUnitData(genral, IRobotUnitType.I_UT_STRESS);
                //--displacement----
                displacement =GetRobotUnitData(genral, IRobotUnitType.I_UT_DISPLACEMENT);
                //---angle----
                angle=GetRobotUnitData(genral, IRobotUnitType.I_UT_ANGLE_ROTATION_DATA);
                //--weight----
                weight =GetRobotUnitData(genral, IRobotUnitType.I_UT_WEIGHT);
                //---Mass----
                mass =GetRobotUnitData(genral, IRobotUnitType.I_UT_MASS);
            }
        }

        /// <summary>
        /// Builds one unit snapshot, taking the name and precision from the unit data object and
        /// the coefficient from the manager for the same unit type. A null manager gives a
        /// default-constructed RobotGeoUnitData instead of a lookup.
        /// </summary>
        static RobotGeoUnitData GetRobotUnitData(RobotUnitMngr g, IRobotUnitType n)
        {
            string unitDataName;
            double coeff;
            int precision;
            RobotGeoUnitData result;

            if (g != null)
            {
                RobotUnitData unitData = g.Get(n);
                unitDataName = unitData.Name;
                coeff = g.GetCoeff(n);
                // Reads the precision through GetPrecision, which casts the unit data to
                // IRobotUnitData before reading it.
                precision = GetPrecision(unitData);
            }
            else
            {
                result = new RobotGeoUnitData();
                return result;
            }
            
            result = new RobotGeoUnitData(unitDataName, precision, coeff);

            return result;
        }

        internal static bool UseMetricAsDefault(object g) { return ((IRobotUnitMngr)g).UseMetricAsDefault; }
        internal static int GetPrecision(object g) { return ((IRobotUnitData)g).Precision; }
        /// <summary>
        /// Does the same as GetRobotUnitData for callers that hold the manager as an object. A null
        /// argument casts to null, so the result is the default RobotGeoUnitData.
        /// </summary>
        internal static RobotGeoUnitData GetRobotUnit(object g, IRobotUnitType n) { return GetRobotUnitData((RobotUnitMngr)g, n); }
        #endregion
        #region Public interface
        /// <summary>
        /// Is Units not empty ?
        /// </summary>
        public bool IsUnits
        {
            get { return this.isUnits;}
        }
        /// <summary>
        /// Is Metric units as default  ?
        /// </summary>
        public bool IsMetricAsDefault
        {
            get { return this.isMetricAsDefault; }
        }
        /// <summary>
        /// Structure dimension. 
        /// </summary>
        public RobotGeoUnitData StructureDimension
        {
            get { return this.structureDimension; }
        }
        /// <summary>
        /// Section dimension. 
        /// </summary>
        public RobotGeoUnitData SectionDimension
        {
            get { return this.sectionDimension; }
        }        
        /// <summary>
        /// Section properties units. 
        /// </summary>
        public RobotGeoUnitData SectionProperties
        {
            get { return this.sectionProperties; }
        }
        public RobotGeoUnitData Force
        {
            get { return this.force; }
        }
        public RobotGeoUnitData Moment
        {
            get { return this.moment; }
        }
        public RobotGeoUnitData StressDimension
        {
            get { return this.stressDimension; }
        }
        public RobotGeoUnitData Displacement
        {
            get { return this.displacement; }
        }
        public RobotGeoUnitData Angle
        {
            get { return this.angle; }
        }
        public RobotGeoUnitData Weight
        {
            get { return this.weight; }
        }
        public RobotGeoUnitData Mass
        {
            get { return this.mass; }
        }
        #endregion
    }
}
