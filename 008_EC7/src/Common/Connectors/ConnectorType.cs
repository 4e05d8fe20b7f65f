/*
 * Defines a serializable connector type that holds its placement points, a centre position (Ex,
 * Ez) and the values D, Lb, Lbmin, Fuk and Yms. Every setter raises a property-change
 * notification. D, Fuk and Yms also raise OnValueChanged when the new value differs by ComplexEq.
 * When the location collection changes, Ex and Ez move to the centre of all locations. The same
 * values feed report parameters and the serialized data.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;
using System.Xml.Linq;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;

namespace EC7.Common.Connectors
{
	[Serializable]
	public class ConnectorType : Connector, IHasReportParameters, IVerifyAble
	{
		public ConnectorLocationsCollection Locations
		{
			get => _locations;
			set
			{
				_locations = value;
				NotifyPropertyChanged("Locations");
			}
		}

		public double Ex
		{
			get => _ex;
			set
			{
				_ex = value;
				NotifyPropertyChanged("Ex");
			}
		}

		public double Ez
		{
			get => _ez;
			set
			{
				_ez = value;
				NotifyPropertyChanged("Ez");
			}
		}

		public virtual double D
		{
			get => _d;
			set
			{
				// OnValueChanged fires before the field is assigned, so a handler that reads D
				// still sees the old value.
				if (!ValueConversionUtils.ComplexEq(_d, value))
				{
					NotifyOnValueChanged("D");
				}

				_d = value;
				NotifyPropertyChanged("D");
			}
		}

		public virtual double Lb
		{
			get => _lb;
			set
			{
				_lb = value;
				
				NotifyPropertyChanged("Lb");
			}
		}

		public virtual double Lbmin
		{
			get => _lbmin;
			set
			{
				_lbmin = value;
				
				NotifyPropertyChanged("Lbmin");
			}
		}

		public virtual double Fuk
		{
			get => _fuk;
			set
			{
				if (!ValueConversionUtils.ComplexEq(_fuk, value))
				{
					NotifyOnValueChanged("Fuk");
				}

				_fuk = value;
				NotifyPropertyChanged("Fuk");
			}
		}

		public virtual double Yms
		{
			get => _yms;
			set
			{
				if (!ValueConversionUtils.ComplexEq(_yms, value))
				{
					NotifyOnValueChanged("Yms");
				}

				_yms = value;
				NotifyPropertyChanged("Yms");
			}
		}

		/// <summary>
		/// Raises the Locations change even when Locations is null, and only then recomputes the
		/// centre. Point.X goes to Ex and Point.Y goes to Ez.
		/// </summary>
		public void _locations_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			NotifyPropertyChanged("Locations");

			if (Locations == null)
			{
				return;
			}

			Point centre = Locations.CentreAllLocation();

			// Ex and Ez are assigned only when they differ, so an unchanged centre raises no
			// property notifications.
			if (Ex != centre.X)
			{
				Ex = centre.X;
			}

			if (Ez != centre.Y)
			{
				Ez = centre.Y;
			}
		}

		public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			// Each value is converted to its display unit: positions use the section unit, D,
			// Lbmin and Lb use the connector dimension unit, Fuk uses the stress unit, and Yms has
			// no unit.
			parser["X"] = UnitsHelper.GetDisplay(Ex, S.ElementSectionUnit).ToString();
			parser["Z"] = UnitsHelper.GetDisplay(Ez, S.ElementSectionUnit).ToString();
			parser["D"] = UnitsHelper.GetDisplay(D, S.ConnectorDimensionUnit).ToString();
			parser["Lbmin"] = UnitsHelper.GetDisplay(Lbmin, S.ConnectorDimensionUnit).ToString();
			parser["Lb"] = UnitsHelper.GetDisplay(Lb, S.ConnectorDimensionUnit).ToString();
			parser["Fuk"] = UnitsHelper.GetDisplay(Fuk, S.StressUnit).ToString();
			parser["Yms"] = UnitsHelper.GetDisplay(Yms, S.NoUnit).ToString();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			Utils.Serialize(info, context, "Locations", Locations);
			// Ex and Ez are stored under the keys "X" and "Z", the same keys used for the report
			// parameters.
			info.AddValue("X", Ex);
			info.AddValue("Z", Ez);
			info.AddValue("Lb", Lb);
			info.AddValue("Lbmin", Lbmin);
			info.AddValue("D", D);
			info.AddValue("Yms", Yms);
			info.AddValue("Fuk", Fuk);
		}

		public event ValueChanged OnValueChanged;

		public void RemoveEvents(string methodName)
		{
			if (OnValueChanged == null)
			{
				return;
			}
			
			// The loop walks a snapshot of the invocation list, so unsubscribing inside it is
			// allowed. Every handler whose method has that name is removed, whatever object it
			// targets.
			Delegate[] invokeList = OnValueChanged.GetInvocationList();

			for (int i = 0; i < invokeList.Length; i++)
			{
				Delegate handler = invokeList[i];
 
				if (handler.Method.Name == methodName)
				{
					OnValueChanged -= (ValueChanged)handler;
				}
			}
		}

		public void NotifyOnValueChanged(string info)
		{
			OnValueChanged?.Invoke(info);
		}

		public bool IsValid()
		{
			bool result = false;
			// The connector is valid when Lb is at least Lbmin. For example, Lb 100 with Lbmin 120
			// is invalid, and Lb 120 with Lbmin 120 is valid.
			if (!(Lb < Lbmin))
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Umożliwia deserializację
		/// </summary>
		protected ConnectorType(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectorType"/> class.
		/// </summary>
		public ConnectorType()
		{
		}

		private ConnectorLocationsCollection _locations;
		private double _ex;
		private double _ez;
		private double _d;
		private double _lb;
		private double _lbmin;
		private double _fuk;
		private double _yms;

		public delegate void ValueChanged(string valueName);
	}
}
