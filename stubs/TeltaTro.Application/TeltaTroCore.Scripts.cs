// Stand-in for the native core's MapBasic statement reader: a command it is given (a line of the MapBasic
// window, a script of the SQL window) is run statement by statement, and a statement may span lines.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        /// <summary>The words that begin a statement; a line that begins with another word continues the statement before it (a Select's From, Where and Into), unless it is no clause of a SQL window statement.</summary>
        private static readonly Regex _statementStart = new Regex(
            @"^\s*(add|alter|browse|call|close|commit|create|delete|dim|drop|export|fetch|find|graph|import|insert|layout|map|metadata|note|objects|open|pack|print|register|rollback|run|save|select|set|shade|undim|update)\b", Opt);

        /// <summary>Statement words that are also a clause of another statement: an Update's Set, an Insert's Select.</summary>
        private static readonly Dictionary<string, string> _clauseOf = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "set", "update" }, { "select", "insert" } };

        /// <summary>The statements of the SQL window (and the Dim lines and assignments of its variables), whose other lines are clauses.</summary>
        private static readonly Regex _sqlStatement = new Regex(@"^\s*(?:(?:select|insert|update|delete|dim|undim)\b|[\w$]+\s*=)", Opt);

        /// <summary>A line that continues such a statement: it begins with a clause word or with no word (a bracket, comma, operator, string or number), or is blank.</summary>
        private static readonly Regex _clauseLine = new Regex(@"^\s*(?:(?:from|where|into|group|order|by|and|or|not|noselect|hide|cross|join|limit|on|values|as|desc|asc)\b|[^a-z_\s]|$)", Opt);

        /// <summary>Such a statement so far that ends mid-clause (in a comma, operator, bracket or clause word): the next line continues it.</summary>
        private static readonly Regex _openEnd = new Regex(@"(?:[^\w\s)""]|\b(?:select|from|where|into|group|order|by|and|or|not|values|as|join|on))\s*$", Opt);

        /// <summary>The statements of a command, each with its lines joined into one.</summary>
        private static IEnumerable<string> Statements(string command)
        {
            string statement = null;
            foreach (var line in command.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var start = _statementStart.Match(line);
                string owner;
                var continues = statement != null && (!start.Success && (!_sqlStatement.IsMatch(statement) || _clauseLine.IsMatch(line) || _openEnd.IsMatch(statement))
                    || _clauseOf.TryGetValue(start.Groups[1].Value, out owner)
                    && Regex.IsMatch(statement, @"^\s*" + owner + @"\b", Opt) && !Regex.IsMatch(statement, @"\b" + start.Groups[1].Value + @"\b", Opt));
                if (!continues && statement != null)
                {
                    yield return statement;
                }
                statement = continues ? statement + " " + line.Trim() : line;
            }
            if (statement != null)
            {
                yield return statement;
            }
        }
    }
}
