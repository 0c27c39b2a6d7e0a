/*
 * Picks the entry of a field list that a selection binding should show: the one equal to a column
 * name, ignoring case, else the first entry, else null. The list is remembered so that ConvertBack
 * returns it paired with the newly chosen value.
 */
using System;
using System.Windows.Data;

namespace GeocodeAddin.View
{
	public class ItemsControlSelectedItemConverter : IMultiValueConverter
	{
		private FieldsCollection _items;
 
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values.Length != 2) return null;
 
			FieldsCollection items = values[0] as FieldsCollection;
			string TableColumnName = values[1] as string;
 
			if (items != null && !String.IsNullOrEmpty(TableColumnName))
			{
				// Stored only when a name is also given.
				_items = items;
				for (var i = 0; i < items.Count; i++)
				{
					if (items[i].ToLower() == TableColumnName.ToLower())
					{
						return items[i];
					}
				}
				if (items.Count > 0) return items[0];
			}
			else if (items != null && items.Count > 0)
			{
				return items[0];
			}
			return null;
		}
 
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			return new object[] { _items, value };
		}
 
		
	}
}
