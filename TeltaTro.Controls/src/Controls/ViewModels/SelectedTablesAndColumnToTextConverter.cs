/*
 * Multi-binding converter that labels a column from two values: the selected tables and one
 * column. With exactly one table and a column whose ColType is not None, it shows the column's
 * Name; otherwise it shows the column's Alias. A wrong value count, wrong types or any exception
 * give an empty string, and converting back throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.Controls.ViewModels
{
    public class SelectedTablesAndColumnToTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;
            try
            {
                if (values.Length == 2)
                {
                    if (values[0] is Collection<TableDataContext> tables && values[1] is TableColumnDataContext columns)
                    {
                        result = (tables.Count == 1 && columns.ColType != FunctionDTType.None) ? columns.Column.Name : columns.Alias;
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
