/*
 * Suggests spatial join conditions between two tables, then ranks and trims the suggestions.
 * GenerateSpatialJoins first rejects pairs where a Project table is built on the other table. It
 * then compares the tables' bounding rectangles: overlapping tables get relations chosen by their
 * dominant object types, while separate ones get only a within-distance condition. SuggestDistance
 * can supply that distance by running MapBasic commands on two temporary object variables.
 * CreateRankedList, RemoveAllButFirst and IsWithinADistance then post-process the suggestion list.
 */
using TeltaTro.Commands;
using TeltaTro.Controls.Properties;
using TeltaTro.Types.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace TeltaTro.Controls.ViewModels
{
    class RdbSpatialJoinHelper
    {
        /// <summary>
        /// Names of the temporary MapBasic object variables. The Dim, Distance and UnDim command
        /// strings also spell these names out literally, so a rename here must be made in those
        /// literals too.
        /// </summary>
        private const string InternalObjA = "_internalObj_A";
        private const string InternalObjB = "_internalObj_B";
        /// <summary>
        /// Static, so shared by every caller. It is true only between a successful Dim and the
        /// UnDim in the finally block of SuggestDistance.
        /// </summary>
        private static bool _objectsDefined;

        /// <summary>
        /// Spatial relations
        /// </summary>
        public enum SpatialRelation
        {
            /// <summary>
            /// NoRelation and Default share the value 0 with Unknown, and RelationToOperator maps
            /// all three to an empty string.
            /// </summary>
            Unknown = 0,
            // No relation chosen.
            NoRelation = Unknown,
            Default = Unknown,
            Contains = 1,
            ContainsEntire = 2,
            Intersects = 3,
            Within = 4,
            EntirelyWithin = 5,
            WithinDistance = 6,
            NotContains = 7,
            NotContainsEntire = 8,
            NotIntersects = 9,
            NotWithin = 10,
            NotEntirelyWithin = 11,
            NotWithinDistance = 12,
        };

        /// <summary>
        /// Carries the chosen relation alongside the generic condition data, so IsWithinADistance
        /// can recognise distance suggestions.
        /// </summary>
        internal class SpatialExprCondition : ExprCondition
        {
            public SpatialRelation SpatialRelation { get; set; }
            public override Uri ImageSource
            {
                get
                {
                    // Returns a new pack URI on every read, and every spatial condition shows the
                    // same image.
                    return new System.Uri(@"pack://application:,,,/miui;component/Images\style_mixed-16.png", System.UriKind.RelativeOrAbsolute);
                }
            }
        }

        /// <summary>
        /// Returns a whole-number distance, in distanceUnits, between the centroids of rectangles
        /// built from the two tables' bounds, or 1.0 when the reply is empty or anything fails.
        /// </summary>
        private static double SuggestDistance(TableDataContext t1, TableDataContext t2, string distanceUnits)
        {
            double distance = 1.0;

            // Any exception from the commands or from parsing is swallowed, and the method returns
            // distance as it stands, which is 1.0 unless parsing had already succeeded.
            try
            {
                // Because the finally block resets the flag, each call in practice declares and
                // releases both variables once.
                if (!_objectsDefined)
                {
                    MapBasicCommand.CommandController.RunMapBasicCommand("Dim _internalObj_A As Object " + "Dim _internalObj_B As Object", false, false);
                    _objectsDefined = true;
                }

                // The rectangle corners are written into Create Rect with the invariant culture,
                // so the decimal separator stays '.' whatever the user's locale.
                Rect t1BoundsViewRect = new Rect(t1.Table.BoundsMin, t1.Table.BoundsMax);
                Rect t2BoundsViewRect = new Rect(t2.Table.BoundsMin, t2.Table.BoundsMax);

                // create two mbobj 
                MapBasicCommand.CommandController.RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Create Rect Into variable {0} (" + "{1},{2}) ({3},{4})",
                        InternalObjA,
                        t1BoundsViewRect.Left,
                        t1BoundsViewRect.Top,
                        t1BoundsViewRect.Right,
                        t1BoundsViewRect.Bottom), false, false);
                MapBasicCommand.CommandController.RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Create Rect Into variable {0} (" + "{1},{2}) ({3},{4})",
                        InternalObjB,
                        t2BoundsViewRect.Left,
                        t2BoundsViewRect.Top,
                        t2BoundsViewRect.Right,
                        t2BoundsViewRect.Bottom), false, false);

                // The unit name is quoted inside the expression, as in Distance(..., "km"), and
                // the result comes back as text.
                var distanceResult = MapBasicCommand.CommandController.EvalMapBasicCommand("Distance(CentroidX(_internalObj_A), CentroidY(_internalObj_A), CentroidX(_internalObj_B), CentroidY(_internalObj_B),\"" + distanceUnits + "\")", true, false);
                if (!string.IsNullOrEmpty(distanceResult))
                {
                    distance = Convert.ToDouble(distanceResult, CultureInfo.InvariantCulture);
                    // Always moves up to the next whole number: 12.3 becomes 12.8 and then 13,
                    // while an exact 12 becomes 12.5 and then 13 because of AwayFromZero. A zero
                    // or negative reply gives 1.
                    distance = distance > 0 ? Math.Round(distance + 0.5, MidpointRounding.AwayFromZero) : 1.0;
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // remove mbobj
                if (_objectsDefined)
                {
                    // Releases both variables even after an error, but only if the Dim succeeded.
                    // An exception thrown by UnDim itself is not caught here.
                    MapBasicCommand.CommandController.RunMapBasicCommand("UnDim _internalObj_A UnDim _internalObj_B", false, false);
                    _objectsDefined = false;
                }
            }
            return distance;
        }

        /// <summary>
        /// True when any base table of one table (a Project table's base aliases, otherwise its own
        /// alias) is among those of the other, ignoring case; false if either is null or empty.
        /// </summary>
        internal static bool TableDependsOnBaseTables(TableDataContext t1, TableDataContext t2)
        {
            bool result = false;
            if (t1 != null && t2 != null)
            {
                string val1 = t1.Table.TableType == TableType.Project ? t1.Table.BasetableAliases() : t1.Table.Alias;
                string val2 = t2.Table.TableType == TableType.Project ? t2.Table.BasetableAliases() : t2.Table.Alias;
                if (!string.IsNullOrEmpty(val1) && !string.IsNullOrEmpty(val2))
                {
                    // Entries are compared exactly as split, without trimming, so "A, B" yields
                    // "A" and " B".
                    var b1Tables = val1.Split(',');
                    var b2Tables = val2.Split(',');
                    if (b1Tables.Length > 0 && b2Tables.Length > 0)
                    {
                        result = b1Tables.Any(b1 => b2Tables.Contains(b1, System.StringComparer.OrdinalIgnoreCase));
                    }
                }
            }
            return result;
        }

        public static void GenerateSpatialJoins(TableDataContext t1,
                    TableDataContext t2,
                    ICollection<ConditionBase> joinSuggestions,
                    string unitsDistance,
                    bool suggestDistance = false,
                    bool allowWithinDistance = true)
        {
            // Any null argument returns without adding anything, which looks the same to the
            // caller as a pair with no suggestion.
            if (t1 == null || t2 == null || joinSuggestions == null || unitsDistance == null)
            {
                return;
            }

            bool validRawQuery = true;
            // Pre-requisite for using Raster in JOIN is that neither of the tables in JOIN query
            // is based on the other table
            if (t2.Table.TableType == TableType.Project)
            {
                // Example: a Project table over base table Roads, paired with Roads itself, gets
                // no suggestions at all.
                validRawQuery = !TableDependsOnBaseTables(t2, t1);
            }
            if (validRawQuery && t1.Table.TableType == TableType.Project)
            {
                validRawQuery = !TableDependsOnBaseTables(t1, t2);
            }

            if (!validRawQuery)
            {
                return;
            }

            Rect t1BoundsViewRect = new Rect(t1.Table.BoundsMin, t1.Table.BoundsMax);
            Rect t2BoundsViewRect = new Rect(t2.Table.BoundsMin, t2.Table.BoundsMax);
            SpatialRelation relation;
            string friendlyName, expression, relationalOperator;
            // Overlapping bounds lead to relations chosen by dominant object type; bounds that do
            // not overlap can only be joined by distance.
            if (t1BoundsViewRect.IntersectsWith(t2BoundsViewRect))
            {
                // Cases for a Point first table: Point-Area gives Within, Point-Point gives a
                // distance condition, and Point-Line gives Intersects. Any other second type gives
                // nothing.
                if (t1.Table.DominantObjectType == DominantObjectType.Point)
                {
                    if (t2.Table.DominantObjectType == DominantObjectType.Area)
                    {
                        // P -- A => Within
                        relation = SpatialRelation.Within;
                        relationalOperator = RelationToOperator(relation) ?? "";
                        // Example: aliases S and Z give the expression S.Obj Within Z.Obj. The
                        // friendly name also puts each table's localised object type text in
                        // parentheses after its alias.
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationalOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        expression = t1.Alias + ".Obj " + relationalOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Point)
                    {
                        // P -- P => within or withindistance
                        if (allowWithinDistance)
                        {
                            relation = SpatialRelation.WithinDistance;
                            relationalOperator = ""; // can be anything or empty
                            // The placeholder x stays in the expression unless suggestDistance
                            // asks for a computed value.
                            string distance = "x";
                            if (suggestDistance)
                            {
                                distance = Convert.ToString(SuggestDistance(t1, t2, unitsDistance), CultureInfo.InvariantCulture);
                            }
                            friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + Resources.SpatialRelation_UIForWithinDistance + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                            // Example: aliases S and Z, units "km" and a suggested 13 give
                            // ObjectDistance(S.Obj, Z.Obj, "km") < 13.
                            expression = "ObjectDistance(" + t1.Alias + ".Obj, " + t2.Alias + ".Obj, \"" + unitsDistance + "\") < " + distance + "";
                            AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                        }
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Line)
                    {
                        // P -- L => Intersects					
                        relation = SpatialRelation.Intersects;
                        relationalOperator = RelationToOperator(relation) ?? "";
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationalOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        expression = t1.Alias + ".Obj " + relationalOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                    }
                }
                else if (t1.Table.DominantObjectType == DominantObjectType.Area)
                {
                    // An Area-Area pair gets two suggestions, EntirelyWithin here and Intersects
                    // below. Area-Point gives Contains, Area-Line gives Intersects, and any other
                    // second type gives nothing.
                    if (t2.Table.DominantObjectType == DominantObjectType.Area)
                    {
                        // A -- A => EntirelyWithin
                        relation = SpatialRelation.EntirelyWithin;
                        relationalOperator = RelationToOperator(relation) ?? "";
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationalOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        expression = t1.Alias + ".Obj " + relationalOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Point)
                    {
                        // A -- P => Contains
                        relation = SpatialRelation.Contains;
                        relationalOperator = RelationToOperator(relation) ?? "";
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationalOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        expression = t1.Alias + ".Obj " + relationalOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                    }

                    if (t2.Table.DominantObjectType == DominantObjectType.Area || t2.Table.DominantObjectType == DominantObjectType.Line)
                    {
                        // A -- A => Intersects
                        // A -- L => Intersects
                        relation = SpatialRelation.Intersects;
                        relationalOperator = RelationToOperator(relation) ?? "";
                        friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationalOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                        expression = t1.Alias + ".Obj " + relationalOperator + " " + t2.Alias + ".Obj";
                        AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                    }
                }
                else
                {
                    // A first table that is neither Point nor Area, such as Line, Mixed or Raster,
                    // gets Intersects whatever the second table's type.
                    relation = SpatialRelation.Intersects;
                    relationalOperator = RelationToOperator(relation) ?? "";
                    friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + relationalOperator + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                    expression = t1.Alias + ".Obj " + relationalOperator + " " + t2.Alias + ".Obj";
                    AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                }
            }
            else
            {
                // When allowWithinDistance is false, tables whose bounds do not overlap produce no
                // suggestion.
                if (allowWithinDistance)
                {
                    relation = SpatialRelation.WithinDistance;
                    relationalOperator = ""; // can be anything or empty
                    string distance = "x";
                    if (suggestDistance)
                    {
                        distance = Convert.ToString(SuggestDistance(t1, t2, unitsDistance), CultureInfo.InvariantCulture);
                    }

                    friendlyName = t1.Alias + "(" + ObjTypeToString(t1.Table.DominantObjectType) + ") " + Resources.SpatialRelation_UIForWithinDistance + " " + t2.Alias + "(" + ObjTypeToString(t2.Table.DominantObjectType) + ")";
                    expression = "ObjectDistance(" + t1.Alias + ".Obj, " + t2.Alias + ".Obj, \"" + unitsDistance + "\") < " + distance + "";

                    AddSuggestion(t1, t2, joinSuggestions, relation, friendlyName, expression);
                }
            }
        }

        /// <summary>
        /// Alias1 and Alias2 follow the argument order. Equal row counts give rank 0, so only a
        /// strictly smaller first table ranks higher, and CreateRankedList later sorts on this
        /// rank.
        /// </summary>
        private static void AddSuggestion(TableDataContext t1,
                    TableDataContext t2, ICollection<ConditionBase> joinSuggestions,
                    SpatialRelation spatialRelation, string friendly, string sql)
        {
            SpatialExprCondition condition = new SpatialExprCondition()
            {
                Alias1 = t1.Alias,
                Alias2 = t2.Alias,
                ConditionType = ConditionType.SpatialJoin,
                SpatialRelation = spatialRelation,
                FriendlyName = friendly,
                Expression = sql,

                // ranking logic, if t1.RowCount is smaller than t2.RowCount, increase rank
                Rank = (t1.RowCount < t2.RowCount) ? 1 : 0
            };
            joinSuggestions.Add(condition);
        }

        /// <summary>
        /// The returned text is placed between the two object references in the join expressions
        /// built above.
        /// </summary>
        public static string RelationToOperator(SpatialRelation relation)
        {
            string val = "";
            switch (relation)
            {
                case SpatialRelation.Contains:
                    val = "Contains";
                    break;
                case SpatialRelation.ContainsEntire:
                    val = "Contains Entire";
                    break;
                case SpatialRelation.Intersects:
                    val = "Intersects";
                    break;
                case SpatialRelation.Within:
                    val = "Within";
                    break;
                case SpatialRelation.EntirelyWithin:
                    val = "Entirely Within";
                    break;
                case SpatialRelation.WithinDistance:
                    val = "Within Distance";
                    break;
                case SpatialRelation.NotContains:
                    val = "Not Contains";
                    break;
                case SpatialRelation.NotContainsEntire:
                    val = "Not Contains Entire";
                    break;
                case SpatialRelation.NotIntersects:
                    val = "Not Intersects";
                    break;
                case SpatialRelation.NotWithin:
                    val = "Not Within";
                    break;
                case SpatialRelation.NotEntirelyWithin:
                    val = "Not Entirely Within";
                    break;
                case SpatialRelation.NotWithinDistance:
                    val = "Not Within Distance";
                    break;
                default:
                    break;
            }
            return val;
        }

        private static string ObjTypeToString(DominantObjectType objType)
        {
            // Starts from the Unknown text, so any type not listed below still gets a label.
            string returnValue = Resources.DominantObjType_Unknown_Text;
            switch (objType)
            {
                case DominantObjectType.Point:
                    returnValue = Resources.DominantObjType_Point_Text;
                    break;
                case DominantObjectType.Line:
                    returnValue = Resources.DominantObjType_Line_Text;
                    break;
                case DominantObjectType.Area:
                    returnValue = Resources.DominantObjType_Area_Text;
                    break;
                case DominantObjectType.Mixed:
                    returnValue = Resources.DominantObjType_Mixed_Text;
                    break;
                case DominantObjectType.Raster:
                    returnValue = Resources.DominantObjType_Raster_Text;
                    break;
                default:
                    break;
            }
            return returnValue;
        }

        public static List<ConditionBase> CreateRankedList(ICollection<ConditionBase> joinSuggestions, int maxCount)
        {
            // A null collection returns null rather than an empty list.
            if (joinSuggestions == null) return null;
            // OrderByDescending is stable, so suggestions of equal rank keep their insertion
            // order, and the input collection itself is not changed.
            var list = joinSuggestions.OrderByDescending(j => j.Rank).ToList();
            if (list.Count > maxCount)
            {
                int tableCount = list.Count;
                // Example: 5 suggestions with maxCount 3 remove 2 items starting at index 3,
                // keeping the top three. A negative maxCount makes RemoveRange throw.
                list.RemoveRange(maxCount, tableCount - maxCount);
            }
            return list;
        }

        public static bool IsWithinADistance(ConditionBase conditionBase)
        {
            // Only spatial conditions using WithinDistance count; other ConditionBase types, and
            // null, give false.
            if (conditionBase is SpatialExprCondition spatialExprCondition)
            {
                return spatialExprCondition.SpatialRelation == SpatialRelation.WithinDistance;
            }
            return false;
        }
        public static void RemoveAllButFirst(List<ConditionBase> joinSuggestions, Predicate<ConditionBase> match)
        {
            // Matches come back in list order, so the earliest is kept: matches at indexes 0, 2
            // and 4 leave only the one at index 0. The list is changed in place.
            var duplicates = joinSuggestions.FindAll(match);
            if (duplicates.Count > 1)
            {
                for (int i = 1; i < duplicates.Count; i++)
                {
                    joinSuggestions.Remove(duplicates[i]);
                }
            }
        }
    }
}
