// Stand-in for the host's TeltaTro.Types resources (TeltaTro.Types.Properties.Resources): the strings the
// project code reads from the host assembly.
namespace TeltaTro.Types.Properties
{
    public static partial class Resources
    {
        public static string DateTimeUnit_Second_DisplayName => "Seconds";
        public static string DateTimeUnit_Minute_DisplayName => "Minutes";
        public static string DateTimeUnit_Hour_DisplayName => "Hours";
        public static string DateTimeUnit_Day_DisplayName => "Days";
        public static string DateTimeUnit_Week_DisplayName => "Weeks";
        public static string DateTimeUnit_Month_DisplayName => "Months";
        public static string DateTimeUnit_Year_DisplayName => "Years";
        public static string DateTimeUnit_Decade_DisplayName => "Decades";
        public static string DateTimeUnit_Century_DisplayName => "Centuries";
        public static string DateTimeUnit_NotSet_DisplayName => "";

        /// <summary>Format of a time period: {0} begin, {1} end.</summary>
        public static string TimeSeries_TimePeriodBeginEndFormat => "{0} - {1}";

        /// <summary>The resource string of the given name, or null.</summary>
        public static string ResourceByName(string name)
        {
            var property = typeof(Resources).GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            return property?.GetValue(null) as string;
        }

        public static string PythonAddin_Err_Python_NotFound => "Python was not found. Install Python and set its location in the preferences.";
    }
}
