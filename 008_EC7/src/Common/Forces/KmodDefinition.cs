/*
 * Holds a kmod factor together with the structure's service class number and the load-duration
 * class it applies to, and raises a change notification from each property setter. For
 * serialization, GetObjectData writes the three values under string keys and the serialization
 * constructor reads them back under the same keys.
 */
using System;
using System.Runtime.Serialization;
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;
using BraveRex.Common;
using EC7.Enums;

namespace EC7.Common.Forces
{
	[Serializable]
	public class KmodDefinition : NotifyObject, IPreviewReport, ISerializable
	{
		private int klasa_uzytkowania_konstrukcji;

		public int KlasaUzytkowaniaKonstrukcji
		{
			get
			{
				return klasa_uzytkowania_konstrukcji;
			}
			set
			{
				klasa_uzytkowania_konstrukcji = value;
				// The notification is raised on every assignment, even when the new value equals
				// the old one.
				NotifyPropertyChanged("KlasaUzytkowaniaKonstrukcji");
			}
		}

		private LoadClassEnum klasa_trwania_obciazenia;

		public LoadClassEnum KlasaTrwaniaObciazenia
		{
			get
			{
				return klasa_trwania_obciazenia;
			}
			set
			{
				klasa_trwania_obciazenia = value;
				NotifyPropertyChanged("KlasaTrwaniaObciazenia");
			}
		}

		private double kmod_factor;

		public double KmodFactor
		{
			get
			{
				return kmod_factor;
			}
			set
			{
				kmod_factor = value;
				NotifyPropertyChanged("KmodFactor");
			}
		}

		public KmodDefinition()
		{
		}

		/// <summary>
		/// Each key and type read here must match what GetObjectData writes; SerializationInfo
		/// throws if a named entry is missing.
		/// </summary>
		public KmodDefinition(SerializationInfo info, StreamingContext context)
		{
			klasa_uzytkowania_konstrukcji = info.GetInt32("KlasaUzytkowaniaKonstrukcji");
			klasa_trwania_obciazenia = (LoadClassEnum)info.GetValue("KlasaTrwaniaObciazenia", typeof(LoadClassEnum));
			kmod_factor = info.GetDouble("KmodFactor");
		}

		public void PrepareReportParameters(IParserParameters parser, string paramer)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("KlasaUzytkowaniaKonstrukcji", KlasaUzytkowaniaKonstrukcji);
			info.AddValue("KlasaTrwaniaObciazenia", KlasaTrwaniaObciazenia);
			info.AddValue("KmodFactor", KmodFactor);
		}
	}
}
