/*
 * Validates a table name for a WPF binding, failing with the table-in-use warning whenever the
 * interop layer reports that permanent table as in use.
 */
using System.Windows.Controls;
using System.Windows.Data;

using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex.Interop;

using System;
using System.Globalization;

namespace TeltaTro.Controls
{
	/// <summary>
	/// Custom validationRule to check if user table is in use
	/// </summary>
	[ValueConversion(typeof(string), typeof(bool))]
	public class PermanentTableInUseRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			try
			{
				var tableName = (string)value;
				// Selection, in any casing, always passes. A null value throws here and is caught,
				// like any interop exception, and reported as the same in-use warning.
				if (!tableName.Equals("Selection", StringComparison.InvariantCultureIgnoreCase) &&
					InteropUtility.IsPermanentTableInUse(tableName))
					return new ValidationResult(false, Properties.Resources.Warning_Table_In_Use);
			}
			catch(Exception)
			{
				return new ValidationResult(false, Properties.Resources.Warning_Table_In_Use); 
			}

			return new ValidationResult(true, null);
		}

	}
}
