/*
 * Describes a timber plate element built on BaseTimberElement, adding a plate type that can be
 * derived from a material and a grade string. SetMaterialType picks the type by testing the grade
 * for digits in a fixed order. OnMaterialPropertyChanged reacts to five property names by raising
 * two further notifications and relabelling the material as user defined. Defaults come from the
 * base, with H then set to 250.
 */
namespace EC7.Common.Elements
{
	using System;
	using EC7.Enums;
	using System.Runtime.CompilerServices;
	using System.Linq;
	using System.Runtime.Serialization;
	using BIMCommonUtils.ReportingServices;
	
	[Serializable()]
	public class PlateTimberElement : BaseTimberElement
	{
		private TimberPlatesTypesEnum _materialType;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlateTimberElement(string elementIndex)
			: base(elementIndex)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetMaterialType(TimberMaterialEnum material, string grade)
		{
			switch (material)
			{
				case TimberMaterialEnum.OSB:
					// The first digit tested wins: grade "OSB/2" gives OSB_2, "OSB/3" gives OSB_3,
					// and a grade with neither digit, such as "OSB/4" or an empty string, falls to
					// OSB_4; a grade holding both '2' and '3' yields OSB_2.
					if (grade.Contains('2'))
					{
						this.MaterialType = TimberPlatesTypesEnum.OSB_2;
					}
					else if (grade.Contains('3'))
					{
						this.MaterialType = TimberPlatesTypesEnum.OSB_3;
					}
					else
					{
						this.MaterialType = TimberPlatesTypesEnum.OSB_4;
					}
					break;
				// Plywood and any other material not listed leave MaterialType unchanged.
				case TimberMaterialEnum.plywood:
					break;
				case TimberMaterialEnum.particleboard:
					// Digits are tested from '1' upward, so "P5" gives P5 while "P15" gives P1; a
					// grade with none of '1' to '6' becomes P7. A null grade throws here and in
					// the OSB case.
					if (grade.Contains('1'))
					{
						this.MaterialType = TimberPlatesTypesEnum.P1;
					}
					else if (grade.Contains('2'))
					{
						this.MaterialType = TimberPlatesTypesEnum.P2;
					}
					else if (grade.Contains('3'))
					{
						this.MaterialType = TimberPlatesTypesEnum.P3;
					}
					else if (grade.Contains('4'))
					{
						this.MaterialType = TimberPlatesTypesEnum.P4;
					}
					else if (grade.Contains('5'))
					{
						this.MaterialType = TimberPlatesTypesEnum.P5;
					}
					else if (grade.Contains('6'))
					{
						this.MaterialType = TimberPlatesTypesEnum.P6;
					}
					else
					{
						this.MaterialType = TimberPlatesTypesEnum.P7;
					}
					break;
			}
		}
		
		public TimberPlatesTypesEnum MaterialType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _materialType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// There is no equality check, so assigning the current type still raises a
				// notification.
				_materialType = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3228));
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMaterialPropertyChanged(string propertyName)
		{
			// A null name leaves everything unchanged.
			if (propertyName == null)
			{
				return;
			}
			if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3256)
				|| propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3270)
				|| propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3280)
				|| propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3286)
				|| propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3296))
			{
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3306));
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3350));
				// A change to any of the five listed names marks the material as user defined;
				// every other name leaves MaterialName as it was.
				this.MaterialName = Resources.CommonStrings.UserDefinedMaterial;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			base.PrepareReportParameters(parser, paramer);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// Set after the base defaults so this value replaces whatever the base gives H.
			this.H = 250;
		}
	}
}
