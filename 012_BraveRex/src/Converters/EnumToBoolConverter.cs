/*
 * Converts an enum value to a bool for WPF bindings by checking whether its name is listed in a
 * semicolon-separated converter parameter. It converts a bool back to the enum member named first
 * in that list. InvertBool swaps which bool means "listed" in both directions. Unsupported
 * targets, values or parameters yield DependencyProperty.UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
namespace BraveRex.Converters
{
	public class EnumToBoolConverter : IValueConverter
	{
		protected static readonly char[] enumSplitter;

		public bool InvertBool { get; set; }

		static EnumToBoolConverter()
		{
			enumSplitter = new char[] { ';' };
		}

		public EnumToBoolConverter()
		{
			InvertBool = false;
		}

		public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			bool targetIsSupported = targetType == typeof(bool) || targetType == typeof(Nullable<bool>) || targetType == typeof(object);
			if (!targetIsSupported)
			{
				return DependencyProperty.UnsetValue;
			}
			if (!(parameter is string))
			{
				return DependencyProperty.UnsetValue;
			}
			if (value == null)
			{
				return DependencyProperty.UnsetValue;
			}
			Enum enumValue = value as Enum;
			if (enumValue == null)
			{
				return DependencyProperty.UnsetValue;
			}
			Type enumType = enumValue.GetType();
			// A value that is not itself a defined member, such as an undefined flag combination,
			// is rejected here and so never matches.
			if (!Enum.IsDefined(enumType, enumValue))
			{
				return DependencyProperty.UnsetValue;
			}
			// Empty segments are dropped, so "A;;B" lists A and B; names are compared
			// case-sensitively with ToString.
			string[] values = ((string)parameter).Split(enumSplitter, StringSplitOptions.RemoveEmptyEntries);
			for (int i = values.Length - 1; i >= 0; i--)
			{
				if (values[i] == enumValue.ToString())
				{
					return new Nullable<bool>(!InvertBool);
				}
			}
			return new Nullable<bool>(InvertBool);
		}

		public virtual object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A bool equal to InvertBool returns null, so unchecking selects no member. A null
			// value reaches neither branch and yields UnsetValue.
			if (value is bool)
			{
				if ((bool)value == InvertBool)
				{
					return null;
				}
			}
			else if (value is Nullable<bool>)
			{
				Nullable<bool> nullable = (Nullable<bool>)value;
				if (!(nullable.HasValue && nullable.Value != InvertBool))
				{
					return null;
				}
			}
			else
			{
				return DependencyProperty.UnsetValue;
			}
			if (!targetType.IsSubclassOf(typeof(Enum)))
			{
				return DependencyProperty.UnsetValue;
			}
			string text = parameter as string;
			if (text == null)
			{
				return DependencyProperty.UnsetValue;
			}
			string[] names = text.Split(enumSplitter, StringSplitOptions.RemoveEmptyEntries);
			if (names.Length == 0)
			{
				return DependencyProperty.UnsetValue;
			}
			Array enumValues = Enum.GetValues(targetType);
			if (enumValues.Length == 0)
			{
				return DependencyProperty.UnsetValue;
			}
			// Only the first listed name is used: with InvertBool false and parameter "Red;Blue",
			// true yields Red. An unmatched name falls back to the first value GetValues returns.
			for (int i = enumValues.Length - 1; i >= 0; i--)
			{
				if (enumValues.GetValue(i).ToString() == names[0])
				{
					return enumValues.GetValue(i);
				}
			}
			return enumValues.GetValue(0);
		}
	}
}
