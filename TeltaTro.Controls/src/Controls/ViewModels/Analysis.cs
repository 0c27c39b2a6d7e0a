using System;
using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTro.Controls.ViewModels
{
    #region SQL Class Library

    /// <summary>
    /// A SQL Column
    /// </summary>
    public class SqlColumn
    {
        /// <summary>
        /// Column alias
        /// </summary>
        public string Alias { get; set; }
    }

    /// <summary>
    /// A SELECT Column
    /// </summary>
    public class SqlSelectColumn : SqlColumn
    {
        /// <summary>
        /// True if a SELECT column flagged as Obj
        /// </summary>
        public bool IsObject { get; set; }
        /// <summary>
        /// Column expression
        /// </summary>
        public string Expression { get; set; }
    }

    /// <summary>
    /// An ORDER BY Column
    /// </summary>
    public class SqlOrderByColumn : SqlColumn
    {
        /// <summary>
        /// Order
        /// </summary>
        public OrderBy Order { get; set; }
    }

    /// <summary>
    /// Sql Table
    /// </summary>
    public class SqlTable
    {
        /// <summary>
        /// Table alias
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// Table name
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Base class for sql clauses
    /// </summary>
    public class SqlClause
    {
        /// <summary>
        /// Clause text
        /// </summary>
        public string ClauseText { get; set; }
        /// <summary>
        /// Clause start index
        /// </summary>
        public int BeginIndex { get; set; } = -1;
        /// <summary>
        /// Caluse end index
        /// </summary>
        public int EndIndex { get; set; } = -1;
    }

    /// <summary>
    /// SQL SELECT clause
    /// </summary>
    public class SelectClause : SqlClause
    {
        /// <summary>
        /// Select Columns
        /// </summary>
        public IList<SqlSelectColumn> Columns { get; } = new List<SqlSelectColumn>();
    }

    /// <summary>
    /// SQL FROM clause
    /// </summary>
    public class FromClause : SqlClause
    {
        /// <summary>
        /// Table collection
        /// </summary>
        public IList<SqlTable> Tables { get; } = new List<SqlTable>();
    }

    /// <summary>
    /// SQL GROUP BY clause
    /// </summary>
    public class GroupbyClause : SqlClause
    {
        /// <summary>
        /// Collection of Columns
        /// </summary>
        public IList<SqlColumn> Columns { get; } = new List<SqlColumn>();
    }

    /// <summary>
    /// SQL ORDER BY clause
    /// </summary>
    public class OrderbyClause : SqlClause
    {
        /// <summary>
        /// Collection of Columns
        /// </summary>
        public IList<SqlOrderByColumn> Columns { get; } = new List<SqlOrderByColumn>();
    }

    /// <summary>
    /// SQL Expression Object
    /// </summary>
    public class SqlExpression
    {
        /// <summary>
        /// Expression parts
        /// </summary>
        public string[] Parts;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parts"></param>
        public SqlExpression(int parts) { Parts = new string[parts]; }
    }

    /// <summary>
    /// Sql condition
    /// </summary>
    public class SqlCondition
    {
        /// <summary>
        /// Operator 
        /// </summary>
        public Operator Operator { get; set; }
        /// <summary>
        /// Sql expression
        /// </summary>
        public SqlExpression SqlExpression { get; set; }
        /// <summary>
        /// Expression Text
        /// </summary>
        public string Expression { get; set; }
    }

    /// <summary>
    /// WHERE clause
    /// </summary>
    public class WhereClause : SqlClause
    {
        /// <summary>
        /// SQL conditions
        /// </summary>
        public IList<SqlCondition> Conditions { get; set; }
    }

    /// <summary>
    /// LIMIT clause
    /// </summary>
    public class LimitClause : SqlClause
    {
        /// <summary>
        /// Number of records to return
        /// </summary>
        public int Limit { get; set; }
    }

    /// <summary>
    /// INTO Caluse
    /// </summary>
    public class IntoClause : SqlClause
    {
    }

    /// <summary>
    /// Base class for SQL Statements
    /// </summary>
    public abstract class SqlStatement : SqlClause
    {
        /// <summary>
        /// Gets the formatted statement with new line separated components
        /// </summary>
        /// <returns></returns>
        public abstract string FormattedString();
    }

    /// <summary>
    /// SQL SELECT statement
    /// </summary>
    public class SqlSelectStatement : SqlStatement
    {
        /// <summary>
        /// SELECT clause
        /// </summary>
        public SelectClause Select { get; set; }
        /// <summary>
        /// FROM clause
        /// </summary>
        public FromClause From { get; set; }
        /// <summary>
        /// Join clause 
        /// </summary>
        public SqlClause CrossJoin { get; set; }
        /// <summary>
        /// GROUP BY clause
        /// </summary>
        public GroupbyClause GroupBy { get; set; }
        /// <summary>
        /// ORDER BY clause
        /// </summary>
        public OrderbyClause OrderBy { get; set; }
        /// <summary>
        /// INTO clause
        /// </summary>
        public IntoClause Into { get; set; }
        /// <summary>
        /// WHere clause
        /// </summary>
        public WhereClause Where { get; set; }
        /// <summary>
        /// LIMIT clause
        /// </summary>
        public LimitClause Limit { get; set; }
        /// <summary>
        /// NO SELECT clause
        /// </summary>
        public SqlClause NoSelect { get; set; }
        /// <summary>
        /// HIDE clause
        /// </summary>
        public SqlClause Hide { get; set; }

        /// <inheritdoc />
        public override string FormattedString()
        {
            // Clauses are emitted in a fixed order, one per line, whatever order they had in the
            // source text. Null clauses are skipped.
            var result = string.Empty;

            if (Select != null)
                result += "Select " + Select.ClauseText + " \r\n";

            if (From != null)
                result += "From " + From.ClauseText + " \r\n";

            // CrossJoin and the NoSelect and Hide flags contribute only their keyword; their
            // ClauseText is ignored.
            if (CrossJoin != null)
                result += "Cross Join \r\n";

            if (Where != null)
                result += "Where " + Where.ClauseText + " \r\n";

            if (GroupBy != null)
                result += "Group By " + GroupBy.ClauseText + " \r\n";

            if (OrderBy != null)
                result += "Order By " + OrderBy.ClauseText + " \r\n";

            // Limit prints the parsed number, not ClauseText.
            if (Limit != null)
                result += string.Format("Limit {0} \r\n", Limit.Limit);

            if (Into != null)
                result += "Into " + Into.ClauseText + " \r\n";

            if (NoSelect != null)
                result += "NoSelect \r\n";

            if (Hide != null)
                result += "Hide \r\n";

            // Removes spaces that tokenized clause text leaves around dots and before commas, for
            // example "t . col ,x" becomes "t.col,x". The replacement also applies inside string
            // literals.
            result = result.Replace(" . ", ".");
            result = result.Replace(" ,", ",");

            // Trims the trailing " \r\n" of the last clause. A statement with no clauses yields an
            // empty string.
            return result.Trim('\r', '\n', ' ');
        }
    }

    /// <summary>
    /// SQL INSERT statement
    /// </summary>
    public class SqlInsertStatement : SqlStatement
    {
        /// <summary>
        /// INTO clause
        /// </summary>
        public FromClause Into { get; set; }
        /// <summary>
        /// VALUES clause
        /// </summary>
        public SqlClause Values { get; set; }
        /// <summary>
        /// SELECT clause
        /// </summary>
        public SqlClause Select { get; set; }
        /// <summary>
        /// DROPINDEX clause
        /// </summary>
        public SqlClause DropIndex { get; set; }

        /// <inheritdoc />
        public override string FormattedString()
        {
            // The keyword is always printed, even when every clause is null.
            var result = "Insert \r\n";

            if (Into != null)
                result += "Into " + Into.ClauseText + " \r\n";

            if (Values != null)
                result += "Values " + Values.ClauseText + " \r\n";

            if (Select != null)
                result += "Select " + Select.ClauseText + " \r\n";

            if (DropIndex != null)
                result += "DropIndex " + DropIndex.ClauseText + " \r\n";

            result = result.Replace(" . ", ".");
            result = result.Replace(" ,", ",");
            return result.Trim('\r', '\n', ' ');
        }
    }

    /// <summary>
    /// SQL DELETE statement
    /// </summary>
    public class SqlDeleteStatement : SqlStatement
    {
        /// <summary>
        /// Object
        /// </summary>
        public SqlClause Object { get; set; }
        /// <summary>
        /// FROM
        /// </summary>
        public FromClause From { get; set; }
        /// <summary>
        /// WHERE
        /// </summary>
        public SqlClause Where { get; set; }
        /// <summary>
        /// DROPINDEX
        /// </summary>
        public SqlClause DropIndex { get; set; }

        /// <inheritdoc />
        public override string FormattedString()
        {
            // The keyword is always printed. The Object clause text follows without a keyword of
            // its own.
            var result = "Delete \r\n";

            if (Object != null)
                result += Object.ClauseText + " \r\n";

            if (From != null)
                result += "From " + From.ClauseText + " \r\n";

            if (Where != null)
                result += "Where " + Where.ClauseText + " \r\n";

            if (DropIndex != null)
                result += "DropIndex " + DropIndex.ClauseText + " \r\n";

            result = result.Replace(" . ", ".");
            result = result.Replace(" ,", ",");
            return result.Trim('\r', '\n', ' ');
        }
    }
    /// <summary>
    /// SQL UPDATE statement
    /// </summary>
    public class SqlUpdateStatement : SqlStatement
    {
        /// <summary>
        /// TABLE
        /// </summary>
        public FromClause Table { get; set; }
        /// <summary>
        /// SET
        /// </summary>
        public SqlClause Set { get; set; }
        /// <summary>
        /// WHERE
        /// </summary>
        public SqlClause Where { get; set; }
        /// <summary>
        /// DROPINDEX
        /// </summary>
        public SqlClause DropIndex { get; set; }

        /// <inheritdoc />
        public override string FormattedString()
        {
            // Unlike Insert and Delete, "Update" is printed only when Table is present, so with no
            // table the output starts at Set.
            var result = string.Empty;

            if (Table != null)
                result += "Update " + Table.ClauseText + " \r\n";

            if (Set != null)
                result += "Set " + Set.ClauseText + " \r\n";

            if (Where != null)
                result += "Where " + Where.ClauseText + " \r\n";

            if (DropIndex != null)
                result += "DropIndex " + DropIndex.ClauseText + " \r\n";
            // The same spacing cleanup runs as in the other statements.
            result = result.Replace(" . ", ".");
            result = result.Replace(" ,", ",");

            return result.Trim('\r', '\n', ' ');
        }
    }

    /// <summary>
    /// SQL script class
    /// </summary>
    public class Sql
    {
        /// <summary>
        /// List of Select statements
        /// </summary>
        public List<SqlSelectStatement> SelectStatements { get; } = new List<SqlSelectStatement>();
        /// <summary>
        /// List of Insert statements
        /// </summary>
        public List<SqlInsertStatement> InsertStatements { get; } = new List<SqlInsertStatement>();
        /// <summary>
        /// List of Update statements
        /// </summary>
        public List<SqlUpdateStatement> UpdateStatements { get; } = new List<SqlUpdateStatement>();
        /// <summary>
        /// List of Delete statements
        /// </summary>
        public List<SqlDeleteStatement> DeleteStatements { get; } = new List<SqlDeleteStatement>();
        /// <summary>
        /// Full SQL Text
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Number of non-Select statements
        /// </summary>
        public int OtherStatements { get; set; }
        /// <summary>
        /// Script Type
        /// </summary>
        public ScriptType ScriptType { get; set; } = ScriptType.Empty;
    }
    #endregion
}
