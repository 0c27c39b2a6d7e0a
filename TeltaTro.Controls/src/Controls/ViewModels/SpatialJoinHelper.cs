/*
 * Builds spatial join suggestions for a pair of tables and adds them as SpatialExprCondition
 * objects to a collection the caller owns. GenerateSpatialJoins first rejects pairs where a
 * workspace table is built from the other table's base tables. It then compares the two tables'
 * bounding rectangles. When they overlap, it picks relations from each table's dominant object
 * type; when they don't, it falls back to a within-distance join. SuggestDistance runs only on
 * request; it drives MapBasic commands that declare two object variables, build rectangles from
 * the bounds, evaluate a centroid distance, and then undeclare the variables. CreateRankedList,
 * IsWithinADistance and RemoveAllButFirst let callers order, test and prune the suggestions that
 * were collected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using TeltaTro.Controls.Properties;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.ViewModels
{
    /// <summary>
    /// All members are static, so the only state kept between calls is the _objectsDefined flag.
    /// </summary>
    class SpatialJoinHelper
    {
        /// <summary>
        /// Fixed MapBasic variable names, so the Dim, Create Rect, Distance and UnDim commands in
        /// SuggestDistance all refer to the same two variables.
        /// </summary>
        private const string InternalObjA = "_internalObj_A";
        private const string InternalObjB = "_internalObj_B";
        /// <summary>
        /// Set right after the Dim command succeeds and cleared after UnDim, so the finally block
        /// undeclares only variables that were actually declared.
        /// </summary>
        private static bool _objectsDefined = false;

        /// <summary>
        /// Returns a whole-number distance between the centres of the two tables' bounding
        /// rectangles, in distanceUnits. It returns 1.0 when the evaluation gives an empty result,
        /// and keeps whatever value distance held if any step throws.
        /// </summary>
        private static double SuggestDistance(TableDataContext t1, TableDataContext t2, string distanceUnits)
        {
            // Stays as the result when MapBasic returns null or empty text.
            double distance = 1.0;

            try
            {
                if (!_objectsDefined)
                {
                    // Both variables are declared in a single command string.
                    TeltaTro.Commands.MapBasicCommand.CommandController.RunMapBasicCommand("Dim " + InternalObjA + " As Object" + " Dim " + InternalObjB + " As Object", false, false);
                    _objectsDefined = true;
                }
                // The WPF Rect built from two points is the smallest rectangle containing both, so
                // Left and Top are the minimum coordinates whichever corner is passed first.
                Rect r1 = new Rect(t1.Table.BoundsMin, t1.Table.BoundsMax);
                Rect r2 = new Rect(t2.Table.BoundsMin, t2.Table.BoundsMax);

                // Coordinates are formatted, and the result is parsed, with the invariant culture.
                string createRectA = string.Format(CultureInfo.InvariantCulture, "Create Rect Into variable {0} ({1},{2}) ({3},{4})", InternalObjA, r1.Left, r1.Top, r1.Right, r1.Bottom);
                string createRectB = string.Format(CultureInfo.InvariantCulture, "Create Rect Into variable {0} ({1},{2}) ({3},{4})", InternalObjB, r2.Left, r2.Top, r2.Right, r2.Bottom);

                TeltaTro.Commands.MapBasicCommand.CommandController.RunMapBasicCommand(createRectA, false, false);
                TeltaTro.Commands.MapBasicCommand.CommandController.RunMapBasicCommand(createRectB, false, false);

                // With units "mi" this gives Distance(CentroidX(_internalObj_A),
                // CentroidY(_internalObj_A), CentroidX(_internalObj_B),
                // CentroidY(_internalObj_B),"mi").
                string expression = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}",
                        "Distance(CentroidX(", InternalObjA, "), CentroidY(", InternalObjA,
                        "), CentroidX(", InternalObjB, "), CentroidY(", InternalObjB, "),\"",
                        distanceUnits + "\")");

                var retVal = TeltaTro.Commands.MapBasicCommand.CommandController.EvalMapBasicCommand(expression, true, false);
                if (!string.IsNullOrEmpty(retVal))
                {
                    distance = Convert.ToDouble(retVal, CultureInfo.InvariantCulture);
                    // Adding 0.5 and rounding away from zero rounds up: 2.4 becomes 3, 2.5 becomes
                    // 3, and an exact 3.0 becomes 4. A zero or negative distance becomes 1.
                    distance = (distance > 0) ? Math.Round(distance + 0.5, MidpointRounding.AwayFromZero) : 1;
                }
            }
            catch (Exception)
            {}
            finally
            {
                // Runs even after an exception, so a failed call still removes the variables and
                // the next call declares them again.
                if (_objectsDefined)
                {
                    TeltaTro.Commands.MapBasicCommand.CommandController.RunMapBasicCommand("UnDim " + InternalObjA + " UnDim " + InternalObjB, false, false);
                    _objectsDefined = false;
                }
            }

            return distance;
        }

        /// <summary>
        /// Given tableA and tableB, determine whether tableA derives from at least one of tableB's underlying tables
        /// </summary>
        internal static bool TableDependsOnBaseTables(TableDataContext t1, TableDataContext t2)
        {
            // t1 has dependecies on t2
            bool dependencies = false;
            // Compares every alias of each list, so a workspace counts as dependent when any of
            // its base tables matches any of the other table's aliases. A null table always
            // gives false.
            if (t1 != null && t2 != null)
            {
                // A workspace table contributes the comma-separated aliases of its base tables;
                // any other table contributes only its own alias.
                var aliases1 = t1.Table.TableType == TableType.Workspace ? t1.Table.BasetableAliases() : t1.Table.Alias;
                var aliases2 = t2.Table.TableType == TableType.Workspace ? t2.Table.BasetableAliases() : t2.Table.Alias;
                if (!string.IsNullOrEmpty(aliases1) && !string.IsNullOrEmpty(aliases2))
                {
                    var alias1List = aliases1.Split(',');
                    var alias2list = aliases2.Split(',');
                    if (alias1List.Length > 0 && alias2list.Length > 0)
                    {
                        // Entries are compared exactly as split, without trimming, but
                        // case-insensitively; for example "Roads,Cities" against "cities" gives
                        // true.
                        dependencies = alias1List.Any(a1 => alias2list.Contains(a1, StringComparer.OrdinalIgnoreCase));
                    }
                }
            }

            return dependencies;
        }

        /// <summary>
        /// Adds nothing when any reference argument is null. It may add no suggestions, one, or two
        /// (area against area gives both Entirely Within and Intersects) to joinSuggestions.
        /// suggestDistance controls whether SuggestDistance is called; allowWithinDistance can
        /// suppress distance joins entirely.
        /// </summary>
        public static void GenerateSpatialJoins(TableDataContext t1, TableDataContext t2, ICollection<ConditionBase> joinSuggestions, string unitsDistance, bool suggestDistance = false, bool allowWithinDistance = true)
        {
            if (t1 == null || t2 == null || joinSuggestions == null || unitsDistance == null )
            {
                return;
            }

            // Dependency is checked in each direction where that side is a workspace; a dependency
            // in either direction means no suggestions at all.
            bool suggestStringMatches = true;
            if (t2.Table.TableType == TableType.Workspace)
            {
                // workspace tables can't have their base tables in the join suggestions
                suggestStringMatches = !TableDependsOnBaseTables(t2, t1);
            }
            if (suggestStringMatches && t1.Table.TableType == TableType.Workspace)
            {
                suggestStringMatches = !TableDependsOnBaseTables(t1, t2);
            }

            if (!suggestStringMatches)
            {
                return;
            }

            SpatialRelation relation;
            string friendlyName, operation, relationOperator;

            Rect r1 = new Rect(t1.Table.BoundsMin, t1.Table.BoundsMax);
            Rect r2 = new Rect(t2.Table.BoundsMin, t2.Table.BoundsMax);

            // Overlapping bounds lead to containment and intersection relations; disjoint bounds
            // can only yield a distance join.
            if (r1.IntersectsWith(r2))
            {
                // A point table pairs with area as Within, with point as a distance join, and with
                // line as Intersects. Any other type on the second table yields nothing in this
                // branch.
                if (t1.Table.DominantObjectType == DominantObjectType.Point)
                {
                    if (t2.Table.DominantObjectType == DominantObjectType.Area)
                    {
                        relation = SpatialRelation.Within;
                        relationOperator = RelationToOperator(relation) ?? string.Empty;
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        // With aliases A and B this yields "A.Obj Within B.Obj".
                        operation = t1.Alias + ".Obj " + relationOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Point && allowWithinDistance)
                    {
                        // distance join P w P
                        relation = SpatialRelation.WithinDistance;
                        relationOperator = string.Empty;
                        // Without suggestDistance the comparison is written against the literal x.
                        string distance = "x";
                        if (suggestDistance)
                        {
                            distance = Convert.ToString(SuggestDistance(t1, t2, unitsDistance), CultureInfo.InvariantCulture);
                        }
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + Resources.SpatialRelation_UIForWithinDistance + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        // For example: ObjectDistance(A.Obj, B.Obj, "mi") < 4.
                        operation = "ObjectDistance(" + t1.Alias + ".Obj, " + t2.Alias + ".Obj, \"" + unitsDistance + "\") < " + distance;
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Line)
                    {
                        // across line P n L
                        relation = SpatialRelation.Intersects;
                        relationOperator = RelationToOperator(relation) ?? string.Empty;
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        operation = t1.Alias + ".Obj " + relationOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                    }
                }
                else if (t1.Table.DominantObjectType == DominantObjectType.Area)
                {
                    // An area against an area falls into both this block and the Intersects block
                    // below, producing two suggestions.
                    if (t2.Table.DominantObjectType == DominantObjectType.Area)
                    {
                        relation = SpatialRelation.EntirelyWithin;
                        relationOperator = RelationToOperator(relation) ?? string.Empty;
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        operation = t1.Alias + ".Obj " + relationOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Point)
                    {
                        relation = SpatialRelation.Contains;
                        relationOperator = RelationToOperator(relation) ?? string.Empty;
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        operation = t1.Alias + ".Obj " + relationOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Area || t2.Table.DominantObjectType == DominantObjectType.Line)
                    {
                        relation = SpatialRelation.Intersects;
                        relationOperator = RelationToOperator(relation) ?? string.Empty;
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        operation = t1.Alias + ".Obj " + relationOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                    }
                }
                else
                {
                    // rastor or mixed type
                    // do a straight intersection
                    relation = SpatialRelation.Intersects;
                    relationOperator = RelationToOperator(relation) ?? string.Empty;
                    friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                    operation = t1.Alias + ".Obj " + relationOperator + " " + t2.Alias + ".Obj";
                    AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                }
            }
            else
            {
                // With disjoint bounds and allowWithinDistance false, no suggestion is added.
                if (allowWithinDistance)
                {
                    relation = SpatialRelation.WithinDistance;
                    relationOperator = string.Empty;
                    string distance = "x";
                    if (suggestDistance)
                    {
                        distance = Convert.ToString(SuggestDistance(t1, t2, unitsDistance), CultureInfo.InvariantCulture);
                    }
                    friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + Resources.SpatialRelation_UIForWithinDistance + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                    operation = "ObjectDistance(" + t1.Alias + ".Obj, " + t2.Alias + ".Obj, \"" + unitsDistance + "\") < " + distance;
                    AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, operation);
                }
            }
        }

        private static void AddSuggestion(TableDataContext t1, TableDataContext t2, ICollection<ConditionBase> joinSuggestions, SpatialRelation spatialRelation, string friendly, string sql)
        {
            // Rank is 1 when t1 has fewer rows than t2, so CreateRankedList puts those suggestions
            // first.
            SpatialExprCondition condition = new SpatialExprCondition()
            {
                Alias1 = t1.Alias,
                Alias2 = t2.Alias,
                ConditionType = ConditionType.SpatialJoin, SpatialRelation = spatialRelation, FriendlyName = friendly, Expression = sql,
                Rank = t1.RowCount < t2.RowCount ? 1 : 0
            };

            joinSuggestions.Add(condition);
        }

        /// <summary>
        /// Carries the spatial relation alongside the expression, so IsWithinADistance can
        /// recognise distance joins later.
        /// </summary>
        internal class SpatialExprCondition : ExprCondition
        {
            public SpatialRelation SpatialRelation { get; set; }
            /// <summary>
            /// A icon location for spatial join
            /// </summary>
            public override Uri ImageSource
            {
                // A new pack URI is created on every read, pointing at a resource image in the
                // miui assembly.
                get { return new Uri("pack://application:,,,/miui;component/Images\\style_mixed-16.png", UriKind.RelativeOrAbsolute); }
            }
        }

        /// <summary>
        /// Undefined is an alias of Unknown; both have the value 0.
        /// </summary>
        public enum SpatialRelation
        {
            Unknown,
            // No relation chosen.
            Undefined = Unknown,
            Contains,
            ContainsEntire,
            Intersects,
            Within,
            EntirelyWithin,
            WithinDistance
        }

        /// <summary>
        /// WithinDistance, Unknown and any unlisted value map to an empty string, because distance
        /// joins are written as an ObjectDistance expression instead of an operator.
        /// </summary>
        public static string RelationToOperator(SpatialRelation relation)
        {
            string relationOperator = string.Empty;

            switch(relation)
            {
                case SpatialRelation.Contains:
                    relationOperator = "Contains";
                    break;
                case SpatialRelation.ContainsEntire:
                    relationOperator = "Contains Entire";
                    break;
                case SpatialRelation.Intersects:
                    relationOperator = "Intersects";
                    break;
                case SpatialRelation.Within:
                    relationOperator = "Within";
                    break;
                case SpatialRelation.EntirelyWithin:
                    relationOperator = "Entirely Within";
                    break;
            }

            return relationOperator;
        }

        private static string ObjTypeToString(DominantObjectType objType)
        {
            // Types not listed below keep the localized unknown text.
            string objTypeString = Resources.DominantObjType_Unknown_Text;

            switch(objType)
            {
                case DominantObjectType.Point:
                    objTypeString = Resources.DominantObjType_Point_Text;
                    break;
                case DominantObjectType.Line:
                    objTypeString = Resources.DominantObjType_Line_Text;
                    break;
                case DominantObjectType.Area:
                    objTypeString = Resources.DominantObjType_Area_Text;
                    break;
                case DominantObjectType.Mixed:
                    objTypeString = Resources.DominantObjType_Mixed_Text;
                    break;
                case DominantObjectType.Raster:
                    objTypeString = Resources.DominantObjType_Raster_Text;
                    break;
            }

            return objTypeString;
        }

        /// <summary>
        /// Given a collection of condition create a ranked list of conditions
        /// </summary>
        /// <param name="joinSuggestions">Collection of conditions</param>
        /// <param name="maxCount">Return this number of conditions max in the output list</param>
        /// <returns>A list of ranked conditions.</returns>
        public static List<ConditionBase> CreateRankedList(ICollection<ConditionBase> joinSuggestions, int maxCount)
        {
            if (joinSuggestions == null)
            {
                // A null collection gives null rather than an empty list.
                return null;
            }

            // OrderByDescending is a stable sort, so suggestions with equal rank keep the order in
            // which they were added.
            var rankedList = joinSuggestions.OrderByDescending(j => j.Rank).ToList();

            if (rankedList.Count > maxCount)
            {
                var count = rankedList.Count;
                // For example, 5 suggestions with maxCount 3 removes 2 items starting at index 3.
                // A maxCount of 0 empties the list; a negative maxCount makes RemoveRange throw.
                rankedList.RemoveRange(maxCount, count - maxCount);
            }


            return rankedList;
        }

        /// <summary>
        /// True if the condition is a within-distance spatial join
        /// </summary>
        public static bool IsWithinADistance(ConditionBase conditionBase)
        {
            // Any condition that is not a SpatialExprCondition, including null, gives false.
            var condition = conditionBase as SpatialExprCondition;

            if (condition != null)
            {
                return condition.SpatialRelation == SpatialRelation.WithinDistance;
            }
            return false;
        }

        public static void RemoveAllButFirst(List<ConditionBase> joinSuggestions, Predicate<ConditionBase> match)
        {
            // FindAll keeps list order, so the match that comes first in joinSuggestions is the
            // one kept. With matches at positions 0, 2 and 4, the items at 2 and 4 are removed.
            var found = joinSuggestions.FindAll(match);
            if(found.Count > 1)
            {
                // keep first 
                for (int i = 1; i < found.Count; i++ )
                {
                    joinSuggestions.Remove(found[i]);
                }
            }
        }

    }
}
