using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Controls.Layout;

namespace GartaTix
{
    /// <summary>True when the layout's selected tool is the tool given as parameter.</summary>
    public class SelectedLayoutToolToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DesignerCanvas.Tool tool && parameter is DesignerCanvas.Tool wanted && tool == wanted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? parameter : Binding.DoNothing;
        }
    }

    /// <summary>True when the text alignment is the one given as parameter (a mixed selection, null, gives false).</summary>
    public class TextAlignmentToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is TextAlignment alignment && parameter is TextAlignment wanted && alignment == wanted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? parameter : Binding.DoNothing;
        }
    }

    /// <summary>True when the line spacing is the one given as parameter (a mixed selection, null, gives false).</summary>
    public class LineSpacingToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is LineSpacing spacing && parameter is LineSpacing wanted && spacing == wanted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? parameter : Binding.DoNothing;
        }
    }

    /// <summary>True when the bound flag is set and the user interface control named by the parameter is licensed.</summary>
    public class IfLicensedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var flag = value is bool b ? b : value is string s && bool.TryParse(s, out var parsed) && parsed;
            return flag && IsLicensed(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        internal static bool IsLicensed(object control)
        {
            var controller = MapBasicCommand.CommandController;
            if (controller == null || control == null)
                return false;
            return controller.IsUIControlLicensed(control.ToString(), false);
        }
    }

    /// <summary>
    /// The text background colour can be chosen when the layout controls are enabled, halo or
    /// highlight is on, and the style controls (the parameter) are licensed.
    /// </summary>
    public class HaloHighlightToBoolConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 3 || values.Any(v => !(v is bool)))
                return false;
            return (bool)values[0] && ((bool)values[1] || (bool)values[2]) && IfLicensedConverter.IsLicensed(parameter);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
