// Value sets of the query builder (SQL window, Select by attribute, intellisense), recovered from their uses;
// the code names them without a home in the repo.
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.ViewModels
{
    /// <summary>Broad kind of a column, function argument or result.</summary>
    public enum FunctionDTType
    {
        None,
        Unknown,
        Numeric,
        Float,
        String,
        DateTime,
        Logical,
        Object,
        Column
    }

    /// <summary>Kind of entry in a column list: a whole table stands as a column of kind Column.</summary>
    internal static class TableColExprType
    {
        public const FunctionDTType Table = FunctionDTType.Column;
    }

    /// <summary>How two tables are joined.</summary>
    public enum ConditionType
    {
        None,
        AttributeJoin,
        SpatialJoin
    }

    /// <summary>Aggregate functions of a grouped query.</summary>
    public enum Aggregates
    {
        Count,
        Sum,
        Avg,
        WtAvg,
        Min,
        Max,
        AggregateBuffer,
        AggregateCombine,
        AggregateConvexHull,
        AggregateMBR
    }

    /// <summary>Logical operator that joins a where condition to the next one.</summary>
    public enum Operator
    {
        None,
        And,
        Or
    }

    /// <summary>Sort direction of an Order By column.</summary>
    public enum OrderBy
    {
        Asc,
        Desc
    }

    /// <summary>Groups of intellisense items (keywords, functions, tables, columns…).</summary>
    public enum IntellisenseItemGroup
    {
        Unknown,
        Keywords,
        QueryKeywords,
        SelectStmtKeywords,
        InsertStmtKeywords,
        UpdateStmtKeywords,
        DeleteStmtKeywords,
        Functions,
        Aggregators,
        Operators,
        Literals,
        Defines,
        GenericDefines,
        Units,
        Variables,
        Tables,
        Columns,
        AllTables,
        AllQueryTables,
        AllTablesExcludingSelected,
        SelectedTables,
        AllTableColumns,
        SelectedTableColumns,
        ResultColumnAliases,
        JoinSuggestion
    }
}

namespace TeltaTro.Controls.Models
{
    /// <summary>A where-clause operator: its MapBasic text, its description and the pattern that recognises it.</summary>
    public class SqlOperator
    {
        public string Op { get; set; }
        public string Description { get; set; }
        /// <summary>Regex whose groups are operand, operator and value(s).</summary>
        public string FormatString { get; set; }
        /// <summary>Whether string values are written in quotes.</summary>
        public bool QuoteStrings { get; set; } = true;
        /// <summary>Whether the operator takes a list of values (In).</summary>
        public bool MultipleValues { get; set; }
        /// <summary>Whether the operator takes no value (Is empty, Is true…).</summary>
        public bool NoValue { get; set; }
        /// <summary>Whether the operator leaves its condition out of the query.</summary>
        public bool Exclude { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
