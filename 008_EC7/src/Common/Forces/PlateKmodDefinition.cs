/*
 * Extends the kmod definition with a timber material and a plate type, so a kmod value can be tied
 * to one plate material and kind. The main constructor takes all five values at once, and
 * serialization goes through the base class's members.
 */
using EC7.Enums;
using System;
using System.Runtime.Serialization;
using BIMCommonUtils;

namespace EC7.Common.Forces
{
	[Serializable]
	public class PlateKmodDefinition : KmodDefinition
	{
		private TimberMaterialEnum material;
		public TimberMaterialEnum Material
		{
			get
			{
				return material;
			}
			set
			{
				material = value;
				NotifyPropertyChanged("Material");
			}
		}

		private TimberPlatesTypesEnum typ;
		public TimberPlatesTypesEnum Typ
		{
			get
			{
				return typ;
			}
			set
			{
				typ = value;
				NotifyPropertyChanged("Typ");
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes only the three base-class entries.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Material and type are assigned to the fields directly and raise no notifications, while
		/// the three base values go through their property setters.
		/// </summary>
		public PlateKmodDefinition(TimberMaterialEnum material, TimberPlatesTypesEnum typ, int klasaUzytkowaniaKonstrukcji, LoadClassEnum klasaTrwaniaObciazenia, double kmodFactor)
		{
			this.material = material;
			this.typ = typ;
			KlasaUzytkowaniaKonstrukcji = klasaUzytkowaniaKonstrukcji;
			KlasaTrwaniaObciazenia = klasaTrwaniaObciazenia;
			KmodFactor = kmodFactor;
		}

		public PlateKmodDefinition(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
