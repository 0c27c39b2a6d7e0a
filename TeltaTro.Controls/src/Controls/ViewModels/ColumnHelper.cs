/*
 * Extension methods that map storage column types (ColumnType) onto the coarser FunctionDTType
 * categories and report which types need quoted literals. Each IColumn overload only forwards its
 * Type to the ColumnType overload, so the rules live in one place. GetColType asks which category
 * a type falls into, and CheckCollType asks whether it falls into one given category; both rely on
 * the same Is... tests. The category sets do not overlap: LogicalInt, Integer, SmallInt and
 * DecFloat are Numeric; Float is Float; Character is String; Object is Object; Date, Time and
 * DateTime are DateTime; Logical is Logical.
 */
using TeltaTro.Types.Data;
using System;
using IColumn = TeltaTro.Types.Data.IColumn;
using ColumnType = TeltaTro.Types.Data.ColumnType;

namespace TeltaTro.Controls.ViewModels
{
    internal static class ColumnHelper
    {
        #region ColTypes

        public static bool CheckCollType(this IColumn col, FunctionDTType FunctionDTType)
        {
            return CheckCollType(col.Type, FunctionDTType);
        }

        public static bool CheckCollType(this ColumnType col, FunctionDTType FunctionDTType)
        {
            // Each category is routed to its matching Is... test. None, or any other value,
            // returns false, so a type that GetColType reports as None never passes CheckCollType.
            if (FunctionDTType == FunctionDTType.Numeric)
            {
                return IsNumeric(col);
            }
            if (FunctionDTType == FunctionDTType.String)
            {
                return IsCharacter(col);
            }
            if (FunctionDTType == FunctionDTType.Object)
            {
                return IsObject(col);
            }
            if (FunctionDTType == FunctionDTType.DateTime)
            {
                return IsDateTime(col);
            }
            if (FunctionDTType == FunctionDTType.Float)
            {
                return IsDouble(col);
            }
            if (FunctionDTType == FunctionDTType.Logical)
            {
                return IsLogical(col);
            }
            return false;
        }

        public static FunctionDTType GetColType(this IColumn col)
        {
            return GetColType(col.Type);
        }

        /// <summary>
        /// The tests run in a fixed order and the first match wins. Because the sets are disjoint,
        /// the order does not change the result. For example, DecFloat stops at IsNumeric and gives
        /// Numeric, while Float fails IsNumeric and gives Float at the next test. A type in none of
        /// the sets returns None.
        /// </summary>
        public static FunctionDTType GetColType(this ColumnType col)
        {
            if (IsNumeric(col)) { return FunctionDTType.Numeric; }
            if (IsDouble(col)) { return FunctionDTType.Float; }
            if (IsCharacter(col)) { return FunctionDTType.String; }
            if (IsObject(col)) { return FunctionDTType.Object; }
            if (IsDateTime(col)) { return FunctionDTType.DateTime; }
            if (IsLogical(col)) { return FunctionDTType.Logical; }
            return FunctionDTType.None;
        }

        public static bool NeedsQuotes(this IColumn col)
        {
            return NeedsQuotes(col.Type);
        }

        public static bool NeedsQuotes(this ColumnType type)
        {
            // Character and the three date/time types are quoted. Logical, Object, Float and the
            // integer types fall to default and are not quoted.
            switch (type)
            {
                case ColumnType.Character:
                case ColumnType.Date:
                case ColumnType.DateTime:
                case ColumnType.Time:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsCharacter(this IColumn col)
        {
            return IsCharacter(col.Type);
        }

        public static bool IsCharacter(this ColumnType type)
        {
            return type == ColumnType.Character;
        }

        public static bool IsDouble(this IColumn col)
        {
            return IsDouble(col.Type);
        }

        public static bool IsDouble(this ColumnType type)
        {
            return type == ColumnType.Float;
        }

        public static bool IsNumeric(this IColumn col)
        {
            return IsNumeric(col.Type);
        }

        public static bool IsNumeric(this ColumnType type)
        {
            switch (type)
            {
                // LogicalInt counts as Numeric, not Logical; only ColumnType.Logical maps to the
                // Logical category.
                case ColumnType.LogicalInt:
                case ColumnType.Integer:
                case ColumnType.SmallInt:
                case ColumnType.DecFloat:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsLogical(this IColumn col)
        {
            return IsLogical(col.Type);
        }

        public static bool IsLogical(this ColumnType type)
        {
            return type == ColumnType.Logical;
        }

        public static bool IsDateTime(this IColumn col)
        {
            return IsDateTime(col.Type);
        }

        public static bool IsDateTime(this ColumnType type)
        {
            // Date, Time and DateTime all collapse into one DateTime category, and NeedsQuotes
            // quotes the same three types.
            switch (type)
            {
                case ColumnType.Date:
                case ColumnType.Time:
                case ColumnType.DateTime:
                    return true;
                default:
                    return false;
            }
        }
        public static bool IsObject(this IColumn col)
        {
            return IsObject(col.Type);
        }

        public static bool IsObject(this ColumnType type)
        {
            return type == ColumnType.Object;
        }
        #endregion

    }
}
