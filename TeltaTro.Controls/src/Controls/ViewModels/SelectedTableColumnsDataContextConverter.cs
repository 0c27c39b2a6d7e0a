/*
 * Binding converter that flattens the columns of every table in a Collection<TableDataContext>
 * into one sequence, dropping columns whose ColType is None. Any other value gives null. The
 * result is a deferred query that runs again on each enumeration, and converting back throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace TeltaTro.Controls.ViewModels
{
    public class SelectedTableColumnsDataContextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Collection<TableDataContext> tables)
            {
                return tables.SelectMany(x => x.Columns).Where(c => c.ColType != FunctionDTType.None);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
