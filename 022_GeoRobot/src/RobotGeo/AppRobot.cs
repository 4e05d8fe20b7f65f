/*
 * Reads the unit system and language of a connected structural analysis session and turns them
 * into unit settings, then drives pile selection. RobotGetParameters is the entry point: it sets
 * the thread culture, registers the simple unit groups, and then calls the Configure*Settings
 * helpers. Those helpers build compound units, such as force per length or force per area, from
 * the base coefficients and write them as XML unit elements. The force group must already be set
 * when ConfigureStressSettings runs, because that helper looks up a factor under it. Without a
 * connection, a fixed default set is registered instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using GeoRobot;

namespace RobotGeo
{
    public partial class AppRobot
    {
        private const string DefaultFormat = "F0";

        /// <summary>
        /// Always returns true, on the connected and the disconnected branch alike, so callers
        /// cannot use the result to detect a missing connection. The handler receives the row
        /// counts by Y and by X and returns one value per pile candidate. The position of the
        /// smallest value becomes the selected pile.
        /// </summary>
        public static bool RobotGetParameters(Func<int, int, List<double>> pileDataModelHandler)
        {
            bool result = false;

            var settings = new RobotUnitSettings();

            // The manager obtained from GetThis is disposed when this block ends, so it is used
            // only inside it.
            using (var geoManager = RobotGeoManager.GetThis)
            {
                if (geoManager.IsRobotConnected == true)
                {
                    var language = string.Empty;
                    // An empty culture name falls back to the name of the current culture rather
                    // than to the invariant culture.
                    language = geoManager.GetLanguageAsCultureName(RobotGeoManager.LanguageEnum.RegionalSettings);
                    var cultureInfo = language != string.Empty ? new CultureInfo(language) : new CultureInfo(CultureInfo.CurrentCulture.Name);

                    // The culture is set before any unit is configured because every string.Format
                    // call below that has no explicit provider formats the factor with the current
                    // culture.
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    Thread.CurrentThread.CurrentUICulture = cultureInfo;

                    var units = geoManager.GetUnits();

                    ConfigureUnitSettings(GroupsEnum.STRUCTUREUNITS, units.StructureDimension, settings);
                    ConfigureUnitSettings(GroupsEnum.SECTIONUNITS, units.SectionDimension, settings);
                    ConfigureUnitSettings(GroupsEnum.DISPLACEMENTUNIT, units.Displacement, settings);
                    ConfigureUnitSettings(GroupsEnum.ANGLEUNIT, units.Angle, settings);
                    ConfigureUnitSettings(GroupsEnum.WEIGHTUNIT, units.Weight, settings);
                    ConfigureUnitSettings(GroupsEnum.MASSUNIT, units.Mass, settings);
                    // The shape dimension group takes a fixed text and no precision here, unlike
                    // the groups above it, which take names and precisions from the session units.
                    settings.SetRobotUnit(GroupsEnum.DIMENSIONUNITSHAPE.ToString(), ResourceText(0), 0.01);
                    // Force is registered before ConfigureStressSettings is called on the next
                    // lines, because that method reads the force factor back through
                    // settings.GetUnitFactor.
                    ConfigureUnitSettings(GroupsEnum.FORCEUNITS, units.Force, settings);
                    var section = units.SectionProperties;
                    // Area and inertia both take the section-properties name with a different
                    // suffix appended, and both use that unit's precision.
                    var dimensionUnitShape = section.Name + ResourceText(20);
                    settings.SetRobotUnit(GroupsEnum.SECTIONAREAUNIT.ToString(), dimensionUnitShape, 0.01, section.Precision);
                    section = units.SectionProperties;
                    dimensionUnitShape = section.Name + ResourceText(26);
                    settings.SetRobotUnit(GroupsEnum.SECTIONINERTIAUNIT.ToString(), dimensionUnitShape, 0.01, section.Precision);

                    ConfigureStressSettings(units, settings);
                    ConfigureUnitWeightSettings(units, settings);
                    ConfigureLinearForceSettings(units, settings);
                    ConfigureForcePerAngleSettings(units, settings);
                    ConfigureLinearStiffnessSettings(units, settings);
                    ConfigureRotaryStiffnessSettings(units, settings);

                    geoManager.SetToRobotGeoData();

                    // The row counts are read only after SetToRobotGeoData and
                    // PrepareToSelectePile have run.
                    RobotGeoData.GetThis.IsSelectedData = geoManager.PrepareToSelectePile();

                    var rowCountByY = RobotGeoData.GetThis.RowByYCount;
                    var rowCountByX = RobotGeoData.GetThis.RowByXCount;

                    // The handler is called only when both row counts are positive. A null
                    // handler, a null result or an empty list leaves the pile selection unchanged.
                    if (rowCountByY > 0 && rowCountByX > 0)
                    {
                        List<double> departureList = null;

                        if (pileDataModelHandler != null)
                        {
                            departureList = pileDataModelHandler(rowCountByY, rowCountByX);
                        }

                        if (departureList != null && departureList.Count > 0)
                        {
                            // IndexOf returns the first occurrence of the minimum, so ties go to
                            // the earliest entry: for [3.2, 1.5, 1.5], Min is 1.5 and the index is
                            // 1.
                            var minDeparture = departureList.IndexOf(departureList.Min());
                            geoManager.SetSelectionPile(minDeparture);
                        }
                    }

                    // Runs after the optional selection above, whether or not a pile was selected
                    // by departure.
                    geoManager.UnselectPileIfSlopeIsTooLarge();

                    geoManager.ShowPiterConnectionMessageBox();
                }
                else
                {
                    geoManager.ShowConnectionMessageBox();

                    // On this branch the settings get only the fixed defaults. The session units
                    // are never read.
                    ConfigureDefaultUnits(settings);
                }
            }

            result = true;

            return result;
        }

        /// <summary>
        /// Returns the string that the call yields for the given offset. Each caller passes a fixed
        /// offset.
        /// </summary>
        private static string ResourceText(int offset)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(offset);
        }

        /// <summary>
        /// The first match wins. A coefficient of exactly 1.0 picks one fixed name, and two
        /// specific names paired with a coefficient of exactly 1000 pick others. All of these are
        /// exact double comparisons. When nothing matches, a compound unit is built from a template
        /// element instead.
        /// </summary>
        private static void ConfigureStressSettings(RobotGeoUnit unit, RobotUnitSettings settings)
        {
            RobotGeoUnitData stress = unit.StressDimension;
            string name = stress.Name;
            double coeff = stress.Coeff;
            int precision = stress.Precision;
            string unitName = string.Empty;

            if (coeff == 1.0)
            {
                unitName = ResourceText(32);
            }
            else if (name == ResourceText(40) && coeff == 1000.0)
            {
                unitName = ResourceText(46);
            }
            else if (name == ResourceText(56) && coeff == 1000.0)
            {
                unitName = ResourceText(64);
            }

            if (unitName != string.Empty)
            {
                settings.SetRobotUnit(GroupsEnum.STRESSUNIT.ToString(), unitName, 0.01, stress.Precision);
                return;
            }

            // Example: a force factor of 1000 and a stress coefficient of 1e6 give a length factor
            // of 0.001. GetLengthUnitName matches that to its 0.001 branch, and the final factor
            // is 1e6 / 0.001 = 1e9.
            double forceFactor = settings.GetUnitFactor(GroupsEnum.FORCEUNITS.ToString(), name);
            double lengthFactor = forceFactor / coeff;
            string lengthName = GetLengthUnitName(lengthFactor);
            double factor = coeff / lengthFactor;
            XElement value = UnitsHelper.GetUnitByName(GroupsEnum.STRESSUNIT.ToString(), ResourceText(74));
            string appName = string.Concat(name, ResourceText(84), lengthName, ResourceText(96));
            // The template element fetched above has its name, factor, symbols and format
            // overwritten. NAME and APPNAME receive the same text.
            value.Attribute(UnitAttributes.NAME.ToString()).Value = appName;
            // The factor is formatted under the thread culture set in RobotGetParameters, and one
            // substring is then replaced in the result.
            string factorText = string.Format(ResourceText(102), factor).Replace(ResourceText(162), ResourceText(168));
            value.Attribute(UnitAttributes.FACTOR.ToString()).Value = factorText;
            value.Attribute(UnitAttributes.APPNAME.ToString()).Value = appName;
            value.Attribute(UnitAttributes.SYMBOL.ToString()).Value = string.Format(ResourceText(174), name, lengthName);
            value.Attribute(UnitAttributes.APPSYMBOL.ToString()).Value = string.Format(ResourceText(198), name, lengthName);
            // The format attribute is a prefix text followed by the precision digits, for example
            // the prefix plus "2" for a precision of 2.
            value.Attribute(UnitAttributes.FORMAT.ToString()).Value = ResourceText(234) + precision.ToString();
            settings.SetXElement(GroupsEnum.STRESSUNIT.ToString(), value);
        }

        /// <summary>
        /// Builds force per structure length from the force and structure dimension coefficients.
        /// For example, 1000 / 0.01 = 100000. The precision comes from the force unit.
        /// </summary>
        private static void ConfigureLinearForceSettings(RobotGeoUnit unit, RobotUnitSettings settings)
        {
            RobotGeoUnitData force = unit.Force;
            string forceName = force.Name;
            int precision = force.Precision;
            double forceCoeff = unit.Force.Coeff;
            RobotGeoUnitData dimension = unit.StructureDimension;
            string dimensionName = dimension.Name;
            double dimensionCoeff = dimension.Coeff;
            double factor = forceCoeff / dimensionCoeff;
            XElement value = UnitsHelper.GetUnitByName(GroupsEnum.LINEARFORCEUNIT.ToString(), ResourceText(242));
            string appName = string.Concat(forceName, ResourceText(260), dimensionName);
            value.Attribute(UnitAttributes.NAME.ToString()).Value = appName;
            string factorText = string.Format(ResourceText(272), factor).Replace(ResourceText(332), ResourceText(338));
            value.Attribute(UnitAttributes.FACTOR.ToString()).Value = factorText;
            value.Attribute(UnitAttributes.APPNAME.ToString()).Value = appName;
            value.Attribute(UnitAttributes.SYMBOL.ToString()).Value = string.Format(ResourceText(344), forceName, dimensionName);
            value.Attribute(UnitAttributes.APPSYMBOL.ToString()).Value = string.Format(ResourceText(366), forceName, dimensionName);
            value.Attribute(UnitAttributes.FORMAT.ToString()).Value = ResourceText(392) + precision.ToString();
            settings.SetXElement(GroupsEnum.LINEARFORCEUNIT.ToString(), value);
        }

        /// <summary>
        /// Builds force per angle as forceCoeff / angleCoeff. For example, 1000 / 2 = 500. It uses
        /// the same template-and-overwrite steps as the other compound units.
        /// </summary>
        private static void ConfigureForcePerAngleSettings(RobotGeoUnit unit, RobotUnitSettings settings)
        {
            RobotGeoUnitData force = unit.Force;
            string forceName = force.Name;
            int precision = force.Precision;
            double forceCoeff = unit.Force.Coeff;
            RobotGeoUnitData angle = unit.Angle;
            string angleName = angle.Name;
            double angleCoeff = angle.Coeff;
            double factor = forceCoeff / angleCoeff;
            XElement value = UnitsHelper.GetUnitByName(GroupsEnum.FORCEPERANGLEUNIT.ToString(), ResourceText(400));
            string appName = string.Concat(forceName, ResourceText(422), angleName);
            value.Attribute(UnitAttributes.NAME.ToString()).Value = appName;
            string factorText = string.Format(ResourceText(434), factor).Replace(ResourceText(494), ResourceText(500));
            value.Attribute(UnitAttributes.FACTOR.ToString()).Value = factorText;
            value.Attribute(UnitAttributes.APPNAME.ToString()).Value = appName;
            value.Attribute(UnitAttributes.SYMBOL.ToString()).Value = string.Format(ResourceText(506), forceName, angleName);
            value.Attribute(UnitAttributes.APPSYMBOL.ToString()).Value = string.Format(ResourceText(528), forceName, angleName);
            value.Attribute(UnitAttributes.FORMAT.ToString()).Value = ResourceText(554) + precision.ToString();
            settings.SetXElement(GroupsEnum.FORCEPERANGLEUNIT.ToString(), value);
        }

        /// <summary>
        /// The divisor is the structure dimension coefficient cubed, giving weight per volume. For
        /// example, 10 / (0.01 × 0.01 × 0.01) = 1e7. The precision comes from the weight unit, not
        /// the force unit.
        /// </summary>
        private static void ConfigureUnitWeightSettings(RobotGeoUnit unit, RobotUnitSettings settings)
        {
            RobotGeoUnitData weight = unit.Weight;
            string weightName = weight.Name;
            int precision = weight.Precision;
            double weightCoeff = weight.Coeff;
            RobotGeoUnitData dimension = unit.StructureDimension;
            string dimensionName = dimension.Name;
            double dimensionCoeff = dimension.Coeff;
            double factor = weightCoeff / (dimensionCoeff * dimensionCoeff * dimensionCoeff);
            XElement value = UnitsHelper.GetUnitByName(GroupsEnum.UNITWEIGHTUNIT.ToString(), ResourceText(562));
            string appName = string.Concat(weightName, ResourceText(582), dimensionName, ResourceText(594));
            value.Attribute(UnitAttributes.NAME.ToString()).Value = appName;
            string factorText = string.Format(ResourceText(600), factor).Replace(ResourceText(660), ResourceText(666));
            value.Attribute(UnitAttributes.FACTOR.ToString()).Value = factorText;
            value.Attribute(UnitAttributes.APPNAME.ToString()).Value = appName;
            value.Attribute(UnitAttributes.SYMBOL.ToString()).Value = string.Format(ResourceText(672), weightName, dimensionName);
            value.Attribute(UnitAttributes.APPSYMBOL.ToString()).Value = string.Format(ResourceText(696), weightName, dimensionName);
            value.Attribute(UnitAttributes.FORMAT.ToString()).Value = ResourceText(732) + precision.ToString();
            settings.SetXElement(GroupsEnum.UNITWEIGHTUNIT.ToString(), value);
        }

        private static void ConfigureLinearStiffnessSettings(RobotGeoUnit unit, RobotUnitSettings settings)
        {
            RobotGeoUnitData force = unit.Force;
            string forceName = force.Name;
            int precision = force.Precision;
            double forceCoeff = unit.Force.Coeff;
            RobotGeoUnitData dimension = unit.StructureDimension;
            string dimensionName = dimension.Name;
            double dimensionCoeff = dimension.Coeff;
            RobotGeoUnitData angle = unit.Angle;
            string angleName = angle.Name;
            double angleCoeff = angle.Coeff;
            // Force per squared structure length per angle: for example, 1000 / (0.01 * 0.01 * 2)
            // = 5e6.
            double factor = forceCoeff / (dimensionCoeff * dimensionCoeff * angleCoeff);
            XElement value = UnitsHelper.GetUnitByName(GroupsEnum.LINEAR_STIFFNESSUNIT.ToString(), ResourceText(740));
            // The five parts are force name, separator, dimension name, separator and angle name,
            // joined with no further separators.
            string[] array = new string[5];
            array[0] = forceName;
            array[1] = ResourceText(770);
            array[2] = dimensionName;
            array[3] = ResourceText(780);
            array[4] = angleName;
            string appName = string.Concat(array);
            value.Attribute(UnitAttributes.NAME.ToString()).Value = appName;
            string factorText = string.Format(ResourceText(792), factor).Replace(ResourceText(852), ResourceText(858));
            value.Attribute(UnitAttributes.FACTOR.ToString()).Value = factorText;
            value.Attribute(UnitAttributes.APPNAME.ToString()).Value = appName;
            value.Attribute(UnitAttributes.SYMBOL.ToString()).Value = string.Format(ResourceText(864), forceName, dimensionName, angleName);
            value.Attribute(UnitAttributes.APPSYMBOL.ToString()).Value = string.Format(ResourceText(892), forceName, dimensionName, angleName);
            value.Attribute(UnitAttributes.FORMAT.ToString()).Value = ResourceText(924) + precision.ToString();
            settings.SetXElement(GroupsEnum.LINEAR_STIFFNESSUNIT.ToString(), value);
        }

        /// <summary>
        /// Unlike linear stiffness, this multiplies by the section dimension coefficient instead of
        /// dividing by the structure dimension. For example, 1000 × 0.01 / 2 = 5.
        /// </summary>
        private static void ConfigureRotaryStiffnessSettings(RobotGeoUnit unit, RobotUnitSettings settings)
        {
            RobotGeoUnitData force = unit.Force;
            string forceName = force.Name;
            int precision = force.Precision;
            double forceCoeff = unit.Force.Coeff;
            RobotGeoUnitData sectionDimension = unit.SectionDimension;
            string sectionName = sectionDimension.Name;
            double sectionCoeff = sectionDimension.Coeff;
            RobotGeoUnitData angle = unit.Angle;
            string angleName = angle.Name;
            double angleCoeff = angle.Coeff;
            double factor = forceCoeff * sectionCoeff / angleCoeff;
            XElement value = UnitsHelper.GetUnitByName(GroupsEnum.ROTARYSTIFFNESSUNIT.ToString(), ResourceText(932));
            string[] array = new string[5];
            array[0] = forceName;
            array[1] = ResourceText(962);
            array[2] = sectionName;
            array[3] = ResourceText(972);
            array[4] = angleName;
            string appName = string.Concat(array);
            value.Attribute(UnitAttributes.NAME.ToString()).Value = appName;
            string factorText = string.Format(ResourceText(984), factor).Replace(ResourceText(1044), ResourceText(1050));
            value.Attribute(UnitAttributes.FACTOR.ToString()).Value = factorText;
            value.Attribute(UnitAttributes.APPNAME.ToString()).Value = appName;
            value.Attribute(UnitAttributes.SYMBOL.ToString()).Value = string.Format(ResourceText(1056), forceName, sectionName, angleName);
            value.Attribute(UnitAttributes.APPSYMBOL.ToString()).Value = string.Format(ResourceText(1084), forceName, sectionName, angleName);
            value.Attribute(UnitAttributes.FORMAT.ToString()).Value = ResourceText(1116) + precision.ToString();
            settings.SetXElement(GroupsEnum.ROTARYSTIFFNESSUNIT.ToString(), value);
        }

        /// <summary>
        /// Every simple group is registered with the same 0.01 value and the unit's own precision.
        /// </summary>
        private static void ConfigureUnitSettings(GroupsEnum group, RobotGeoUnitData robotUnitData, RobotUnitSettings settings)
        {
            settings.SetRobotUnit(group.ToString(), robotUnitData.Name, 0.01, robotUnitData.Precision);
        }

        /// <summary>
        /// The checks run in order, and the tolerance bands widen and overlap, so order decides the
        /// result. The 0.001 check covers (0, 0.002), the 0.01 check (0, 0.02) and the 0.1 check
        /// (0, 0.2). The 0.0254 check must come before the 0.1 check, which would otherwise catch
        /// it. Example: 0.005 fails the first four checks, and |0.005 − 0.01| = 0.005 &lt; 0.01, so
        /// the 0.01 branch is taken. A coefficient of 0, any negative value, and any value of 0.2
        /// or more other than 1.0 and about 0.30487 reach the fallback.
        /// </summary>
        private static string GetLengthUnitName(double coefficient)
        {
            if (coefficient == 1.0)
            {
                return ResourceText(1130);
            }

            if (AreClose(coefficient, 0.30487, 0.0001))
            {
                return ResourceText(1136);
            }

            if (AreClose(coefficient, 0.0254, 0.0001))
            {
                return ResourceText(1144);
            }

            if (AreClose(coefficient, 0.001, 0.001))
            {
                return ResourceText(1152);
            }

            if (AreClose(coefficient, 0.01, 0.01))
            {
                return ResourceText(1160);
            }

            if (AreClose(coefficient, 0.1, 0.1))
            {
                return ResourceText(1168);
            }

            return ResourceText(1124);
        }

        /// <summary>
        /// The comparison is strict, so a value exactly the tolerance away is not close. For
        /// example, 0 against 0.001 with tolerance 0.001 returns false.
        /// </summary>
        private static bool AreClose(double value, double expected, double tolerance)
        {
            return Math.Abs(value - expected) < tolerance;
        }

        /// <summary>
        /// Uses the three-argument overload with no precision. LINEARFORCEUNIT is set twice here
        /// with different texts, and the second call runs last.
        /// </summary>
        private static void ConfigureDefaultUnits(RobotUnitSettings settings)
        {
            settings.SetRobotUnit(GroupsEnum.STRUCTUREUNITS.ToString(), ResourceText(1426), 0.01);
            settings.SetRobotUnit(GroupsEnum.SECTIONUNITS.ToString(), ResourceText(1432), 0.01);
            settings.SetRobotUnit(GroupsEnum.SECTIONAREAUNIT.ToString(), ResourceText(1440), 0.01);
            settings.SetRobotUnit(GroupsEnum.MOMENTUNIT.ToString(), ResourceText(1450), 0.01);
            settings.SetRobotUnit(GroupsEnum.SECTIONINERTIAUNIT.ToString(), ResourceText(1458), 0.01);
            settings.SetRobotUnit(GroupsEnum.FORCEUNITS.ToString(), ResourceText(1468), 0.01);
            settings.SetRobotUnit(GroupsEnum.STRESSUNIT.ToString(), ResourceText(1474), 0.01);
            settings.SetRobotUnit(GroupsEnum.LINEARFORCEUNIT.ToString(), ResourceText(1484), 0.01);
            settings.SetRobotUnit(GroupsEnum.LINEARFORCEUNIT.ToString(), ResourceText(1502), 0.01);
            settings.SetRobotUnit(GroupsEnum.DIMENSIONUNITSHAPE.ToString(), ResourceText(1524), 0.01);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppRobot()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            am(this);
        }
    }
}
