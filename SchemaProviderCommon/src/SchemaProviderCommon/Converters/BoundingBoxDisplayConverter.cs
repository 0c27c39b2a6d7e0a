/*
 * Builds a WPF TextBlock that shows a geographic bounding box from the XML elements passed in by a
 * multi-binding. Each element is matched by its local name, ignoring case, to the west, east,
 * south or north side, and either the long names or the short "bc" forms are accepted. The box is
 * shown only when all four sides have text, as "(west, south) (east, north)" with the current
 * culture's list separator between the two numbers of each pair. Otherwise the TextBlock is
 * collapsed. ConvertBack is not supported and returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace SchemaProviderCommon.Converters
{
    public class BoundingBoxDisplayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string value = string.Empty;
            System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
            XmlElement element;
            string westLong = string.Empty;
            string eastLong = string.Empty;
            
            string southLat = string.Empty;
            string northLat = string.Empty;

            // The separator comes from the current thread culture, not from the culture argument
            // the binding passes in.
            string localeList = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            foreach (object o in values)
            {
                // Null values, UnsetValue and anything that is not an XmlElement are skipped. If
                // two elements map to the same side, the later one in the array wins.
                if (o != null && o != DependencyProperty.UnsetValue && o is XmlElement)
                {
                    if (o != null)
                    {
                        element = (XmlElement)o;
                        if (string.Compare(element.LocalName, "westBoundLongitude", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(element.LocalName, "westbc", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            westLong = element.InnerText;
                        }
                        else if (string.Compare(element.LocalName, "eastBoundLongitude", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(element.LocalName, "eastbc", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            eastLong = element.InnerText;
                        }
                        else if (string.Compare(element.LocalName, "southBoundLatitude", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(element.LocalName, "southbc", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            southLat = element.InnerText;
                        }
                        else if (string.Compare(element.LocalName, "northBoundLatitude", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(element.LocalName, "northbc", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            northLat = element.InnerText;
                        }
                    }
                }
            }

            // Example: west "-10.5", south "40", east "5", north "50.25" and separator "," give
            // "(-10.5, 40) (5, 50.25)". A single empty side collapses the whole block.
            if (!string.IsNullOrEmpty(westLong) && !string.IsNullOrEmpty(eastLong) && !string.IsNullOrEmpty(southLat) && !string.IsNullOrEmpty(northLat))
            {
                value = "(" + DoubleStringToLocaleString(westLong, culture) + localeList + " " + DoubleStringToLocaleString(southLat, culture) + ") (" + DoubleStringToLocaleString(eastLong, culture) + localeList + " " + DoubleStringToLocaleString(northLat, culture) + ")";
            
                
                textBlock.Visibility = Visibility.Visible;
                textBlock.TextWrapping = TextWrapping.Wrap;
                textBlock.Text = value;
            }
            else
            {
                textBlock.Visibility = Visibility.Collapsed;
            }

            return textBlock;
        }

        /// <summary>
        /// Parses the text as an invariant-culture float and writes it back with the current thread
        /// culture, so "12.5" shows as "12,5" under a comma-decimal culture. Text that does not
        /// parse is returned unchanged, and the culture argument is not read.
        /// </summary>
        private string DoubleStringToLocaleString(string value, System.Globalization.CultureInfo culture)
        {
            string convertedValue = value;
            double doubleValue;

            if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out doubleValue))
            {
                convertedValue = doubleValue.ToString();
            }

            return convertedValue;
        }

        /// <summary>
        /// The conversion is one-way, so null is returned.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
