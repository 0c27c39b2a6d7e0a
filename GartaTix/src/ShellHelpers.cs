using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace GartaTix
{
    /// <summary>True when the bound int equals the converter parameter; back, true gives the parameter.</summary>
    public class IntToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null &&
                   System.Convert.ToInt32(value, CultureInfo.InvariantCulture) == System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture) : Binding.DoNothing;
        }
    }

    /// <summary>Puts text on the clipboard both as HTML (the Windows HTML clipboard format) and as plain text.</summary>
    public static class ClipboardHelper
    {
        private const string Header = "Version:0.9\r\nStartHTML:{0:D10}\r\nEndHTML:{1:D10}\r\nStartFragment:{2:D10}\r\nEndFragment:{3:D10}\r\n";
        private const string StartFragment = "<html><body><!--StartFragment-->";
        private const string EndFragment = "<!--EndFragment--></body></html>";

        public static void CopyToClipboard(string html, string plainText)
        {
            var data = new DataObject();
            data.SetData(DataFormats.Html, ToClipboardHtml(html ?? string.Empty));
            data.SetData(DataFormats.UnicodeText, plainText ?? string.Empty);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>The HTML with the header that gives the byte offsets of the document and the fragment.</summary>
        public static string ToClipboardHtml(string html)
        {
            var headerLength = string.Format(CultureInfo.InvariantCulture, Header, 0, 0, 0, 0).Length;
            var startHtml = headerLength;
            var startFragment = startHtml + Encoding.UTF8.GetByteCount(StartFragment);
            var endFragment = startFragment + Encoding.UTF8.GetByteCount(html);
            var endHtml = endFragment + Encoding.UTF8.GetByteCount(EndFragment);
            return string.Format(CultureInfo.InvariantCulture, Header, startHtml, endHtml, startFragment, endFragment) + StartFragment + html + EndFragment;
        }
    }
}

namespace GartaTix
{
    /// <summary>Shows a theme field (a column, possibly qualified by its table, e.g. World.Pop_1994) by its column name.</summary>
    public class FieldNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var field = value as string;
            if (string.IsNullOrEmpty(field))
                return value;
            field = field.Trim().Trim('`', '"');
            var dot = field.LastIndexOf('.');
            return dot > 0 && dot < field.Length - 1 && !char.IsDigit(field[dot + 1]) ? field.Substring(dot + 1) : field;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>A key tip from the bound key (a character or text): its upper-case text.</summary>
    public class KeyTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}

namespace GartaTix
{
    using System.Linq;
    using Syncfusion.Windows.Tools.Controls;

    /// <summary>The shared styles of the shell's ribbon controls (from the application's resources).</summary>
    internal static class ControlStyleRef
    {
        /// <summary>The style of a ribbon tab's buttons.</summary>
        internal static Style _ribbonTabButtonStyle => System.Windows.Application.Current?.TryFindResource("RibbonButtonStyle1") as Style;
    }

    internal static class RibbonTabStyleExtensions
    {
        /// <summary>Gives the tab's ribbon buttons that have no style of their own the shared button style.</summary>
        public static void UpdateRibbonTabStyle(this RibbonTab tab, Style buttonStyle)
        {
            if (tab == null || buttonStyle == null)
                return;
            foreach (var button in tab.FindChildren<RibbonButton>().Where(b => b.ReadLocalValue(FrameworkElement.StyleProperty) == DependencyProperty.UnsetValue))
            {
                button.Style = buttonStyle;
            }
        }
    }
}
