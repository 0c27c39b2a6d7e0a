// Stand-in for the native mapping engine's core (TeltaTroCore), continued: the statements it can't carry out, and what
// the Selects it carries out make. Such a statement (a verb the core doesn't know, a Select from a table that isn't
// open, an Open Table of a missing file) leaves a message and makes nothing; GetAndClearErrors hands the messages over.
// A Select's Into table has the columns it selected; a script's result (which the SQL window browses or maps) is the
// table its last statement made or changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        private static readonly List<string> _errors = new List<string>();

        /// <summary>
        /// What a statement may also begin with besides the words that begin one in a script (_statementStart): the
        /// other MapBasic statement words, an assignment to a variable, a comment; or it is blank.
        /// </summary>
        private static readonly Regex _otherStatement = new Regex(
            @"^\s*(?:(?:declare|define|do|end|execute|exit|get|global|goto|if|include|input|kill|menu|onerror|put|reload|remove|rename|resume|seek|server|statusbar|stop|terminate|write)\b|[\w$.]+\s*=|'|$)", Opt);

        /// <summary>The column list of a Select and its From list (up to its Where, Into, Group By, Order By, NoSelect, Hide or Limit).</summary>
        private static readonly Regex _fromList = new Regex(
            @"^\s*select\s+(?<columns>.+?)\s+from\s+(?<from>.+?)(?=\s+(?:where|into|group|order|noselect|hide|limit)\b|\s*$)", Opt);

        /// <summary>The number of messages kept (not yet handed over).</summary>
        internal static int ErrorCount { get { lock (_lock) return _errors.Count; } }

        /// <summary>The messages of the statements the core could not carry out since they were last asked for, one a line; "" when none.</summary>
        public static string GetAndClearErrors()
        {
            lock (_lock)
            {
                var errors = string.Join(Environment.NewLine, _errors);
                _errors.Clear();
                return errors;
            }
        }

        /// <summary>True, with its message kept, when the core can't carry out the statement.</summary>
        private static bool CannotCarryOut(string statement)
        {
            var error = StatementError(statement);
            if (error != null)
            {
                _errors.Add(error);
            }
            return error != null;
        }

        private static string StatementError(string statement)
        {
            if (!_statementStart.IsMatch(statement) && !_otherStatement.IsMatch(statement))
            {
                return "Unrecognized command: " + Regex.Match(statement, @"\S+").Value + ".";
            }
            var missing = FromTables(statement).FirstOrDefault(t => !Same(t, "Selection") && !_tables.Any(o => Same(o.Alias, t)));
            if (missing != null)
            {
                return "Table " + missing + " is not open.";
            }
            var file = _statement.Matches(statement).Cast<Match>().Where(m => m.Groups["path"].Success)
                .Select(m => Unquote(m.Groups["path"].Value)).FirstOrDefault(p => !System.IO.File.Exists(p));
            return file == null ? null : "File " + file + " not found.";
        }

        /// <summary>The tables a Select statement selects from (the first name of each item of its From list); none for other statements.</summary>
        private static IEnumerable<string> FromTables(string statement)
        {
            var from = _fromList.Match(statement);
            return from.Success
                ? from.Groups["from"].Value.Split(',').Select(t => Regex.Match(t.Trim(), "^" + Name).Value).Where(t => t.Length > 0).Select(Unquote)
                : Enumerable.Empty<string>();
        }

        /// <summary>A column list item with its name: expr "name" or expr As name.</summary>
        private static readonly Regex _named = new Regex(@"^(?<expr>.+?)\s+(?:as\s+)?""(?<name>[^""]+)""$|^(?<expr>.+?)\s+as\s+(?<name>[\w$]+)$", Opt);

        /// <summary>The table an Insert, Update or Delete statement changes.</summary>
        private static readonly Regex _changes = new Regex(@"^\s*(?:insert\s+into|update|delete\s+(?:object\s+)?from)\s+(?<table>" + Name + ")", Opt);

        /// <summary>
        /// The columns (name, type, width) a Select gives its Into table: all those of its From tables for *, else
        /// each item of its column list, a column of a From table as that column is (under the item's name when it
        /// names one), an expression under its name or its own text.
        /// </summary>
        private static IList<Tuple<string, string, int>> SelectedFields(string statement)
        {
            var source = FromTables(statement).SelectMany(TableFields).ToList();
            var columns = _fromList.Match(statement).Groups["columns"].Value.Trim();
            if (columns == "*")
            {
                return source;
            }
            var fields = new List<Tuple<string, string, int>>();
            foreach (var item in Regex.Split(columns, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)(?![^(]*\))").Select(c => c.Trim()))
            {
                var named = _named.Match(item);
                var expr = named.Success ? named.Groups["expr"].Value.Trim() : item;
                var column = source.FirstOrDefault(f => Same(f.Item1, Regex.Replace(expr, @"^[\w$]+\.", "")));
                var name = named.Success ? named.Groups["name"].Value : column?.Item1 ?? expr;
                fields.Add(Tuple.Create(name, column?.Item2 ?? "", column?.Item3 ?? 0));
            }
            return fields;
        }

        /// <summary>
        /// The open table a script's last statement made or changed: a Select's Into table (for Into Selection, the
        /// selection's query table), the table an Insert, Update or Delete changed; null when there is none.
        /// </summary>
        public static string ScriptResult(string script)
        {
            lock (_lock)
            {
                var last = Statements(script ?? "").LastOrDefault() ?? "";
                var changes = _changes.Match(last);
                var select = _statement.Match(last);
                var table = changes.Success ? Unquote(changes.Groups["table"].Value)
                    : !select.Groups["select"].Success ? null
                    : select.Groups["into"].Success ? Unquote(select.Groups["into"].Value) : "Selection";
                if (Same(table, "Selection"))
                {
                    table = SelectionInfo("2");
                }
                return _tables.Any(t => Same(t.Alias, table)) ? table : null;
            }
        }
    }
}
