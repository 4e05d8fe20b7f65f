/*
 * Maps reinforcement-type and environment-class enum values to display strings read from the EC7
 * resources for a given culture. In the environment-class map, the base fills the pair collection
 * in Create. The override then attaches a filter to that collection's default WPF view, which
 * hides XD3 for French or unset cultures.
 */
using BraveRex;
using BraveRex.Data;
using EC2.Data;
using System;

namespace EC2.Data
{
	public class ReinforcementTypeMap : EnumToValueMap<CalculationData.ReinforcementType>
	{
	}
	public class EnviromentClassMap1 : EnumToValueMap<CalculationData.EnviromentClass1>
	{
		private System.Globalization.CultureInfo m_Culture;

		// CalculationData replaces the map when the construction standard changes.
		public static EnviromentClassMap1 Names;

		public EnviromentClassMap1() : this(BraveRex.Culture.CurrentNationalAnnex)
		{
		}

		public EnviromentClassMap1(System.Globalization.CultureInfo culture) : base(EC7.Properties.Resources.ResourceManager, culture, "")
		{
		}

		protected override void Create(System.Collections.ObjectModel.ObservableCollection<EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>> strings, System.Resources.ResourceManager manager, System.Globalization.CultureInfo culture)
		{
			base.Create(strings, manager, culture);
			this.m_Culture = culture;
			System.ComponentModel.ICollectionView defaultView = System.Windows.Data.CollectionViewSource.GetDefaultView(strings);
			// The filter sits on the shared default view, so every binding to this collection sees
			// it; m_Culture is assigned first because the filter reads it.
			defaultView.Filter = new Predicate<object>(CultureFilter);
		}

		public bool CultureFilter(object pair)
		{
			EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1> enumValuePair = default(EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>);
			// IndexOf equal to 0 means the name starts with FR in any case: "fr-FR" hides XD3,
			// "en-GB" keeps every pair.
			if (this.m_Culture == null || this.m_Culture.Name.IndexOf("FR", StringComparison.OrdinalIgnoreCase) == 0)
			{
				enumValuePair = (pair as EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>);
				if (pair == null)
				{
					return false;
				}
				return enumValuePair.Key != CalculationData.EnviromentClass1.XD3;
			}
			return true;
		}

		static EnviromentClassMap1()
		{
			Names = new EnviromentClassMap1();
		}
	}
}
