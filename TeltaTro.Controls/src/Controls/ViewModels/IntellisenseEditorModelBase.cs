/*
 * Builds and serves code-completion and highlighting data for an SQL-style query editor. A static
 * constructor runs once. It seeds aggregate definitions and then fills the shared KeywordGroup
 * dictionaries and the static KeywordLookup with functions, aggregates, defines, operators, tokens
 * and statement keywords. Each entry is colored through a per-group color that is looked up once
 * and then cached. Each instance starts its own LookupTable from that static lookup, listens for
 * program changes and table renames, and calls the abstract SetupModel before it listens to the
 * catalog's table collection. Completion requests use GetIntellisenseContext to find the statement
 * type and AddGenericIntellisenseItems to turn a group into AutoCompleteItem entries.
 */
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types.Data;
using TeltaTro.Types;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;
using TeltaTro.StyleResources;
using static System.FormattableString;
using System.Text.RegularExpressions;
using TeltaTro.Application;
using ICSharpCode.AvalonEdit.CodeCompletion;
using System.Globalization;

namespace TeltaTro.Controls.ViewModels
{
	/// <summary>
	/// Shared state lives in static members filled once per process. Per-instance state covers the
	/// lookup table, connections, tables, and the functions this instance registered. Derived
	/// classes supply SetupModel and the catalog change handler.
	/// </summary>
	internal abstract class IntellisenseEditorModelBase : ViewModelBase, IDisposable
	{
		/// <summary>
		/// Gets the functions.
		/// </summary>
		/// <value>
		/// The functions.
		/// </value>
		public Dictionary<string, IntellisenseItem> FunctionsDictionary => Functions;

		/// <summary>
		/// Gets the catalog.
		/// </summary>
		/// <value>
		/// The catalog.
		/// </value>
		public ICatalog Catalog { get; }

		/// <summary>
		/// Used in the constructor to subscribe to ProgramsChanged and TableRenamed, and in Dispose
		/// to unsubscribe. It must be non-null when the constructor runs.
		/// </summary>
		public ITeltaTroApplication Application { get; }

		/// <summary>
		/// Gets the tables.
		/// </summary>
		/// <value>
		/// The tables.
		/// </value>
		public ObservableCollectionEx<TableDataContext> Tables { get; protected set; }

		/// <summary>
		/// Holds the functions this instance added to the shared Functions group.
		/// RemoveRegisteredFunctions can then take exactly those names back out of the group and
		/// the lookup table before a reload.
		/// </summary>
		private List<IntellisenseItem> _registerdFunctions = new List<IntellisenseItem>();

		private ObservableCollectionEx<Connection> _connections = new ObservableCollectionEx<Connection>();

		/// <summary>
		/// Gets the connections.
		/// </summary>
		/// <value>
		/// The connections.
		/// </value>
		public ObservableCollectionEx<Connection> Connections
		{
			get { return _connections; }

			set
			{
				// Assigning the same collection instance again raises no PropertyChanged
				// notification.
				if (Equals(value, _connections))
				{
					return;
				}

				_connections = value;
				OnPropertyChanged("Connections");
			}
		}

		/// <summary>
		/// Built from the static KeywordLookup when the instance is created. That lookup is already
		/// filled by then, because the static constructor runs before any instance field
		/// initializer. Per-instance additions, such as table aliases and registered functions, go
		/// here rather than into the static lookup.
		/// </summary>
		public KeywordLookup LookupTable { get; } = new KeywordLookup(KeywordLookup);

		public ObservableCollectionEx<String> Schemas
		{
			get;
			protected set;
        } = new ObservableCollectionEx<string>();

        public ObservableCollectionEx<TableDataContext> RdbTables
        {
            get;
            protected set;
        } = new ObservableCollectionEx<TableDataContext>();

        /// <summary>
        /// Process-wide lookup. It is cleared and refilled by SetupContext. Functions and
        /// aggregates are added with priority 3, defines 4, operators 5 and token keywords 6.
        /// </summary>
        public static KeywordLookup KeywordLookup = new KeywordLookup();

		/// <summary>
		/// Aggregate definitions read by SetupContext to build the Aggregators group. The static
		/// constructor fills them before SetupContext runs.
		/// </summary>
		public static Collection<ExprColumnDataContext> ExprColumnDataContexts { get; } = new Collection<ExprColumnDataContext>() ;

		/// <summary>
		/// Maps each completion group to its entries keyed case-insensitively. Groups are added
		/// only when their source list is available, so a missing group is possible. Readers such
		/// as AddGenericIntellisenseItems use TryGetValue for that reason.
		/// </summary>
		public static Dictionary<IntellisenseItemGroup, Dictionary<string, IntellisenseItem>> KeywordGroup { get; }  = new Dictionary<IntellisenseItemGroup, Dictionary<string, IntellisenseItem>>();

		/// <summary>
		/// Each nullable color is a lazy cache filled on first use in GetSyntaxColor. If the
		/// resource lookup fails once, the blue fallback is cached and never retried.
		/// </summary>
		private static Color? _keywordHighlightColor = null;

		private static Color? _operatorHighlightColor = null;

		private static Color? _functionHighlightColor = null;

		private static Color? _literalHighlightColor = null;

		private static Color? _identifierHighlightColor = null;

		private static Color? _definesHighlightColor = null;

		private static Color? _scriptVarHighlightColor = null;

		/// <summary>
		/// Indexes KeywordGroup directly, so it throws KeyNotFoundException if the group is absent.
		/// SetupContext always adds the Operators group.
		/// </summary>
		public static Dictionary<string, IntellisenseItem> Operators
		{
			get
			{
				return KeywordGroup[IntellisenseItemGroup.Operators];
			}
		}
		/// <summary>
		/// Throws KeyNotFoundException when the core controller gave no function list, because
		/// SetupDefaultFunctionList then never adds the Functions group. FunctionsDictionary
		/// forwards here and has the same precondition.
		/// </summary>
		public static Dictionary<string, IntellisenseItem> Functions
		{
			get
			{
				return KeywordGroup[IntellisenseItemGroup.Functions];
			}
		}

		/// <summary>
		/// The Aggregators group exists only when ExprColumnDataContexts is non-empty; the static
		/// constructor always adds ten entries.
		/// </summary>
		public static Dictionary<string, IntellisenseItem> Aggregators
		{
			get
			{
				return KeywordGroup[IntellisenseItemGroup.Aggregators];
			}
		}

		/// <summary>
		/// The aggregate definitions must be in place before SetupContext, which turns each one
		/// into an Aggregators entry with its own KeywordLookup line.
		/// </summary>
		static IntellisenseEditorModelBase()
		{
			// Real Aggregates
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.AggregateBuffer.ToString(), NumParams = 4, ReturnType = FunctionDTType.Object });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.AggregateCombine.ToString(), NumParams = 1, ReturnType = FunctionDTType.Object });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.AggregateConvexHull.ToString(), NumParams = 1, ReturnType = FunctionDTType.Object });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.AggregateMBR.ToString(), NumParams = 1, ReturnType = FunctionDTType.Object });
				ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.Sum.ToString(), NumParams = 1, ReturnType = FunctionDTType.Float });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.Max.ToString(), NumParams = 1, ReturnType = FunctionDTType.Float  });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.Min.ToString(), NumParams = 1, ReturnType = FunctionDTType.Float  });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.Avg.ToString(), NumParams = 1, ReturnType = FunctionDTType.Float  });
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.WtAvg.ToString(), NumParams = 2, ReturnType = FunctionDTType.Float  });
			// Count is the only aggregate declared with a Numeric return type. The buffer,
			// combine, convex hull and MBR aggregates return Object, and the rest return Float.
			ExprColumnDataContexts.Add(new ExprColumnDataContext() { Name = Aggregates.Count.ToString(), NumParams = 1, ReturnType = FunctionDTType.Numeric  });

			SetupContext();
		}

		/// <summary>
		/// Maps a completion group to its highlight color. Related groups share one cached color:
		/// the statement-keyword groups use the keyword color, and Functions and Aggregators share
		/// the function color. Groups not listed fall through to plain blue, which is never cached.
		/// </summary>
		internal static Color GetSyntaxColor(IntellisenseItemGroup grp)
		{
			Color clr = Colors.Blue;

			if (grp == IntellisenseItemGroup.Keywords ||
				grp == IntellisenseItemGroup.SelectStmtKeywords ||
				grp == IntellisenseItemGroup.UpdateStmtKeywords ||
				grp == IntellisenseItemGroup.InsertStmtKeywords ||
				grp == IntellisenseItemGroup.DeleteStmtKeywords ||
				grp == IntellisenseItemGroup.QueryKeywords)
			{
				// The resource is read only the first time any group of this family asks for its
				// color. Later calls reuse the stored value.
				if(!_keywordHighlightColor.HasValue)
				{
					_keywordHighlightColor = GetColorFromResourceString("KeywordSyntaxHighlightBrush");
				}
				clr = _keywordHighlightColor.Value;
			}
			else if (grp == IntellisenseItemGroup.Operators)
			{
				if (!_operatorHighlightColor.HasValue)
				{
					_operatorHighlightColor = GetColorFromResourceString("OperatorSyntaxHighlightBrush");
				}
				clr = _operatorHighlightColor.Value;
			}
			else if (grp == IntellisenseItemGroup.Defines || 
				grp == IntellisenseItemGroup.GenericDefines)
			{
				if (!_definesHighlightColor.HasValue)
				{
					_definesHighlightColor = GetColorFromResourceString("DefineSyntaxHighlightBrush");
				}
				clr = _definesHighlightColor.Value;
			}
			else if (grp == IntellisenseItemGroup.Functions ||
				grp == IntellisenseItemGroup.Aggregators)
			{
				if (!_functionHighlightColor.HasValue)
				{
					_functionHighlightColor = GetColorFromResourceString("FunctionSyntaxHighlightBrush");
				}
				clr = _functionHighlightColor.Value;
			}
			else if (grp == IntellisenseItemGroup.Units ||
				grp == IntellisenseItemGroup.Literals)
			{
				if (!_literalHighlightColor.HasValue)
				{
					_literalHighlightColor = GetColorFromResourceString("LiteralSyntaxHighlightBrush");
				}
				clr = _literalHighlightColor.Value;
			}
			else if (grp == IntellisenseItemGroup.SelectedTables ||
				grp == IntellisenseItemGroup.SelectedTableColumns ||
				grp == IntellisenseItemGroup.AllTableColumns ||
				grp == IntellisenseItemGroup.AllTables ||
				grp == IntellisenseItemGroup.AllTablesExcludingSelected || 
				grp == IntellisenseItemGroup.AllQueryTables)
			{
				if (!_identifierHighlightColor.HasValue)
				{
					_identifierHighlightColor = GetColorFromResourceString("IdentifierSyntaxHighlightBrush");
				}
				clr = _identifierHighlightColor.Value;
			}
			else if (grp == IntellisenseItemGroup.Variables)
			{
				if (!_scriptVarHighlightColor.HasValue)
				{
					_scriptVarHighlightColor = GetColorFromResourceString("ScriptVariableSyntaxHighlightBrush");
				}
				clr = _scriptVarHighlightColor.Value;
			}

			return clr;
		}

		/// <summary>
		/// Resolves a style key to a media color, returning blue unless the converter yields an
		/// actual Color.
		/// </summary>
		private static Color GetColorFromResourceString(string resStr)
		{
			Color clr = Colors.Blue;

            var t = TeltaTro.StyleResources.Converters.StyleKeyToMediaColorProvider.Convert(resStr);
            // The converter's result is rejected when it is null, DependencyProperty.UnsetValue,
            // or any non-Color object.
            if (t != null && t != System.Windows.DependencyProperty.UnsetValue && t is Color color)
			{
				clr = color;
			}
			return clr;
		}

		/// <summary>
		/// Fills in parameter types, default values and define filters for a function from its
		/// definition data. Each of the three parts has its own try block, so a failure in one
		/// leaves the others intact. A failing part is reset to null.
		/// </summary>
		private static void FillInFunctionDetails(ref IntellisenseItem fi, string func)
		{
            try
            {
                // With zero parameters the method returns here, so the define filters below are
                // not read either.
                if (fi.NumParameter == 0)
                {
                    // dont bother reading the values, there are no parameters
                    return;
                }
                // Expects a comma-separated list of type names. Each name is parsed
                // case-insensitively into FunctionDTType, and names that do not parse are dropped.
                var fcnParameters = Identifier.GetFcnParamType(func);
                if (fcnParameters != null)
                {
                    fi.ParameterTypes = new List<FunctionDTType>();
                    foreach (var item in fcnParameters.Split(','))
                    {
                        var val = FunctionDTType.None;
                        if (Enum.TryParse(item, true, out val))
                        {
                            fi.ParameterTypes.Add(val);
                        }
                    }
                    // The list is kept only when every parameter got a type. For example,
                    // NumParameter 2 with "Float,Bogus" parses one entry, so 1 ≠ 2 and
                    // ParameterTypes becomes null.
                    if (fi.ParameterTypes.Count != fi.NumParameter)
                    {
                        fi.ParameterTypes.Clear();
                        fi.ParameterTypes = null;
                    }
                }
            }
            catch
            {
                // An exception part way through may leave a partly filled list, so it is cleared
                // and dropped.
                if (fi.ParameterTypes != null)
                {
                    fi.ParameterTypes.Clear();
                    fi.ParameterTypes = null;
                }
            }

            try
            {
                var fcnDefaultparams = Identifier.GetFcnParamDef(func);
                if (fcnDefaultparams != null)
                {
                    fi.DefaultParameterValues = fcnDefaultparams.Split(',');
                    // Default values are kept only when their count equals NumParameter. For
                    // example, "1,2" for a three-parameter function becomes null.
                    if (fi.DefaultParameterValues.Length != fi.NumParameter)
                    {
                        fi.DefaultParameterValues = null;
                    }
                }
            }
            catch
            {
                fi.DefaultParameterValues = null;
            }
            try
            {
                var actionLevelStr = Identifier.GetFcnDefineFilter(func);
                // There is no count check here. A blank or missing filter string leaves
                // DefineFilters unchanged.
                if (!string.IsNullOrWhiteSpace(actionLevelStr))
                {
                    fi.DefineFilters = actionLevelStr.Split(',');
                }
            }
            catch
            {
                fi.DefineFilters = null;
            }
        }

        /// <summary>
        /// MiFcn.def has all the functions but they are not categorized.
        /// Get the function signatures from MiPro and get the remaining information from mifcn.def
        /// </summary>
        private static void SetupDefaultFunctionList()
        {
            // If CommandController is not an ICoreController, the result is null and no Functions
            // group is created. The Functions property then throws.
            var fcnNames = (TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)?.GetFunctionList();
            if (fcnNames != null)
            {
                // Any earlier Functions group is dropped so the rebuilt dictionary fully replaces
                // it.
                KeywordGroup.Remove(IntellisenseItemGroup.Functions);
                // Distinct
                var itemDict = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
                // get the function signature from MiPro
                foreach (var item in fcnNames.Split(';').ToList())
                {
                    try
                    {
                        // Starts from a bare "name()" template. It is replaced below by
                        // NameWithParametersWithoutReturn once the parameter count is known.
                        var iItem = new IntellisenseItem(item, item + "()", 1, "");
                        var fcnInfo = new TeltaTro.MelsaNex.MBFcnInfo();

                        if ((TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)
                            .GetFcnInfo(item, out fcnInfo))
                        {
                            iItem.NumParameter = fcnInfo.numParameters;
                            iItem.ReturnType
                               = ColumnHelper.GetColType((TeltaTro.Types.Data.ColumnType)fcnInfo.returnType);
                            iItem.HasOptionalParams = fcnInfo.hasOptionalParam;

                            // Additional info not found in MiPro. get fom mifcn.def
                            iItem.Details = Identifier.GetFcnDesc(item) ?? string.Empty;
                            FillInFunctionDetails(ref iItem, item);

                            // Names compare case-insensitively, so a repeated name throws here.
                            // The surrounding catch then skips that entry before it reaches
                            // KeywordLookup.
                            itemDict.Add(item, iItem);
                            // Functions are matched in the lookup by name plus an opening
                            // parenthesis, so a bare word with the same spelling is not colored as
                            // a function.
                            KeywordLookup.Add(new Tuple<string, Color, string, int>(iItem.Name + "(",
                                            GetSyntaxColor(IntellisenseItemGroup.Functions), iItem.Details, 3));
                        }
                        iItem.Template = iItem.NameWithParametersWithoutReturn;
                    }
                    catch { }
                }
                KeywordGroup.Add(IntellisenseItemGroup.Functions, itemDict);
            }
        }

        /// <summary>
        /// Setups the context.
        /// </summary>
        private static void SetupContext()
        {
			// Both shared stores are emptied first, so calling SetupContext again rebuilds every
			// group instead of appending duplicates.
			KeywordGroup.Clear();
			KeywordLookup.Clear();

			// Functions go first. The aggregate entries added next use the same KeywordLookup and
			// must not be cleared by it.
			SetupDefaultFunctionList();

			if (ExprColumnDataContexts != null && ExprColumnDataContexts.Count > 0)
			{
				var aggregateFunctions = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
				foreach (var item in ExprColumnDataContexts)
				{
					// Aggregates take their template text from Alias, and their parameter count
					// and return type from the definitions above. The description comes from the
					// function definition data.
					var iItem = new IntellisenseItem(item.Name, item.Alias, 1)
					{
						NumParameter = item.NumParams,
						ReturnType = item.ReturnType,
						Details = Identifier.GetFcnDesc(item.Name) ?? string.Empty
					};
					FillInFunctionDetails(ref iItem, item.Name);
					iItem.Template = iItem.NameWithParametersWithoutReturn;
					// Count gets a cursor offset of 0, which leaves the caret at the end of the
					// inserted template.
					if(item.Name == Aggregates.Count.ToString())
					{
						iItem.CursorPosFromEnd = 0;
					}

					aggregateFunctions.Add(item.Name, iItem);
					KeywordLookup.Add(new Tuple<string, Color, string, int>(iItem.Name + "(", GetSyntaxColor(IntellisenseItemGroup.Aggregators), iItem.Details, 3));
				}
				KeywordGroup.Add(IntellisenseItemGroup.Aggregators, aggregateFunctions);
			}

			// Each define entry is a semicolon-separated item whose first space-separated word
			// becomes its key. Add throws if two items share that word in any letter case, and
			// nothing here catches it.
			var defIdentifiers = (TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)?.GetDefinesList();
			if (defIdentifiers != null)
			{
				var defDict = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
				// get the function signature from MiPro
				foreach (var item in defIdentifiers.Split(';').ToList())
				{
					var defKeyword = item.Split(' ')[0];
					var iItem = new IntellisenseItem(item, defKeyword);
					defDict.Add(defKeyword, iItem);
					KeywordLookup.Add(new Tuple<string, Color, string, int>(iItem.Template, GetSyntaxColor(IntellisenseItemGroup.Defines), iItem.Details, 4));
				}
				KeywordGroup.Add(IntellisenseItemGroup.Defines, defDict);
			}
            // Built the same way as the defines above, but kept in a separate GenericDefines group
            // with its own lookup entries.
            var genericDefines = (TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)?.GetGenericDefinesList();
            if (genericDefines != null)
            {
                var genericDefDict = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
                // get the function signature from MiPro
                foreach (var item in genericDefines.Split(';').ToList())
                {
                    var defKeyword = item.Split(' ')[0];
                    var iItem = new IntellisenseItem(item, defKeyword);
                    genericDefDict.Add(defKeyword, iItem);
                    KeywordLookup.Add(new Tuple<string, Color, string, int>(iItem.Template, GetSyntaxColor(IntellisenseItemGroup.GenericDefines), iItem.Details, 4));
                }
                KeywordGroup.Add(IntellisenseItemGroup.GenericDefines, genericDefDict);
            }

            var operatorIdentifiers = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
			// Multi-word operators such as "Contains Entire" and "Entirely Within" are single
			// entries because the list is split only on semicolons.
			var operatorStr = "=;<>;>;<;>=;<=;+;-;*;/;^;();And;Or;Not;Like;Between;Contains;Contains Entire;Within;Entirely Within;Intersects;In;Any;All".Split(';');
            foreach (var item in operatorStr)
			{
				var iItem = new IntellisenseItem(item);
				// Symbolic operators and "()" get a trailing space as their template. Word
				// operators not matched below keep the template the IntellisenseItem constructor
				// gives them.
				if (item == "=" || item == "<>" || item == ">" || item == "<" || item == ">=" || item == "<=" || item == "+" || item == "-" || item == "()")
				{
					iItem.Template = item + " ";
				}
				else if (item == "Like")
				{
					// The template is Like "%%". An offset of 2 from the end places the caret
					// between the two percent signs.
					iItem.Template = item + " \"%%\"";
					iItem.CursorPosFromEnd = 2;
				}
				else if (item == "In")
				{
					// An offset of 1 puts the caret inside the parentheses of "In ()". Any and All
					// below work the same way.
					iItem.Template = item + " ()";
					iItem.CursorPosFromEnd = 1;
				}
				else if (item == "Any")
				{
					iItem.Template = item + " ()";
					iItem.CursorPosFromEnd = 1;
				}
				else if (item == "All")
				{
					iItem.Template = item + " ()";
					iItem.CursorPosFromEnd = 1;
				}
				else if (item == "Between")
				{
					// Between 5 And 10
					iItem.Template = item + "  And";
					// The template is "Between  And". The text " And" is 4 characters, so the
					// caret lands between the two spaces, ready for the lower bound.
					iItem.CursorPosFromEnd = 4;
				}
				operatorIdentifiers.Add(item, iItem);
				// Operators are keyed in the lookup by their display name alone, with priority 5.
				KeywordLookup.Add(new Tuple<string, Color, string, int>(iItem.Name, GetSyntaxColor(IntellisenseItemGroup.Operators), iItem.Details, 5));

			}
			KeywordGroup.Add(IntellisenseItemGroup.Operators, operatorIdentifiers);

			var tokenIdentifiers = (TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)?.GetTokensList();
			if (tokenIdentifiers != null)
			{
				// A fixed en-US TextInfo keeps title-casing independent of the user's culture. For
				// example, "order by" becomes "Order By". ToTitleCase leaves words written
				// entirely in capitals unchanged.
				var en_US = new CultureInfo("en-US", false).TextInfo;
				var tIdDict = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
				// get the function signature from MiPro
				foreach (var item in tokenIdentifiers.Split(';').ToList())
				{
					var keyword = en_US.ToTitleCase(item);
					var iItem = new IntellisenseItem(keyword, keyword +" ");
					tIdDict.Add(keyword, iItem);
					KeywordLookup.Add(new Tuple<string, Color, string, int>(iItem.Name, GetSyntaxColor(IntellisenseItemGroup.Keywords), iItem.Details, 6));
				}
				KeywordGroup.Add(IntellisenseItemGroup.Keywords, tIdDict);
			}
			// reserved keywords
			var reservedIdentifiers = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
            // Statement starters for the QueryKeywords group. They get no KeywordLookup entries
            // here.
            var statementKeywords = "Delete;Insert;Select;Update".Split(';').ToList();
            foreach (var item in statementKeywords)
			{
                IntellisenseItem iItem = null;
				if (item == "Insert")
				{
					// In each of these templates the numeric argument equals the length of the
					// text after the double space. For example, " Set" is 4 and " Where" is 6.
					// Insert passes no number.
					iItem = new IntellisenseItem(item, "Insert  Into ");
				}
				else if (item == "Update")
				{
					iItem = new IntellisenseItem(item, "Update  Set", 4);
				}
				else if (item == "Delete")
				{
					iItem = new IntellisenseItem(item, "Delete  Where", 6);
				}
				else
				{
					iItem = new IntellisenseItem(item, "Select  From", 5);
				}
				reservedIdentifiers.Add(item, iItem);
			}
			KeywordGroup.Add(IntellisenseItemGroup.QueryKeywords, reservedIdentifiers);

			// Select templates reuse the "Select  From" form. Every other clause word inserts
			// itself followed by one space.
			var selectIdentifiers = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
			var selectStr = "Select;From;Cross Join;Where;As;Object;Group By;Order By;Into;NoSelect;Hide;Asc;Desc;Update For".Split(';');
			foreach (var item in selectStr)
			{
				IntellisenseItem iItem = null;
				if (item == "Select")
				{
					iItem = new IntellisenseItem(item, "Select  From", 5);

				}
				else
				{
					iItem = new IntellisenseItem(item, item + " ");
				}

				selectIdentifiers.Add(item, iItem);
			}
			KeywordGroup.Add(IntellisenseItemGroup.SelectStmtKeywords, selectIdentifiers);

			// Update stmt
			var updateIdentifiers = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
			// Update-statement words. Only Update itself gets a two-part template.
			var updateStr = "Update;Set;Where;Rowid;DropIndex;Auto;On;Off".Split(';');
			foreach (var item in updateStr)
			{
				IntellisenseItem iItem = null;
				if (item == "Update")
				{
					iItem = new IntellisenseItem(item, "Update  Set", 4);
				}
				else
				{
					iItem = new IntellisenseItem(item, item + " ");
				}

				updateIdentifiers.Add(item, iItem);
			}
			KeywordGroup.Add(IntellisenseItemGroup.UpdateStmtKeywords, updateIdentifiers);

			// Delete stmt
			var deleteIdentifiers = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
			// Delete-statement words. Object gets the template "Object From ", so the two words
			// are inserted together.
			var deleteStr = "Delete;Object;From;Where;Rowid;DropIndex;Auto;On;Off".Split(';');
			foreach (var item in deleteStr)
			{
				IntellisenseItem iItem = null;
				if (item == "Delete")
				{
					iItem = new IntellisenseItem(item, "Delete  Where", 6);
				}
				else if (item == "Object")
				{
					iItem = new IntellisenseItem(item, "Object From ");
				}
				else
				{
					iItem = new IntellisenseItem(item, item + " ");
				}

				deleteIdentifiers.Add(item, iItem);
			}
			KeywordGroup.Add(IntellisenseItemGroup.DeleteStmtKeywords, deleteIdentifiers);

			// Insert stmt
			var InsertIdentifiers = new Dictionary<string, IntellisenseItem>(StringComparer.OrdinalIgnoreCase);
			// Insert-statement words. Unlike the QueryKeywords entry, Insert here inserts "Insert
			// Into " with a single space and no numeric argument.
			var InsertStr = "Insert;Into;Values;DropIndex;Auto;On;Off".Split(';');
			foreach (var item in InsertStr)
			{
				IntellisenseItem iItem = null;
				if (item == "Insert")
				{
					iItem = new IntellisenseItem(item, "Insert Into ");
				}
				else
				{
					iItem = new IntellisenseItem(item, item + " ");
				}

				InsertIdentifiers.Add(item, iItem);
			}
			KeywordGroup.Add(IntellisenseItemGroup.InsertStmtKeywords, InsertIdentifiers);
		}

		/// <summary>
		/// The order of steps matters. Handlers are attached first, then connections are copied
		/// from the core controller, then SetupModel runs. The catalog's table collection is
		/// watched only after that.
		/// </summary>
		public IntellisenseEditorModelBase(ITeltaTroApplication application, ICatalog catalog)
		{
			Application = application;
			Catalog = catalog;

			Application.Events.ProgramsChanged += Events_ProgramsChanged;
			Application.Events.TableRenamed += Events_TableRenamed;

			// Connections come from the core controller at construction time and are not refreshed
			// later by this class.
			foreach (var conn in TeltaTro.Application.MICore.Instance.CoreController.GetConnections())
			{
				Connections.Add(conn);
			}

			_disposedValue = false;

			// SetupModel is a virtual call made from the base constructor, so derived constructor
			// bodies have not run yet. The cast below throws if Catalog.Tables is not a
			// TeltaTroObservableCollection of ITable.
			SetupModel();

			((TeltaTroObservableCollection<ITable>)Catalog.Tables).CollectionChanged += OnCatalogTableCollectionChanged;
        }

        /// <summary>
        /// Determines what the intellisense context is. Depending on the context
        /// different things can be returned.
        /// </summary>
        /// <param name="text">The text</param>
        /// <returns>The intellisense context</returns>
        public ScriptType GetIntellisenseContext(string text)
        {
            // Undefined is returned for blank text, for text with no statement keyword, and for
            // any exception during the split or scan.
            var retVal = ScriptType.Undefined;
            try
            {
                if (!string.IsNullOrWhiteSpace(text))
                {
                    // The text is padded with spaces, split by the SQL split pattern and reversed.
                    // The scan therefore meets the statement keyword nearest the end of the text
                    // first.
                    var wordss = Regex.Split(" " + text + " ", SqlParser.SqlSplitRegex, RegexOptions.IgnoreCase).ToList().Reverse<string>().ToList();
                    for (int i = 0; i < wordss.Count; i++)
                    {
                        var stmtKeyword = wordss[i].Trim();
                        if (string.IsNullOrWhiteSpace(stmtKeyword))
                        {
                            continue;
                        }
                        // Matching is by prefix and ignores case, so any piece starting with these
                        // letters counts as the keyword.
                        if (stmtKeyword.StartsWith("select", StringComparison.OrdinalIgnoreCase))
                        {
                            // select .... or insert into....select..
                            retVal = ScriptType.SelectScriptType;
                            // The reversed list runs backwards through the text. Checking i + 1
                            // after this increment looks two entries past the select, toward the
                            // start of the text. If that entry starts with "values", the statement
                            // is rejected. If there is no such entry, the result is also
                            // Undefined.
                            i++;
                            if (i + 1 < wordss.Count)
                            {
                                if (wordss[i + 1].Trim().StartsWith("values", StringComparison.OrdinalIgnoreCase))
                                {
                                    //..values...select.. so this statement isnt valid
                                    retVal = ScriptType.Undefined;
                                    break;
                                }
                            }
                            else
                            {
                                //just select...
                                retVal = ScriptType.Undefined;
                            }
                            break;
                        }
                        else if (stmtKeyword.StartsWith("update", StringComparison.OrdinalIgnoreCase))
                        {
                            retVal = ScriptType.UpdateScriptType;
                            break;
                        }
                        else if (stmtKeyword.StartsWith("delete", StringComparison.OrdinalIgnoreCase))
                        {
                            retVal = ScriptType.DeleteScriptType;
                            break;
                        }
                        else if (stmtKeyword.StartsWith("insert", StringComparison.OrdinalIgnoreCase))
                        {
                            // An insert with no later select maps to the select context. This is
                            // the same type returned for insert-into-select text.
                            retVal = ScriptType.SelectScriptType;
                            break;
                        }
                    }
                }
			}
			catch
			{
                retVal = ScriptType.Undefined;
            }
            return retVal;
        }

        /// <summary>
        /// Adds the items of the specified group to the given list of completion items.
        /// </summary>
        /// <param name="itemType">The group of items to add.</param>
        /// <param name="listToUpdate">The list that receives the completion items.</param>
        /// <param name="token">The token.</param>
        /// <param name="scriptType">The script type.</param>
        /// <param name="defineFilters">Prefixes that defines must start with to be added.</param>
        public virtual void AddGenericIntellisenseItems(IntellisenseItemGroup itemType, ICollection<AutoCompleteItem> listToUpdate, int token, ScriptType scriptType = ScriptType.Undefined, string[] defineFilters = null)
        {
            // Any exception is swallowed, so listToUpdate may be left partly filled and callers
            // receive no error.
            try
            {
                Dictionary<string, IntellisenseItem> groupItems = null;
                // Filtering applies only to Defines with a non-empty filter array. Defines with
                // null or empty filters take the general branch below and are all added.
                if (itemType == IntellisenseItemGroup.Defines && defineFilters != null && defineFilters.Length != 0)
                {
                    if (KeywordGroup.TryGetValue(itemType, out groupItems))
                    {
                        foreach (var item in groupItems)
                        {
                            // A define is included when its key starts with any filter, compared
                            // case-sensitively. FirstOrDefault returns the matching filter, and
                            // the whitespace test means a blank filter never counts as a match.
                            if (!string.IsNullOrWhiteSpace(defineFilters.FirstOrDefault(x => item.Key.StartsWith(x))))
                            {
                                var autoCompleteItem = new AutoCompleteItem()
                                {
                                    DisplayName = item.Value.Name,
                                    Template = item.Value.Template,
                                    CursorPosition = item.Value.CursorPosFromEnd,
                                    Token = token,
                                    TokenColor = GetSyntaxColor(itemType),
                                    Description = item.Value.Details
                                };
                                listToUpdate.Add(autoCompleteItem);
                            }
                        }
                    }
                }
                else if (KeywordGroup.TryGetValue(itemType, out groupItems))
                {
                    // Each entry becomes one completion item carrying the caller's token and the
                    // group's cached color.
                    foreach (var item in groupItems)
                    {
                        var autoCompleteItem = new AutoCompleteItem()
                        {
                            DisplayName = item.Value.Name,
                            Template = item.Value.Template,
                            CursorPosition = item.Value.CursorPosFromEnd,
                            Token = token,
                            TokenColor = GetSyntaxColor(itemType)
                        };
                        // Functions and aggregates override the stored template with
                        // NameWithParametersWithoutReturn. Their description puts the full
                        // signature on the first line and the details on the next.
                        if (itemType == IntellisenseItemGroup.Aggregators || itemType == IntellisenseItemGroup.Functions)
                        {
                            autoCompleteItem.Description = item.Value.NameWithParameters + "\r\n" + item.Value.Details;
                            autoCompleteItem.Template = item.Value.NameWithParametersWithoutReturn;
                        }
                        else
                        {
                            autoCompleteItem.Description = item.Value.Details;
                        }
                        listToUpdate.Add(autoCompleteItem);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Moves a renamed table's lookup entries from the old alias to the new one. The table is
		/// found by its new alias, so nothing happens unless Tables already lists it under that
		/// name. Tables must be non-null before this event fires.
		/// </summary>
		private void Events_TableRenamed(object sender, TableRenameEventArgs e)
		{
            if (Tables.Count > 0 && e != null && !string.IsNullOrEmpty(e.NewTableAlias) && !string.IsNullOrEmpty(e.OldTableAlias))
            {
                var table = Tables.FirstOrDefault(x => string.Compare(x.TableAlias, e.NewTableAlias, StringComparison.OrdinalIgnoreCase) == 0);
                if (table != null)
                {
                    var clr = GetSyntaxColor(IntellisenseItemGroup.AllTables);
                    // The table alias is re-added with priority 1, and each "alias.column" entry
                    // with priority 2. Both use the identifier color, and each column's
                    // description is its type.
                    LookupTable.Remove(e.OldTableAlias);
                    LookupTable.Add(e.NewTableAlias, clr, table.Description, 1);
                    foreach (var col in table.Columns)
                    {
                        var colName = col.Column.Name;
                        LookupTable.Remove(e.OldTableAlias + "." + colName);
                        LookupTable.Add(e.NewTableAlias + "." + colName, clr, col.Column.Type.ToString(), 2);
                    }
                    // Notifies bindings on the table context that its Alias changed.
                    table.OnPropertyChanged(nameof(TableDataContext.Alias));
                }
            }
        }

        /// <summary>
        /// Gets the registered function signatures from MiPro and adds them to the function list.
        /// </summary>
        private void SetupRegisteredFunctionList()
        {
            // Reloads registered functions into the shared Functions group. If the controller
            // returns no list, only the previous registrations are removed.
            Action SetupRegisteredFunctionList = () =>
            {
                var fcnNames = (TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)?.GetRegisteredFunctionList();
                if (fcnNames != null)
                {
                    // This instance's previous registrations are taken out first, so a reload does
                    // not leave stale names behind.
                    RemoveRegisteredFunctions();
                    Dictionary<string, IntellisenseItem> fcnDict = null;
                    // Registered functions are merged into the shared Functions dictionary. If
                    // that group was never built, nothing is added.
                    if (KeywordGroup.TryGetValue(IntellisenseItemGroup.Functions, out fcnDict) && fcnDict != null)
                    {
                        // get the function signature from MiPro
                        foreach (var item in fcnNames.Split(';').ToList())
                        {
                            if (string.IsNullOrWhiteSpace(item))
                                continue;
                            try
                            {
                                var iItem = new IntellisenseItem(item, item + "()", 1, "");
                                var fcnInfo = new TeltaTro.MelsaNex.MBFcnInfo();

                                if ((TeltaTro.Commands.MapBasicCommand.CommandController as GartaTix.ICoreController)
                                    .GetFcnInfo(item, out fcnInfo))
                                {
                                    iItem.NumParameter = fcnInfo.numParameters;
                                    iItem.ReturnType
                                       = ColumnHelper.GetColType((TeltaTro.Types.Data.ColumnType)fcnInfo.returnType);

                                    // Registered functions take their description from the
                                    // controller's info, not from the function definition data.
                                    iItem.Details = fcnInfo.description ?? string.Empty;

                                    // Remove followed by Add replaces any existing entry with the
                                    // same name, including a built-in function, instead of
                                    // throwing on the duplicate.
                                    fcnDict.Remove(item);
                                    fcnDict.Add(item, iItem);
                                    // Unlike the built-in functions, these lookup entries go into
                                    // this instance's LookupTable, not the static KeywordLookup.
                                    LookupTable.Add(new Tuple<string, Color, string, int>(iItem.Name + "(",
                                                    GetSyntaxColor(IntellisenseItemGroup.Functions), iItem.Details, 3));
                                }
                                iItem.Template = iItem.NameWithParametersWithoutReturn;
                                // The name is recorded so RemoveRegisteredFunctions can remove it
                                // later. This happens even when GetFcnInfo failed and nothing was
                                // added.
                                _registerdFunctions.Add(iItem);
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    RemoveRegisteredFunctions();
                }
            };
            SetupRegisteredFunctionList();
        }

        /// <summary>
        /// Removes each recorded name from the shared Functions group and from this instance's
        /// lookup table.
        /// </summary>
        private void RemoveRegisteredFunctions()
        {
            try
            {
                Dictionary<string, IntellisenseItem> fcnDict = null;
                if (KeywordGroup.TryGetValue(IntellisenseItemGroup.Functions, out fcnDict) && fcnDict != null)
                {
                    foreach (var item in _registerdFunctions)
                    {
                        fcnDict.Remove(item.Name);
                        LookupTable.Remove(item.Name + "(");
                    }
                }
            }
            finally
            {
                // The finally block empties the record even when removal throws, so the same names
                // are never removed twice.
                _registerdFunctions.Clear();
            }
        }

        /// <summary>
        /// Each change to the application's programs triggers a full reload of registered
        /// functions.
        /// </summary>
        private void Events_ProgramsChanged(object sender, ProgramsChangedEventArgs e)
        {
            SetupRegisteredFunctionList();
        }

        #region IDisposable

        /// <summary>
        /// Runs the managed cleanup path in Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        
        private bool _disposedValue; // To detect redundant calls

        /// <summary>
        /// Setups the model.
        /// </summary>
        protected abstract void SetupModel();

        /// <summary>
        /// Attached in the constructor after SetupModel and detached in Dispose. Derived classes
        /// react to tables being added to or removed from the catalog here.
        /// </summary>
        protected abstract void OnCatalogTableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        /// <summary>
        /// Dispose managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing once the flag is set.
            if (!_disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // Detaching these handlers stops the application events from keeping this
                        // instance alive and calling into it after disposal.
                        Application.Events.ProgramsChanged -= Events_ProgramsChanged;
                        Application.Events.TableRenamed -= Events_TableRenamed;


                        if (Catalog != null)
                        {
                            ((TeltaTroObservableCollection<ITable>)Catalog.Tables).CollectionChanged -= OnCatalogTableCollectionChanged;
                        }

                        // Tables is assigned only by derived code, so it must be non-null by the
                        // time Dispose runs.
                        Tables.Clear();
                    }
                }
                finally
                {
                    // Set in finally, so the instance counts as disposed even if a step above
                    // threw.
                    _disposedValue = true;
                }
            }
        }

        #endregion
    }
}
