/*
 * Breaks a script of Teltatro SQL text into select, insert, update and delete statement objects,
 * then classifies the script by the kinds of statement it contains. Parse splits the text on the
 * four statement keywords and rejoins each keyword with its body, adding one nested select where
 * needed. It hands each piece to the matching Parse*Statement method. Those methods run a keyword
 * regex whose nested lookaheads capture keyword and body pairs in one zero-width match, then walk
 * the groups two at a time to fill clause objects; BeginIndex and EndIndex on those objects are
 * offsets into the statement text. Select clauses are split further into columns, tables, ordering
 * and where conditions, and each condition is tried against an ordered operator table that the
 * static constructor fills before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.Types;

namespace TeltaTro.Controls.ViewModels
{
    /// <summary>
    /// A sql query string parser
    /// </summary>
    public static class SqlParser
    {
        /// <summary>
        /// Extract space separated arguments regex
        /// </summary>
        private const string ExtractArgsRegex = @"(?:[^,()]+((?:\((?>[^()]+|\((?<open>)|\)(?<-open>))*(?(open)(?!))\)))*)+";

        /// <summary>
        /// Where clause condition regex
        /// </summary>
        private const string WhereClauseRegex = @"(?:[^(|)|(&)()]+((?:\((?>[^()]+|\((?<open>)|\)(?<-open>))*(?(open)(?!))\)))*)+";

        /// <summary>
        ///  Select regex
        /// </summary>
        private const string SqlSelectRegex = @"\s*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*?(?=(\bselect\b|\bfrom\b|cross\s+join|\bwhere\b|group\s+by|order\s+by|\binto\b|\blimit\b|\bnoselect\b|\bhide\b)\s*(.*)|$))|$))|$))|$))|$))|$))|$))|$))|$)";

        /// <summary>
        /// Update regex
        /// </summary>
        private const string SqlUpdateRegex = @"\s*?(?=(\bupdate\b|\bset\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bupdate\b|\bset\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bupdate\b|\bset\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bupdate\b|\bset\b|\bwhere\b|\bdropindex\b)\s*(.*)|$))|$))|$))|$)";

        /// <summary>
        /// Delete regex
        /// </summary>
        private const string SqlDeleteRegex = @"\s*?(?=(\bdelete\b|\bobject\b|\bfrom\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bdelete\b|\bobject\b|\bfrom\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bdelete\b|\bobject\b|\bfrom\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bdelete\b|\bobject\b|\bfrom\b|\bwhere\b|\bdropindex\b)\s*(.*?(?=(\bdelete\b|\bobject\b|\bfrom\b|\bwhere\b|\bdropindex\b)\s*(.*)|$))|$))|$))|$))|$)";

        /// <summary>
        /// Insert regex
        /// </summary>
        private const string SqlInsertRegex = @"\s*?(?=(\binsert\b|\binto\b|\bvalues\b|\bselect\b|\bdropindex\b)\s*(.*?(?=(\binsert\b|\binto\b|\bvalues\b|\bselect\b|\bdropindex\b)\s*(.*?(?=(\binsert\b|\binto\b|\bvalues\b|\bselect\b|\bdropindex\b)\s*(.*?(?=(\binsert\b|\binto\b|\bvalues\b|\bselect\b|\bdropindex\b)\s*(.*?(?=(\binsert\b|\binto\b|\bvalues\b|\bselect\b|\bdropindex\b)\s*(.*)|$))|$))|$))|$))|$)";

        /// <summary>
        /// Teltatro script command split regular expression
        /// </summary>
        internal static readonly string SqlSplitRegex = @"(\s+update\s+|\s+delete\s+|\s+select\s+|\s+insert\s+)";

        /// <summary>
        /// A list of Teltatro Sql operators
        /// </summary>
        private static List<Models.SqlOperator> SqlOpr = new List<Models.SqlOperator>();

        /// <summary>
        /// Static constructor
        /// </summary>
        static SqlParser()
        {
            //init operators
            InitOperators();
        }

        #region Public Methods
        /// <summary>
        /// Parses the sql query string
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static Sql Parse(string sqlString)
        {
            //init
            Sql sql = new Sql { Text = sqlString };

            //return empty sql if no sql string to parse
            if (string.IsNullOrWhiteSpace(sqlString)) return sql;

            // Any exception below is swallowed by the catch. The caller still gets the Sql object,
            // holding the statements collected before the failure, and no script type is assigned
            // after that point.
            try
            {
                //op flags
                bool otherStmt = false;

                // SqlSplitRegex only matches a keyword with whitespace on both sides, so this
                // padding lets a keyword at the very start or end of the script split as well;
                // 'select * from t' becomes ' select * from t ' and splits at ' select '.
                string sql1 = " " + sqlString + " ";
                // Carriage returns and line feeds become spaces because the clause regexes use '.'
                // without RegexOptions.Singleline, and '.' does not match a line feed, so a body
                // would otherwise be cut off at the first line break.
                sql1 = sql1.Replace('\r', ' ');
                sql1 = sql1.Replace('\n', ' ');
                if (string.IsNullOrWhiteSpace(sql1)) return sql;

                //split sql queries
                var stmts = Regex.Split(sql1, SqlSplitRegex, RegexOptions.IgnoreCase);
                // Because SqlSplitRegex has a capture group, Regex.Split keeps each matched
                // keyword as its own element, so the array runs: text before the first keyword,
                // keyword, body, keyword, body. For ' select a from t update t set b=1 ' that is
                // '', ' select ', 'a from t', ' update ', 't set b=1 '.
                int i;
                // i is also advanced inside the branches to consume the body element after each
                // keyword, and by two more when a nested select is folded in.
                for (i = 0; i < stmts.Length; i++)
                {
                    var stmt = stmts[i].Trim();
                    // Empty elements, such as the leading '' when the script begins with a
                    // keyword, are skipped rather than counted as other statements.
                    if (String.IsNullOrWhiteSpace(stmt)) continue;
                    // Keyword elements are trimmed to the bare keyword, so StartsWith picks the
                    // branch that owns the following body. Text before the first keyword, such as
                    // 'exec p' in 'exec p select 1', matches no branch and is counted as an other
                    // statement.
                    if (stmt.StartsWith("select", StringComparison.OrdinalIgnoreCase))
                    {
                        // Step onto the body element that belongs to this select keyword.
                        i = i + 1;

                        //Skip 'substitute update'
                        if (stmts[i].Trim().StartsWith("update", StringComparison.OrdinalIgnoreCase)
                            && stmts[i].Remove(0, "update".Length).Trim().StartsWith("for", StringComparison.OrdinalIgnoreCase))
                        {
                            // The select delimiter consumes the whitespace before 'update', so
                            // 'select update for ...' is not split and arrives as one body
                            // starting with 'update for'. That pair is skipped and the whole
                            // script is marked Other.
                            otherStmt = true;
                            continue;
                        }

                        // The statement text is rebuilt as keyword plus body.
                        var s1 = stmt + " " + stmts[i] + " ";

                        if (i + 1 < stmts.Length)
                        {
                            var next = stmts[i + 1].Trim();
                            // A select whose text ends in '(' and is followed by another select
                            // holds a subquery. In 'select a from t where x in ( select b from u)
                            // ' the split falls after 'in (', so the next keyword and its body are
                            // appended and ParseSelectStatement sees both. Only one such level is
                            // joined here.
                            if (next.StartsWith("select", StringComparison.OrdinalIgnoreCase) && s1.TrimEnd().EndsWith("("))
                            {
                                // Skip the nested select keyword and land on its body.
                                i = i + 2;

                                s1 = s1 + " " + next + " " + stmts[i];
                            }
                        }

                        bool hasOtherClauses;
                        var sqlSelectStmt = ParseSelectStatement(s1, out hasOtherClauses);
                        // A null result is dropped without adding to OtherStatements.
                        if (sqlSelectStmt != null) sql.SelectStatements.Add(sqlSelectStmt);
                        // otherStmt is sticky: once any statement reports an unrecognised clause
                        // it stays true and forces ScriptType.Other below.
                        otherStmt = otherStmt || hasOtherClauses;
                        continue;
                    }

                    if (stmt.StartsWith("update", StringComparison.OrdinalIgnoreCase))
                    {
                        // Update takes exactly the next body; no nested statement is joined to it.
                        i = i + 1;
                        bool hasOtherClauses;
                        var sqlUpdateStmt = ParseUpdateStatement(stmt + " " + stmts[i], out hasOtherClauses);
                        if (sqlUpdateStmt != null) sql.UpdateStatements.Add(sqlUpdateStmt);
                        otherStmt = otherStmt || hasOtherClauses;
                        continue;
                    }

                    if (stmt.StartsWith("delete", StringComparison.OrdinalIgnoreCase))
                    {
                        // Delete, like update, takes exactly the next body and nothing more.
                        i = i + 1;
                        bool hasOtherClauses;
                        var sqlDeleteStmt = ParseDeleteStatement(stmt + " " + stmts[i], out hasOtherClauses);
                        if (sqlDeleteStmt != null) sql.DeleteStatements.Add(sqlDeleteStmt);


                        otherStmt = otherStmt || hasOtherClauses;
                        continue;
                    }

                    if (stmt.StartsWith("insert", StringComparison.OrdinalIgnoreCase))
                    {
                        // Move onto the body of the insert keyword.
                        i = i + 1;
                        //For insert .....(select..)
                        var s1 = stmt + " " + stmts[i];
                        if (i + 1 < stmts.Length)
                        {
                            var next = stmts[i + 1].Trim();
                            // An insert with no 'values' in its own text that is followed by a
                            // select keyword is an insert ... select. 'insert into t (a) select a
                            // from u' is rejoined, so ParseInsertStatement captures 'a from u' as
                            // its Select clause. When 'values' is present, the following select
                            // stays a separate statement.
                            if (next.StartsWith("select", StringComparison.OrdinalIgnoreCase) && (s1.LastIndexOf("values", StringComparison.OrdinalIgnoreCase) < 0))
                            {
                                i = i + 2;
                                s1 = s1 + " " + next + " " + stmts[i];
                            }

                        }

                        bool hasOtherClauses;
                        var sqlInsertStmt = ParseInsertStatement(s1, out hasOtherClauses);
                        if (sqlInsertStmt != null) sql.InsertStatements.Add(sqlInsertStmt);


                        otherStmt = otherStmt || hasOtherClauses;
                        continue;
                    }

                    //add to others - set to other
                    sql.OtherStatements += 1;
                }
                //Ensures Select..for update is not incorrectly categorized as a pure select statement
                if (sql.SelectStatements.Count > 0 && sql.InsertStatements.Count == 0 && sql.UpdateStatements.Count == 0 && sql.DeleteStatements.Count == 0 && sql.OtherStatements == 0)
                {
                    // Each of these four blocks sets a type only when exactly one statement kind
                    // was found and nothing else was counted, so at most one of them applies. A
                    // mix, such as a select plus an update, matches none of them and leaves
                    // ScriptType as the Sql object holds it by default.
                    sql.ScriptType = ScriptType.Select;

                }
                if (sql.InsertStatements.Count > 0 && sql.SelectStatements.Count == 0 && sql.UpdateStatements.Count == 0 && sql.DeleteStatements.Count == 0 && sql.OtherStatements == 0)
                {
                    sql.ScriptType = ScriptType.Insert;


                }
                if (sql.UpdateStatements.Count > 0 && sql.InsertStatements.Count == 0 && sql.SelectStatements.Count == 0 && sql.DeleteStatements.Count == 0 && sql.OtherStatements == 0)
                {
                    sql.ScriptType = ScriptType.Update;

                }
                if (sql.DeleteStatements.Count > 0 && sql.InsertStatements.Count == 0 && sql.SelectStatements.Count == 0 && sql.UpdateStatements.Count == 0 && sql.OtherStatements == 0)
                {
                    sql.ScriptType = ScriptType.Delete;

                }

                //set contain other
                if (sql.OtherStatements > 0 | otherStmt)
                {
                    // Checked last, so an unrecognised statement or clause anywhere in the script
                    // overrides a pure type set above.
                    sql.ScriptType = ScriptType.Other;
                }
            }
            catch
            {
                //do nothing;
            }

            return sql;
        }

        /// <summary>
        /// Parses sql insert statement
        /// </summary>
        /// <param name="sqlString"></param>
        /// <param name="otherClauses"></param>
        /// <returns></returns>
        private static SqlInsertStatement ParseInsertStatement(string sqlString, out bool otherClauses)
        {
            // Returns null for blank text or text containing none of the insert keywords;
            // otherwise returns a statement filled from the keyword groups. Exceptions are
            // swallowed, and whatever was built so far is returned.
            SqlInsertStatement sqlStatment = null;
            otherClauses = false;

            try
            {
                if (string.IsNullOrWhiteSpace(sqlString)) return null;

                // The match is zero-width and sits where the first keyword starts. Through nested
                // lookaheads it captures up to five pairs at once: group 1 the keyword, group 2
                // the text up to the next keyword or the end, group 3 the next keyword, and so on.
                // For 'insert into t (a) values (1)' the trimmed groups are 'insert', '', 'into',
                // 't (a)', 'values', '(1)', then empty groups.
                var m = Regex.Match(sqlString, SqlInsertRegex, RegexOptions.IgnoreCase);

                //exit if no match
                if (!m.Success) return null;

                sqlStatment = new SqlInsertStatement { ClauseText = sqlString };

                // Odd groups hold keywords and even groups their bodies. Each recognised keyword
                // advances i onto its body, so the next pass lands on the following keyword.
                // Groups left unmatched after the last keyword are empty and skipped.
                for (int i = 1; i < m.Groups.Count; i++)
                {
                    string v = m.Groups[i].Value.Trim();

                    //skip if empty
                    if (string.IsNullOrWhiteSpace(v)) continue;

                    if (v.Equals("insert", StringComparison.OrdinalIgnoreCase))
                    {
                        // The text between 'insert' and the next keyword is not kept.
                        i++;
                        continue;
                    }
                    if (v.Equals("into", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // BeginIndex is where the body starts after the whitespace that follows
                        // the keyword. EndIndex includes any trailing spaces that Trim removed
                        // from ClauseText. Both are offsets into sqlString.
                        FromClause into = new FromClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        // Only the first space-separated token of the into body becomes the table:
                        // 'orders (id, name)' gives 'orders', while 'orders(id)' keeps the column
                        // list in the name because it contains no space.
                        var tables = v.Split(new char[] { ' ' });
                        if (!String.IsNullOrWhiteSpace(tables[0]))
                        {
                            into.Tables.Add(new SqlTable { Name = tables[0] });
                        }

                        sqlStatment.Into = into;
                        continue;
                    }
                    if (v.Equals("values", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // The values body is stored as raw text; its items are not split.
                        SqlClause importDdf = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        sqlStatment.Values = importDdf;
                        continue;
                    }
                    if (v.Equals("select", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // For an insert that Parse rejoined with a select, this holds everything
                        // after the select keyword up to any later insert keyword, e.g. 'a from
                        // u'.
                        SqlClause importDdf = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        sqlStatment.Select = importDdf;
                        continue;
                    }
                    if (v.Equals("dropindex", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        SqlClause importDdf = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        sqlStatment.DropIndex = importDdf;
                        continue;
                    }

                    // A keyword group that no branch above recognises marks the statement as
                    // having other clauses and stops the scan; clauses already read stay on the
                    // statement.
                    otherClauses = true;

                    break;
                }
            }
            catch
            {
            }

            //return prepared object
            return sqlStatment;
        }

        /// <summary>
        /// Parses sql delete statement
        /// </summary>
        /// <param name="sqlString"></param>
        /// <param name="otherClauses"></param>
        /// <returns></returns>
        private static SqlDeleteStatement ParseDeleteStatement(string sqlString, out bool otherClauses)
        {
            // Follows the same group walk as ParseInsertStatement over the delete regex's five
            // keyword and body pairs. For 'delete from t where a = 1', From comes from ParseFrom
            // with table 't', and Where holds the raw text 'a = 1'.
            SqlDeleteStatement sqlStatment = null;
            otherClauses = false;

            try
            {
                if (string.IsNullOrWhiteSpace(sqlString)) return null;

                var m = Regex.Match(sqlString, SqlDeleteRegex, RegexOptions.IgnoreCase);

                //exit if no match
                if (!m.Success) return null;

                sqlStatment = new SqlDeleteStatement { ClauseText = sqlString };

                for (int i = 1; i < m.Groups.Count; i++)
                {
                    string v = m.Groups[i].Value.Trim();

                    //skip if empty
                    if (string.IsNullOrWhiteSpace(v)) continue;

                    if (v.Equals("delete", StringComparison.OrdinalIgnoreCase))
                    {
                        // The text between 'delete' and the next keyword is dropped.
                        i++;
                        continue;
                    }
                    if (v.Equals("object", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        SqlClause col = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        sqlStatment.Object = col;
                        continue;
                    }
                    if (v.Equals("from", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        sqlStatment.From = ParseFrom(v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);

                        continue;
                    }
                    if (v.Equals("where", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // Unlike a select, the where text is kept whole and is not split into
                        // conditions.
                        SqlClause where = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        sqlStatment.Where = where;
                        continue;
                    }
                    if (v.Equals("dropindex", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        SqlClause importDdf = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        sqlStatment.DropIndex = importDdf;
                        continue;
                    }

                    otherClauses = true;
                    break;
                }
            }
            catch
            {
            }

            //return prepared object
            return sqlStatment;
        }

        /// <summary>
        /// Parses sql update statement
        /// </summary>
        /// <param name="sqlString"></param>
        /// <param name="otherClauses"></param>
        /// <returns></returns>
        private static SqlUpdateStatement ParseUpdateStatement(string sqlString, out bool otherClauses)
        {
            // Same group walk as the insert and delete parsers, over up to four pairs. 'update t
            // set a = 1 where b = 2' gives Table 't' through ParseFrom, Set 'a = 1' and Where 'b =
            // 2', both as raw text.
            SqlUpdateStatement sqlStatment = null;
            otherClauses = false;

            try
            {
                if (string.IsNullOrWhiteSpace(sqlString)) return null;

                var m = Regex.Match(sqlString, SqlUpdateRegex, RegexOptions.IgnoreCase);

                //exit if no match
                if (!m.Success) return null;

                sqlStatment = new SqlUpdateStatement { ClauseText = sqlString };

                for (int i = 1; i < m.Groups.Count; i++)
                {
                    string v = m.Groups[i].Value.Trim();

                    //skip if empty
                    if (string.IsNullOrWhiteSpace(v)) continue;

                    if (v.Equals("update", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // The update body is read like a from list, so 'update t as x set ...'
                        // yields table 't' with alias 'x'.
                        sqlStatment.Table = ParseFrom(v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);
                        continue;
                    }
                    if (v.Equals("set", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        SqlClause importDdf = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        sqlStatment.Set = importDdf;
                        continue;
                    }
                    if (v.Equals("where", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        SqlClause where = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        sqlStatment.Where = where;
                        continue;
                    }
                    if (v.Equals("dropindex", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        SqlClause importDdf = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };

                        sqlStatment.DropIndex = importDdf;
                        continue;
                    }

                    otherClauses = true;
                    break;
                }
            }
            catch
            {
            }

            //return prepared object
            return sqlStatment;
        }


        /// <summary>
        /// Parses sql select statement
        /// </summary>
        /// <param name="sqlString"></param>
        /// <param name="otherClauses"></param>
        /// <returns></returns>
        private static SqlSelectStatement ParseSelectStatement(string sqlString, out bool otherClauses)
        {
            // Returns null if the text is blank or lacks 'select ' followed by a space; otherwise
            // it parses up to nine clause pairs. Before matching, it masks words that would
            // otherwise be taken as clause boundaries. Every mask swaps in text of equal length,
            // so group indexes still point into orgSqlString, which becomes ClauseText.
            SqlSelectStatement sqlStatment = null;
            otherClauses = false;

            try
            {
                if (string.IsNullOrWhiteSpace(sqlString)) return null;
                // Kept before any masking so that ClauseText holds the caller's text.
                string orgSqlString = sqlString;

                //reservation keyword map
                Dictionary<string, string> keys = new Dictionary<string, string>();
                // Each keyword maps to a masked form of the same length that the word-bounded
                // keyword regex no longer matches. The key is used as a case-insensitive pattern
                // without word boundaries, so 'fromDate' inside the masked span also becomes
                // 'fro#Date'.
                keys.Add("select", "selec#");
                keys.Add("from", "fro#");
                keys.Add("where", "wher#");
                keys.Add("group", "grou#");
                keys.Add("order", "orde#");
                keys.Add("limit", "limi#");
                keys.Add("cross", "cros#");

                // Position of the first 'select '; a negative value means the text is not a
                // select, and null is returned after the masking block.
                int selectIndex = sqlString.IndexOf("select ", StringComparison.OrdinalIgnoreCase);
                string reservedText = null;
                string unReservedText = null;

                //Handled select nested in the where clause
                sqlString = Regex.Replace(sqlString, @"selection", "sele#tion", RegexOptions.IgnoreCase);

                if (selectIndex >= 0)
                {

                    // 'noselect ' contains 'select ' as a substring, so it is masked first to keep
                    // IndexOf from taking it for a nested select. The mask is removed again after
                    // the search.
                    sqlString = Regex.Replace(sqlString, @"noselect", "nosele#t", RegexOptions.IgnoreCase);
                    // Searches for a second 'select ' after the first. When one is found, the span
                    // from the last '(' before it to the last ')' in the whole text is treated as
                    // the subquery.
                    int nextselectindex = sqlString.IndexOf("select ", selectIndex + "select ".Length, StringComparison.OrdinalIgnoreCase);
                    if (nextselectindex > selectIndex)
                    {
                        // The span is masked only when its '(' lies past the last 'where ' found
                        // before the nested select.
                        int whereIndex = sqlString.LastIndexOf("where ", nextselectindex, StringComparison.OrdinalIgnoreCase);
                        int whereEndIndex = sqlString.LastIndexOf('(', nextselectindex);
                        // endIndex is the last ')' anywhere in the text, so the span ends at
                        // whichever parenthesis closes last.
                        int endIndex = sqlString.LastIndexOf(')');
                        if (whereEndIndex > whereIndex && endIndex < sqlString.Length)
                        {
                            // In 'select a from t where x in ( select b from u) ', the span '(
                            // select b from u)' becomes '( selec# b fro# u)', so the main regex
                            // sees only the outer select, from and where.
                            reservedText = sqlString.Substring(whereEndIndex, endIndex - whereEndIndex + 1);
                            unReservedText = reservedText;
                            foreach (KeyValuePair<string, string> item in keys)
                            {
                                unReservedText = Regex.Replace(unReservedText, item.Key, item.Value, RegexOptions.IgnoreCase);
                            }

                            // string.Replace swaps every occurrence of the span, not only the one
                            // located above.
                            sqlString = sqlString.Replace(reservedText, unReservedText);
                        }
                    }

                    // Undo the noselect mask so the keyword regex can still match it as a clause.
                    sqlString = Regex.Replace(sqlString, @"nosele#t", "noselect", RegexOptions.IgnoreCase);
                }

                //exit if no select keyword
                if (selectIndex < 0) return null;

                // The select regex nests nine lookahead levels, so at most nine keyword and body
                // pairs are captured. Anything beyond them ends up in the last body group.
                var m = Regex.Match(sqlString, SqlSelectRegex, RegexOptions.IgnoreCase);

                //exit if no match
                if (!m.Success) return null;

                sqlStatment = new SqlSelectStatement { ClauseText = orgSqlString };

                // Same keyword and body walk as the other statement parsers, with up to nine
                // pairs.
                for (int i = 1; i < m.Groups.Count; i++)
                {
                    string v = m.Groups[i].Value.Trim();

                    //skip if empty
                    if (string.IsNullOrWhiteSpace(v)) continue;

                    v = v.Replace("sele#tion", "Selection"); // we need - Selection  instead of sele#tion - as swapped by regex for nested check
                    if (v.Equals("select", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // ParseSelect fills sqlStatment.Select. The indexes passed come from the
                        // masked text, and they also fit the original because every mask keeps its
                        // length.
                        ParseSelect(sqlStatment, v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);
                        continue;
                    }
                    if (v.Equals("from", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        v = v.Replace("sele#tion", "Selection"); // we need - Selection  instead of sele#tion - as swapped by regex for nested check
                        sqlStatment.From = ParseFrom(v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);
                        continue;
                    }
                    if (v.Equals("where", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value;
                        v = v.Replace("sele#tion", "Selection"); // we need - Selection  instead of sele#tion - as swapped by regex for nested check
                        // Here the masked subquery is swapped back to its original text, so the
                        // where clause sees the nested select intact: 'x in ( selec# b fro# u)'
                        // returns to 'x in ( select b from u)'.
                        if (reservedText != null) v = v.Replace(unReservedText, reservedText);
                        v = v.Trim();
                        ParseWhere(sqlStatment, v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);
                        continue;
                    }
                    if (v.Equals("group by", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        ParseGroupBy(sqlStatment, v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);
                        continue;
                    }
                    if (v.Equals("order by", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        ParseOrderBy(sqlStatment, v, m.Groups[i].Index, m.Groups[i].Index + m.Groups[i].Length);
                        continue;
                    }
                    if (v.Equals("into", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();
                        v = v.Replace("sele#tion", "Selection"); // we need - Selection  instead of sele#tion - as swapped by regex for nested check
                        sqlStatment.Into = new IntoClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        continue;
                    }
                    if (v.Equals("limit", StringComparison.OrdinalIgnoreCase))
                    {
                        i++;
                        v = m.Groups[i].Value.Trim();

                        // A limit body that int.TryParse rejects, such as '10 offset 5', leaves
                        // Limit unset without flagging other clauses.
                        if (int.TryParse(v, out int limit))
                        {
                            sqlStatment.Limit = new LimitClause
                            {
                                Limit = limit,
                                BeginIndex = m.Groups[i].Index,
                                EndIndex = m.Groups[i].Index + m.Groups[i].Length
                            };
                        }
                        continue;
                    }
                    if (v.Equals("noselect", StringComparison.OrdinalIgnoreCase))
                    {
                        // noselect, hide and cross join record only the keyword and its position,
                        // so ClauseText is the keyword itself. i is not advanced, so the body
                        // group that follows is read on the next pass in keyword position; an
                        // empty body there is simply skipped.
                        SqlClause noSelect = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        sqlStatment.NoSelect = noSelect;
                        continue;
                    }

                    if (v.Equals("hide", StringComparison.OrdinalIgnoreCase))
                    {
                        SqlClause noSelect = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        sqlStatment.Hide = noSelect;
                        continue;
                    }

                    if (v.Equals("cross join", StringComparison.OrdinalIgnoreCase))
                    {
                        SqlClause crossJoin = new SqlClause
                        {
                            ClauseText = v,
                            BeginIndex = m.Groups[i].Index,
                            EndIndex = m.Groups[i].Index + m.Groups[i].Length
                        };
                        sqlStatment.CrossJoin = crossJoin;
                        continue;
                    }


                    // A value that none of the branches above accepts ends the scan with
                    // otherClauses set; clauses read so far stay on the statement.
                    otherClauses = true;
                    break;
                }
            }
            catch
            {
            }

            //return prepared object
            return sqlStatment;
        }




        #endregion

        #region Private methods
        /// <summary>
        /// Parses select clause string for statement
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static void ParseSelect(SqlSelectStatement sql, string value, int start, int end)
        {
            // A body of exactly '*' yields a clause with no columns. Anything else is split into
            // columns, each with an optional alias and an object flag.
            SelectClause select = new SelectClause();
            if (!value.Equals("*"))
            {
                // ExtractArgsRegex returns each comma-separated item and keeps a parenthesised
                // group whole through .NET balancing groups: '(?<open>)' pushes on '(',
                // '(?<-open>)' pops on ')', and '(?(open)(?!))' fails if any stay open. 'a, sum(b,
                // c) as t' yields 'a' and ' sum(b, c) as t'.
                var matches = Regex.Matches(value, ExtractArgsRegex, RegexOptions.IgnoreCase);
                foreach (Match match in matches)
                {
                    if (!match.Success) continue;
                    string col = match.Value.Trim();
                    string alias = null;

                    bool isObject = false;

                    // Splits on whitespace except where a ')' comes before any '(', which keeps
                    // the spaces inside a call together: 'sum(b, c) as t' gives 'sum(b, c)', 'as'
                    // and 't'.
                    var cols = Regex.Split(col, @"(?!\(.*)\s(?![^(]*?\))", RegexOptions.IgnoreCase);
                    for (int j = 0; j < cols.Length; j++)
                    {
                        // The first token starts the expression.
                        if (j == 0)
                        {
                            col = cols[j];
                            continue;
                        }
                        if (cols[j].Equals("as", StringComparison.OrdinalIgnoreCase))
                        {
                            // The token after 'as' becomes the alias, with double quotes trimmed.
                            j++;
                            alias = cols[j].Trim(new char[] { '"' });
                            continue;
                        }
                        // A quoted token without 'as' is also taken as the alias; 'price "Cost"'
                        // gives alias Cost.
                        if (Regex.IsMatch(cols[j], "\"(.+?)\""))
                        {
                            alias = cols[j].Trim(new char[] { '"' });
                            continue;
                        }
                        // The word 'object' after the expression sets IsObject instead of becoming
                        // part of it.
                        if (cols[j].Equals("object", StringComparison.OrdinalIgnoreCase))
                        {
                            isObject = true;
                            continue;
                        }
                        // Other tokens are appended with no separator, so 'a + b' becomes the
                        // expression 'a+b'.
                        col += cols[j];
                    }

                    select.Columns.Add(new SqlSelectColumn { Alias = alias, Expression = col, IsObject = isObject });
                }
            }
            select.BeginIndex = start;
            select.EndIndex = end;
            sql.Select = select;
            // ClauseText is the trimmed body, while BeginIndex and EndIndex are the untrimmed
            // group offsets passed in.
            sql.Select.ClauseText = value;

        }

        /// <summary>
        /// Parses from clause string for statement
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static FromClause ParseFrom(string value, int start, int end)
        {
            // Returns a clause with one SqlTable per comma-separated item. It serves select and
            // delete from lists and the update target.
            FromClause from = new FromClause();

            var matches = Regex.Matches(value, ExtractArgsRegex, RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                string table = match.Value.Trim();
                string alias = null;

                // Tokens are split on single spaces. Only 'as' introduces an alias, and any other
                // extra token is joined back into the name: 't1 as x' gives name 't1' and alias
                // 'x', while 't1 x' gives name 't1 x' with no alias.
                var tables = table.Split(new char[] { ' ' });
                for (int j = 0; j < tables.Length; j++)
                {
                    if (j == 0)
                    {
                        table = tables[j];
                        continue;
                    }
                    if (tables[j].Equals("as", StringComparison.OrdinalIgnoreCase))
                    {
                        j++;
                        alias = tables[j].Trim(new char[] { '"' });
                        continue;
                    }
                    // The name is rebuilt from every token up to this one, so a later plain token
                    // folds earlier ones back in, including 'as' and its alias: 't as x y' ends as
                    // name 't as x y' with alias 'x'.
                    table = string.Join(" ", tables, 0, j + 1);
                }
                from.Tables.Add(new SqlTable { Alias = alias, Name = table });
            }
            from.BeginIndex = start;
            from.EndIndex = end;
            from.ClauseText = value;
            return from;

        }


        /// <summary>
        /// Parses groupby clause string for statement
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static void ParseGroupBy(SqlSelectStatement sql, string value, int start, int end)
        {
            // Each comma-separated item, with parentheses kept whole, is stored trimmed as a
            // column's Alias; 'a, upper(b)' gives 'a' and 'upper(b)'. No alias or direction is
            // split off.
            GroupbyClause groupBy = new GroupbyClause();

            foreach (Match match in Regex.Matches(value, ExtractArgsRegex, RegexOptions.IgnoreCase))
            {
                groupBy.Columns.Add(new SqlColumn { Alias = match.Value.Trim() });
            }
            groupBy.BeginIndex = start;
            groupBy.EndIndex = end;
            sql.GroupBy = groupBy;
            sql.GroupBy.ClauseText = value;
        }

        /// <summary>
        /// Parses orderby clause string for statement
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static void ParseOrderBy(SqlSelectStatement sql, string value, int start, int end)
        {
            OrderbyClause orderBy = new OrderbyClause();

            foreach (Match match in Regex.Matches(value, ExtractArgsRegex, RegexOptions.IgnoreCase))
            {
                // Each item is split on single spaces. The first token is the column, and only
                // when there are exactly two tokens is the second parsed case-insensitively as an
                // OrderBy name. 'name desc' parses 'desc', while 'name  desc' with two spaces
                // gives three tokens and stays Asc.
                var cols = match.Value.Trim().Split(new char[] { ' ' });

                string alias = cols[0];
                OrderBy order = OrderBy.Asc;
                if (cols.Length == 2)
                {
                    if (!Enum.TryParse(cols[1], true, out order))
                    {
                        // An unknown direction word falls back to Asc.
                        order = OrderBy.Asc;
                    }

                }
                orderBy.Columns.Add(new SqlOrderByColumn { Alias = alias, Order = order });
            }
            orderBy.BeginIndex = start;
            orderBy.EndIndex = end;
            sql.OrderBy = orderBy;
            sql.OrderBy.ClauseText = value;
        }

        /// <summary>
        /// Parses where clause string for statement
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static void ParseWhere(SqlSelectStatement sql, string value, int start, int end)
        {
            //Parenthesis problem fix
            var expr = Regex.Replace(value, @"\b(and)\b", "&", RegexOptions.IgnoreCase);
            // Word-bounded 'and' and 'or' become '&' and '|' so WhereClauseRegex can split on
            // single characters. This also happens inside parentheses, but the regex keeps a
            // parenthesised group whole.
            expr = Regex.Replace(expr, @"\b(or)\b", "|", RegexOptions.IgnoreCase);
            // WhereClauseRegex starts each piece with a run of ordinary characters, so '#' is put
            // before every '(' to give a condition that opens with a parenthesis a character to
            // start on. GetSqlConditions removes the '#' again.
            expr = expr.Replace("(", "#(");

            WhereClause where = new WhereClause
            {
                // 'a = 1 and (b = 2 or c = 3)' becomes 'a = 1 & #(b = 2 | c = 3)' and yields two
                // conditions: 'a = 1' linked by And, then '(b = 2 | c = 3)' with None. The inner
                // text keeps '|' rather than 'or'.
                Conditions = GetSqlConditions(expr, expr),
                BeginIndex = start,
                EndIndex = end
            };

            sql.Where = where;
            sql.Where.ClauseText = value;
        }

        /// <summary>
        /// Gets sql expression 
        /// </summary>
        /// <param name="expr"></param>
        /// <returns></returns>
        public static SqlExpression GetSqlExpression(string expr)
        {
            // Tries each entry of SqlOpr in list order and stops at the first whose FormatString
            // matches with three or four capture groups. Returns null for blank input or when
            // nothing matches.
            SqlExpression sqlExpression = null;

            try
            {
                expr = expr.Trim();
                //if empty exit - can't be a valid sql expression
                if (string.IsNullOrWhiteSpace(expr)) return sqlExpression;

                //loop through each sql operator
                foreach (var op in SqlOpr)
                {
                    try
                    {
                        //match against the operator Expression
                        var m = Regex.Match(expr, op.FormatString, RegexOptions.IgnoreCase);

                        //skip if not a match
                        if (m == null || !m.Success || (m.Groups.Count != 4 && m.Groups.Count != 5)) continue;

                        // Parts has one slot per capture group. The operator goes first, and the
                        // remaining groups follow in order, skipping the group whose text equals
                        // the operator name. For 'age >= 18', '>=' matches before '=' or '>' can,
                        // giving Parts '>=', 'age', '18'.
                        sqlExpression = new SqlExpression(m.Groups.Count - 1);

                        //set operator
                        sqlExpression.Parts[0] = op.Op;

                        //add required parameters
                        int c = 1;
                        for (int i = 1; i < m.Groups.Count; i++)
                        {
                            // The comparison ignores case, so a group reading 'like' or 'BETWEEN'
                            // is recognised as the operator and left out of the operands.
                            if (m.Groups[i].Value.Equals(op.Op, StringComparison.OrdinalIgnoreCase)) continue;
                            sqlExpression.Parts[c] = m.Groups[i].Value;
                            c++;
                        }
                        break;

                    }
                    catch
                    {
                        //do nothing
                        continue;
                    }
                }
            }
            catch
            {
                //set not a sql expression to null
                sqlExpression = null;
            }

            //return a prepared sql expression
            return sqlExpression;
        }

        /// <summary>
        /// Gets sql conditions collection back
        /// </summary>
        /// <param name="expr"></param>
        /// <param name="orgExpr"></param>
        /// <returns></returns>
        private static List<SqlCondition> GetSqlConditions(string expr, string orgExpr)
        {
            // Splits the prepared where text into conditions at top-level '&' and '|' and gives
            // each condition the operator that follows it, so the last one gets None. Each
            // condition's text is also passed to GetSqlExpression, and a null result is stored as
            // is.
            List<SqlCondition> conditions = new List<SqlCondition>();
            // WhereClauseRegex's character class excludes '(', ')', '|' and '&', and it matches
            // parenthesised groups whole with the same balancing groups as ExtractArgsRegex, so
            // separators inside parentheses do not split.
            var matches = Regex.Matches(expr, WhereClauseRegex, RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                string cond = match.Value.Trim().Replace("#(", "(");

                //calc seperator position
                string x = orgExpr.Substring(match.Index + match.Length).Trim();
                // ParseWhere passes the same string for both arguments, so the remainder is always
                // read from the text the match offsets refer to.
                orgExpr = expr;
                Operator op = Operator.None;
                if (!String.IsNullOrWhiteSpace(x))
                {
                    // The first '|' or '&' after the match is the separator that joins this
                    // condition to the next; for 'a = 1 & b = 2 | c = 3', the three conditions get
                    // And, Or and None.
                    int found = x.IndexOfAny("|&".ToCharArray());
                    if (found >= 0)
                    {
                        if (x[found] == '|')
                        {
                            op = Operator.Or;
                        }
                        else if (x[found] == '&')
                        {
                            op = Operator.And;
                        }
                    }
                }
                string cleanExpr = cond.Replace("#(", "(");
                conditions.Add(new SqlCondition { Operator = op, Expression = cleanExpr, SqlExpression = GetSqlExpression(cleanExpr) });
            }

            return conditions;
        }

        /// <summary>
        /// Inits available sql operators
        /// </summary>
        private static void InitOperators()
        {
            // Order matters because GetSqlExpression takes the first match. The StringCompare
            // forms come before the plain comparisons, and '<>', '>=' and '<=' come before '=',
            // '>' and '<', each of which would otherwise split them. Clear keeps a repeated call
            // from adding duplicates.
            SqlOpr.Clear();
            SqlOpr.Add(new Models.SqlOperator { Op = "StringCompare", Description = "Case Sensitive Equals (" + "=" + ")", FormatString = @"(StringCompare)\(\s*(.*?)\s*,\s*(.*?)\s*\)\s*=\s*0" });
            SqlOpr.Add(new Models.SqlOperator { Op = "StringCompare", Description = "Case Sensitive Not Equals (" + "<>" + ")", FormatString = @"(StringCompare)\(\s*(.*?)\s*,\s*(.*?)\s*\)\s*<>\s*0" });
            // The plain comparison patterns capture the text left of the operator's first
            // occurrence as one operand and everything after it as the other.
            SqlOpr.Add(new Models.SqlOperator { Op = "<>", Description = "Not Equals (" + "<>" + ")", FormatString = @"(.*?)\s*(<>)\s*(.*)" });
            SqlOpr.Add(new Models.SqlOperator { Op = ">=", Description = "Greater Than Or Equals (" + ">=" + ")", FormatString = @"(.*?)\s*(>=)\s*(.*)" });
            SqlOpr.Add(new Models.SqlOperator { Op = "<=", Description = "Less Than Or Equals (" + "<=" + ")", FormatString = @"(.*?)\s*(<=)\s*(.*)" });
            SqlOpr.Add(new Models.SqlOperator { Op = "=", Description = "Equals (" + "=" + ")", FormatString = @"(.*?)\s*(=)\s*(.*)" });
            SqlOpr.Add(new Models.SqlOperator { Op = ">", Description = "Greater Than (" + ">" + ")", FormatString = @"(.*?)\s*(>)\s*(.*)" });
            SqlOpr.Add(new Models.SqlOperator { Op = "<", Description = "Less Than (" + "<" + ")", FormatString = @"(.*?)\s*(<)\s*(.*)" });
            // The Like patterns require double quotes around the value and capture the quoted text
            // without the '%' marks.
            SqlOpr.Add(new Models.SqlOperator { Op = "Like", Description = "Starts With (Like " + @"""str%""" + ")", FormatString = @"(.*?)\s+(Like)\s+""(.*?)%""", QuoteStrings = false });
            SqlOpr.Add(new Models.SqlOperator { Op = "Like", Description = "Contains (Like " + @"""%str%""" + ")", FormatString = @"(.*?)\s+(Like)\s+""%(.*?)%""", QuoteStrings = false });
            SqlOpr.Add(new Models.SqlOperator { Op = "Like", Description = "Ends With (Like " + @"""%str""" + ")", FormatString = @"(.*?)\s+(Like)\s+""%(.*?)""", QuoteStrings = false });
            // 'Not In' precedes 'In' so that 'x not in (1, 2)' is not read by the In pattern with
            // 'x not' as its left side. The last group holds the list inside the parentheses, here
            // '1, 2'.
            SqlOpr.Add(new Models.SqlOperator { Op = "Not In", Description = "Not One of  (Not In)", FormatString = @"(.*?)\s+(Not\s+In)\s*\((.*?)\)", MultipleValues = true });
            SqlOpr.Add(new Models.SqlOperator { Op = "In", Description = "One of  (In)", FormatString = @"(.*?)\s+(In)\s*\((.*?)\)", MultipleValues = true });
            // Between has four capture groups, so its Parts holds the operator, the operand and
            // the low and high bounds; 'n between 1 and 5' gives 'Between', 'n', '1', '5'.
            SqlOpr.Add(new Models.SqlOperator { Op = "Between", Description = "Between Inclusive", FormatString = @"(.*?)\s+(Between)\s+(.*?)\s+and\s+(.*)" });
        }
        #endregion
    }
}
