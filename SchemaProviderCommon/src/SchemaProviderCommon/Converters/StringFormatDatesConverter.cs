/*
 * Joins dates held in XML elements of a multi-binding into one range text shown in a TextBlock.
 * The value at position 0 is the start, and each later XmlElement is appended after it. Every text
 * passes through a shared DateConverter with the "g" format, so parseable dates are reformatted
 * and other text is kept. Both dates give "start - end", only a start gives "start - ", and only
 * an end gives "- end". When no text results, the block is collapsed.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace SchemaProviderCommon.Converters
{
    public class StringFormatDatesConverter: IMultiValueConverter
    {
        /// <summary>
        /// One instance serves every call. Its default format never applies because "g" is always
        /// passed.
        /// </summary>
        DateConverter _dateConverter = new DateConverter();
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            string s = string.Empty;
            TextBlock textBlock = new TextBlock();
            // Counts every value, skipped ones included, so the position in the array decides
            // whether a value is the start.
            int counter = 0;
            
            

            foreach (object o in values)
            {
                if (o != null && o != DependencyProperty.UnsetValue && o is XmlElement)
                {
                    XmlElement xe = (XmlElement)o;
                    if (counter == 0)
                    {
                        if (!string.IsNullOrEmpty(xe.InnerText))
                        {
                            string strValue = xe.InnerText;
                            if (_dateConverter != null)
                            {
                                // "g" is the general short date and short time pattern.
                                // DateConverter returns unparseable text unchanged.
                                object value = _dateConverter.Convert(xe.InnerText, typeof(DateTime), "g", culture);
                                if (value != null)
                                {
                                    strValue = value.ToString();
                                }
                            }

                            s = strValue + " - ";

                        }
                    }
                    else
                    {
                        string strValue = xe.InnerText;
                        if (_dateConverter != null)
                        {
                            object value = _dateConverter.Convert(xe.InnerText, typeof(DateTime), "g", culture);
                            if (value != null)
                            {
                                strValue = value.ToString();
                            }
                        }

                        // With no start text, the value is prefixed with "- ". Otherwise it is
                        // appended directly, so a third element would follow the end with no
                        // separator.
                        if (string.IsNullOrEmpty(s))
                        {
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                s = "- " + strValue;
                            }
                        }
                        else
                            s += strValue;
                    }
                }
                // Incremented outside the type check, so a null first value still moves later
                // values out of the start slot.
                counter++;
            }

            // An empty result, for example when all elements are empty or absent, collapses the
            // block.
            if (!string.IsNullOrEmpty(s))
            {
                textBlock.Text = s;
                textBlock.TextWrapping = TextWrapping.Wrap;
                textBlock.Visibility = Visibility.Visible;
            }
            else
            {
                textBlock.Visibility = Visibility.Collapsed;
            }

            return textBlock;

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
