/*
 * WPF binding converters that turn an import-scope enum into per-button booleans and back, a
 * plate-shape enum into localized labels and back, and one fixed database name into a localized
 * label. Each converter is stateless, and the enum converters depend on the XAML passing the
 * expected value type and parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using EC7.Enums;
using EC7.ImportFromARSA;
using EC7.Resources;

namespace EC7.Converters
{
	/// <summary>
	/// The string parameter identifies the button: "1" pairs with Selected and "2" with AllCases,
	/// so each radio button bound to the same property reads true only for its own value.
	/// </summary>
	public class SelectToIntConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value.GetType() != typeof(CaseImportedFromInARSA) || parameter.GetType() != typeof(string))
			{
				throw new NotImplementedException();
			}
			CaseImportedFromInARSA caseImportedFromInARSA = (CaseImportedFromInARSA)value;
			if (int.Parse((string)parameter) == 1 && caseImportedFromInARSA == CaseImportedFromInARSA.Selected)
			{
				return true;
			}
			return int.Parse((string)parameter) == 2 && caseImportedFromInARSA == CaseImportedFromInARSA.AllCases;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value.GetType() != typeof(bool) || parameter.GetType() != typeof(string))
			{
				throw new NotImplementedException();
			}
			bool isChecked = (bool)value;
			int option = int.Parse((string)parameter);
			// For example, (true, "2") or (false, "1") gives AllCases, while (true, "1"), (false,
			// "2") and any other parameter number give Selected.
			if ((isChecked && option == 2) || (!isChecked && option == 1))
			{
				return CaseImportedFromInARSA.AllCases;
			}
			return CaseImportedFromInARSA.Selected;
		}
	}
	[ValueConversion(typeof(object), typeof(string))]
	public class TimberPlateShapeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return value;
			}
			TimberPlateShapeEnum timberPlateShapeEnum = (TimberPlateShapeEnum)value;
			switch (timberPlateShapeEnum)
			{
			case TimberPlateShapeEnum.Oval:
				return Strings.TimberPlateShapeConverter_OVAL;
			case TimberPlateShapeEnum.Rectangular:
				return Strings.TimberPlateShapeConverter_RECTANGULAR;
			// Enum values other than Oval and Rectangular display as empty text.
			default:
				return string.Empty;
			}
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			TimberPlateShapeEnum result;
			// Text that matches neither label falls back to Oval, just as the Oval label does.
			if (value.ToString() != Strings.TimberPlateShapeConverter_OVAL)
			{
				if (!(value.ToString() == Strings.TimberPlateShapeConverter_RECTANGULAR))
				{
					result = TimberPlateShapeEnum.Oval;
				}
				else
				{
					result = TimberPlateShapeEnum.Rectangular;
				}
			}
			else
			{
				result = TimberPlateShapeEnum.Oval;
			}
			return result;
		}
	}
	[ValueConversion(typeof(object), typeof(object))]
	public class UserDBNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only this exact name is replaced; other values pass through, and ConvertBack never
			// maps the label back.
			if ((string)value == "USDAP-7.1-7rk_AN-TG")
			{
				return Strings.CSOLM_Emmpiric;
			}
			return value;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
