/*
 * Builds the view model behind an input dialog from one of three sources (a script's variable
 * definitions, a table's columns, or a list of property dictionaries) and supplies helpers that
 * turn attribute strings into WPF property values. Each CreateModel overload first stores the
 * catalog, window list and map set in static fields, then walks its source and turns the entries
 * into InputDialogVariable objects through a CreateVariable overload. The string-based
 * CreateVariable evaluates the default-value expression. For table, column, layer and window types
 * it also fills the choice list, evaluating a filter expression once per candidate after pointing
 * the script context at that candidate. GetValue, SetFrameworkElementProperty and
 * SetFrameworkElementPropertyBinding work as a set: a property name is resolved to its dependency
 * property by reflection, and a string is converted to that property's type before it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

using TeltaTro.Commands;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTro.Application;

using GartaTix;

namespace TeltaTro.Controls.Models
{
    /// <summary>
    /// Holds the dialog's title, description, help-button settings and the ordered list of
    /// variables; the setters of the bindable properties raise change notifications, while
    /// Variables and DialogProperties do not.
    /// </summary>
    internal class InputDialogModel : ViewModelBase
    {
        /// <summary>
        /// Filled in place by the ProcessVariables overloads, so the list order is the order the
        /// variables were added.
        /// </summary>
        public List<InputDialogVariable> Variables { get; set; } = new List<InputDialogVariable>();

        private string _title;
        private string _description;

        /// <summary>
        /// A null title is replaced by the resource default title, so Title is never null after
        /// this constructor.
        /// </summary>
        public InputDialogModel(string title)
        {
            _title = title;
            if (_title == null) _title = Properties.Resources.InputDialog_DefaultTitle;
            ShowHelpButton = false;
        }

        /// <summary>
        /// Used by the CreateModel factories, which set Title and Description through the object
        /// initializer and so raise change notifications for them.
        /// </summary>
        public InputDialogModel()
        {
        }

        /// <summary>
        /// Only assigned by the dictionary-based CreateModel, and only when a non-null dictionary
        /// is passed; otherwise it stays null.
        /// </summary>
        public IDictionary<string, object> DialogProperties { get; set; }

        /// <summary>
        /// HelpButtonCommand, HelpButtonCommandParameter and ShowHelpButton store to the private
        /// fields declared further down and notify on every set, even when the value is unchanged.
        /// </summary>
        public ICommand HelpButtonCommand
        {
            get => _helpButtonCommand;
            set
            {
                _helpButtonCommand = value;
                OnPropertyChanged(nameof(HelpButtonCommand));
            }
        }

        public object HelpButtonCommandParameter
        {
            get => _helpButtonCommandParameter;
            set
            {
                _helpButtonCommandParameter = value;
                OnPropertyChanged(nameof(HelpButtonCommandParameter));
            }
        }

        public bool ShowHelpButton
        {
            get => _showHelpButton;
            set
            {
                _showHelpButton = value;
                OnPropertyChanged(nameof(ShowHelpButton));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Shared by every instance and overwritten by each CreateModel call; the private
        /// CreateVariable overloads read them, so a CreateModel call must set them before any
        /// variable is built.
        /// </summary>
        private static ICatalog _catalog = null;
        private static IWindowList _windows = null;
        private static IMaps _maps = null;

        private ICommand _helpButtonCommand = null;
        private object _helpButtonCommandParameter = null;
        private bool _showHelpButton = false;

        /// <summary>
        /// Title and Description come from the script, and each script variable becomes one dialog
        /// variable, in the script's own order.
        /// </summary>
        internal static InputDialogModel CreateModel(ITeltaTroScript script, ICatalog catalog, IWindowList windows, IMaps maps)
        {
            _catalog = catalog;
            _windows = windows;
            _maps = maps;
            InputDialogModel idlg = new InputDialogModel { Title = script.Name, Description = script.Description };

            // Runs after the static fields are set, because the per-variable CreateVariable reads
            // them to fill table, column, layer and window choices.
            ProcessVariables(idlg.Variables, script.Variables);

            return idlg;
        }

        /// <summary>
        /// Uses the table's display alias as the title and builds the variables from its columns.
        /// </summary>
        internal static InputDialogModel CreateModel(TableDataContext tableDataContext, ICatalog catalog, IWindowList windows, IMaps maps)
        {
            _catalog = catalog;
            _windows = windows;
            _maps = maps;
            InputDialogModel idlg = new InputDialogModel { Title = tableDataContext.DisplayAlias, Description = tableDataContext.Description };

            ProcessVariables(idlg.Variables, tableDataContext.Columns);

            return idlg;
        }

        /// <summary>
        /// Adds one dialog variable per script variable, with no filtering.
        /// </summary>
        private static void ProcessVariables(List<InputDialogVariable> list, IScriptVariables variables)
        {
            foreach (var scrVar in variables)
            {
                var idlgVar = CreateVariable(scrVar);
                list.Add(idlgVar);
            }
        }

        private static InputDialogVariable CreateVariable(IScriptVariable sv)
        {
            // Passes DefaultValueExpr as the value to evaluate and the script variable's
            // Properties dictionary as propDictionary, so the properties string argument is null
            // and is never parsed here.
            return CreateVariable(_catalog, _windows, _maps, sv.Name, sv.Prompt, sv.HelpText, sv.DefaultValueExpr, sv.Type.ToString(), null, sv.ValuesExpr, sv.Properties);
        }

        /// <summary>
        /// Returns "Values" for every column type, so column-based variables always take the branch
        /// that stores ValuesExpr.
        /// </summary>
        private static string ColumnTypeToVariableType(ColumnType type)
        {
            return "Values";
        }

        /// <summary>
        /// The column name serves as both name and prompt, ColProperties lands in the helpText
        /// position, the value expression is empty and the column's Alias is passed as valuesExpr.
        /// </summary>
        private static InputDialogVariable CreateVariable(TableColumnDataContext column)
        {
            return CreateVariable(_catalog, _windows, _maps, column.Column.Name,
                column.Column.Name,
                column.ColProperties,
                "",
                ColumnTypeToVariableType(column.Column.Type), "IsEditable=True;IsTextSearchEnabled=False;AllowNoSelection=True", column.Alias);
        }

        /// <summary>
        /// The value expression is evaluated once, properties are copied or parsed, and then the
        /// type prefix picks how Values is filled.
        /// </summary>
        internal static InputDialogVariable CreateVariable(ICatalog catalog, IWindowList windows, IMaps maps, string name, string prompt, string helpText, string value, string type, string properties, string valuesExpr, IDictionary<string, string> propDictionary = null)
        {
            InputDialogVariable idv = new InputDialogVariable
            {
                Name = name,
                Type = type,
                Prompt = prompt,
                HelpText = helpText
            };
            try
            {
                // An exception during evaluation is not rethrown; its message becomes the
                // variable's value, so the dialog shows the error text in place of a default.
                idv.Value = MapBasicCommand.CommandController.EvalMapBasicCommand(value, false, false);
            }
            catch (Exception ex)
            {
                idv.Value = ex.Message;
            }

            // A supplied dictionary takes precedence over the properties string; when both are
            // given, the string is ignored.
            if (propDictionary != null)
            {
                foreach (var kvp in propDictionary)
                    idv.Properties.Add(kvp.Key, kvp.Value);
            }
            else if (properties != null)
            {
                ScriptVariable.ParseProperties(idv.Properties, properties);
            }

            // Type matching is case-insensitive and by prefix, so "Table" and "TableList" both
            // select this branch.
            if (type.ToLower().StartsWith("table"))
            {
                var list = new List<object>();
                var expr = valuesExpr;

                // Tables are offered in alias order; with a blank filter every table is listed.
                foreach (var tbl in catalog.Tables.OrderBy(tb => tb.Alias))
                {
                    if (!string.IsNullOrWhiteSpace(expr))
                    {
                        try
                        {
                            // The script context is set to the current table before the filter
                            // runs, so the expression is evaluated against that table; a result
                            // other than "T" drops it.
                            MICore.Instance.CoreController.SetScriptContext(-1, tbl.Alias, null, -1, null);
                            if (MapBasicCommand.CommandController.EvalMapBasicCommand(expr, true, true) != "T") continue;
                        }
                        catch { }
                    }

                    list.Add(tbl);
                }

                idv.Values = list;
            }

            if (type.ToLower().StartsWith("column"))
            {
                var list = new List<object>();
                var expr = valuesExpr;

                // Columns are gathered across all tables, tables in alias order and columns in
                // each table's own order.
                foreach (var tbl in catalog.Tables.OrderBy(tb => tb.Alias))
                {
                    foreach (var col in tbl.Columns)
                    {
                        // Object columns are never offered, whatever the filter says.
                        if (ColumnHelper.IsObject(col)) continue;

                        if (!string.IsNullOrWhiteSpace(expr))
                        {
                            try
                            {
                                // The context carries both the table alias and the column name, so
                                // the filter can test either one.
                                MICore.Instance.CoreController.SetScriptContext(-1, tbl.Alias, col.Name, -1, null);
                                if (MapBasicCommand.CommandController.EvalMapBasicCommand(expr, true, true) != "T") continue;
                            }
                            catch { }
                        }


                        list.Add(col);
                    }
                }

                idv.Values = list;
            }

            if (type.ToLower().StartsWith("layer"))
            {
                var list = new List<object>();
                var expr = valuesExpr;

                // With no filter, a filter is built from the most recently activated map window,
                // comparing ScriptContext(1) with that window's id; the loop exits after the first
                // map window, and if there is none the filter stays blank and every layer is
                // listed.
                if (string.IsNullOrWhiteSpace(expr))
                {
                    foreach (var wi in windows.OrderByDescending(wi => wi.ActivatedTime).Where(wi => wi.WindowType == WindowType.Map))
                    {
                        expr = string.Format("ScriptContext(1)={0}", wi.WindowId);
                        break;
                    }
                }

                // Map windows are walked in caption order for listing, independent of the
                // activation order used above.
                foreach (var wi in windows.OrderBy(wi => wi.Caption).Where(wi => wi.WindowType == WindowType.Map))
                {
                    // The layers of each map window are walked in caption order. GetMapByWindowId
                    // may return null, and such a window is skipped.
                    var map = maps.GetMapByWindowId(wi.WindowId);
                    if (map == null) continue;
                    foreach (var lyr in map.Layers)
                    {

                        if (!string.IsNullOrWhiteSpace(expr))
                        {
                            try
                            {
                                // The window id and layer id are set in the context with empty
                                // table and column, and each layer is tested on its own.
                                MICore.Instance.CoreController.SetScriptContext(wi.WindowId, "", "", lyr.Id, null);
                                if (MapBasicCommand.CommandController.EvalMapBasicCommand(expr, true, true) != "T") continue;
                            }
                            catch { }
                        }


                        list.Add(lyr);
                    }
                }
                idv.Values = list;
            }

            // Every window type is a candidate here, not only map windows, sorted by caption.
            if (type.ToLower().StartsWith("window"))
            {
                var list = new List<object>();
                var expr = valuesExpr;

                // As in the other branches, a filter that throws keeps the window.
                foreach (var wi in windows.OrderBy(wi => wi.Caption))
                {
                    if (!string.IsNullOrWhiteSpace(expr))
                    {
                        try
                        {
                            MICore.Instance.CoreController.SetScriptContext(wi.WindowId, null, null, -1, null);
                            if (MapBasicCommand.CommandController.EvalMapBasicCommand(expr, true, true) != "T") continue;
                        }
                        catch { }
                    }
                    list.Add(wi);
                }

                idv.Values = list;
            }

            // The values expression is evaluated first, and its result is read as a
            // semicolon-separated list of items.
            if (type.ToLower().StartsWith("list"))
            {
                idv.Values = new List<object>();
                if (!string.IsNullOrWhiteSpace(valuesExpr))
                {
                    string lstVals = valuesExpr;

                    try
                    {
                        lstVals = MapBasicCommand.CommandController.EvalMapBasicCommand(lstVals, false, false);
                    }
                    catch (Exception ex)
                    {
                        // On an evaluation error the exception message itself is split as the list
                        // text.
                        lstVals = ex.Message;
                    }

                    // The escapes are replaced by markers before splitting, so an escaped
                    // semicolon survives as part of an item. For example, "a;;b;c" becomes
                    // "a%@semi%b;c", splits into two parts and yields "a;b" and "c".
                    lstVals = lstVals.Replace(";;", "%@semi%");
                    lstVals = lstVals.Replace("\\;", "%@semi%");
                    // Doubled quotes and backslash-quote both become a single literal quote once
                    // the markers are restored.
                    lstVals = lstVals.Replace("\"\"", "%@quote%");
                    lstVals = lstVals.Replace("\\\"", "%@quote%");

                    char[] delim = { ';' };

                    var vals = lstVals.Split(delim);

                    foreach (var iter in vals)
                    {
                        var val = iter.Replace("%@semi%", ";")
                                      .Replace("%@quote%", "\"");
                        // Empty items, such as those from a trailing or doubled separator left
                        // after unescaping, are skipped.
                        if (string.IsNullOrEmpty(val) == false)
                            idv.Values.Add(val);
                    }
                }
            }

            // For this type no list is built here; the raw expression is stored on the variable.
            if (type.ToLower().StartsWith("values"))
            {
                idv.ValuesExpr = valuesExpr;
            }

            return idv;
        }

        /// <summary>
        /// The dictionary path does not use the static fields itself, but it still sets them, so
        /// later calls that read them see these values.
        /// </summary>
        internal static InputDialogModel CreateModel(string title, ICatalog catalog, IWindowList windows, IMaps maps, IEnumerable<IDictionary<string, object>> variables, IDictionary<string, object> dialogProperties = null)
        {
            _catalog = catalog;
            _windows = windows;
            _maps = maps;
            InputDialogModel idlg = new InputDialogModel { Title = title };

            ProcessVariables(idlg.Variables, variables);

            if (dialogProperties != null)
                idlg.DialogProperties = dialogProperties;

            return idlg;
        }

        /// <summary>
        /// Null list or null input is a no-op; nested variable lists reach this overload through
        /// the "variables" key as well.
        /// </summary>
        private static void ProcessVariables(List<InputDialogVariable> list, IEnumerable<IDictionary<string, object>> variables)
        {
            if (list != null && variables != null)
            {
                foreach (var varDict in variables)
                {
                    var idlgVar = CreateVariable(varDict);
                    list.Add(idlgVar);
                }
            }
        }

        /// <summary>
        /// Columns of unknown type are skipped, and an object column is held back so it is added
        /// after all the other columns.
        /// </summary>
        private static void ProcessVariables(List<InputDialogVariable> list, IEnumerable<TableColumnDataContext> columns)
        {
            if (list != null && columns != null)
            {
                InputDialogVariable objVar = null;
                foreach (var column in columns)
                {
                    if (column.ColType == FunctionDTType.Unknown) continue;

                    var idlgVar = CreateVariable(column);
                    // Only one object variable is kept: if several columns are objects, each
                    // overwrites objVar and only the last one is appended.
                    if (column.ColType == FunctionDTType.Object)
                        objVar = idlgVar;
                    else
                        list.Add(idlgVar);
                }

                if (objVar != null)
                    list.Add(objVar);
            }
        }

        /// <summary>
        /// Builds a variable from loosely typed entries, matching keys case-insensitively; any key
        /// not recognised below is stored as a string property.
        /// </summary>
        private static InputDialogVariable CreateVariable(IDictionary<string, object> varDict)
        {
            InputDialogVariable v = new InputDialogVariable();
            foreach (var kv in varDict)
            {
                // Each entry is wrapped on its own, so one entry that throws (for example a null
                // value for name or type) is dropped and the rest still apply.
                try
                {
                    var key = kv.Key;
                    var value = kv.Value;
                    switch (key.ToLower())
                    {
                        case "name":
                            v.Name = value.ToString();
                            break;

                        case "prompt":
                            v.Prompt = value?.ToString();
                            break;

                        case "helptext":
                            v.HelpText = value?.ToString();
                            break;

                        case "type":
                            v.Type = value.ToString();
                            break;

                        case "value":
                            // A sequence value is copied into a new list, so later changes to the
                            // caller's sequence do not reach the variable.
                            if (value is IEnumerable<object> objLst)
                            {
                                v.Value = new List<object>(objLst);
                            }
                            else
                            {
                                v.Value = value;
                            }
                            break;

                        case "values":
                            // A values entry that is not a sequence of objects is ignored.
                            if (value is IEnumerable<object> objLst1)
                                v.Values = new List<object>(objLst1);
                            break;

                        case "variables":
                            // Nested variables are built recursively with the same dictionary
                            // rules; a value of any other shape becomes null and is ignored by
                            // ProcessVariables.
                            ProcessVariables(v.Variables, kv.Value as IEnumerable<IDictionary<string, object>>);
                            break;

                        case "bindings":
                            if (kv.Value is IDictionary<string, InputDialogVariableBinding[]> bindings)
                                v.PropertyBindings.AddRange(bindings);
                            break;

                        case "customcommand":
                            if (kv.Value is Func<FrameworkElement, string> cc)
                                v.CustomCommand = cc;
                            break;

                        case "minimumvalue":
                        case "maximumvalue":
                            // This depends on the type entry having come earlier in the
                            // dictionary's enumeration; while Type is still null, ToLower throws
                            // and the catch drops this bound. A DateTime bound on a date variable
                            // is stored as an eight-digit year-month-day string.
                            if (v.Type.ToLower() == "date" && value is DateTime dt)
                            {
                                value = dt.ToString("yyyyMMdd");
                            }
                            v.Properties.Add(key, value.ToString());
                            break;

                        default:
                            v.Properties.Add(key, value.ToString());
                            break;
                    }
                }
                catch { }
            }

            // Only the exact keys "Prompt" and "prompt" are checked here. Type must have been set
            // by this point, because GetVariableDefaultPrompt lowercases it.
            if (!varDict.ContainsKey("Prompt") && !varDict.ContainsKey("prompt"))
                v.Prompt = GetVariableDefaultPrompt(v.Type);

            return v;
        }

        /// <summary>
        /// Maps a type name, case-insensitively, to its localized prompt; aliases such as smallint
        /// and largeint share the integer prompt, and any other name gets the generic prompt.
        /// </summary>
        internal static string GetVariableDefaultPrompt(string type)
        {
            switch (type.ToLower())
            {
                case "string":
                    return Properties.Resources.VariableType_String_Prompt;
                case "list":
                case "values":
                    return Properties.Resources.VariableType_List_Prompt;
                case "integer":
                case "smallint":
                case "largeint":
                    return Properties.Resources.VariableType_Integer_Prompt;
                case "float":
                    return Properties.Resources.VariableType_Float_Prompt;
                case "table":
                    return Properties.Resources.VariableType_Table_Prompt;
                case "column":
                    return Properties.Resources.VariableType_Column_Prompt;
                case "window":
                    return Properties.Resources.VariableType_Window_Prompt;
                case "layer":
                    return Properties.Resources.VariableType_Layer_Prompt;
                case "file":
                case "filesave":
                    return Properties.Resources.VariableType_File_Prompt;
                case "folder":
                case "folderselect":
                    return Properties.Resources.VariableType_Folder_Prompt;
                case "coordsys":
                    return Properties.Resources.VariableType_CoordSys_Prompt;
                case "color":
                    return Properties.Resources.VariableType_Color_Prompt;
                case "brush":
                    return Properties.Resources.VariableType_Brush_Prompt;
                case "pen":
                    return Properties.Resources.VariableType_Pen_Prompt;
                case "symbol":
                    return Properties.Resources.VariableType_Symbol_Prompt;
                case "font":
                    return Properties.Resources.VariableType_Font_Prompt;

                default:
                    return Properties.Resources.DefaultVariablePrompt;
            }
        }

        /// <summary>
        /// Converts an attribute string to the given property type by testing candidate types in
        /// order; a null string, an unsupported type, a failed conversion or any exception from the
        /// conversion steps gives null.
        /// </summary>
        internal static Object GetValue(Type propType, string value)
        {

            if (value != null)
            {
                try
                {
                    if (propType == typeof(object))
                    {
                        return value;
                    }

                    // value type
                    if (propType == typeof(bool))
                    {
                        // A string that does not parse as a boolean gives false, not null.
                        return bool.TryParse(value, out var v) ? v : false;
                    }

                    if (propType.IsEnum)
                    {
                        // Enum names match without regard to case; an unknown name throws and the
                        // outer catch returns null.
                        return Enum.Parse(propType, value, ignoreCase: true);
                    }

                    // The nullable placement type is not an enum itself, so it is parsed through
                    // its underlying enum.
                    if (propType == typeof(Nullable<PlacementMode>))
                    {
                        return Enum.Parse(typeof(PlacementMode), value, ignoreCase: true);
                    }

                    // This also catches types that a double can be assigned to, such as nullable
                    // double. A failed parse leaves v at 0, so "abc" yields 0.0.
                    if (propType == typeof(double) || propType.IsAssignableFrom(typeof(double)))
                    {
                        return double.TryParse(value, out var v) ? v : v;
                    }

                    if (propType == typeof(int))
                    {
                        // Same as above: a string that does not parse as an integer yields 0.
                        return int.TryParse(value, out var v) ? v : v;
                    }

                    if (propType == typeof(Brush))
                    {
                        try
                        {
                            // Named or hex colors convert directly. If the converter throws, the
                            // catch treats the string as an image URI; if it returns null, the
                            // string is tried as an application resource stream.
                            var result = new BrushConverter().ConvertFromString(value);
                            if (result != null)
                                return result;

                            var imgSrc = System.Windows.Application.GetResourceStream(new Uri(value, UriKind.RelativeOrAbsolute));
                            if (imgSrc != null)
                            {
                                BitmapImage image = new BitmapImage();
                                image.BeginInit();
                                image.StreamSource = imgSrc.Stream;
                                // OnLoad caching reads the whole image during EndInit, so the
                                // image does not keep depending on the resource stream afterwards.
                                image.CacheOption = BitmapCacheOption.OnLoad;
                                image.EndInit();

                                result = new ImageBrush() { ImageSource = image };
                                return result;
                            }
                        }
                        catch
                        {
                            // ToImageSource is an extension method not shown here; the brush wraps
                            // whatever image it yields for the URI.
                            return new ImageBrush() { ImageSource = new Uri(value, UriKind.RelativeOrAbsolute).ToImageSource() };
                        }
                    }

                    if (propType == typeof(System.Drawing.Color))
                    {
                        try
                        {
                            return System.Drawing.Color.FromName(value);
                        }
                        catch { }
                    }

                    if (propType == typeof(Uri))
                    {
                        try
                        {
                            var result = new UriTypeConverter().ConvertFromString(value);
                            if (result != null)
                                return result;
                        }
                        catch { }
                    }
                    // ThicknessConverter accepts the usual one-, two- or four-number forms.
                    if (propType == typeof(Thickness))
                    {
                        var result = new ThicknessConverter().ConvertFromString(value);
                        if (result != null)
                            return result;
                    }

                    if (propType == typeof(FontFamily))
                    {
                        var result = new FontFamily(value);
                        if (result != null)
                            return result;
                    }

                    // Only italic, normal and oblique are recognised, in any case; any other name
                    // falls through and ends as null.
                    if (propType == typeof(FontStyle))
                    {
                        if (value.ToLower() == "italic")
                            return FontStyles.Italic;
                        if (value.ToLower() == "normal")
                            return FontStyles.Normal;
                        if (value.ToLower() == "oblique")
                            return FontStyles.Oblique;
                    }

                    // Weight names are compared in lower case, so "SemiBold" and "semibold" both
                    // match; unknown names fall through to null.
                    if (propType == typeof(FontWeight))
                    {
                        if (value.ToLower() == "thin")
                            return FontWeights.Thin;
                        if (value.ToLower() == "extralight")
                            return FontWeights.ExtraLight;
                        if (value.ToLower() == "ultralight")
                            return FontWeights.UltraLight;
                        if (value.ToLower() == "light")
                            return FontWeights.Light;
                        if (value.ToLower() == "normal")
                            return FontWeights.Normal;
                        if (value.ToLower() == "regular")
                            return FontWeights.Regular;
                        if (value.ToLower() == "medium")
                            return FontWeights.Medium;
                        if (value.ToLower() == "demibold")
                            return FontWeights.DemiBold;
                        if (value.ToLower() == "semibold")
                            return FontWeights.SemiBold;
                        if (value.ToLower() == "bold")
                            return FontWeights.Bold;
                        if (value.ToLower() == "extrabold")
                            return FontWeights.ExtraBold;
                        if (value.ToLower() == "ultrabold")
                            return FontWeights.UltraBold;
                        if (value.ToLower() == "black")
                            return FontWeights.Black;
                        if (value.ToLower() == "heavy")
                            return FontWeights.Heavy;
                        if (value.ToLower() == "extrablack")
                            return FontWeights.ExtraBlack;
                        if (value.ToLower() == "ultrablack")
                            return FontWeights.UltraBlack;
                    }

                    if (propType == typeof(string))
                    {
                        return value;
                    }

                    if (propType == typeof(object))
                    {
                        return value;
                    }

                    // A string that Rect.Parse cannot read falls through and ends as null.
                    if (propType == typeof(Rect))
                    {
                        try
                        {
                            return Rect.Parse(value);
                        }
                        catch { }
                    }

                    if (propType == typeof(IList<int>))
                    {
                        try
                        {
                            char[] delim = { ';' };
                            // Empty entries are removed and non-numeric entries are skipped, so
                            // "1;;x;3" yields the list 1, 3.
                            var vals = value.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                            var invals = new List<int>();
                            foreach (var val in vals)
                            {
                                if (int.TryParse(val, out var v))
                                    invals.Add(v);
                            }
                            return invals;
                        }
                        catch { }
                    }

                    if (propType == typeof(IList<string>))
                    {
                        try
                        {
                            char[] delim = { ';' };
                            // Unlike the integer list, empty entries are kept, so "a;;b" gives
                            // three strings, the middle one empty.
                            var vals = value.Split(delim);
                            var invals = new List<string>();
                            foreach (var val in vals)
                            {
                                invals.Add(val);
                            }
                            return invals;
                        }
                        catch { }
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the property by its static field named after it plus "Property", matched
        /// without regard to case, and binds it only when it is writable. Any failure, including a
        /// field that is not a dependency property, leaves the element unchanged.
        /// </summary>
        internal static void SetFrameworkElementPropertyBinding(FrameworkElement el, string property, BindingBase bindingBase)
        {
            try
            {
                var propField = el.GetType().GetField(property + "Property", BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (propField != null)
                {
                    var dp = (DependencyProperty)propField.GetValue(el);
                    if (dp != null && dp.ReadOnly == false)
                    {
                        el.SetBinding(dp, bindingBase);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Looks the field up on the given type rather than on the element's own type, converts the
        /// string with GetValue to the property's type, and sets it only when the conversion gives
        /// a non-null value. For example, "margin" finds MarginProperty, and "4,2" becomes a
        /// Thickness of 4 horizontal and 2 vertical.
        /// </summary>
        internal static void SetFrameworkElementProperty(Type type, FrameworkElement el, string property, string value)
        {
            try
            {
                var propField = type.GetField(property + "Property", BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (propField != null)
                {
                    var dp = (DependencyProperty)propField.GetValue(el);
                    if (dp != null && dp.ReadOnly == false)
                    {
                        var value1 = GetValue(dp.PropertyType, value);
                        if (value1 != null && el != null)
                            el.SetValue(dp, value1);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// A plain settable record describing one binding entry, with a property path, a binding mode,
    /// a source variable name and slots for single-value and multi-value converters with their
    /// parameters; it has no behavior of its own.
    /// </summary>
    internal class InputDialogVariableBinding
    {
        public InputDialogVariableBinding() { }

        public string PropertyPath { get; set; }
        public BindingMode BindingMode { get; set; }
        public string SourceVariable { get; set; }
        public IValueConverter ValueConverter { get; set; }
        public Object ConverterParameter { get; set; }
        public Object MultiValueConverterParameter { get; set; }
        public IMultiValueConverter MultiValueConverter { get; set; }
    }
}
