/*
 * Keeps the current unit for each unit group as an XElement in one static dictionary, keyed by the
 * group enum's name and shared by every instance. The first instance built fills it with
 * UnitsHelper defaults, and later constructions leave it untouched. The typed properties and
 * SetUserUnit replace entries, then call NotifyPropertyChanged, which raises the instance's
 * PropertyChanged and the static OnUnitsSettingsChanged. Because the storage is static, a unit
 * chosen through one instance is seen through all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EC7;
using BIMCommonUtils.Converters.Units;
using System.Xml.Linq;
using System.ComponentModel;


namespace EC7.ViewModels
{
    public class UnitSettings: IAbstractSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// The unit group of Robot's stresses and the name of its megapascal unit, as the input
        /// views set them on RobotUnitSettings.
        /// </summary>
        public static readonly string RobotStressUnitGroupName = GroupsEnum.ROBOT_STRESS.ToString();
        public const string MPa = "MPa";

        #region Properties

        /// <summary>
        /// Both ListOfProperties and Dictionary return the same live static dictionary. Writing
        /// through either one changes the units without raising any event.
        /// </summary>
        public Dictionary<string, XElement> ListOfProperties
        {
            get { return _dict; }
        }
        public Dictionary<string, XElement> Dictionary
        {
            get { return _dict; }
        }
        public XElement StressUnit
        {
            // Each getter indexes the dictionary directly. The constructor adds all eleven group
            // keys that these properties read, so the lookup finds its entry once an instance has
            // been built.
            get { return _dict[GroupsEnum.STRESS.ToString()]; }
            // The setter stores the value before notifying. The event args carry the group name,
            // such as "STRESS", not the C# property name "StressUnit".
            set {_dict[GroupsEnum.STRESS.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.STRESS.ToString(), value);
            }
        }

        public XElement StandaloneLengthUnit
        {
            get { return _dict[GroupsEnum.LENGTH_STANDALONE.ToString()]; }
            set
            {
                _dict[GroupsEnum.LENGTH_STANDALONE.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.LENGTH_STANDALONE.ToString(), value);
            }
        }

        public XElement ForceUnit
        {
            get { return _dict[GroupsEnum.FORCE.ToString()]; }
            set
            {
                _dict[GroupsEnum.FORCE.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.FORCE.ToString(), value);
            }
        }

        public XElement ROBOT_FORCEUnit
        {
            get { return _dict[GroupsEnum.ROBOT_FORCE.ToString()]; }
            set
            {
                _dict[GroupsEnum.ROBOT_FORCE.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.ROBOT_FORCE.ToString(), value);
            }
        }
        public XElement ROBOT_MOMENTUnit
        {
            get { return _dict[GroupsEnum.ROBOT_MOMENT.ToString()]; }
            set
            {
                _dict[GroupsEnum.ROBOT_MOMENT.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.ROBOT_MOMENT.ToString(), value);
            }
        }

        public XElement ROBOT_STRESSUnit
        {
            get { return _dict[GroupsEnum.ROBOT_STRESS.ToString()]; }
            set
            {
                _dict[GroupsEnum.ROBOT_STRESS.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.ROBOT_STRESS.ToString(), value);
            }
        }

        public XElement NoUnit
        {
            get { return _dict[GroupsEnum.NONE.ToString()]; }
            set
            {
                _dict[GroupsEnum.NONE.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.NONE.ToString(), value);
            }
        }

        public XElement VolumeUnit
        {
            get { return _dict[GroupsEnum.VOLUME.ToString()]; }
            set
            {
                _dict[GroupsEnum.VOLUME.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.VOLUME.ToString(), value);
            }
        }

        public XElement MassUnit
        {
            get { return _dict[GroupsEnum.MASS.ToString()]; }
            set
            {
                _dict[GroupsEnum.MASS.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.MASS.ToString(), value);
            }
        }

        public XElement Density
        {
            get { return _dict[GroupsEnum.DENSITY.ToString()]; }
            set
            {
                _dict[GroupsEnum.DENSITY.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.DENSITY.ToString(), value);
            }
        }

        public XElement NoUnitInt
        {
            get { return _dict[GroupsEnum.NONE_INT.ToString()]; }
            set
            {
                _dict[GroupsEnum.NONE_INT.ToString()] = value;
                NotifyPropertyChanged(GroupsEnum.NONE_INT.ToString(), value);
            }
        }
        #endregion




        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Being static, this event reaches listeners however many UnitSettings instances exist.
        /// </summary>
        public static event UnitsSettingsChangedEventHandler OnUnitsSettingsChanged;
        /// <summary>
        /// The dictionary write and PropertyChanged happen only when this instance has a
        /// PropertyChanged subscriber. The static OnUnitsSettingsChanged is raised either way, so
        /// its listeners hear a change made through any instance.
        /// </summary>
        public void NotifyPropertyChanged(String info, XElement newValue)
        {
            // With no PropertyChanged subscriber, both the dictionary write and the instance event
            // are skipped. Setters and SetUserUnit have already stored the value, so repeating the
            // write here gives the same result.
            if (PropertyChanged != null)
            {
                // The ContainsKey check means an unknown name is not added to the dictionary,
                // although PropertyChanged is still raised for it.
                if (_dict.ContainsKey(info))
                    _dict[info] = newValue;
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }

            // This runs on every call, whether or not PropertyChanged has subscribers.
            if (OnUnitsSettingsChanged != null)
                OnUnitsSettingsChanged(this, new EventArgs());
        }
        public delegate void UnitsSettingsChangedEventHandler(object sender, EventArgs e);
        #endregion



        #region Fields
        /// <summary>
        /// Static storage is shared by all instances and lives as long as the AppDomain, so a
        /// user's unit choices outlast any single view model.
        /// </summary>
        private  static Dictionary<string, XElement> _dict;
        public  static UnitsSettingsChangedEventHandler OnUnitSettingsChanged;
        #endregion

        private static bool hasBeenInitialized;
        #region Constructors
        public UnitSettings()
        {
            // Once the first constructor has run, later instances skip the fill. This keeps units
            // already chosen instead of resetting them to defaults.
            if (hasBeenInitialized)
                return;

            // Add throws on a duplicate key, so each group name may be added only once here.
            _dict = new Dictionary<string, XElement>();

            // Each group gets UnitsHelper's default for that group. For example, GroupsEnum.STRESS
            // is stored under the key "STRESS", the same key the StressUnit property reads.
            var unit = UnitsHelper.GetDefaultUnit(GroupsEnum.STRESS, false);
            _dict.Add(GroupsEnum.STRESS.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.FORCE, false);
            _dict.Add(GroupsEnum.FORCE.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.ROBOT_FORCE, false);
            _dict.Add(GroupsEnum.ROBOT_FORCE.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.ROBOT_MOMENT, false);
            _dict.Add(GroupsEnum.ROBOT_MOMENT.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.ROBOT_STRESS, false);
            _dict.Add(GroupsEnum.ROBOT_STRESS.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.LENGTH_STANDALONE, false);
            _dict.Add(GroupsEnum.LENGTH_STANDALONE.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.MASS, false);
            _dict.Add(GroupsEnum.MASS.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.VOLUME, false);
            _dict.Add(GroupsEnum.VOLUME.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.DENSITY, false);
            _dict.Add(GroupsEnum.DENSITY.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.NONE, false);
            _dict.Add(GroupsEnum.NONE.ToString(), unit);

            unit = UnitsHelper.GetDefaultUnit(GroupsEnum.NONE_INT, false);
            _dict.Add(GroupsEnum.NONE_INT.ToString(), unit);

            // The flag is set only after all eleven entries are added. If a GetDefaultUnit call
            // throws, the flag stays false and the next constructor rebuilds the dictionary from
            // the start.
            hasBeenInitialized = true;
        }

        #endregion

        #region Methods
        /// <summary>
        /// groupName must be one of the dictionary's group keys. For example,
        /// SetUserUnit(RobotStressUnitGroupName, MPa, r) looks up the MPa element in the
        /// "ROBOT_STRESS" group, stores it and notifies listeners.
        /// </summary>
        public void SetUserUnit(string groupName, string unitName, double rounding)
        {
            if (_dict.Keys.Contains(groupName))
            {
                var unit = UnitsHelper.GetUnitByName(groupName,unitName);
                // If UnitsHelper finds no unit of that name, the current unit stays in place and
                // no event is raised.
                if (unit != null)
                {
                    _dict[groupName] = unit;
                    NotifyPropertyChanged(groupName, unit);
                }
            }
            else
                throw new UnitsHelperException("GroupsEnum.DENSITY : " + groupName + " does not exist"); 
            
        }
        #endregion

        
    }
}
