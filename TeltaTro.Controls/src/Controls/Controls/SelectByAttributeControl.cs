/*
 * A WPF user control for editing select-by-attribute conditions, where each
 * SelectByAttributeVariable in the bound model is prepared from its string Properties when the
 * model is assigned and again when the control loads. PostProcessVariables later turns edited text
 * back into typed values. GetColumnValues builds candidate value lists by walking a table row by
 * row with MapBasic fetch and evaluate commands, removing duplicates, sorting by the expression's
 * type, and stopping at a count or time limit. Event handlers connect each editor control to its
 * bound variable: they apply its properties on load, load values lazily, rebuild the value
 * expression through the core expression dialog or a chosen SQL function, and copy the validation
 * error count into the model. Variables nest, so both processing passes recurse into each
 * variable's child Variables.
 */
namespace TeltaTro.Controls.Controls
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Data;
  using System.Windows.Input;
  using Application;
  using static TeltaTro.Commands.MapBasicCommand;
  using Models;
  using Syncfusion.Windows.Shared;
  using Syncfusion.Windows.Tools.Controls;
  using Types;
  using Types.Data;
  using ViewModels;

  /// <summary>
  ///   Interaction logic for SelectByAttributeControl.xaml
  /// </summary>
  internal partial class SelectByAttributeControl : UserControl, INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Backing field for Model; ProcessVariables(TableDataContext), PostProcessVariables and the
    /// validation handler read it directly.
    /// </summary>
    private SelectByAttributeModel _model;
    /// <summary>
    /// Running count of validation errors reported by bound editors; it is copied into the model's
    /// ErrorCount and reset whenever a new model is assigned.
    /// </summary>
    private int _nErrors;

    #endregion Fields

    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectByAttributeControl" /> class.
    /// </summary>
    public SelectByAttributeControl()
    {
      // Created before InitializeComponent so the command already exists when the markup loads;
      // the get-only property raises no change notification.
      ClearConditionButtonCommand = new DelegateCommand(ClearConditionButtonCommandExecuted, ClearConditionButtonCommandCanExecute);

      this.InitializeComponent();

      // Processing runs again after the visual tree loads; the one-time property reading in
      // ProcessVariable is skipped for variables already marked processed, but the value and
      // grouping steps repeat.
      Loaded += (sender, args) =>
                  {
                    ProcessVariables(Model.Variables);
                    ProcessDialogProperties(Model.DialogProperties);
                  };
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectByAttributeControl" /> class.
    /// </summary>
    /// <param name="windows">The windows.</param>
    /// <param name="catalog">The catalog.</param>
    /// <param name="maps">The maps.</param>
    /// <param name="model">The model.</param>
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed. Suppression is OK here.")]
    public SelectByAttributeControl(IWindowList windows = null, ICatalog catalog = null, IMaps maps = null, SelectByAttributeModel model = null)
    {
      this.Catalog = catalog;
      this.Windows = windows;
      // Assigning through the Model setter already sets DataContext, processes variables and
      // dialog properties, and clears the error count, all before InitializeComponent runs.
      this.Model = model;
      this.Maps = maps;
      ClearConditionButtonCommand = new DelegateCommand(ClearConditionButtonCommandExecuted, ClearConditionButtonCommandCanExecute);

      this.InitializeComponent();

      Loaded += (sender, args) =>
                  {
                    ProcessVariables(Model?.Variables);
                    ProcessDialogProperties(Model?.DialogProperties);
                  };

      this.DataContext = Model;
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    /// Replacing the model rebinds the whole control, prepares the new model's variables and dialog
    /// properties, and resets the error count; a null model only clears the count, because both
    /// process methods return on null input.
    /// </summary>
    public SelectByAttributeModel Model
    {
      get => this._model;
      set
      {
        this._model = value;
        this.DataContext = this._model;
        ProcessVariables(this._model?.Variables);
        ProcessDialogProperties(this._model?.DialogProperties);
        ClearErrors();
      }
    }

    /// <summary>
    /// Gets the clear condition button command.
    /// </summary>
    /// <value>
    /// The clear condition button command.
    /// </value>
    public ICommand ClearConditionButtonCommand { get; }
    #endregion Public Properties

    #region Properties

    public ICatalog Catalog { get; set; }
    public IWindowList Windows { get; set; }
    public IMaps Maps { get; set; }


    #endregion Properties

    #region Executed Methods
    /// <summary>
    /// Clears the condition button command executed.
    /// </summary>
    /// <param name="param">The parameter.</param>
    private void ClearConditionButtonCommandExecuted(object param)
    {
      // The command parameter is the variable bound to the clicked row; any other parameter type
      // is ignored.
      if (param is SelectByAttributeVariable variable)
      {
        variable.ClearCondition();
      }
    }
    #endregion

    #region Determine Methods

    /// <summary>
    /// Clears the condition button command can execute.
    /// </summary>
    /// <param name="param">The parameter.</param>
    /// <returns></returns>
    private bool ClearConditionButtonCommandCanExecute(object param)
    {
      // The command is always enabled.
      return true;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Processes the dialog properties.
    /// </summary>
    /// <param name="dialogProperties">The dialog properties.</param>
    private void ProcessDialogProperties(IDictionary<string, object> dialogProperties)
    {
      // A model without dialog properties leaves the control unchanged.
      if (dialogProperties == null)
      {
        return;
      }

      // Each entry gets its own try block, so a failing entry is skipped and the rest are still
      // applied.
      foreach (KeyValuePair<string, object> keyValuePair in dialogProperties)
      {
        try
        {
          string key = keyValuePair.Key;
          object value = keyValuePair.Value;
          // Keys are matched case-insensitively, so "Description" and "DESCRIPTION" both set the
          // model's description; a null value for this key throws inside the try block and is
          // skipped.
          switch (key.ToLower())
          {
            case "description":
              this.Model.Description = value.ToString();
              break;
            default:
              // Any other key is treated as a property name on this control and passed with its
              // value as text, or null if the value is null.
              InputDialogModel.SetFrameworkElementProperty(this.GetType(), this, key, value?.ToString());
              break;
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Processes the variable.
    /// </summary>
    /// <param name="v">The v.</param>
    public void ProcessVariable(SelectByAttributeVariable v)
    {
      // Reading the string Properties into typed fields happens once per variable, guarded by
      // IsProcessed, which is set at the end of this method.
      if (!v.IsProcessed)
      {
        if (v.Properties.ContainsKey("HelpText"))
        {
          try
          {
            // Each key is copied in its own try block, so a failure on one key does not stop the
            // keys after it.
            v.HelpText = v.Properties["HelpText"];
          }
          catch
          {
          }
        }

        if (v.Properties.ContainsKey("ValidationPattern"))
        {
          try
          {
            v.Pattern = v.Properties["ValidationPattern"];
          }
          catch
          {
          }
        }

        if (v.Properties.ContainsKey("NumberFormat"))
        {
          try
          {
            v.NumberFormat = v.Properties["NumberFormat"];
          }
          catch
          {
          }
        }

        if (v.Properties.ContainsKey("ValidationMessage"))
        {
          try
          {
            v.ValidationMessage = v.Properties["ValidationMessage"];
          }
          catch
          {
          }
        }

        if (v.Properties.ContainsKey("AllowNoSelection"))
        {
          try
          {
            // bool.Parse accepts only "True" or "False", ignoring case; a value such as "yes"
            // throws, is caught, and AllowNoSelection keeps its current value.
            v.AllowNoSelection = bool.Parse(v.Properties["AllowNoSelection"]);
          }
          catch
          {
          }
        }

        if (v.Properties.ContainsKey("CancelledValue"))
        {
          try
          {
            v.CancelledValue = v.Properties["CancelledValue"];
          }
          catch
          {
          }
        }
      }

      // Both values are captured before Value is assigned back to itself, so that assignment
      // cannot change the text used for CustomValue below.
      object value = v.Value;
      string str = v.NonFormattedCustomValue;

      v.Value = value;

      if (!v.IsMultiSelect)
      {
        // For single-select variables, the stored unformatted text wins; if it is empty, the
        // value's text is used instead. For example, an empty string with Value 42 gives
        // CustomValue "42", and a null Value gives null.
        if (string.IsNullOrEmpty(str))
        {
          v.CustomValue = value != null ? value.ToString() : null;
        }
        else
        {
          v.CustomValue = str;
        }
      }

      // For any non-Char column the pattern becomes the type name, such as "Integer", which
      // overrides a ValidationPattern read above; Char columns keep that pattern.
      if (v.ColumnType != ColumnType.Char)
      {
        v.Pattern = v.ColumnType.ToString();
      }

      IList c = v.Values;
      // Grouping by table alias is added only to a ListCollectionView that has no live sorting and
      // no live grouping yet, so repeated processing does not add the grouping a second time.
      if (c != null && CollectionViewSource.GetDefaultView(c) is ListCollectionView defaultView && defaultView.IsLiveSorting == false && defaultView.LiveGroupingProperties.Count == 0)
      {
        defaultView.LiveGroupingProperties.Add("Column.Table.Alias");

        PropertyGroupDescription sd = new PropertyGroupDescription("Column.Table.Alias");
        defaultView.GroupDescriptions?.Add(sd);
        // Refresh applies the new group description to items already in the view.
        defaultView.Refresh();
      }

      // Child variables are processed before this variable is marked, using the same rules.
      this.ProcessVariables(v.Variables);

      v.IsProcessed = true;
    }
    #endregion Private Methods

    #region Public Methods
    /// <summary>
    /// Processes the variables.
    /// </summary>
    /// <param name="t">The t.</param>
    public void ProcessVariables(TableDataContext t = null)
    {
      // A null table processes every top-level variable; otherwise only variables whose column
      // belongs to that table are processed. This overload assumes a model is set.
      foreach (SelectByAttributeVariable selectByAttributeVariable in this._model.Variables)
      {
        if (t == null || selectByAttributeVariable.Column.Table == t)
        {
          this.ProcessVariable(selectByAttributeVariable);
        }
      }
    }

    /// <summary>
    /// Processes the variables.
    /// </summary>
    /// <param name="variables">The variables.</param>
    private void ProcessVariables(IList<SelectByAttributeVariable> variables)
    {
      // Null or empty lists are a no-op, which lets callers pass Model?.Variables directly.
      if (variables == null || variables.Count == 0)
      {
        return;
      }

      foreach (SelectByAttributeVariable variable in variables)
      {
        this.ProcessVariable(variable);
      }
    }

    /// <summary>
    /// Posts the process variable.
    /// </summary>
    /// <param name="v">The v.</param>
    private void PostProcessVariable(SelectByAttributeVariable v)
    {
      // ReSharper disable once StringLiteralTypo
      if (v.Type.ToLower().StartsWith("values"))
      {
        if (v.IsMultiSelect && v.SelectedStringValues != null)
        {
          // A multi-select variable with a selection gets a new list copied from the selected
          // strings, which replaces the joined text stored when the drop-down closed.
          v.Value = new List<string>(v.SelectedStringValues);
        }
        else
        {
          bool isEditable = false;
          if (v.Properties.ContainsKey("IsEditable"))
          {
            // ReSharper disable once StringLiteralTypo
            bool.TryParse(v.Properties["IsEditable"].ToLower(), out isEditable);
          }

          bool isEditAutoComplete = true;
          if (v.Properties.ContainsKey("IsTextSearchEnabled"))
          {
            // ReSharper disable once StringLiteralTypo
            bool.TryParse(v.Properties["IsTextSearchEnabled"].ToLower(), out isEditAutoComplete);
          }

          // Typed text is converted only for editable combo boxes without text search; the field
          // is written directly, bypassing the Value property, and stays the raw string if no
          // parse below succeeds.
          if (isEditable && !isEditAutoComplete)
          {
            v._value = v.NonFormattedCustomValue;
            if ((v.ColumnType != ColumnType.Char) || (v.ColumnType != ColumnType.Logical) || (v.ColumnType != ColumnType.LongDate))
            {
              if ((v.ColumnType == ColumnType.Integer) || (v.ColumnType == ColumnType.LongLong) || (v.ColumnType == ColumnType.DateTime) || (v.ColumnType == ColumnType.SmallInt) || (v.ColumnType == ColumnType.LongDateTime) || (v.ColumnType == ColumnType.Time))
              {
                // Integer-like and date or time types are parsed as a long with the invariant
                // culture and thousands separators, so "1,234" becomes 1234 and "12.5" remains a
                // string.
                if (long.TryParse(v.NonFormattedCustomValue, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out long customAsLong))
                {
                  v._value = customAsLong;
                }
              }
              else if (v.ColumnType == ColumnType.Decimal)
              {
                // Decimal columns are parsed with the current culture and allow exponent and
                // thousands separators.
                if (decimal.TryParse(v.NonFormattedCustomValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out decimal customAsDecimal))
                {
                  v._value = customAsDecimal;
                }
              }
              else
              {
                // Float columns are also stored as a decimal, parsed with NumberStyles.Number in
                // the current culture.
                if ((v.ColumnType == ColumnType.Float) && (decimal.TryParse(v.NonFormattedCustomValue, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal customAsFloat)))
                {
                  v._value = customAsFloat;
                }
              }
            }
          }
        }
      }

      if (v.Variables != null)
      {
        foreach (SelectByAttributeVariable v1 in v.Variables)
        {
          this.PostProcessVariable(v1);
        }
      }
    }

    /// <summary>
    /// Posts the process variables.
    /// </summary>
    /// <param name="t">The t.</param>
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed. Suppression is OK here.")]
    public void PostProcessVariables(TableDataContext t = null)
    {
      // As with ProcessVariables, a null table converts every top-level variable and a non-null
      // table converts only variables from that table.
      foreach (SelectByAttributeVariable selectByAttributeVariable in this._model.Variables)
      {
        if (t == null || selectByAttributeVariable.Column.Table == t)
        {
          this.PostProcessVariable(selectByAttributeVariable);
        }
      }
    }
    /// <summary>
    /// Gets the column values.
    /// </summary>
    /// <param name="alias">The alias.</param>
    /// <param name="values">The values.</param>
    /// <param name="expr">The expr.</param>
    /// <param name="filter">The filter.</param>
    /// <param name="firstRowId">The first row identifier.</param>
    /// <param name="exprType">Type of the expr.</param>
    /// <param name="nextRowId">The next row identifier.</param>
    /// <param name="rowsAdded">The rows added.</param>
    /// <param name="wanted">The wanted.</param>
    /// <param name="clear">if set to <c>true</c> [clear].</param>
    /// <param name="maxTimeMilliseconds">The maximum time milliseconds.</param>
    /// <returns></returns>
    public bool GetColumnValues(string alias, ObservableCollectionEx<string> values, string expr, string filter, long firstRowId, out int exprType, out long nextRowId, out long rowsAdded, long wanted = 100, bool clear = true, long maxTimeMilliseconds = 2000)
    {
      long count = 0;

      // These defaults are what callers get when no table exists or the expression is blank:
      // nextRowId -1, rowsAdded 0 and a return of false.
      nextRowId = -1;
      bool isLast = false;
      // A row id below 1 always starts a new list; otherwise clear=false lets a later page append
      // to values already shown.
      if (clear || firstRowId < 1)
      {
        values.Clear();
      }

      exprType = 0;
      if (this.Catalog.Tables.Count > 0 && !string.IsNullOrWhiteSpace(expr))
      {
        expr = expr.Trim();

        // Existing values seed the set of seen values, so values from earlier pages are not
        // counted or added again.
        List<string> allValues = values.ToList();

        GartaTix.ExprInfo expression = new GartaTix.ExprInfo();

        {
          long rowId = firstRowId;
          string table = alias;
          if (!string.IsNullOrEmpty(filter))
          {
            // The filter is lowercased once and compared with each lowercased result, so matching
            // is a case-insensitive substring test.
            filter = filter.ToLower();
          }

          DateTime startTime = DateTime.UtcNow;

          do
          {
            // nextRowId is set before the fetch, so whatever ends the loop, it points past the
            // last row examined. For example, starting at row 1 with wanted 2 and two distinct
            // rows, the loop stops on row 2 with nextRowId 3.
            nextRowId = rowId + 1;
            try
            {
              bool skipped = false;
              try
              {
                string cmd = $"fetch rec {rowId} from {table}";
                CommandController.RunMapBasicCommand(cmd, false, false);
              }
              catch (Exception)
              {
                // A row that cannot be fetched is skipped for evaluation, but the end-of-table
                // check and the time limit still run for it.
                skipped = true;
              }

              string eot = CommandController.EvalMapBasicCommand($"EOT({table})", false, false);

              ++rowId;

              // Reaching the end of the table is the only case that returns true.
              if (eot == "T")
              {
                isLast = true;
                break;
              }
              else if (!skipped)
              {
                // This command builds expression objects to parse.
                string cmd = expr;

                // The shared ExprInfo collects the expression's result type, which is read after
                // the loop to decide how to sort.
                string v = CommandController.EvalMapBasicCommand(cmd, false, false, expression);

                if (string.IsNullOrEmpty(filter) || v.ToLower().Contains(filter))
                {
                  if (!allValues.Contains(v))
                  {
                    allValues.Add(v);
                    // Only new distinct values that pass the filter count toward wanted;
                    // duplicates and filtered-out rows keep the loop going until the time limit or
                    // the end of the table.
                    if (++count >= wanted)
                    {
                      break;
                    }
                  }
                }
              }

              TimeSpan duration = DateTime.UtcNow - startTime;
              // Elapsed time is checked after every row, so one slow command can run past the
              // limit before the loop stops.
              if (duration.TotalMilliseconds > maxTimeMilliseconds)
              {
                break;
              }
            }
            catch (Exception ex)
            {
              // Any other failure is written to the console and ends the scan, keeping the values
              // gathered so far.
              Console.WriteLine(ex);
              break;
            }
          }
          while (true);
        }

        exprType = expression.ExprType;

        ColumnType e = (ColumnType)exprType;
        if (e.IsDouble() || e == ColumnType.Float)
        {
          try
          {
            // Numbers are ordered by their invariant-culture value, so "10" sorts after "9". If
            // any entry fails to parse, ToList throws, the exception is caught, and the list keeps
            // its collection order.
            allValues = (allValues.OrderBy(c => double.Parse(c, CultureInfo.InvariantCulture)).ToList());
          }
          catch
          {
          }
        }
        else if (ColumnHelper.IsNumeric(e))
        {
          try
          {
            // Integer-like results are sorted the same way with long.Parse, which uses the current
            // culture; a parse failure again leaves the collection order.
            allValues = (allValues.OrderBy(c => long.Parse(c)).ToList());
          }
          catch
          {
          }
        }
        else
        {
          // All other types use the default string comparison.
          allValues.Sort();
        }

        // The target collection is rebuilt in sorted order, dropping empty strings, so rowsAdded
        // can exceed the number of items that actually appear.
        values.Clear();
        foreach (string c in allValues)
        {
          if (!string.IsNullOrEmpty(c))
          {
            values.Add(c);
          }
        }
      }

      rowsAdded = count;
      return isLast;
    }
    #endregion Public Methods

    #region Events

    /// <summary>
    /// Added and Removed notifications from bound editors adjust a running total, which is copied
    /// into the model on every event.
    /// </summary>
    private void Validation_OnError(object sender, ValidationErrorEventArgs e)
    {
      if (e.Action == ValidationErrorEventAction.Added)
      {
        this._nErrors++;
      }

      if (e.Action == ValidationErrorEventAction.Removed)
      {
        this._nErrors--;
      }

      this._model.ErrorCount = this._nErrors;
    }

    /// <summary>
    /// Called from the Model setter so a new model starts with zero errors; the null check covers a
    /// model being cleared.
    /// </summary>
    private void ClearErrors()
    {
      this._nErrors = 0;
      if (this._model != null)
      {
        this._model.ErrorCount = this._nErrors;
      }
    }
    #endregion Events
    #region Properties
    /// <summary>
    /// Raises the <see cref="E:PropertyChanged" /> event.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Raises PropertyChanged for the calling member's name through CallerMemberName.
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion
    #region Event Handlers
    /// <summary>
    /// Grids the on loaded.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e.</param>
    private void Grid_OnLoaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Controls the loaded.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
    private void Control_Loaded(object sender, RoutedEventArgs e)
    {
      // The sender's DataContext must be a variable; other elements are ignored.
      SelectByAttributeVariable v = (sender as FrameworkElement)?.DataContext as SelectByAttributeVariable;

      if (v != null)
      {
        FrameworkElement sampleControl = sender as FrameworkElement;
        Type t = sampleControl.GetType();

        foreach (KeyValuePair<string, string> keyValuePair in v.Properties)
        {
          // Each entry in the variable's Properties is applied as a property of the editor
          // control's own type, using the same helper that handles dialog properties.
          InputDialogModel.SetFrameworkElementProperty(t, sampleControl, keyValuePair.Key, keyValuePair.Value);
        }

        if (sampleControl is TextBox textBox)
        {
          // Places the caret after any preset text.
          textBox.CaretIndex = textBox.Text.Length;
          return;
        }

        if (sampleControl is ComboBox comboBox)
        {
          // Pulls the bound selected item from the source again, so the selection shows the
          // variable's current value after the properties above are applied.
          comboBox.GetBindingExpression(Selector.SelectedItemProperty)?.UpdateTarget();
          return;
        }

        if (sampleControl is ComboBoxAdv)
        {
          ((ComboBoxAdv)sampleControl).GetBindingExpression(Selector.SelectedItemProperty)?.UpdateTarget();
        }
      }
    }
    #endregion

    #region Events

    private void ComboBox_DropDownClosed(object sender, EventArgs e)
    {
      if (sender is ComboBoxAdv cbaSender)
      {
        if (cbaSender.DataContext is SelectByAttributeVariable variable)
        {
          if (variable.SelectedStringValues != null)
          {
            // Joins the selected strings with the control's delimiter into Value; for example, "A"
            // and "B" with ";" become "A;B".
            variable.Value = string.Join(cbaSender.SelectedValueDelimiter, variable.SelectedStringValues);
          }
        }
      }
    }

    private void ComboBoxStrings_Unloaded(object sender, RoutedEventArgs e)
    {
      if (sender is ComboBoxAdv cba)
      {
        if (cba.AllowMultiSelect)
        {
          // Removes this control's DropDownClosed handler from a multi-select combo box when it
          // unloads.
          cba.DropDownClosed -= this.ComboBox_DropDownClosed;
        }
      }
    }
    #endregion Events

    #region Events
    /// <summary>
    /// Handles the OnSelectionChanged event of the Combobox operator.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="SelectionChangedEventArgs" /> instance containing the event data.</param>
    private void ComboBoxOperator_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      ComboBox cbeSender = sender as ComboBox;
      if (cbeSender != null)
      {
        SelectByAttributeVariable variable = cbeSender.DataContext as SelectByAttributeVariable;
        if (variable != null)
        {
          // A null operator, or one without MultipleValues, makes the variable single-select,
          // which decides whether ProcessVariable sets CustomValue and whether PostProcessVariable
          // copies a list.
          variable.IsMultiSelect = variable.Operator != null && variable.Operator.MultipleValues;
        }
      }
    }
    #endregion Events

    #region ColumnExpressionButton_OnClick

    /// <summary>
    /// Handles the OnClick event of the ColumnExpressionButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
    private void ColumnExpressionButton_OnClick(object sender, RoutedEventArgs e)
    {
      Button cb = sender as Button;
      if (cb != null)
      {
        SelectByAttributeVariable variable = (cb).DataContext as SelectByAttributeVariable;
        if (variable != null)
        {
          string result = variable.ValuesExpr;
          // The dialog opens with the current values expression on the model's table alias and
          // reports the result type as a code.
          if (MICore.Instance.CoreController.ShowExpressionDialog(ref result, Model.Table.Alias, out int resultType))
          {
            // Codes not listed in the switch keep the variable's current type, unlike
            // AllTypeTypeToColumnType, which falls back to Char.
            ColumnType newColumnType = variable.ColumnType;
            switch (resultType)
            {
              case 1:
              case 9:
              case 10:
              case 16:
                newColumnType = ColumnType.Char;
                break;
              case 2:
                newColumnType = ColumnType.Float;
                break;
              case 3:
                newColumnType = ColumnType.Integer;
                break;
              case 4:
                newColumnType = ColumnType.DateTime;
                break;
              case 5:
                newColumnType = ColumnType.SmallInt;
                break;
              case 6:
                newColumnType = ColumnType.LongDate;
                break;
              case 7:
              case 13:
                newColumnType = ColumnType.Logical;
                break;
              case 8:
                newColumnType = ColumnType.Decimal;
                break;
              case 37:
                newColumnType = ColumnType.Time;
                break;
              case 38:
                newColumnType = ColumnType.LongDateTime;
                break;
              case 39:
                newColumnType = ColumnType.LongLong;
                break;
            }

            // ColumnType is assigned only when it actually changes.
            if (variable.ColumnType != newColumnType)
            {
              variable.ColumnType = newColumnType;
            }

            variable.ValuesExpr = result;

            // Non-Char types validate against their type name, while Char accepts any text.
            if (variable.ColumnType != ColumnType.Char)
            {
              variable.Pattern = variable.ColumnType.ToString();
            }
            else
            {
              variable.Pattern = ".*";
            }

            // The candidate value list is fetched again to match the new expression.
            variable.GetColumnValues(false);
          }
        }
      }
    }
    #endregion

    #region AllTypeTypeToColumnType

    /// <summary>
    /// This method is very useful when trying to determine Column Type based on the Core return type.
    /// </summary>
    /// <param name="allTypeType"></param>
    /// <returns></returns>
    private ColumnType AllTypeTypeToColumnType(int allTypeType)
    {
      // Codes not listed in the switch return Char.
      ColumnType newColumnType = ColumnType.Char;
      switch (allTypeType)
      {
        case 1:
        case 9:
        case 10:
        case 16:
          newColumnType = ColumnType.Char;
          break;
        case 2:
          newColumnType = ColumnType.Float;
          break;
        case 3:
          newColumnType = ColumnType.Integer;
          break;
        case 4:
          newColumnType = ColumnType.DateTime;
          break;
        case 5:
          newColumnType = ColumnType.SmallInt;
          break;
        case 6:
          newColumnType = ColumnType.LongDate;
          break;
        case 7:
        case 13:
          newColumnType = ColumnType.Logical;
          break;
        case 8:
          newColumnType = ColumnType.Decimal;
          break;
        case 37:
          newColumnType = ColumnType.Time;
          break;
        case 38:
          newColumnType = ColumnType.LongDateTime;
          break;
        case 39:
          newColumnType = ColumnType.LongLong;
          break;
      }

      return newColumnType;
    }

    #endregion AllTypeTypeToColumnType

    #region ColumnExpressionPopUp_OnAddNew

    /// <summary>
    /// Handles the OnAddNew event of the ColumnExpressionPopUp control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void ColumnExpressionPopUp_OnAddNew(object sender, EventArgs e)
    {
      SelectByAttributeVariable variable = null;
      if (sender is Button button)
      {
        // The button's DataContext is a variable's function list; the owning variable is taken
        // from the first function's Parent, so an empty list does nothing.
        ObservableCollectionEx<SqlFunction> functions = button.DataContext as ObservableCollectionEx<SqlFunction>;
        if (functions != null && functions.Count > 0)
        {
          variable = functions[0].Parent;
        }
      }

      if (variable != null)
      {
        string result = variable.ValuesExpr;
        // Unlike the expression button, this dialog uses the alias of the variable's own column
        // table.
        if (MICore.Instance.CoreController.ShowExpressionDialog(ref result, variable.Column.Table.Alias, out int resultType))
        {
          variable.SetColumnExpression(result, AllTypeTypeToColumnType(resultType));
        }
      }
    }
    #endregion ColumnExpressionPopUp_OnAddNew

    #region ComboBoxStrings_OnDropDownOpened
    /// <summary>
    /// Handles the OnDropDownOpened event of the ComboBoxStrings control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void ComboBoxStrings_OnDropDownOpened(object sender, EventArgs e)
    {
      ComboBoxAdv cbaSender = sender as ComboBoxAdv;
      if (cbaSender != null)
      {
        SelectByAttributeVariable variable = cbaSender.DataContext as SelectByAttributeVariable;
        if (variable != null)
        {
          // Values are loaded lazily, only when the list is null or empty when the drop-down
          // opens.
          if ((variable.StringValues == null) || (variable.StringValues.Count == 0))
          {
            variable.GetColumnValues(false);
          }
        }
      }

      ComboBox cbSender = sender as ComboBox;
      if (cbSender != null)
      {
        SelectByAttributeVariable variable = cbSender.DataContext as SelectByAttributeVariable;
        if (variable != null)
        {
          if ((variable.StringValues == null) || (variable.StringValues.Count == 0))
          {
            variable.GetColumnValues(false);
          }
        }
      }
    }
    #endregion

    #region ColumnExpressionPopUp_OnSelected

    /// <summary>
    /// Handles the OnSelected event of the ColumnExpressionPopUp control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PopupBoxSelectedEventArgs" /> instance containing the event data.</param>
    private void ColumnExpressionPopUp_OnSelected(object sender, PopupBoxSelectedEventArgs e)
    {
      if (e.SelectedObject is SqlFunction function)
      {
        SelectByAttributeVariable variable = function.Parent;
        // Placeholder {0} in the function's format string receives the current expression and {1}
        // receives the function name; for example, "{1}({0})" with "Pop" and "Sum" gives
        // "Sum(Pop)".
        string result = string.Format(function.FormatString, variable.ValuesExpr, function.Name);
        variable.SetColumnExpression(result, function.ReturnType);
      }
    }

    #endregion ColumnExpressionPopUp_OnSelected

    #region ButtonFetch_OnClick

    /// <summary>
    /// Handles the OnClick event of the ButtonFetch control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
    private void ButtonFetch_OnClick(object sender, RoutedEventArgs e)
    {
      Button cb = sender as Button;
      if (cb != null)
      {
        SelectByAttributeVariable variable = (cb).DataContext as SelectByAttributeVariable;
        // Fetches the candidate values again on request.
        variable?.GetColumnValues(false);
      }
    }
    #endregion ButtonFetch_OnClick
  }
}
