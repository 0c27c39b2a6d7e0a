/*
 * Builds a string from a prefix and an item's position in its ListBox or ComboBox, for a
 * multi-binding whose three values are the parent control, the item container and the prefix.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace TeltaTro.Controls
{
    public class ItemsControlIndexConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string retVal = string.Empty;
            // Any other value count, parent type, missing container or empty prefix yields an
            // empty string.
            if (values.Length == 3)
            {
                if (values[0] is ListBox) //then ListBoxItem
                {
                    ListBox lb = values[0] as ListBox;
                    ListBoxItem lbi = values[1] as ListBoxItem;
                    string strFilteredName = values[2] as string;
                    if (lbi != null && !string.IsNullOrEmpty(strFilteredName))
                    {
                        // The index is the container's position among the generated items; for
                        // prefix "Item" and the third container this gives "Item2", and a
                        // container not produced by this generator gives -1, so "Item-1".
                        var index = lb.ItemContainerGenerator.IndexFromContainer(lbi);
                        retVal = strFilteredName + index.ToString();
                    }
                }
                else if (values[0] is ComboBox) //ComboBoxItem
                {
                    ComboBox cb = values[0] as ComboBox;
                    ComboBoxItem cbi = values[1] as ComboBoxItem;
                    string name = values[2] as string;
                    if (cbi != null && !string.IsNullOrEmpty(name))
                    {
                        var index = cb.ItemContainerGenerator.IndexFromContainer(cbi);
                        retVal = name + index.ToString();
                    }
                }
            }
            return retVal;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
