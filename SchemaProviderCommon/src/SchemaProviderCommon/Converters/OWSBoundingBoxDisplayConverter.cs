/*
 * Builds a WPF TextBlock showing a bounding box that is given as LowerCorner and UpperCorner XML
 * elements, each holding two numbers separated by one space. The first number of each corner fills
 * the east slot and the second fills the north slot. Text is shown only when both corners split
 * into exactly two non-empty parts, as "(lowerFirst, lowerSecond) (upperFirst, upperSecond)" with
 * the current culture's list separator. Otherwise the TextBlock is collapsed. ConvertBack is not
 * supported and returns null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace SchemaProviderCommon.Converters
{
    public class OWSBoundingBoxDisplayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string value = string.Empty;
            System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
            XmlElement element;
            
            
            string lowerCornerEast = string.Empty;
            string upperCornerEast = string.Empty;
            string lowerCornerNorth = string.Empty;
            string upperCornerNorth = string.Empty;
           

            // Taken from the current thread culture rather than from the culture argument.
            string localeList = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            foreach (object o in values)
            {
                // Null values, UnsetValue and non-XmlElement values are ignored. A repeated corner
                // element overwrites the earlier one.
                if (o != null && o != DependencyProperty.UnsetValue && o is XmlElement)
                {
                    if (o != null)
                    {
                        element = (XmlElement)o;
                        if (string.Compare(element.LocalName, "LowerCorner", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Split uses a single space, so "10  20" with two spaces, or text with
                            // a leading or trailing space, yields three parts. Such text is
                            // rejected, and the corner stays empty, which hides the box.
                            if (!string.IsNullOrEmpty(element.InnerText) && element.InnerText.Contains(" "))
                            {
                                string[] splitText = element.InnerText.Split(' ');
                                // On an array, the LINQ Count() equals Length. Exactly two parts
                                // are required.
                                if (splitText.Count() == 2)
                                {
                                    lowerCornerEast = splitText[0];
                                    lowerCornerNorth = splitText[1];
                                }
                            }
                        }
                        else if (string.Compare(element.LocalName, "UpperCorner", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!string.IsNullOrEmpty(element.InnerText) && element.InnerText.Contains(" "))
                            {
                                string[] splitText = element.InnerText.Split(' ');
                                if (splitText.Count() == 2)
                                {
                                    upperCornerEast = splitText[0];
                                    upperCornerNorth = splitText[1];
                                }
                            }
                        }
                    }
                }
            }

            // Example: LowerCorner "5 40" and UpperCorner "15 50" with separator "," give "(5, 40)
            // (15, 50)".
            if (!string.IsNullOrEmpty(lowerCornerEast) && !string.IsNullOrEmpty(upperCornerEast) && !string.IsNullOrEmpty(lowerCornerNorth) && !string.IsNullOrEmpty(upperCornerNorth))
            {
                value = "(" + DoubleStringToLocaleString(lowerCornerEast, culture) + localeList + " " + DoubleStringToLocaleString(lowerCornerNorth, culture) + ") (" + DoubleStringToLocaleString(upperCornerEast, culture) + localeList + " " + DoubleStringToLocaleString(upperCornerNorth, culture) + ")";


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
        /// Parses with the invariant culture and reformats with the current thread culture.
        /// Unparseable text is returned unchanged, and the culture argument is unused.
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
