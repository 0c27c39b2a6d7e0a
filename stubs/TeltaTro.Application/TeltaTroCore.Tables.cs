// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the tables it opens and closes,
// reported to the application object (which keeps the catalog), the columns it reads from a table file's
// header (a query table has those its Select selected), and the kind of tool window each window menu command shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>Raised with the alias and file of a table the core opened (no file for a query table), and whether it is hidden.</summary>
        public static event Action<string, string, bool> TableOpened;

        /// <summary>Raised with the alias of a table the core closed.</summary>
        public static event Action<string> TableClosed;

        private static readonly Regex _field = new Regex(@"^\s*(?<name>""[^""]*""|\S+)\s+(?<type>\w+)(?:\s*\((?<width>\d+))?", Opt);

        /// <summary>
        /// The fields a table file's header lists after its "Fields n" line: name, type and width (for
        /// "Char (20)"). None when the file is missing or lists none.
        /// </summary>
        public static IList<Tuple<string, string, int>> ReadTableFields(string path)
        {
            var fields = new List<Tuple<string, string, int>>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return fields;
            }
            var lines = File.ReadAllLines(path);
            var start = Array.FindIndex(lines, l => Regex.IsMatch(l, @"^\s*fields\s+\d+\s*$", Opt));
            if (start < 0)
            {
                return fields;
            }
            var count = int.Parse(Regex.Match(lines[start], @"\d+").Value);
            foreach (var line in lines.Skip(start + 1).Take(count))
            {
                var m = _field.Match(line);
                if (m.Success)
                {
                    fields.Add(Tuple.Create(Unquote(m.Groups["name"].Value), m.Groups["type"].Value, m.Groups["width"].Success ? int.Parse(m.Groups["width"].Value) : 0));
                }
            }
            return fields;
        }

        /// <summary>
        /// The columns of an open table (Selection: of the table selected from): those its Select selected for a
        /// query table, else those of its file's header.
        /// </summary>
        internal static IList<Tuple<string, string, int>> TableFields(string alias)
        {
            var table = _tables.FirstOrDefault(t => Same(t.Alias, Same(alias, "Selection") ? SelectionTable : alias));
            return table?.Fields ?? ReadTableFields(table?.Path);
        }

        private static void AddTable(string alias, string path, bool hidden, IList<Tuple<string, string, int>> fields = null)
        {
            _tables.Add(new CoreTable(alias, path) { Fields = fields });
            TableOpened?.Invoke(alias, path, hidden);
        }

        private static void RemoveTables(Func<CoreTable, bool> which)
        {
            foreach (var table in _tables.Where(which).ToList())
            {
                _tables.Remove(table);
                TableClosed?.Invoke(table.Alias);
            }
        }

        private static CoreWindowType ToolWindowType(string menuCommand)
        {
            switch (menuCommand)
            {
                case "608":
                    return CoreWindowType.MapBasic;
                case "1401":
                    return CoreWindowType.Sql;
                case "624":
                    return CoreWindowType.Python;
                case "859":
                    return CoreWindowType.Notifications;
                default:
                    return CoreWindowType.Explorer;
            }
        }
    }
}
