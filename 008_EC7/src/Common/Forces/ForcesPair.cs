/*
 * Holds one indexed pair of N and Vz force values, raises change notifications when either is set,
 * writes both into report parameters and serializes them under custom keys. The index is fixed at
 * construction and picks the report keys.
 */
using System;
using System.Runtime.Serialization;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using EC7.Common.Resources;

namespace EC7.Common.Forces
{
	[Serializable]
	public class ForcesPair : NotifyObject, IReportParameters, ISerializable
	{
		// Fields
		private int _index;
		private double _nForce;
		private double _vzForce;

		// Events
		public event ItemChanged OnItemChanged;

		// Properties
		public int Index
		{
			get { return _index; }
		}

		public double NForce
		{
			get { return _nForce; }
			set
			{
				// Each setter raises both the property-changed notification and OnItemChanged,
				// which carries this pair's index.
				_nForce = value;
				NotifyPropertyChanged("NForce");
				NotifyOnItemChanged("NForce");
			}
		}

		public double VzForce
		{
			get { return _vzForce; }
			set
			{
				_vzForce = value;
				NotifyPropertyChanged("VzForce");
				NotifyOnItemChanged("VzForce");
			}
		}

		public ForcesPair(int index)
		{
			_index = index;
		}

		/// <summary>
		/// These key strings must match those written in GetObjectData, or deserialization fails.
		/// </summary>
		public ForcesPair(SerializationInfo info, StreamingContext context)
		{
			_index = info.GetInt32("_index");
			_nForce = info.GetDouble("_nforce");
			_vzForce = info.GetDouble("_vzforce");
		}

		// Methods
		public void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			// Index 0 writes the plain keys N and Vz, while index 2 writes SN2N and SN2Vz.
			if (Index == 0)
			{
				parser["N"] = NForce.GetDisplay(Settings.Instance.ForceUnit).ToString();
				parser["Vz"] = VzForce.GetDisplay(Settings.Instance.ForceUnit).ToString();
			}
			else
			{
				parser["SN" + Index + "N"] = NForce.GetDisplay(Settings.Instance.ForceUnit).ToString();
				parser["SN" + Index + "Vz"] = VzForce.GetDisplay(Settings.Instance.ForceUnit).ToString();
			}

			// The sign label goes under the next index. For index 2, a positive NForce sets SN3N,
			// and zero or negative sets SN3S.
			if (NForce > 0.0)
			{
				parser["SN" + (Index + 1) + "N"] = CommonStrings.NForceTypeRoz;
			}
			else
			{
				parser["SN" + (Index + 1) + "S"] = CommonStrings.NForceTypeSci;
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_index", Index);
			info.AddValue("_nforce", NForce);
			info.AddValue("_vzforce", VzForce);
		}

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// These defaults are written to the fields directly, so no change notifications fire.
			_nForce = 10000.0;
			_vzForce = 5000.0;
		}

		// Private methods
		private void NotifyOnItemChanged(string property)
		{
			if (OnItemChanged != null)
			{
				OnItemChanged(this, property, Index);
			}
		}

		public delegate void ItemChanged(ForcesPair item, string property, int itemIndex);
	}
}
