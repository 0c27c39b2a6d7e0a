// The variables of the input dialog and of Select by attribute (the code names them without a home in the repo).
// Written from their callers: the input-dialog model, the Select-by-attribute control and dialog, the
// validation rules and the converters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TeltaTro.Commands;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Models
{
  /// <summary>One prompt of an input dialog: its name, type, value and the values offered.</summary>
  internal class InputDialogVariable : ViewModelBase
  {
    internal object _value;
    private string _customValue;
    private IList _values;
    private List<string> _stringValues = new List<string>();
    private List<string> _selectedStringValues = new List<string>();
    private bool _isMultiSelect;
    private Visibility _visibility = Visibility.Visible;

    public string Name { get; set; }

    /// <summary>The variable's type name (Table, Column, Values, Date…).</summary>
    public string Type { get; set; }

    public string Prompt { get; set; }

    public string HelpText { get; set; }

    /// <summary>The MapBasic expression whose values are offered.</summary>
    public string ValuesExpr { get; set; }

    /// <summary>The value: a string, or a list of values for a multiple selection.</summary>
    public object Value
    {
      get { return _value; }
      set { _value = value; OnPropertyChanged("Value"); }
    }

    /// <summary>The values offered.</summary>
    public IList Values
    {
      get { return _values; }
      set { _values = value; OnPropertyChanged("Values"); }
    }

    /// <summary>The values offered, as text.</summary>
    public List<string> StringValues
    {
      get { return _stringValues; }
      set { _stringValues = value; OnPropertyChanged("StringValues"); }
    }

    public List<string> SelectedStringValues
    {
      get { return _selectedStringValues; }
      set { _selectedStringValues = value; OnPropertyChanged("SelectedStringValues"); }
    }

    public bool IsMultiSelect
    {
      get { return _isMultiSelect; }
      set { _isMultiSelect = value; OnPropertyChanged("IsMultiSelect"); }
    }

    public bool AllowNoSelection { get; set; }

    /// <summary>Properties of the prompt's control (Width, IsEditable, ValidationPattern…).</summary>
    public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>(StringComparator.Instance);

    /// <summary>Bindings of the prompt's control properties to other variables.</summary>
    public Dictionary<string, InputDialogVariableBinding[]> PropertyBindings { get; } = new Dictionary<string, InputDialogVariableBinding[]>();

    /// <summary>Sub-variables of a group prompt.</summary>
    public List<InputDialogVariable> Variables { get; } = new List<InputDialogVariable>();

    /// <summary>A command the prompt's button runs; it gives the new value.</summary>
    public Func<FrameworkElement, string> CustomCommand { get; set; }

    /// <summary>Text typed by the user, formatted; it is the value too.</summary>
    public string CustomValue
    {
      get { return _customValue; }
      set
      {
        _customValue = value;
        NonFormattedCustomValue = value;
        Value = value;
        OnPropertyChanged("CustomValue");
      }
    }

    /// <summary>Text typed by the user, as typed.</summary>
    public string NonFormattedCustomValue { get; set; }

    /// <summary>The value kept when the dialog is cancelled.</summary>
    public string CancelledValue { get; set; }

    /// <summary>Regular expression (or column type name) the typed value must match.</summary>
    public string Pattern { get; set; }

    public string ValidationMessage { get; set; }

    /// <summary>Number format of a numeric value.</summary>
    public string NumberFormat { get; set; }

    /// <summary>The type of the column the variable stands for.</summary>
    public ColumnType ColumnType { get; set; } = ColumnType.Char;

    public bool IsProcessed { get; set; }

    public Visibility Visibility
    {
      get { return _visibility; }
      set { _visibility = value; OnPropertyChanged("Visibility"); }
    }

    public override string ToString() => Name;

    /// <summary>Case-insensitive keys.</summary>
    private sealed class StringComparator
    {
      public static readonly StringComparer Instance = StringComparer.OrdinalIgnoreCase;
    }
  }

  /// <summary>A condition on one column in Select by attribute: the column, the operator and the value(s).</summary>
  internal class SelectByAttributeVariable : InputDialogVariable
  {
    private SqlOperator _operator;
    private TableColumnDataContext _column;
    private bool _showFunctions;

    /// <summary>Sub-conditions of a group.</summary>
    public new List<SelectByAttributeVariable> Variables { get; } = new List<SelectByAttributeVariable>();

    /// <summary>How many distinct values are fetched at most.</summary>
    public static int MaxValues { get; set; } = 100;

    public TableColumnDataContext Column
    {
      get { return _column; }
      set
      {
        _column = value;
        if (value?.Column != null)
        {
          ColumnType = value.Column.Type;
          ValuesExpr = value.Alias;
        }
        OnPropertyChanged("Column");
        OnPropertyChanged("Operators");
      }
    }

    /// <summary>The condition's value (typed text sets it too); it counts once the condition has its operator, as a restored condition has both, and not while the operator is Exclude.</summary>
    public new object Value { get { return Operator == null || Operator.Exclude ? null : base.Value; } set { base.Value = value; } }

    public SqlOperator Operator
    {
      get { return _operator; }
      set
      {
        _operator = value;
        IsMultiSelect = value != null && value.MultipleValues;
        OnPropertyChanged("Operator");
      }
    }

    /// <summary>The operators that fit the column's type.</summary>
    public List<SqlOperator> Operators => SqlOperators.For(ColumnType);

    public bool ShowFunctions
    {
      get { return _showFunctions; }
      set { _showFunctions = value; OnPropertyChanged("ShowFunctions"); }
    }

    /// <summary>The functions that can be put around the column (its first entry leads back to this variable).</summary>
    public ObservableCollectionEx<SqlFunction> Functions => SqlFunction.For(this);

    /// <summary>Puts an expression in place of the column (its type as the expression's).</summary>
    public void SetColumnExpression(string expression, ColumnType type)
    {
      ValuesExpr = expression;
      ColumnType = type;
      StringValues = new List<string>();
      OnPropertyChanged("ValuesExpr");
      OnPropertyChanged("Operators");
    }

    /// <summary>Puts an expression in place of the column (its broad kind as the expression's).</summary>
    public void SetColumnExpression(string expression, FunctionDTType type)
    {
      ColumnType columnType;
      switch (type)
      {
        case FunctionDTType.Numeric: columnType = ColumnType.Integer; break;
        case FunctionDTType.Float: columnType = ColumnType.Float; break;
        case FunctionDTType.DateTime: columnType = ColumnType.DateTime; break;
        case FunctionDTType.Logical: columnType = ColumnType.Logical; break;
        case FunctionDTType.Object: columnType = ColumnType.Object; break;
        default: columnType = ColumnType.Char; break;
      }
      SetColumnExpression(expression, columnType);
    }

    /// <summary>Clears the operator and the value(s).</summary>
    public void ClearCondition()
    {
      Operator = null;
      CustomValue = null;
      Value = null;
      SelectedStringValues = new List<string>();
    }

    /// <summary>
    /// Fetches the distinct values of the column (or expression) from its table through the engine:
    /// a grouped, hidden query whose rows are read one by one.
    /// </summary>
    public void GetColumnValues(bool append)
    {
      var controller = MapBasicCommand.CommandController;
      var table = Column?.Table?.Alias;
      var expr = string.IsNullOrEmpty(ValuesExpr) ? Column?.Alias : ValuesExpr;
      var values = append && StringValues != null ? new List<string>(StringValues) : new List<string>();
      if (controller != null && !string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(expr))
      {
        const string valuesTable = "SbaColumnValues";
        try
        {
          controller.RunMapBasicCommand(string.Format("Select {0} From {1} Group By 1 Order By 1 Into {2} NoSelect Hide", expr, table, valuesTable));
          int count;
          int.TryParse(controller.EvalMapBasicCommand(string.Format("TableInfo({0}, 8)", valuesTable)), out count);
          for (int i = 1; i <= count && values.Count < MaxValues; i++)
          {
            controller.RunMapBasicCommand(string.Format("Fetch Rec {0} From {1}", i, valuesTable));
            var value = controller.EvalMapBasicCommand(valuesTable + ".COL1");
            if (!string.IsNullOrEmpty(value) && !values.Contains(value))
              values.Add(value);
          }
          controller.RunMapBasicCommand("Close Table " + valuesTable);
        }
        catch (Exception)
        {
        }
      }
      StringValues = values;
    }
  }

  /// <summary>The where-clause operators Select by attribute offers per column type.</summary>
  internal static class SqlOperators
  {
    public static List<SqlOperator> For(ColumnType type)
    {
      var list = new List<SqlOperator>
      {
        new SqlOperator { Op = "=", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_Equals, FormatString = "{0} {1} {2}" },
        new SqlOperator { Op = "<>", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_NotEquals, FormatString = "{0} {1} {2}" },
      };
      if (type == ColumnType.Object)
      {
        return new List<SqlOperator>
        {
          new SqlOperator { Op = "IsNotBlank", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_HasObject, FormatString = "{0}", NoValue = true },
          new SqlOperator { Op = "IsBlank", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_NotHasObject, FormatString = "Not {0}", NoValue = true },
        };
      }
      if (type == ColumnType.Logical)
      {
        return new List<SqlOperator>
        {
          new SqlOperator { Op = "IsTrue", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_IsTrue, FormatString = "{0}", NoValue = true },
          new SqlOperator { Op = "IsFalse", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_IsFalse, FormatString = "Not {0}", NoValue = true },
        };
      }
      list.Add(new SqlOperator { Op = ">", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_GreaterThan, FormatString = "{0} {1} {2}" });
      list.Add(new SqlOperator { Op = ">=", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_GreaterThanOrEquals, FormatString = "{0} {1} {2}" });
      list.Add(new SqlOperator { Op = "<", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_LessThan, FormatString = "{0} {1} {2}" });
      list.Add(new SqlOperator { Op = "<=", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_LessThanOrEquals, FormatString = "{0} {1} {2}" });
      list.Add(new SqlOperator { Op = "In", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_OneOf, FormatString = "{0} {1} ({2})", MultipleValues = true });
      list.Add(new SqlOperator { Op = "Not In", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_NotOneOf, FormatString = "{0} {1} ({2})", MultipleValues = true });
      if (type == ColumnType.Char)
      {
        list.Add(new SqlOperator { Op = "Like", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_StartsWith, FormatString = "{0} {1} \"{2}%\"", QuoteStrings = false });
        list.Add(new SqlOperator { Op = "Like", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_Contains, FormatString = "{0} {1} \"%{2}%\"", QuoteStrings = false });
        list.Add(new SqlOperator { Op = "Like", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_EndsWith, FormatString = "{0} {1} \"%{2}\"", QuoteStrings = false });
        list.Add(new SqlOperator { Op = "IsNotBlank", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_IsNotEmpty, FormatString = "{0} <> \"\"", NoValue = true });
        list.Add(new SqlOperator { Op = "IsBlank", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_IsEmpty, FormatString = "{0} = \"\"", NoValue = true });
      }
      list.Add(new SqlOperator { Op = "", Description = TeltaTro.Controls.Properties.Resources.SqlOperator_Exclude, FormatString = "", NoValue = true, Exclude = true });
      return list;
    }
  }

  /// <summary>The model of Select by attribute: an input-dialog model whose variables are column conditions.</summary>
  internal class SelectByAttributeModel : InputDialogModel, IDisposable
  {
    private int _errorCount;

    /// <summary>The column conditions.</summary>
    public new List<SelectByAttributeVariable> Variables { get; } = new List<SelectByAttributeVariable>();

    /// <summary>The table the conditions apply to.</summary>
    public TableDataContext Table { get; set; }

    /// <summary>The table joined to it, if any.</summary>
    public TableDataContext JoinTable { get; set; }

    /// <summary>Number of prompts whose value does not validate.</summary>
    public int ErrorCount
    {
      get { return _errorCount; }
      set { _errorCount = value; OnPropertyChanged("ErrorCount"); }
    }

    /// <summary>A model with one condition per column of the table (object columns last).</summary>
    internal static SelectByAttributeModel CreateModel(TableDataContext table, ICatalog catalog, IWindowList windows, IMaps maps)
    {
      var model = new SelectByAttributeModel { Table = table, Title = table?.DisplayAlias, Description = table?.Description };
      model.UpdateVariables();
      return model;
    }

    /// <summary>A condition on the given column.</summary>
    internal static SelectByAttributeVariable CreateVariable(TableColumnDataContext column)
    {
      return new SelectByAttributeVariable { Name = column.Column.Name, Prompt = column.Column.Name, HelpText = column.ColProperties, Type = "Values", Column = column };
    }

    /// <summary>Lets go of the conditions and tables.</summary>
    public void Dispose()
    {
      Variables.Clear();
      Table = null;
      JoinTable = null;
    }

    /// <summary>Rebuilds the conditions from the table's (and join table's) columns, keeping those already set.</summary>
    public void UpdateVariables()
    {
      var old = Variables.ToList();
      Variables.Clear();
      foreach (var table in new[] { Table, JoinTable })
      {
        if (table == null)
          continue;
        SelectByAttributeVariable objVar = null;
        foreach (var column in table.Columns)
        {
          if (column.ColType == FunctionDTType.Unknown || column.Column?.Name == "*")
            continue;
          var variable = old.FirstOrDefault(v => v.Column != null && v.Column.Alias == column.Alias)
                         ?? CreateVariable(column);
          if (column.ColType == FunctionDTType.Object)
            objVar = variable;
          else
            Variables.Add(variable);
        }
        if (objVar != null)
          Variables.Add(objVar);
      }
      OnPropertyChanged("Variables");
    }
  }
}

namespace TeltaTro.Controls.Models
{
  /// <summary>A MapBasic function Select by attribute can put around a column: FormatString's {0} is the column, {1} the function.</summary>
  internal class SqlFunction
  {
    public string Name { get; set; }
    public string FormatString { get; set; } = "{1}({0})";
    public FunctionDTType ReturnType { get; set; }
    public SelectByAttributeVariable Parent { get; set; }

    public override string ToString() => Name;

    /// <summary>The functions that fit the variable's column type.</summary>
    public static ObservableCollectionEx<SqlFunction> For(SelectByAttributeVariable variable)
    {
      var list = new ObservableCollectionEx<SqlFunction>();
      void Add(string name, FunctionDTType type, string format = "{1}({0})") => list.Add(new SqlFunction { Name = name, ReturnType = type, FormatString = format, Parent = variable });
      switch (ColumnHelper.GetColType(variable.ColumnType))
      {
        case FunctionDTType.String:
          Add("UCase$", FunctionDTType.String);
          Add("LCase$", FunctionDTType.String);
          Add("LTrim$", FunctionDTType.String);
          Add("RTrim$", FunctionDTType.String);
          Add("Len", FunctionDTType.Numeric);
          break;
        case FunctionDTType.Numeric:
        case FunctionDTType.Float:
          Add("Abs", FunctionDTType.Float);
          Add("Int", FunctionDTType.Numeric);
          Add("Str$", FunctionDTType.String);
          break;
        case FunctionDTType.DateTime:
          Add("Year", FunctionDTType.Numeric);
          Add("Month", FunctionDTType.Numeric);
          Add("Day", FunctionDTType.Numeric);
          Add("Weekday", FunctionDTType.Numeric);
          break;
        case FunctionDTType.Object:
          Add("Area", FunctionDTType.Float, "{1}({0}, \"sq mi\")");
          Add("Perimeter", FunctionDTType.Float, "{1}({0}, \"mi\")");
          Add("CentroidX", FunctionDTType.Float);
          Add("CentroidY", FunctionDTType.Float);
          break;
      }
      return list;
    }
  }
}
