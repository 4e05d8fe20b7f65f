/*
 * Keeps one shared set of force unit settings: the list of selectable units, the chosen unit name,
 * its conversion factor and the display digits. The list is built once, when the single instance
 * is first created. Choosing a unit by name also updates the factor and notifies listeners.
 * SetValues copies stored settings into the shared instance, so Instance must have been read
 * first.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BraveRex.Data
{
	/**<summary>Helper for force units and their conversion factors</summary>*/
	[Serializable]
	public class UnitsHelper: INotifyPropertyChanged
	{
		static	UnitsHelper _Instance;
		[XmlIgnore]
		static	object lockObject = new object ();

		/**<summary>Singleton pattern</summary>*/
		UnitsHelper ()
		{
			CreateForceUnits ();
		}

		/**<summary>Singleton pattern</summary>*/
		public static UnitsHelper Instance
		{
			get {
				UnitsHelper instance;

				// The check and the creation both sit inside the lock, so threads that arrive at
				// the same time still get one instance.
				lock (lockObject) {
					if (_Instance == null)
						_Instance = new UnitsHelper ();
				}

				instance = _Instance;

				return instance;
			}
		}

		/**<summary>Create force units</summary>*/
		void CreateForceUnits ()
		{
			ComboBoxForceUnit = new ComboBoxForceType ();

			ComboBoxForceUnit.Add (new UnitType ("n", 1));
			ComboBoxForceUnit.Add (new UnitType ("k", 1000));
			ComboBoxForceUnit.Add (new UnitType ("N", 9.80665));
			ComboBoxForceUnit.Add (new UnitType ("kN", 9806.65));
			ComboBoxForceUnit.Add (new UnitType ("Unit5", 1e6));

			// The default is the second entry, "k", so ForceFactor starts at 1000.
			_ForceUnit = ComboBoxForceUnit [1].Name;
			ForceFactor = (double)ComboBoxForceUnit [1].Factor;
			ForceDigits = 3;
		}

		/**<summary>Factor for force values</summary>*/
		public	double	ForceFactor	{ get; set; }
		/**<summary>Digits for force values</summary>*/
		public	int		ForceDigits { get; set; }
		/**<summary>Combobox for force selection</summary>*/
		[XmlIgnore]
		public	ComboBoxForceType ComboBoxForceUnit	{ get; private set; }
		/**<summary>Local unit for force values</summary>*/
		string _ForceUnit;
		public	string ForceUnit {
			get {
				return _ForceUnit;
			}
			set {
				// The name must match exactly, so "kn" does not find "kN". An unknown name changes
				// nothing and raises no event.
				var xx = ComboBoxForceUnit.FirstOrDefault (n => n.Name == value);

				if (xx == null)
					return;

				_ForceUnit = xx.Name;
				// The factor is written to the shared instance, not to this object.
				Instance.ForceFactor = (double)xx.Factor;

				OnPropertyChanged ("ForceUnit");
			}
		}

		/**<summary>INotifyPropertyChanged event</summary>*/
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/**<summary>Raise property change</summary>*/
		public void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged == null || propertyName == null)
				return;

			PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
		}

		/**<summary>Copy the values to the instance</summary>*/
		public static UnitsHelper SetValues {
			set {
				_Instance.ForceDigits = value.ForceDigits;
				_Instance.ForceFactor = value.ForceFactor;
				// This runs last, so a known unit name replaces the factor copied above.
				_Instance.ForceUnit = value.ForceUnit;
			}
		}
	}
}
