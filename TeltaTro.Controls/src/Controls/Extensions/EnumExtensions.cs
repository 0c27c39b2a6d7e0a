/*
 * Returns the text of an enum value's DescriptionAttribute when present, otherwise the value's own
 * name from ToString.
 */
namespace TeltaTro.Controls.Extensions
{
    using System;

    public static class EnumExtensions
    {
        public static string GetEnumDescription(this Enum value)
        {
            // Looks up the public field named after the value and reads only attributes declared
            // directly on it, not inherited ones.
            object[] objArray = (object[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (objArray.Length > 0)
            {
                return ((System.ComponentModel.DescriptionAttribute)objArray[0]).Description;
            }
            return value.ToString();
        }
    }
}
