/*
 * Reads the unit settings of a connected Robot model through RobotGeoManager, records them in a
 * RobotUnitSettings object, and then prepares pile selection. RobotGetParameters is the entry
 * point and drives everything else. It first sets the thread culture. It then copies the basic
 * unit groups with SetUnits. Next it calls the Set...Properties helpers, each of which combines
 * force, length, angle or weight coefficients into a derived unit, fills an element fetched from
 * UnitsHelper and stores it back with SetXElement. Finally it asks a caller-supplied handler for
 * pile forces and selects the pile with the smallest one. If Robot is not connected, default unit
 * names are written by SetUnitsFormat instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BIMCommonUtils.Converters.Units;
using GeoSoilDatabase;
using GeoRobot;

namespace RobotGeo
{
    /// <summary>
    /// Holds only static members and no instance state; every unit name, separator and format
    /// string it uses comes from the private constants below.
    /// </summary>
    public class AppRobot
    {
        /// <summary>
        /// Standard .NET numeric format string that gives a fixed-point number with no decimal
        /// places.
        /// </summary>
        private const string IntegerFormat = "F0";

        /// <summary>
        /// Name passed for the Time group, which RobotGetParameters sets directly instead of
        /// reading it from Robot units.
        /// </summary>
        private const string TimeUnitName = "";

        /// <summary>
        /// Stress constants. SetCalcProperties maps a coefficient of 1 to the base name, and maps
        /// two source names with coefficient 1000 to their target names. The remaining constants
        /// build the caption, factor text, name, description and precision of a derived stress
        /// element.
        /// </summary>
        private const string StressBaseUnitName = "";
        private const string StressFirstSourceName = "";
        private const string StressFirstUnitName = "";
        private const string StressSecondSourceName = "";
        private const string StressSecondUnitName = "";
        private const string StressUnitKey = "";
        private const string StressCaptionSeparator = "";
        private const string StressCaptionSuffix = "";
        private const string StressFactorFormat = "";
        private const string StressFactorOldSeparator = "";
        private const string StressFactorNewSeparator = "";
        private const string StressNameFormat = "";
        private const string StressDescriptionFormat = "";
        private const string StressPrecisionPrefix = "";

        /// <summary>
        /// Pieces used to build the force-per-length element in SetSecProperties.
        /// </summary>
        private const string LinearForceUnitKey = "";
        private const string LinearForceFactorFormat = "";
        private const string LinearForceOldSeparator = "";
        private const string LinearForceNewSeparator = "";
        private const string LinearForceNameFormat = "";
        private const string LinearForceDescriptionFormat = "";
        private const string LinearForcePrecisionPrefix = "";

        /// <summary>
        /// Pieces used to build the force-per-angle element in SetMaterialProperties.
        /// </summary>
        private const string AngularForceUnitKey = "";
        private const string AngularForceFactorFormat = "";
        private const string AngularForceOldSeparator = "";
        private const string AngularForceNewSeparator = "";
        private const string AngularForceNameFormat = "";
        private const string AngularForceDescriptionFormat = "";
        private const string AngularForcePrecisionPrefix = "";

        /// <summary>
        /// Pieces used to build the weight-per-cubed-length element in SetPlateProperties.
        /// </summary>
        private const string UnitWeightUnitKey = "";
        private const string UnitWeightFactorFormat = "";
        private const string UnitWeightOldSeparator = "";
        private const string UnitWeightNewSeparator = "";
        private const string UnitWeightNameFormat = "";
        private const string UnitWeightDescriptionFormat = "";
        private const string UnitWeightPrecisionPrefix = "";

        /// <summary>
        /// Pieces used to build the element that SetFoundProperties writes into the FoundProperties
        /// group.
        /// </summary>
        private const string RotationalStiffnessFactorFormat = "";
        private const string RotationalStiffnessOldSeparator = "";
        private const string RotationalStiffnessNewSeparator = "";
        private const string RotationalStiffnessNameFormat = "";
        private const string RotationalStiffnessDescriptionFormat = "";
        private const string RotationalStiffnessPrecisionPrefix = "";

        /// <summary>
        /// Pieces used by SetPileProperties; the two separators sit between the force, length and
        /// angle names in the caption.
        /// </summary>
        private const string SectionStiffnessUnitKey = "";
        private const string SectionStiffnessFirstSeparator = "";
        private const string SectionStiffnessSecondSeparator = "";
        private const string SectionStiffnessFactorFormat = "";
        private const string SectionStiffnessOldSeparator = "";
        private const string SectionStiffnessNewSeparator = "";
        private const string SectionStiffnessNameFormat = "";
        private const string SectionStiffnessDescriptionFormat = "";
        private const string SectionStiffnessPrecisionPrefix = "";

        /// <summary>
        /// Names returned by GetLengthUnitName; the default is kept when no length factor matches.
        /// </summary>
        private const string DefaultLengthUnitName = "";
        private const string MeterUnitName = "";
        private const string FootUnitName = "";
        private const string InchUnitName = "";
        private const string MillimeterUnitName = "";
        private const string CentimeterUnitName = "";
        private const string DecimeterUnitName = "";

        /// <summary>
        /// The two names that IsCustomUnit treats as predefined.
        /// </summary>
        private const string FirstPredefinedUnitName = "";
        private const string SecondPredefinedUnitName = "";

        /// <summary>
        /// GetScaledUnitName maps the first three names to base factors 1, 1000 and 1e6. It returns
        /// the remaining names for ratios 1, 0.1, 0.01 and 0.001, or the default otherwise.
        /// </summary>
        private const string BaseScaleUnitName = "";
        private const string KiloScaleUnitName = "";
        private const string MegaScaleUnitName = "";
        private const string DefaultScaledUnitName = "";
        private const string UnitScaledUnitName = "";
        private const string TenthScaledUnitName = "";
        private const string HundredthScaledUnitName = "";
        private const string ThousandthScaledUnitName = "";

        /// <summary>
        /// Left/right name pairs matched by GetCompositeUnitName, each with its result, plus the
        /// default used when no pair matches.
        /// </summary>
        private const string CompositeDefaultName = "";
        private const string CompositeFirstLeftName = "";
        private const string CompositeFirstRightName = "";
        private const string CompositeFirstName = "";
        private const string CompositeSecondLeftName = "";
        private const string CompositeSecondRightName = "";
        private const string CompositeSecondName = "";
        private const string CompositeThirdLeftName = "";
        private const string CompositeThirdRightName = "";
        private const string CompositeThirdName = "";

        /// <summary>
        /// Left/right name pairs matched by GetAlternativeCompositeUnitName, each with its result,
        /// plus its default.
        /// </summary>
        private const string AlternativeDefaultName = "";
        private const string AlternativeFirstLeftName = "";
        private const string AlternativeFirstRightName = "";
        private const string AlternativeFirstName = "";
        private const string AlternativeSecondLeftName = "";
        private const string AlternativeSecondRightName = "";
        private const string AlternativeSecondName = "";
        private const string AlternativeThirdLeftName = "";
        private const string AlternativeThirdRightName = "";
        private const string AlternativeThirdName = "";

        /// <summary>
        /// Names that SetUnitsFormat writes for each group when Robot is not connected.
        /// </summary>
        private const string DefaultStructureDimensionName = "";
        private const string DefaultSectionDimensionName = "";
        private const string DefaultMomentName = "";
        private const string DefaultStressName = "";
        private const string DefaultAxialForceName = "";
        private const string DefaultForceName = "";
        private const string DefaultCalcName = "";
        private const string DefaultWalingName = "";
        private const string DefaultWalingSecondName = "";
        private const string DefaultTimeName = "";

        /// <summary>
        /// Returns true once the using block has finished. pileDataModelHandler receives the row
        /// counts along Y and X and returns one force per pile. It may be null, in which case no
        /// pile is chosen by force.
        /// </summary>
        public static bool RobotGetParameters(
            Func<int, int, List<double>> pileDataModelHandler)
        {
            bool isSucceded = false;
            RobotUnitSettings robotUnits = new RobotUnitSettings();

            // The manager is disposed when this block exits, in both the connected and the
            // disconnected branch.
            using (var _robotGeoManager = RobotGeoManager.GetThis)
            {
                if (_robotGeoManager.IsRobotConnected)
                {
                    var cult = string.Empty;
                    // An empty culture name means Robot supplied none, so the thread's current
                    // culture name is used instead.
                    cult = _robotGeoManager.GetLanguageAsCultureName(RobotGeoManager.LanguageEnum.RegionalSettings);
                    var currentCultInfo = cult != string.Empty ? new System.Globalization.CultureInfo(cult) : new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);

                    // Both culture and UI culture change for the whole thread. As a result, the
                    // string.Format calls in the Set...Properties helpers format their factors
                    // with this culture before their separator Replace rewrites the text.
                    System.Threading.Thread.CurrentThread.CurrentCulture = currentCultInfo;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = currentCultInfo;

                    // Each member of units carries Name, Coeff and Precision. SetUnits passes only
                    // name and precision, while the derived helpers below also use Coeff.
                    var units = _robotGeoManager.GetUnits();

                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.ConcreteDimension, units.StructureDimension, robotUnits);

                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.SectionDimension, units.SectionDimension, robotUnits);

                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.Displacement, units.Displacement, robotUnits);

                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.Angle, units.Angle, robotUnits);

                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.Weight, units.Weight, robotUnits);

                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.Mass, units.Mass, robotUnits);

                    // Time is not read from Robot; it gets a fixed name and no precision argument.
                    robotUnits.SetRobotUnit(BIMCommonUtils.Converters.Units.GroupsEnum.Time.ToString(),
                        TimeUnitName, 0.01);

                    // The Force group is set before SetCalcProperties, which looks up the stress
                    // unit's name in the Force group.
                    SetUnits(BIMCommonUtils.Converters.Units.GroupsEnum.Force, units.Force, robotUnits);

                    var sectProp = units.SectionProperties;

                    // Moment and axial force both reuse the section properties name plus a suffix
                    // from DefaultAttributesValues, and keep its precision.
                    robotUnits.SetRobotUnit(BIMCommonUtils.Converters.Units.GroupsEnum.Moment.ToString(),
                        sectProp.Name + BIMCommonUtils.Converters.Units.DefaultAttributesValues.MOMENT,
                        0.01, sectProp.Precision);

                    sectProp = units.SectionProperties;

                    robotUnits.SetRobotUnit(BIMCommonUtils.Converters.Units.GroupsEnum.AxialForce.ToString(),
                        sectProp.Name + BIMCommonUtils.Converters.Units.DefaultAttributesValues.AXIAL_FORCE,
                        0.01, sectProp.Precision);

                    // Derived units: each helper reads only coefficients from units and writes a
                    // different group, so each result depends on units rather than on the order of
                    // these calls.
                    SetCalcProperties(units, robotUnits);
                    SetPlateProperties(units, robotUnits);
                    SetSecProperties(units, robotUnits);
                    SetMaterialProperties(units, robotUnits);
                    SetFoundProperties(units, robotUnits);
                    SetPileProperties(units, robotUnits);

                    // Unit setup finishes before these calls. SetToRobotGeoData fills
                    // RobotGeoData, whose row counts are read next.
                    _robotGeoManager.SetToRobotGeoData();

                    RobotGeoData.GetThis.IsSelectedData = _robotGeoManager.PrepareToSelectePile();

                    var by = RobotGeoData.GetThis.RowByYCount;
                    var bx = RobotGeoData.GetThis.RowByXCount;

                    // The handler is consulted only when there is at least one row in each
                    // direction.
                    if (by > 0 && bx > 0)
                    {
                        var forces = new List<double>();

                        if (pileDataModelHandler != null)
                        {
                            forces = pileDataModelHandler(by, bx);
                        }

                        // A null or empty list leaves the selection as PrepareToSelectePile set
                        // it. Min followed by IndexOf picks the first smallest force: for [5, 2,
                        // 2] the minimum 2 gives index 1.
                        if (forces != null && forces.Count > 0)
                        {
                            var minForce = forces.Min();
                            var index = forces.IndexOf(minForce);

                            _robotGeoManager.SetSelectionPile(index);
                        }
                    }
                    // Runs whether or not a pile was chosen above, so a selection made by force
                    // can still be cleared here.
                    _robotGeoManager.UnselectPileIfSlopeIsTooLarge();
                    _robotGeoManager.ShowPiterConnectionMessageBox();
                }
                else
                {
                    // Without a connection no units are read, and default names fill the groups
                    // instead.
                    _robotGeoManager.ShowConnectionMessageBox();

                    SetUnitsFormat(robotUnits);
                }
            }

            // Reached after either branch; an exception thrown inside the block leaves the method
            // without returning a value.
            isSucceded = true;

            return isSucceded;
        }

        /// <summary>
        /// Copies one basic group. The Robot name and precision go in with the fixed factor 1/100d,
        /// which equals the 0.01 literal used elsewhere.
        /// </summary>
        private static void SetUnits(
            BIMCommonUtils.Converters.Units.GroupsEnum group,
            RobotGeoUnitData units, 
            RobotUnitSettings settings)
        {
            settings.SetRobotUnit(group.ToString(), units.Name, 1/100d, units.Precision);
        }

        /// <summary>
        /// Sets the stress unit of CalcProperties. Recognised cases (a coefficient of 1, or one of
        /// two names with coefficient 1000) use a predefined name and return early. Any other case
        /// builds a custom element from the Force group factor.
        /// </summary>
        private static void SetCalcProperties(
            RobotGeoUnit model,
            RobotUnitSettings settings)
        {
            var unitData = model.StressDimension;
            var unitName = unitData.Name;
            var unitCoef = unitData.Coeff;
            var precision = unitData.Precision;
            var robotUnitName = string.Empty;

            if (unitCoef == 1d)
            {
                robotUnitName = StressBaseUnitName;
            }
            else if (unitName == StressFirstSourceName && unitCoef == 1000d)
            {
                robotUnitName = StressFirstUnitName;
            }
            else if (unitName == StressSecondSourceName && unitCoef == 1000d)
            {
                robotUnitName = StressSecondUnitName;
            }

            if (robotUnitName != string.Empty)
            {
                settings.SetRobotUnit(GroupsEnum.CalcProperties.ToString(), robotUnitName, 0.01, unitData.Precision);
                return;
            }

            // GetUnitFactor looks up the stress name in the Force group. Example: forceCoef 1000
            // and unitCoef 1e6 give lengthCoef 0.001, which GetLengthUnitName maps to
            // MillimeterUnitName. The factor is then val = 1e6 / 0.001 = 1e9.
            var forceCoef = settings.GetUnitFactor(GroupsEnum.Force.ToString(), unitName);
            var lengthCoef = forceCoef / unitCoef;
            var lengthName = GetLengthUnitName(lengthCoef);
            var val = unitCoef / lengthCoef;

            // The element returned by UnitsHelper is modified and then handed to SetXElement;
            // Caption and Symbol receive the same text.
            var elem = UnitsHelper.GetUnitByName(GroupsEnum.CalcProperties.ToString(), StressUnitKey);
            var caption = string.Concat(unitName, StressCaptionSeparator, lengthName, StressCaptionSuffix);
            elem.Attribute(UnitAttributes.Caption.ToString()).Value = caption;
            // The factor is formatted with the thread culture set by RobotGetParameters, and the
            // old separator text is then replaced by the new one before storing.
            var factor = string.Format(StressFactorFormat, val).Replace(StressFactorOldSeparator, StressFactorNewSeparator);
            elem.Attribute(UnitAttributes.Value.ToString()).Value = factor;
            elem.Attribute(UnitAttributes.Symbol.ToString()).Value = caption;
            elem.Attribute(UnitAttributes.Name.ToString()).Value = string.Format(StressNameFormat, unitName, lengthName);
            elem.Attribute(UnitAttributes.Description.ToString()).Value = string.Format(StressDescriptionFormat, unitName, lengthName);
            // Precision is stored as text: the prefix followed by the integer precision.
            elem.Attribute(UnitAttributes.Precision.ToString()).Value = StressPrecisionPrefix + precision.ToString();
            settings.SetXElement(GroupsEnum.CalcProperties.ToString(), elem);
        }

        /// <summary>
        /// Builds the force-times-length-per-angle element in the Dimension group, taking length
        /// from SectionDimension. Example: force 1000, length 0.01 and angle 2 give val = 1000 *
        /// 0.01 / 2 = 5.
        /// </summary>
        private static void SetPileProperties(
            RobotGeoUnit model,
            RobotUnitSettings settings)
        {
            var unitData = model.Force;
            var unitName = unitData.Name;
            var precision = unitData.Precision;
            var unitCoef = unitData.Coeff;

            var lengthData = model.SectionDimension;
            var lengthName = lengthData.Name;
            var lengthCoef = lengthData.Coeff;

            var angleData = model.Angle;
            var angleName = angleData.Name;
            var angleCoef = angleData.Coeff;

            var val = unitCoef * lengthCoef / angleCoef;

            var elem = UnitsHelper.GetUnitByName(GroupsEnum.Dimension.ToString(), SectionStiffnessUnitKey);
            // The caption order is force name, first separator, length name, second separator,
            // angle name.
            string[] strArr = new string[5];
            strArr[0] = unitName;
            strArr[1] = SectionStiffnessFirstSeparator;
            strArr[2] = lengthName;
            strArr[3] = SectionStiffnessSecondSeparator;
            strArr[4] = angleName;
            var caption = string.Concat(strArr);

            elem.Attribute(UnitAttributes.Caption.ToString()).Value = caption;
            var factor = string.Format(SectionStiffnessFactorFormat, val).Replace(SectionStiffnessOldSeparator, SectionStiffnessNewSeparator);
            elem.Attribute(UnitAttributes.Value.ToString()).Value = factor;
            elem.Attribute(UnitAttributes.Symbol.ToString()).Value = caption;
            elem.Attribute(UnitAttributes.Name.ToString()).Value = string.Format(SectionStiffnessNameFormat, unitName, lengthName, angleName);
            elem.Attribute(UnitAttributes.Description.ToString()).Value = string.Format(SectionStiffnessDescriptionFormat, unitName, lengthName, angleName);
            elem.Attribute(UnitAttributes.Precision.ToString()).Value = SectionStiffnessPrecisionPrefix + precision.ToString();
            settings.SetXElement(GroupsEnum.Dimension.ToString(), elem);
        }

        /// <summary>
        /// Builds the weight-per-cubed-length element in the BedProperties group, taking length
        /// from StructureDimension and precision from Weight.
        /// </summary>
        private static void SetPlateProperties(
            RobotGeoUnit model,
            RobotUnitSettings settings)
        {
            var unitData = model.Weight;

            var unitName = unitData.Name;
            var precision = unitData.Precision;
            var unitCoef = unitData.Coeff;

            var lengthData = model.StructureDimension;
            var lengthName = lengthData.Name;
            var lengthCoef = lengthData.Coeff;

            // Example: weight 1000 and length 0.1 give 1000 / (0.1 * 0.1 * 0.1), which is about
            // 1e6 in floating point.
            var val = unitCoef / (lengthCoef * lengthCoef * lengthCoef);

            var elem = UnitsHelper.GetUnitByName(GroupsEnum.BedProperties.ToString(), UnitWeightUnitKey);
            // The caption appends a literal 3 after the length name, so names A and L give A/L3.
            var caption = string.Concat(unitName, "/", lengthName, "3");
            elem.Attribute(UnitAttributes.Caption.ToString()).Value = caption;
            var factor = string.Format(UnitWeightFactorFormat, val).Replace(UnitWeightOldSeparator, UnitWeightNewSeparator);
            elem.Attribute(UnitAttributes.Value.ToString()).Value = factor;
            elem.Attribute(UnitAttributes.Symbol.ToString()).Value = caption;
            elem.Attribute(UnitAttributes.Name.ToString()).Value = string.Format(UnitWeightNameFormat, unitName, lengthName);
            elem.Attribute(UnitAttributes.Description.ToString()).Value = string.Format(UnitWeightDescriptionFormat, unitName, lengthName);
            elem.Attribute(UnitAttributes.Precision.ToString()).Value = UnitWeightPrecisionPrefix + precision.ToString();
            settings.SetXElement(GroupsEnum.BedProperties.ToString(), elem);
        }

        /// <summary>
        /// Builds the force-per-length element in the WalingProperties group from Force and
        /// StructureDimension, with precision taken from Force.
        /// </summary>
        private static void SetSecProperties(
            RobotGeoUnit model,
            RobotUnitSettings settings)
        {
            var unitData = model.Force;

            var unitName = unitData.Name;
            var precision = unitData.Precision;
            var unitCoef = unitData.Coeff;
            var lengthData = model.StructureDimension;
            var lengthName = lengthData.Name;
            var lengthCoef = lengthData.Coeff;

            // Example: force 1000 and length 0.01 give 1000 / 0.01 = 1e5.
            var val = unitCoef / lengthCoef;
            var elem = UnitsHelper.GetUnitByName(GroupsEnum.WalingProperties.ToString(), LinearForceUnitKey);
            var caption = string.Concat(unitName, "/", lengthName);
            elem.Attribute(UnitAttributes.Caption.ToString()).Value = caption;
            var factor = string.Format(LinearForceFactorFormat, val).Replace(LinearForceOldSeparator, LinearForceNewSeparator);
            elem.Attribute(UnitAttributes.Value.ToString()).Value = factor;
            elem.Attribute(UnitAttributes.Symbol.ToString()).Value = caption;
            elem.Attribute(UnitAttributes.Name.ToString()).Value = string.Format(LinearForceNameFormat, unitName, lengthName);
            elem.Attribute(UnitAttributes.Description.ToString()).Value = string.Format(LinearForceDescriptionFormat, unitName, lengthName);
            elem.Attribute(UnitAttributes.Precision.ToString()).Value = LinearForcePrecisionPrefix + precision.ToString();
            settings.SetXElement(GroupsEnum.WalingProperties.ToString(), elem);
        }

        /// <summary>
        /// Builds the element keyed "Torque_moment" in the FoundProperties group from Force,
        /// StructureDimension and Angle; precision comes from Force.
        /// </summary>
        private static void SetFoundProperties(
            RobotGeoUnit model,
            RobotUnitSettings settings)
        {
            var unitData = model.Force;
            var unitName = unitData.Name;
            var precision = unitData.Precision;
            var unitCoef = unitData.Coeff;
            var lengthData = model.StructureDimension;
            var lengthName = lengthData.Name;
            var lengthCoef = lengthData.Coeff;
            var angleData = model.Angle;
            var angleName = angleData.Name;
            var angleCoef = angleData.Coeff;

            // Force per squared structure length per angle. Example: force 1000, length 0.01 and
            // angle 1 give 1000 / 1e-4 = 1e7.
            var val = unitCoef / (lengthCoef * lengthCoef * angleCoef);
            var elem = UnitsHelper.GetUnitByName(GroupsEnum.FoundProperties.ToString(), "Torque_moment");

            // Caption pieces are the force name, a slash, the length name, the literal 2. and the
            // angle name, so names A, L and G give A/L2.G.
            string[] strArr = new string[5];
            strArr[0] = unitName;
            strArr[1] = "/";
            strArr[2] = lengthName;
            strArr[3] = "2.";
            strArr[4] = angleName;
            var caption = string.Concat(strArr);

            elem.Attribute(UnitAttributes.Caption.ToString()).Value = caption;
            var factor = string.Format(RotationalStiffnessFactorFormat, val).Replace(RotationalStiffnessOldSeparator, RotationalStiffnessNewSeparator);
            elem.Attribute(UnitAttributes.Value.ToString()).Value = factor;
            elem.Attribute(UnitAttributes.Symbol.ToString()).Value = caption;
            elem.Attribute(UnitAttributes.Name.ToString()).Value = string.Format(RotationalStiffnessNameFormat, unitName, lengthName, angleName);
            elem.Attribute(UnitAttributes.Description.ToString()).Value = string.Format(RotationalStiffnessDescriptionFormat, unitName, lengthName, angleName);
            elem.Attribute(UnitAttributes.Precision.ToString()).Value = RotationalStiffnessPrecisionPrefix + precision.ToString();
            settings.SetXElement(GroupsEnum.FoundProperties.ToString(), elem);
        }

        /// <summary>
        /// Builds the force-per-angle element in the Properties group, with precision taken from
        /// Force.
        /// </summary>
        private static void SetMaterialProperties(
            RobotGeoUnit model,
            RobotUnitSettings settings)
        {
            var unitData = model.Force;

            var unitName = unitData.Name;
            var precision = unitData.Precision;
            var unitCoef = unitData.Coeff;

            var angleData = model.Angle;
            var angleName = angleData.Name;
            var angleCoef = angleData.Coeff;

            // Example: force 1000 and angle 2 give 500. An angle coefficient of zero makes val
            // infinite, and that is what gets formatted.
            var val = unitCoef / angleCoef;

            var elem = UnitsHelper.GetUnitByName(GroupsEnum.Properties.ToString(), AngularForceUnitKey);
            var caption = string.Concat(unitName, "/", angleName);
            elem.Attribute(UnitAttributes.Caption.ToString()).Value = caption;
            var factor = string.Format(AngularForceFactorFormat, val).Replace(AngularForceOldSeparator, AngularForceNewSeparator);
            elem.Attribute(UnitAttributes.Value.ToString()).Value = factor;
            elem.Attribute(UnitAttributes.Symbol.ToString()).Value = caption;
            elem.Attribute(UnitAttributes.Name.ToString()).Value = string.Format(AngularForceNameFormat, unitName, angleName);
            elem.Attribute(UnitAttributes.Description.ToString()).Value = string.Format(AngularForceDescriptionFormat, unitName, angleName);
            elem.Attribute(UnitAttributes.Precision.ToString()).Value = AngularForcePrecisionPrefix + precision.ToString();
            settings.SetXElement(GroupsEnum.Properties.ToString(), elem);
        }

        /// <summary>
        /// Used only in the disconnected branch: names each group with a default constant and
        /// factor 0.01, with no precision argument.
        /// </summary>
        private static void SetUnitsFormat(
            RobotUnitSettings settings)
        {
            settings.SetRobotUnit(GroupsEnum.ConcreteDimension.ToString(), DefaultStructureDimensionName, 0.01);
            settings.SetRobotUnit(GroupsEnum.SectionDimension.ToString(), DefaultSectionDimensionName, 0.01);
            settings.SetRobotUnit(GroupsEnum.Moment.ToString(), DefaultMomentName, 0.01);
            settings.SetRobotUnit(GroupsEnum.Stress.ToString(), DefaultStressName, 0.01);
            settings.SetRobotUnit(GroupsEnum.AxialForce.ToString(), DefaultAxialForceName, 0.01);
            settings.SetRobotUnit(GroupsEnum.Force.ToString(), DefaultForceName, 0.01);
            settings.SetRobotUnit(GroupsEnum.CalcProperties.ToString(), DefaultCalcName, 0.01);
            settings.SetRobotUnit(GroupsEnum.WalingProperties.ToString(), DefaultWalingName, 0.01);
            settings.SetRobotUnit(GroupsEnum.WalingProperties.ToString(), DefaultWalingSecondName, 0.01);
            settings.SetRobotUnit(GroupsEnum.Time.ToString(), DefaultTimeName, 0.01);
        }

        /// <summary>
        /// Maps a length factor to a unit name. Only 1 needs an exact match; the other cases use
        /// AreClose. Because the last three tolerances widen (0.001, 0.01, 0.1), the order of
        /// checks decides the result. For example, 0.0005 lies within 0.001 of 0.001, so the
        /// millimetre name wins. 0.015 fails that test but lies within 0.01 of 0.01, giving the
        /// centimetre name. 0.15 reaches the decimetre name. A factor such as 0.5 matches nothing
        /// and keeps the default.
        /// </summary>
        private static string GetLengthUnitName(double factor)
        {
            var name = DefaultLengthUnitName;

            if (factor == 1d)
            {
                name = MeterUnitName;
            }
            else if (AreClose(factor, 0.30487, 0.0001))
            {
                name = FootUnitName;
            }
            else if (AreClose(factor, 0.0254, 0.0001))
            {
                name = InchUnitName;
            }
            else if (AreClose(factor, 0.001, 0.001))
            {
                name = MillimeterUnitName;
            }
            else if (AreClose(factor, 0.01, 0.01))
            {
                name = CentimeterUnitName;
            }
            else if (AreClose(factor, 0.1, 0.1))
            {
                name = DecimeterUnitName;
            }

            return name;
        }

        /// <summary>
        /// Returns false only for the two predefined names. Any other string, including null,
        /// counts as custom.
        /// </summary>
        private static bool IsCustomUnit(string unitName)
        {
            if (unitName == FirstPredefinedUnitName || unitName == SecondPredefinedUnitName)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses a strict comparison, so a difference exactly equal to the tolerance does not count
        /// as close.
        /// </summary>
        private static bool AreClose(double value, double target, double tolerance)
        {
            return Math.Abs(value - target) < tolerance;
        }

        /// <summary>
        /// Picks a base factor from the unit name, using 1 when the name is unknown. It then
        /// computes base/factor, or factor/base when isInverse is set. Example: KiloScaleUnitName
        /// with factor 10000 and isInverse false gives 1000 / 10000 = 0.1, hence
        /// TenthScaledUnitName.
        /// </summary>
        private static string GetScaledUnitName(string unitName, double factor, bool isInverse)
        {
            var baseFactor = 1d;

            if (unitName == BaseScaleUnitName)
            {
                baseFactor = 1d;
            }
            else if (unitName == KiloScaleUnitName)
            {
                baseFactor = 1000d;
            }
            else if (unitName == MegaScaleUnitName)
            {
                baseFactor = 1e6;
            }

            var ratio = isInverse ? factor / baseFactor : baseFactor / factor;
            var name = DefaultScaledUnitName;

            // The comparisons are exact, so a ratio that differs from these values by any rounding
            // keeps the default name.
            if (ratio == 1d)
            {
                name = UnitScaledUnitName;
            }
            else if (ratio == 0.1)
            {
                name = TenthScaledUnitName;
            }
            else if (ratio == 0.01)
            {
                name = HundredthScaledUnitName;
            }
            else if (ratio == 0.001)
            {
                name = ThousandthScaledUnitName;
            }

            return name;
        }

        /// <summary>
        /// Returns the name tied to the first matching left/right pair, checked in order, or the
        /// default when none match. Both names must match exactly, including case.
        /// </summary>
        private static string GetCompositeUnitName(string firstName, string secondName)
        {
            var name = CompositeDefaultName;

            if (firstName == CompositeFirstLeftName && secondName == CompositeFirstRightName)
            {
                name = CompositeFirstName;
            }
            else if (firstName == CompositeSecondLeftName && secondName == CompositeSecondRightName)
            {
                name = CompositeSecondName;
            }
            else if (firstName == CompositeThirdLeftName && secondName == CompositeThirdRightName)
            {
                name = CompositeThirdName;
            }

            return name;
        }

        /// <summary>
        /// Uses the same ordered, exact matching as GetCompositeUnitName, but over the alternative
        /// pairs and their default.
        /// </summary>
        private static string GetAlternativeCompositeUnitName(string firstName, string secondName)
        {
            var name = AlternativeDefaultName;

            if (firstName == AlternativeFirstLeftName && secondName == AlternativeFirstRightName)
            {
                name = AlternativeFirstName;
            }
            else if (firstName == AlternativeSecondLeftName && secondName == AlternativeSecondRightName)
            {
                name = AlternativeSecondName;
            }
            else if (firstName == AlternativeThirdLeftName && secondName == AlternativeThirdRightName)
            {
                name = AlternativeThirdName;
            }

            return name;
        }
    }
}
