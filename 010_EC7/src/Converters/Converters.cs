/*
 * WPF binding converters that turn view-model values into what the UI shows and, for most of them,
 * back again. They map pile-set enums to localized labels, selection enums to numeric indices, an
 * enum to per-option booleans, a view model to the matching view control, and a path string to a
 * bitmap. Only ViewModelToControlConverter touches outside state: it takes controls from
 * Views.TemplateControls and sets their DataContext. The other converters work only on their
 * arguments.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EC7.Resources;
using EC7.ViewModels;
using EC7.Views;
using EC7.TmpViewer;


namespace EC7.Converters
{
    /// <summary>
    /// Shows a PileSetTypeEnum value as its localized label from Strings.
    /// </summary>
    [ValueConversion(typeof(object), typeof(String))]
    public class ConnectionSetTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A direct unboxing cast, so a null or non-enum value throws instead of falling
            // through to the empty label.
            EC7.Enums.PileSetTypeEnum type = (EC7.Enums.PileSetTypeEnum)value;

            // Stays empty for any enum member the switch does not name.
            string resault = string.Empty;

            switch (type)
            {
                case EC7.Enums.PileSetTypeEnum.PROSTOKATNY:
                    resault = Strings.Prostokatny;
                    break;
                case EC7.Enums.PileSetTypeEnum.PRZESTAWIONY:
                    resault = Strings.Przestawiony;
                    break;
            }
            return resault;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            EC7.Enums.PileSetTypeEnum type = EC7.Enums.PileSetTypeEnum.PROSTOKATNY;

            // Labels are compared with the localized resource strings, so the text must match the
            // current resource exactly; any other text maps to PROSTOKATNY.
            if (value.ToString() == Strings.Prostokatny)
            {
                type = EC7.Enums.PileSetTypeEnum.PROSTOKATNY;
            }
            else if (value.ToString() == Strings.Przestawiony)
            {
                type = EC7.Enums.PileSetTypeEnum.PRZESTAWIONY;
            }
            return type;
        }
    }

    /// <summary>
    /// Returns fixed results both ways and never reads its arguments.
    /// </summary>
    [ValueConversion(typeof(Object), typeof(String))]
    public class ConnectionShapeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 0;
        }
    }

    /// <summary>
    /// Maps each SelectionTypes member to a fixed numeric index and back; the two switches mirror
    /// each other, so StepPadTwo gives 4 and 4 gives StepPadTwo again.
    /// </summary>
    public class ProjectTypeToIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SelectionTypes castValue = (SelectionTypes)value;
            switch (castValue)
            {
                case SelectionTypes.PadOne:
                    return 0;
                case SelectionTypes.StepPadOne:
                    return 1;
                case SelectionTypes.TrapezPadOne:
                    return 2;
                case SelectionTypes.PadTwo:
                    return 3;
                case SelectionTypes.StepPadTwo:
                    return 4;
                case SelectionTypes.TrapezPadTwo:
                    return 5;
                case SelectionTypes.CircPadOne:
                    return 6;
                case SelectionTypes.Strip:
                    return 7;
                case SelectionTypes.StepStrip:
                    return 8;
                case SelectionTypes.TrapezStrip:
                    return 9;
                case SelectionTypes.PileCapSimple:
                    return 10;
                case SelectionTypes.PileCapPermuted:
                    return 11;
                case SelectionTypes.PileCap3:
                    return 12;
                // A member not listed gets index 1, the same index as StepPadOne.
                default:
                    return 1;

            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // int.Parse on the text form of the value, so a non-numeric value throws
            // FormatException.
            int index = int.Parse(value.ToString());
            switch (index)
            {
                case 0:
                    return SelectionTypes.PadOne;
                case 1:
                    return SelectionTypes.StepPadOne;
                case 2:
                    return SelectionTypes.TrapezPadOne;
                case 3:
                    return SelectionTypes.PadTwo;
                case 4:
                    return SelectionTypes.StepPadTwo;
                case 5:
                    return SelectionTypes.TrapezPadTwo;
                case 6:
                    return SelectionTypes.CircPadOne;
                case 7:
                    return SelectionTypes.Strip;
                case 8:
                    return SelectionTypes.StepStrip;
                case 9:
                    return SelectionTypes.TrapezStrip;
                case 10:
                    return SelectionTypes.PileCapSimple;
                case 11:
                    return SelectionTypes.PileCapPermuted;
                case 12:
                    return SelectionTypes.PileCap3;
                // Any number outside 0–12 returns the boxed int 1, not a SelectionTypes member.
                default:
                    return 1;

            }
        }
    }

    /// <summary>
    /// Same index mapping as above for the three SuperiorSelection members, in the order pad,
    /// strip, pile cap.
    /// </summary>
    public class SuperiorSelectionTypeToIndexConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SuperiorSelection castValue = (SuperiorSelection)value;
            switch (castValue)
            {
                case SuperiorSelection.PadFoundation:
                    return 0;
                case SuperiorSelection.StripFoundation:
                    return 1;
                case SuperiorSelection.PileCap:
                    return 2;
                // Unlisted members show as index 1, the strip foundation's index.
                default:
                    return 1;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            int index = int.Parse(value.ToString());
            switch (index)
            {
                case 0:
                    return SuperiorSelection.PadFoundation;
                case 1:
                    return SuperiorSelection.StripFoundation;
                case 2:
                    return SuperiorSelection.PileCap;
                // Indices other than 0–2 return the int 1, not a SuperiorSelection member.
                default:
                    return 1;
            }
        }
    }

    /// <summary>
    /// Binds one enum property to several boolean targets: each binding passes an enum member name
    /// as the parameter and is true only while the property holds that member.
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a string parameter there is no member to compare against, so the binding
            // falls back to its default.
            string parameterString = parameter as string;
            if( parameterString == null )
                return DependencyProperty.UnsetValue;

            // Values that are not a defined member, such as combined flag bits, also give
            // UnsetValue; a null value throws here when GetType is called.
            if( Enum.IsDefined(value.GetType(), value) == false )
                return DependencyProperty.UnsetValue;

            // Enum.Parse throws ArgumentException when the parameter is not a member name of the
            // value's enum type.
            object parameterValue = Enum.Parse( value.GetType(), parameterString );

            // For example, value Strip with parameter "Strip" gives true, and any other parameter
            // gives false.
            return parameterValue.Equals( value );
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;
            if ( parameterString == null )
                return DependencyProperty.UnsetValue;

            // Only a true value writes back. When a target turns false, DoNothing leaves the
            // source alone, so the option that was just switched off cannot overwrite the newly
            // chosen member.
            if (!(value is bool) || !(bool)value)
                return Binding.DoNothing;
            // Parses against targetType, the bound property's type, and not against the type of a
            // value.
            return Enum.Parse(targetType, parameterString);
        }
    }

    /// <summary>
    /// Picks the view control for the bound view model; the first matching type in the chain wins.
    /// </summary>
    public class ViewModelToControlConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            UserControl resault = null;

            if (value is EC7.ViewModels.SelectViewModel)
            {
                resault = Views.TemplateControls.SelectView;
            }
            else if (value is EC7.ViewModels.GeometryViewModel)
            {
                resault = Views.TemplateControls.GeometryView;
            }
            else if (value is EC7.ViewModels.PileCapDataViewModel)
            {
                resault = Views.TemplateControls.PileCapDataView;
            }
            else if (value is EC7.ViewModels.LoadsViewModel)
            {
                resault = Views.TemplateControls.LoadsView;
            }
            else if (value is EC7.ViewModels.ULSViewModel)
            {
                resault = Views.TemplateControls.ULSView;
            }
            else if (value is EC7.ViewModels.SLSViewModel)
            {
                resault = Views.TemplateControls.SLSView;
            }
            else if (value is EC7.ViewModels.ReinforcmentViewModel)
            {
                resault = Views.TemplateControls.ReinforcmentView;
            }
            else if (value is EC7.ViewModels.DesignParametersViewModel)
            {
                resault = Views.TemplateControls.DesignParametersView;
            }
            else if (value is EC7.ViewModels.ReinforcementParametersViewModel)
            {
                resault = EC7.Views.TemplateControls.ReinforcementParametersView;
            }
            else if (value is EC7.ViewModels.SoilParametersViewModel)
            {
                // The soil view's canvas is redrawn before the view is returned, but only when
                // that canvas is a GROViewer.
                GROViewer gro = Views.TemplateControls.SoilParametersView.GetCanvas() as GROViewer;

                if (gro != null)
                {
                    gro.ReDraw();
                }

                resault = Views.TemplateControls.SoilParametersView;
            }

            // A value with no matching type returns null and sets no DataContext.
            if (resault != null)
            {
                // The control's DataContext is replaced each time a view model is converted.
                resault.DataContext = value;
            }

            return resault;
        }

        /// <summary>
        /// Always returns 1, whatever the input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 1;
        }
    }

    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast to string and read as an absolute or relative URI by the Uri
            // constructor.
            try
            {
                return new System.Windows.Media.Imaging.BitmapImage(new Uri((string)value));
            }
            catch { return new System.Windows.Media.Imaging.BitmapImage(); }
        }
        /// <summary>
        /// One-way only: a write-back from the target throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
