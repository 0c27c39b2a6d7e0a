using System.Text;
using System.Text.RegularExpressions;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Reads MapBasic clauses such as "Pen (1,2,0)" against a pattern like "Pen ({0},{1},{2})".
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Matches text against a pattern whose {0}, {1}... stand for values. The literal parts
        /// must match exactly (letter case aside when ignoreCase is set) and the text must start
        /// with them; text after the last literal (" Transparent") is allowed. A value holds no
        /// comma unless it is quoted, so "Brush (2,16777215,0)" does not match "Brush ({0},{1})".
        /// Values come back trimmed. On no match, parts is empty and false is returned.
        /// </summary>
        public static bool TryParseExact(this string text, string pattern, out string[] parts, bool ignoreCase)
        {
            parts = new string[0];
            if (text == null || pattern == null)
                return false;

            var regex = new StringBuilder("^");
            var count = 0;
            var pos = 0;
            var placeholder = new Regex(@"\{(\d+)\}");
            foreach (Match m in placeholder.Matches(pattern))
            {
                regex.Append(Regex.Escape(pattern.Substring(pos, m.Index - pos)));
                regex.Append("(?<v" + m.Groups[1].Value + ">(?:\"[^\"]*\"|[^,\"])*?)");
                pos = m.Index + m.Length;
                count++;
            }
            regex.Append(Regex.Escape(pattern.Substring(pos)));

            var options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
            var match = Regex.Match(text.Trim(), regex.ToString(), options);
            if (!match.Success)
                return false;

            parts = new string[count];
            for (var i = 0; i < count; i++)
                parts[i] = match.Groups["v" + i].Value.Trim();
            return true;
        }
    }
}
