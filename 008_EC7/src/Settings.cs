/*
 * Holds one set of display units, each an XElement taken from UnitsHelper defaults, and exposes
 * them both as properties and as a dictionary keyed by EC7.Common.Resources.UnitNames. All backing
 * fields and the dictionary are static, so every Settings object reads and writes the same values.
 * The first constructor call fills them, and later calls leave them as they are. A property setter
 * stores the new unit, then NotifyPropertyChanged copies it into the dictionary and raises
 * PropertyChanged and OnUnitsEC7Changed on the instance whose setter ran. RegenerateDictionary
 * rebuilds the dictionary from the fields when the two have drifted apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;

namespace EC7
{
    [Serializable]
    public class Settings : INotifyPropertyChanged, IAbstractSettings
    {
        /// <summary>
        /// Static guard for the constructor, false until one Settings constructor has run to its
        /// end and true from then on for the rest of the process.
        /// </summary>
        private static bool _isSaving = false;

        /// <summary>
        /// Each unit field is static, so a value set through one instance is seen through all of
        /// them, including Instance.
        /// </summary>
        private static XElement _ElementSectionUnit;
        public XElement ElementSectionUnit
        {
            get
            {
                return _ElementSectionUnit;
            }
            set
            {
                _ElementSectionUnit = value;
                // This name is both the PropertyChanged name and the dictionary key. It must match
                // the key used in the constructor and RegenerateDictionary, or the dictionary
                // entry is not refreshed.
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.ElementSectionUnit, _ElementSectionUnit);
            }
        }

        private static XElement _ElementSectionAreaUnit;
        public XElement ElementSectionAreaUnit
        {
            get
            {
                return _ElementSectionAreaUnit;
            }
            set
            {
                _ElementSectionAreaUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.ElementSectionAreaUnit, _ElementSectionAreaUnit);
            }
        }

        private static XElement _ConnectorDimensionUnit;
        public XElement ConnectorDimensionUnit
        {
            get
            {
                return _ConnectorDimensionUnit;
            }
            set
            {
                _ConnectorDimensionUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.ConnectorDimensionUnit, _ConnectorDimensionUnit);
            }
        }

        private static XElement _ForceUnit;
        public XElement ForceUnit
        {
            get
            {
                return _ForceUnit;
            }
            set
            {
                _ForceUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.ForceUnit, _ForceUnit);
            }
        }

        private static XElement _NoUnit;
        public XElement NoUnit
        {
            get
            {
                return _NoUnit;
            }
            set
            {
                _NoUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.NoUnit, _NoUnit);
            }
        }

        private static XElement _NoUnitInt;
        public XElement NoUnitInt
        {
            get
            {
                return _NoUnitInt;
            }
            set
            {
                _NoUnitInt = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.NoUnitInt, _NoUnitInt);
            }
        }


        private static XElement _TorqueUnit;
        public XElement TorqueUnit
        {
            get
            {
                return _TorqueUnit;
            }
            set
            {
                _TorqueUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.TorqueUnit, _TorqueUnit);
            }
        }

        private static XElement _StressUnit;
        public XElement StressUnit
        {
            get
            {
                return _StressUnit;
            }
            set
            {
                _StressUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.StressUnit, _StressUnit);
            }
        }

        private static XElement _AngleUnit;
        public XElement AngleUnit
        {
            get
            {
                return _AngleUnit;
            }
            set
            {
                _AngleUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.AngleUnit, _AngleUnit);
            }
        }

        private static XElement _BookmarkLengthUnit;
        public XElement BookmarkLengthUnit
        {
            get
            {
                return _BookmarkLengthUnit;
            }
            set
            {
                _BookmarkLengthUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.BookmarkLengthUnit, _BookmarkLengthUnit);
            }
        }

        private static XElement _WoodDensityUnit;
        public XElement WoodDensityUnit
        {
            get
            {
                return _WoodDensityUnit;
            }
            set
            {
                _WoodDensityUnit = value;
                NotifyPropertyChanged(EC7.Common.Resources.UnitNames.WoodDensityUnit, _WoodDensityUnit);
            }
        }

        /// <summary>
        /// Shared map from unit name to unit element. The Dictionary and ListOfProperties getters
        /// hand out this same object, so changes callers make to it reach every instance.
        /// </summary>
        private static Dictionary<string, XElement> _dictionnary;
        public Dictionary<string, XElement> Dictionary
        {
            get
            {
                return _dictionnary;
            }
        }

        private static Settings _instance;

        /// <summary>
        /// The instance the model's report code reads its units from.
        /// </summary>
        public static Settings Instance
        {
            // Creates the shared instance on first read. Because the state is static, a Settings
            // made with new holds the same units, but events raised on it reach only its own
            // subscribers, not those of Instance.
            get { return _instance ?? (_instance = new Settings()); }
        }

        public Settings()
        {
            // Example: the first new Settings() finds false, loads all eleven defaults and sets
            // the flag. A second new Settings() skips the block, so its getters return the first
            // object's units and any values set since.
            if (!_isSaving)
            {
                _dictionnary = new Dictionary<string, XElement>();
                // The element section, connector dimension and bookmark length units each fetch
                // their own Length-group default rather than sharing one element.
                _ElementSectionUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Length, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.ElementSectionUnit, this.ElementSectionUnit);
                _ElementSectionAreaUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Area, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.ElementSectionAreaUnit, this.ElementSectionAreaUnit);
                _ConnectorDimensionUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Length, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.ConnectorDimensionUnit, this.ConnectorDimensionUnit);
                _ForceUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Force, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.ForceUnit, this.ForceUnit);
                _TorqueUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Torque, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.TorqueUnit, this.TorqueUnit);
                _StressUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Stress, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.StressUnit, this.StressUnit);
                _AngleUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Angle, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.AngleUnit, this.AngleUnit);
                _BookmarkLengthUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Length, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.BookmarkLengthUnit, this.BookmarkLengthUnit);
                _WoodDensityUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.Density, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.WoodDensityUnit, this.WoodDensityUnit);
                _NoUnit = UnitsHelper.GetDefaultUnit(GroupsEnum.NoUnit, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.NoUnit, this.NoUnit);
                _NoUnitInt = UnitsHelper.GetDefaultUnit(GroupsEnum.Integer, false);
                _dictionnary.Add(EC7.Common.Resources.UnitNames.NoUnitInt, this.NoUnitInt);
                // Set only after every default is stored. If a UnitsHelper call or a duplicate key
                // throws before this, the next constructor runs the whole block again with a fresh
                // dictionary.
                _isSaving = true;
            }
        }

        /// <summary>
        /// Rebuilds the shared map from the current field values, in the same key order as the
        /// constructor. It brings back entries the setters left stale when no PropertyChanged
        /// subscriber was attached.
        /// </summary>
        public void RegenerateDictionary()
        {
            // Clearing first is needed because Dictionary.Add throws on a key that is already
            // present.
            _dictionnary.Clear();
            _dictionnary.Add(EC7.Common.Resources.UnitNames.ElementSectionUnit, this.ElementSectionUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.ElementSectionAreaUnit, this.ElementSectionAreaUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.ConnectorDimensionUnit, this.ConnectorDimensionUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.ForceUnit, this.ForceUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.TorqueUnit, this.TorqueUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.StressUnit, this.StressUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.AngleUnit, this.AngleUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.BookmarkLengthUnit, this.BookmarkLengthUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.WoodDensityUnit, this.WoodDensityUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.NoUnit, this.NoUnit);
            _dictionnary.Add(EC7.Common.Resources.UnitNames.NoUnitInt, this.NoUnitInt);
        }

        public delegate void UnitsSettingsChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised after PropertyChanged for a unit change, but only when PropertyChanged has at
        /// least one subscriber.
        /// </summary>
        public event UnitsSettingsChangedEventHandler OnUnitsEC7Changed;

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info, XElement newValue)
        {
            // With no PropertyChanged subscriber nothing below runs. The dictionary keeps the old
            // element and neither event fires, even though the field already holds the new one.
            if (PropertyChanged != null)
            {
                // Only existing keys are replaced, so a name the constructor did not add never
                // enters the dictionary here.
                if (_dictionnary.ContainsKey(info))
                {
                    _dictionnary[info] = newValue;
                }
                PropertyChanged(this, new PropertyChangedEventArgs(info));
                if (OnUnitsEC7Changed != null)
                {
                    OnUnitsEC7Changed(this, new EventArgs());
                }
            }
        }



        /// <summary>
        /// The length definition comes from the element section unit alone. The connector and
        /// bookmark lengths may hold other Length units and are not consulted.
        /// </summary>
        public XElement GetLengthDefinition()
        {
            return ElementSectionUnit;
        }

        /// <summary>
        /// The same static dictionary as the Dictionary property, exposed under a second name.
        /// </summary>
        public Dictionary<string, XElement> ListOfProperties
        {
            get { return _dictionnary; }
        }
    }

}
