using System;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.Controls.ViewModels
{
    internal class AttributeJoinHelper
    {
        #region Helper functions

        private static bool IgnoreColumnType(FunctionDTType type)
        {
            switch (type)
            {
                case FunctionDTType.None:
                case FunctionDTType.Object:
                // Floats are left out because exact equality on them is unreliable for matching.
                case FunctionDTType.Float: //floats are ignored, since comparison proximity is unknown
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Try to determine whether additional consideration should be applied to a potential join.
        /// </summary>
        private static bool SuggestThisJoin(TableColumnDataContext tc1, TableColumnDataContext tc2, out int initialRank)
        {
            bool addJoin = false;
            {
                initialRank = 0;
                // Only columns of the same ColType can pair, and string columns must also have the
                // same width.
                if (tc1 != null && tc2 != null && tc1.Column.Name != null && tc2.Column.Name != null && tc1.ColType == tc2.ColType)
                {
                    addJoin = (tc1.ColType == FunctionDTType.String) ? tc1.Column.Width == tc2.Column.Width : true;
                    if (addJoin)
                    {
                        if (tc1.Column.Name.Equals(tc2.Column.Name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // An exact name match, ignoring case, starts at rank 1, while partial
                            // matches start at 0.
                            initialRank = 1;
                        }
                        else
                        {
                            // Otherwise the join is kept only if tc1's name starts or ends with
                            // tc2's name, or is equal to tc2's table alias; the test works in one
                            // direction only.
                            addJoin = (tc1.Column.Name.StartsWith(tc2.Column.Name, StringComparison.CurrentCultureIgnoreCase) ||
                                        tc1.Column.Name.EndsWith(tc2.Column.Name, StringComparison.CurrentCultureIgnoreCase) ||
                                        tc1.Column.Name.Equals(tc2.Table.TableAlias, StringComparison.CurrentCultureIgnoreCase));
                        }
                    }
                }
            }
            return addJoin;
        }
        #endregion

        public static void GenerateAttributeJoins(TableDataContext t1, TableDataContext t2, ICollection<ConditionBase> joinSuggestions)
        {
            if (t1 == null || t2 == null || joinSuggestions == null)
            {
                return;
            }
            //Dependent tables have different join criteria, since FileDataColumn attributes are special.  Since the trigger is to show only
            //common computations, the list will be cleared in this case
            bool tryAttributeJoins = true;
            // A dependent table that depends on the other table gets no attribute joins, and the
            // check is run from both sides.
            if (t2.Table.TableType == TeltaTro.Types.Data.TableType.DependentTable)
            {
                tryAttributeJoins = !SpatialJoinHelper.TableDependsOnBaseTables(t2, t1);
            }
            if (tryAttributeJoins && t1.Table.TableType == TeltaTro.Types.Data.TableType.DependentTable)
            {
                tryAttributeJoins = !SpatialJoinHelper.TableDependsOnBaseTables(t1, t2);
            }

            if (!tryAttributeJoins) return;

            //Who doesn't love a double for loop!
            //Iterate each column in each table to see if we can generate applicable join conditions
            foreach (TableColumnDataContext tcdc1 in t1.Columns)
            {
                // Columns of type FileDataColumn are never used for joins.
                if (!IgnoreColumnType(tcdc1.ColType) && tcdc1.Column.Type != TeltaTro.Types.Data.ColumnType.FileDataColumn)
                {
                    foreach (TableColumnDataContext tcdc2 in t2.Columns)
                    {
                        if (!IgnoreColumnType(tcdc2.ColType) && tcdc2.Column.Type != TeltaTro.Types.Data.ColumnType.FileDataColumn)
                        {
                            int rank;
                            if (SuggestThisJoin(tcdc1, tcdc2, out rank))
                            {
                                //We're good, the 2 stacked tables, both have beginnings of a name comparison or something similar.
                                //Now prioritize, higher indexing, smaller table as secondary table.
                                rank +=
                                    ((tcdc1.Column.Indexed && tcdc2.Column.Indexed) ? 2 : ((tcdc1.Column.Indexed || tcdc2.Column.Indexed) ? 1 : 0)) +
                                    (t1.RowCount < t2.RowCount ? 1 : 0) +
                                    ((tcdc1.Column.Num == 1 && tcdc2.Column.Num == 1) ? 2 : ((tcdc1.Column.Num == 1 || tcdc2.Column.Num == 1) ? 1 : 0));

                                // The expression uses the column aliases, and the condition
                                // records the aliases of the two tables.
                                string exprStr = tcdc1.Alias + " = " + tcdc2.Alias;
                                ExprCondition expcon = new ExprCondition()
                                {
                                    Alias1 = t1.Alias,
                                    Alias2 = t2.Alias,
                                    ConditionType = ConditionType.AttributeJoin,
                                    FriendlyName = tcdc1.Column.Name + " from " + tcdc1.Table.Alias + " Matches " + tcdc2.Column.Name + " from " + tcdc2.Table.Alias,
                                    Expression = exprStr,
                                    Rank = rank
                                };
                                joinSuggestions.Add(expcon);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generates a list, from most pertinent to least, of join conditions based on the prompting tables under consideration.
        /// </summary>
        public static ICollection<ConditionBase> CreateRankedList(ICollection<ConditionBase> joinSuggestions, int maxCount)
        {
            // A null input gives null instead of an empty list.
            if (joinSuggestions == null) return null;
            //Order the incoming list by rank to identify the top suggestions
            List<ConditionBase> retval = joinSuggestions.OrderByDescending(j => j.Rank).ToList();
            //Remove the excess to the desired count
            if (retval.Count > maxCount)
            {
                int listCount = retval.Count;
                retval.RemoveRange(maxCount, (listCount - maxCount));
            }
            return retval;
        }
    }
}
