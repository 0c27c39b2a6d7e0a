/*
 * WPF binding converter that turns an HTML string into a live XAML object tree by converting it to
 * XAML markup and parsing that, and turns values back into HTML.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml;

namespace SchemaProviderCommon.HTMLConverter
{
    public class HtmlStringToXamlObjectConverter : IValueConverter
    {
        /// <summary>
        /// Set-only from outside; both settings go straight into the HTML-to-XAML conversion on
        /// every Convert call.
        /// </summary>
        public string assemblyName { private get; set; }
        public string routeCommand { private get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws here because ToString is called on it.
            return XamlReader.Load(new XmlTextReader(new StringReader(HtmlToXamlConverter.ConvertHtmlToXaml(value.ToString(), true, assemblyName, routeCommand))));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return HtmlFromXamlConverter.ConvertXamlToHtml(value.ToString());
        }
    }
}
