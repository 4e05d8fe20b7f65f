/*
 * Element holds a cross-section (B, H), an integer class L stored in _Rkl, a density Rok, a
 * material name and a wood class string. The numeric setters raise the private value-changed event
 * only when ComplexEq reports that the new value differs, and they always raise a property change.
 * PrepareReportParameters writes the values into a report parser under keys suffixed with the
 * element index, and GetObjectData writes them to SerializationInfo. Handlers added through
 * OnValueChanged are recorded in _Events, so removing any handler unsubscribes all of them.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using BIMCommonUtils;
using BIMCommonUtils.Util;
using BIMCommonUtils.Converters.Units;

using BIMCommonUtils.ReportingServices;

using EC7.Common.Resources;

namespace EC7.Common.Elements
{
    /// <summary>
    /// With ISerializable implemented, the runtime's serializers call GetObjectData to write the
    /// state of this object.
    /// </summary>
    [Serializable]
    public class Element :
        NotifyObject, IStateSerializable, ISerializable
    {

        /// <summary>
        /// Receives a key such as "Element.B" that names the value that changed.
        /// </summary>
        protected delegate void ValueChanged(String valueName);

        protected Settings settings;
        /// <summary>
        /// Appended to report parameter keys and formatted into ToString; it stays null when the
        /// parameterless constructor is used, so "Element.B" + null yields plain "Element.B".
        /// </summary>
        protected String _elementIndex;

        /// <summary>
        /// Wymiar B
        /// </summary>
        private double _B;

        /// <summary>
        /// Wymiar H
        /// </summary>
        private double _H;

        /// <summary>
        /// Klasa trwałości
        /// </summary>
        private int _Rkl;

        /// <summary>
        /// Gęstość
        /// </summary>
        private double _Rok;

        /// <summary>
        /// Material elementu
        /// </summary>
        private string _MaterialName;

        /// <summary>
        /// Klasa elementu drewnianego
        /// </summary>
        private string _KlasaDrewna;

        private event ValueChanged _OnValueChanged;

        /// <summary>
        /// Records each handler added through OnValueChanged so that RemoveAllEvents can
        /// unsubscribe them one by one.
        /// </summary>
        private ArrayList _Events =
            new ArrayList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Element()
        {
            // The shared settings supply the display units used by PrepareReportParameters.
            settings = Settings.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Element(String elementIndex)
            : this()
        {
            // Chained to this(), so settings is already assigned before the index is stored.
            _elementIndex = elementIndex;
        }

        public String ElementIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _elementIndex;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Fields are written directly, bypassing the setters, so no value-changed or
            // property-changed notification is raised for these defaults.
            _Rkl = 1;

            _Rok = 3;
        }

        /// <summary>
        /// Wymiar B [m]
        /// </summary>
        
        public virtual double B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _B; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value-changed event fires before _B is assigned, so a handler that reads B
                // still sees the old value; the property change fires afterwards, even when the
                // value did not differ.
                if (!value.ComplexEq(_B))
                {
                    NotifyOnValueChanged("Element.B");
                }

                _B = value;
                
                NotifyPropertyChanged("B");
            }
        }

        /// <summary>
        /// Wymiar H [m]
        /// </summary>
        
        public virtual double H
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _H; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!_H.ComplexEq(value))
                    NotifyOnValueChanged("Element.H");

                _H = value;

                NotifyPropertyChanged("H");
            }
        }

        /// <summary>
        /// Klasa drewna [-]
        /// </summary>
        
        public virtual int L
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Rkl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The int is cast to double so that ComplexEq can compare it; the key
                // "Element.RKl" is also used as the property-change name, unlike B and H, which
                // use bare names.
                if (!((double)_Rkl).ComplexEq(value))
                    NotifyOnValueChanged("Element.RKl");

                _Rkl = value;

                NotifyPropertyChanged("Element.RKl");
            }
        }

        /// <summary>
        /// Wytwarzanie Gęstość [kg/m^3]
        /// </summary>
        
        public virtual double Rok
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Rok; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!_Rok.ComplexEq(value))
                    NotifyOnValueChanged("Element.Rok");

                _Rok = value;

                NotifyPropertyChanged("Element.Rok");
            }
        }

        /// <summary>
        /// Nazwa materialu
        /// </summary>
        
        public virtual String MaterialName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _MaterialName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting the material name raises no value-changed event, and KlasaDrewna raises
                // neither kind of notification.
                _MaterialName = value;

                NotifyPropertyChanged("Element.MaterialName");
            }
        }

        /// <summary>
        /// Klasa elementu drewnianego
        /// </summary>
        
        public String KlasaDrewna
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _KlasaDrewna; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _KlasaDrewna = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareReportParameters(IParserParameters parser, String paramer)
        {
            // Keys combine a name with the index, e.g. index "2" gives "Element.B2"; B, H and Rok
            // are converted to the display units from settings, while L is written as is.
            parser["Element.B" + _elementIndex] = UnitsHelper.GetDisplay(this.B, settings.ElementSectionUnit).ToString();
            parser["Element.H" + _elementIndex] = UnitsHelper.GetDisplay(this.H, settings.ElementSectionUnit).ToString();
            parser["Element.Rkl" + _elementIndex] = this.L.ToString();
            parser["Element.Rok" + _elementIndex] = UnitsHelper.GetDisplay(this.Rok, settings.WoodDensityUnit).ToString();
            parser["Element.MaterialName" + _elementIndex] = this.MaterialName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The resource string is used as a format with the element index as argument {0}.
			return String.Format(CommonStrings.Element, _elementIndex);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // KlasaDrewna is stored under a key that contains a space, unlike the other
            // field-style keys.
            info.AddValue("_elementIndex", _elementIndex);

            info.AddValue(@"_B", this.B);
            info.AddValue(@"_H", this.H);
            info.AddValue(@"_Rkl", this.L);
            info.AddValue(@"_Rok", this.Rok);
            info.AddValue(@"_MaterialName", this.MaterialName);
            info.AddValue(@"Klasa drewna", this.KlasaDrewna);
        }

        
        protected event ValueChanged OnValueChanged
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Every add both subscribes the handler and records it, so a handler added twice
                // appears twice in _Events.
                _OnValueChanged += value;

                _Events.Add(value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // The handler passed to remove is ignored; every recorded handler is unsubscribed.
                RemoveAllEvents();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAllEvents()
        {
            ValueChanged eventToRemove;
            
            // One unsubscription runs per recorded entry, so duplicates added twice are also
            // removed twice.
            foreach (Delegate toRemove in _Events)
            {
                eventToRemove = (ValueChanged)toRemove;

                _OnValueChanged -= eventToRemove;
            }

            // Clearing the list lets later adds start from an empty record.
            _Events.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyOnValueChanged(string info)
        {
            // The event field is null when there are no subscribers, so it is checked before the
            // call.
            if (_OnValueChanged != null)
                _OnValueChanged(info);
        }

    }
}
