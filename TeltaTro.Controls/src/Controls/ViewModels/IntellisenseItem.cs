/*
 * Describes one autocomplete entry for a function or keyword and renders its call signature as
 * text. The constructor fills Template and Details by fallback, while the signature members build
 * "Name(arg, arg)" from NumParameter and DefaultParameterValues. Along the way they swap unit
 * placeholders for the user's preferred distance or area unit, which ProPrefHelper reads each time
 * the text is built.
 */
using System.Collections.Generic;
using GartaTix;

namespace TeltaTro.Controls.ViewModels
{
    public class IntellisenseItem
    {
        /// <summary>
        /// Placeholder values in DefaultParameterValues that the signature builders replace with a
        /// quoted unit; the comparison is ordinal and case-sensitive, so only these exact strings
        /// are replaced.
        /// </summary>
        private const string distUnitTemplate = "DISTANCE_UNIT";
        private const string areaUnitTemplate = "AREA_UNIT";

        /// <summary>
        /// A default equal to this marker leaves its parameter slot empty in the signature, the
        /// same as a null or missing default.
        /// </summary>
        public const string nullTemplate = "{NULL}";

        public IntellisenseItem(string name, string template = null, int cursorPosFromEnd = 0, string details = null)
        {
            Name = name;
            // Template falls back to the name when none is given, and Details then falls back to
            // the resulting Template, so an item built from a name alone holds the same text in
            // all three.
            Template = name;
            if (!string.IsNullOrEmpty(template))
            {
                Template = template;
            }
            CursorPosFromEnd = cursorPosFromEnd;
            Details = Template;
            if (!string.IsNullOrEmpty(details))
            {
                Details = details;
            }
            DefaultParameterValues = null;
            DefineFilters = null;
        }

        public string[] DefineFilters { get; set; }

        public string Name { get; set; }
        public string Template { get; set; }
        public int CursorPosFromEnd { get; set; }
        public string Details { get; set; }
        public FunctionDTType ReturnType { get; set; }
        public bool HasOptionalParams { get; set; }
        public int NumParameter { get; set; }
        public IList<FunctionDTType> ParameterTypes { get; set; }

        public string[] DefaultParameterValues { get; set; }

        /// <summary>
        /// Prefixes the signature with the string form of ReturnType and a single space.
        /// </summary>
        public string NameWithParameters => string.Format("{0} {1}", ReturnType, NameWithParametersWithoutReturn);

        public string NameWithParametersWithoutReturn
        {
            get
            {
                var result = "";
                // Example: Name Foo, NumParameter 3, defaults {"{NULL}", "DISTANCE_UNIT"}. Slot 0
                // holds the null marker and stays empty, slot 1 becomes the quoted distance unit
                // such as "km", and slot 2 has no entry, giving Foo(, "km", ). With NumParameter 0
                // or below, the result is Foo().
                if (NumParameter > 0)
                {
                    for (var i = 0; i < NumParameter; i++)
                    {
                        if (i > 0)
                        { result += ", "; }
                        if (DefaultParameterValues != null && DefaultParameterValues.Length > i
                             && DefaultParameterValues[i] != null && DefaultParameterValues[i] != nullTemplate)
                        {
                            var paramValue = DefaultParameterValues[i];
                            if (paramValue == distUnitTemplate)
                            {
                                // The unit is looked up again on every read, so the text follows a
                                // preference change without rebuilding the item.
                                paramValue = "\"" + ProPrefHelper.GetProPrefDistanceUnit() + "\"";
                            }
                            else if (paramValue == areaUnitTemplate)
                            {
                                paramValue = "\"" + ProPrefHelper.GetProPrefAreaUnit() + "\"";
                            }
                            result += paramValue;
                            continue;
                        }
                        result = result ?? "";
                    }
                }
                return Name + "(" + result + ")";
            }
        }

        /// <summary>
        /// Works like NameWithParametersWithoutReturn, except that slot 0 always gets p0 in place
        /// of any default. With NumParameter 0, p0 is dropped and the result is just Name().
        /// </summary>
        public string GetNameWithParametersWithoutReturn(string p0)
        {
            var result = "";
            if (NumParameter > 0)
            {
                for (var i = 0; i < NumParameter; i++)
                {
                    if (i > 0)
                    {
                        result += ", ";
                    }
                    if (i == 0)
                    {
                        result += p0;
                    }
                    else if (DefaultParameterValues != null && DefaultParameterValues.Length > i
                             && DefaultParameterValues[i] != null && DefaultParameterValues[i] != nullTemplate)
                    {
                        var paramValue = DefaultParameterValues[i];
                        if (paramValue == distUnitTemplate)
                        {
                            paramValue = "\"" + ProPrefHelper.GetProPrefDistanceUnit() + "\"";
                        }
                        else if (paramValue == areaUnitTemplate)
                        {
                            paramValue = "\"" + ProPrefHelper.GetProPrefAreaUnit() + "\"";
                        }
                        result += paramValue;
                        continue;
                    }
                    result = result ?? "";
                }
            }
            return Name + "(" + result + ")";
        }

        public override string ToString()
        {
            // Only the bare Name is returned, not the signature text.
            return Name;
        }
    }
}
