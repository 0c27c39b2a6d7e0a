/*
 * Lets the user edit a cloned copy of a script's variable list in a window: add, delete, reorder,
 * pick a type from a fixed catalogue of input types, and append property strings. The constructor
 * clones the script and copies its variables into the observable Variables list. It also builds
 * the InputTypes and sorted PropertyEntries catalogues, then selects the first variable and sets
 * the window's data context to itself. After that, list-box selection drives the Variable
 * property, which syncs SelectedType, and the type combo box writes the chosen type (plus prompts
 * and defaults for new variables) back into the current variable. Window size and splitter height
 * persist in static fields between dialog instances.
 */
namespace TeltaTro.Controls.Dialogs
{
    using TeltaTro.Controls.Properties;
    using TeltaTro.MelsaNex.Base;
    using TeltaTro.Types;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

    /// <summary>
    /// Interaction logic for EditVariableDialog.xaml
    /// </summary>
    internal partial class EditVariableDialog : WpfWindow, INotifyPropertyChanged
    {     
        // ReSharper disable once NotAccessedField.Local
        private readonly TeltaTroScript _originalScript;
        /// <summary>
        /// Backing field for Variable; kept in step with the list box's selected item by
        /// ListBoxVariables_OnSelectionChanged.
        /// </summary>
        private IScriptVariable _variable;
        /// <summary>
        /// Catalogue of selectable types built in the scripted constructor; each Name must spell a
        /// ScriptVariableType member so that Enum.Parse in ComboBoxType_OnSelectionChanged can
        /// convert it.
        /// </summary>
        public VariableInputType[] InputTypes { get; set; }
        /// <summary>
        /// Property snippets offered in the properties combo box, sorted by Title.
        /// </summary>
        public List<PropertyEntry> PropertyEntries { get; set; }
        /// <summary>
        /// Working copy of the variables bound to the list box; reordering and deletion act on this
        /// collection.
        /// </summary>
        public ObservableCollectionEx<IScriptVariable> Variables { get; set; } = new ObservableCollectionEx<IScriptVariable>();
        public EditVariableDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Current variable being edited; setting it also moves SelectedType to the matching
        /// catalogue entry.
        /// </summary>
        public IScriptVariable Variable
        {
            get
            {
                return _variable;
            }
            set
            {
                this._variable = value;
                // Iterating InputTypes means this setter needs the catalogue built first, which is
                // why the constructor assigns Variable only after InputTypes is filled.
                foreach (var inputType in InputTypes)
                {
                    // A null variable (selection cleared) skips matching, so SelectedType keeps
                    // its previous value.
                    if (_variable != null)
                    {
                        // Matches the variable's enum name against the catalogue name ignoring
                        // case, so a Type of Integer selects the "Integer" entry; the first match
                        // wins, and if nothing matches SelectedType is left unchanged.
                        if ((String.Compare(this._variable.Type.ToString(), inputType.Name, StringComparison.InvariantCultureIgnoreCase) == 0))
                        {
                            SelectedType = inputType;
                            break;
                        }
                    }
                }
                // Raised after SelectedType has been updated, so bound controls see the new
                // variable and its type together.
                OnPropertyChanged("Variable");
            }
        }

        private VariableInputType _selectedType;
        /// <summary>
        /// Bound to the type combo box; ComboBoxType_OnSelectionChanged reads it to decide the
        /// variable's new Type.
        /// </summary>
        public VariableInputType SelectedType
        {
            get { return _selectedType; }
            set
            {
                _selectedType = value;
                OnPropertyChanged("SelectedType");
            }
        }
        /// <summary>
        /// Cloned script the dialog edits; the caller's script is only kept in _originalScript.
        /// </summary>
        public ITeltaTroScript Script { get; set; }
        internal EditVariableDialog(TeltaTroScript script)
        {
            this._originalScript = script;
            // All edits go to the clone, so closing with Cancel leaves the passed script
            // untouched.
            this.Script = this._originalScript.Clone();

            // When the script has no variables, a default one is added to Variables so that
            // Variables[0] further down always has an element to select.
            if (!this.Script.HasVariables)
            {
                this.AddVariable();
            }

            foreach (var variable in this.Script.Variables)
            {
                this.Variables.Add(variable);
                var sv = variable as ScriptVariable;
                if (sv != null)
                {
                    // Variables that already existed are marked as not new, so changing their type
                    // later keeps their prompt, default and values expressions.
                    sv.IsNew = false;
                }
            }

            var sessionInfo = "";
            try
            {
                // Evaluates a session-info command through the core controller to seed the
                // CoordSys default; any exception is swallowed so the dialog still opens, and
                // sessionInfo then stays as the empty string set above.
                sessionInfo = TeltaTro.Application.MICore.Instance.CoreController.EvalMapBasicCommand("SessionInfo(1)");
            }
            catch (Exception)
            {
            }
            this.InputTypes = new[]
                                  {
                                      new VariableInputType()
                                          {
                                              // Names must equal ScriptVariableType member names
                                              // exactly, because Enum.Parse later is
                                              // case-sensitive and throws for an unknown name.
                                              // Prompt strings are shared between some types (the
                                              // integer variants reuse the Integer prompt).
                                              // DefaultValue, when set, becomes the new variable's
                                              // DefaultValueExpr.
                                              Name = "String",
                                              ToolTip = Properties.Resources.VariableType_String_Description,
                                              Prompt = Properties.Resources.VariableType_String_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "List",
                                              ToolTip = Properties.Resources.VariableType_List_Description,
                                              Prompt = Properties.Resources.VariableType_List_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Integer",
                                              ToolTip = Properties.Resources.VariableType_Integer_Description,
                                              Prompt = Properties.Resources.VariableType_Integer_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "SmallInt",
                                              ToolTip = Properties.Resources.VariableType_SmallInt_Description,
                                              Prompt = Properties.Resources.VariableType_Integer_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "LargeInt",
                                              ToolTip = Properties.Resources.VariableType_LargeInt_Description,
                                              Prompt = Properties.Resources.VariableType_Integer_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Float",
                                              ToolTip = Properties.Resources.VariableType_Float_Description,
                                              Prompt = Properties.Resources.VariableType_Float_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Logical",
                                              ToolTip = Properties.Resources.VariableType_Logical_Description,
                                              Prompt = Properties.Resources.DefaultVariablePrompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Date",
                                              ToolTip = Properties.Resources.VariableType_Date_Description,
                                              Prompt = Properties.Resources.VariableType_Date_Prompt,
                                              DefaultValue = "CurDate()"
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Table",
                                              ToolTip = Properties.Resources.VariableType_Table_Description,
                                              Prompt = Properties.Resources.VariableType_Table_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Column",
                                              ToolTip = Properties.Resources.VariableType_Column_Description,
                                              Prompt = Properties.Resources.VariableType_Column_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Window",
                                              ToolTip = Properties.Resources.VariableType_Window_Description,
                                              Prompt = Properties.Resources.VariableType_Window_Prompt,
                                              DefaultValue = "FrontWindow()"
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Layer",
                                              ToolTip = Properties.Resources.VariableType_Layer_Description,
                                              Prompt = Properties.Resources.VariableType_Layer_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Values",
                                              ToolTip = Properties.Resources.VariableType_Values_Description,
                                              Prompt = Properties.Resources.VariableType_List_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "File",
                                              ToolTip = Properties.Resources.VariableType_File_Description,
                                              Prompt = Properties.Resources.VariableType_File_Prompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "CoordSys",
                                              ToolTip = Properties.Resources.VariableType_CoordSys_Description,
                                              Prompt = Properties.Resources.VariableType_CoordSys_Prompt,
                                              DefaultValue = "\"" + sessionInfo + "\""
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "ReadOnly",
                                              ToolTip = Properties.Resources.VariableType_ReadOnly_Description,
                                              Prompt = Properties.Resources.DefaultVariablePrompt
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Color",
                                              ToolTip = Properties.Resources.VariableType_Color_Description,
                                              Prompt = Properties.Resources.VariableType_Color_Prompt,
                                              DefaultValue = "\"RGB(0,0,255)\""
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Brush",
                                              ToolTip = Properties.Resources.VariableType_Brush_Description,
                                              Prompt = Properties.Resources.VariableType_Brush_Prompt,
                                              DefaultValue = "\"Brush(64, CYAN, BLUE)\""
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Pen",
                                              ToolTip = Properties.Resources.VariableType_Pen_Description,
                                              Prompt = Properties.Resources.VariableType_Pen_Prompt,
                                              DefaultValue = "\"Pen(1, 2, BLUE)\""
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Symbol",
                                              ToolTip = Properties.Resources.VariableType_Symbol_Description,
                                              Prompt = Properties.Resources.VariableType_Symbol_Prompt,
                                              DefaultValue = "\"Symbol (34, 255, 12)\""
                                          },
                                      new VariableInputType()
                                          {
                                              Name = "Font",
                                              ToolTip = Properties.Resources.VariableType_Font_Description,
                                              Prompt = Properties.Resources.VariableType_Font_Prompt,
                                              DefaultValue = "\"Font(\"\"Tahoma\"\", 1, 12, BLACK, WHITE)\""
                                          },
                                  };
            // Each entry's Value is the text appended to a variable's PropertiesString when chosen
            // in the properties combo box.
            var entries = new PropertyEntry[]
                              {
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_NoEmpty_Title,
                                          Value = Properties.Resources.VariableProperty_NoEmpty_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_NoEmpty_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_LimitLength_Title,
                                          Value = Properties.Resources.VariableProperty_LimitLength_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_LimitLength_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_NumericMinMax_Title,
                                          Value = Properties.Resources.VariableProperty_NumericMinMax_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_NumericMinMax_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_NumericThousands_Title,
                                          Value = Properties.Resources.VariableProperty_NumericThousands_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_NumericThousands_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_Currency_Title,
                                          Value = Properties.Resources.VariableProperty_Currency_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_Currency_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_DateRange_Title,
                                          Value = Properties.Resources.VariableProperty_DateRange_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_DateRange_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_Editable_Title,
                                          Value = Properties.Resources.VariableProperty_Editable_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_Editable_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_AllowNoSelection_Title,
                                          Value = Properties.Resources.VariableProperty_AllowNoSelection_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_AllowNoSelection_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_MultiSelect_Title,
                                          Value = Properties.Resources.VariableProperty_MultiSelect_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_MultiSelect_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_Foreground_Title,
                                          Value = Properties.Resources.VariableProperty_Foreground_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_Foreground_Description
                                         
                                      },
                                  new PropertyEntry()
                                      {
                                          Title = Properties.Resources.VariableProperty_Width_Title,
                                          Value = Properties.Resources.VariableProperty_Width_Value,
                                          ToolTip =  Properties.Resources.VariableProperty_Width_Description
                                         
                                      }
                              };
            // The unsorted list is built first only as the source for the LINQ ordering below.
            this.PropertyEntries = new List<PropertyEntry>(entries);
            // Orders entries by Title with the default string comparison, so the combo box shows
            // them alphabetically in the current culture.
            var sortedPropertyEntries = from entry in this.PropertyEntries orderby entry.Title select entry;
            this.PropertyEntries = new List<PropertyEntry>(sortedPropertyEntries);
            // Assigned before InitializeComponent so SelectedType is already resolved when
            // bindings are created.
            this.Variable = this.Variables[0];
            // Creates the named controls used in the following lines; ListBoxVariables,
            // VariablesRow and EditVariableGrid are unavailable before this call.
            this.InitializeComponent();
            this.ListBoxVariables.ItemsSource = this.Variables;
            // Selecting index 0 raises ListBoxVariables_OnSelectionChanged, which sets the button
            // states; Variable already equals this item, so it is not reassigned.
            this.ListBoxVariables.SelectedIndex = 0;
            // Restores the splitter row height stored by the last OK or Cancel; it is Auto on
            // first use.
            VariablesRow.Height = SectionHeight;
            // NaN marks a size never saved, so the window keeps its XAML size until some dialog
            // instance has closed through OK or Cancel.
            if (!double.IsNaN(SavedHeight))
            {
                this.Height = SavedHeight;
            }
            if (!double.IsNaN(SavedWidth))
            {
                this.Width = SavedWidth;
            }
            // Set last so bindings see the populated InputTypes, PropertyEntries and Variable.
            EditVariableGrid.DataContext = this;

        }

        /// <summary>
        /// Appends a new variable bound to the cloned script. It is named from the current count
        /// plus one (with 2 variables the format receives 3) and flagged IsNew so type changes may
        /// overwrite its prompt and defaults.
        /// </summary>
        private void AddVariable()
        {
            var scriptVariable = new TeltaTro.Types.ScriptVariable(this.Script as TeltaTroScript)
            {
                Name = String.Format(Properties.Resources.DefaultVariableName, this.Variables.Count + 1),
                Prompt = Properties.Resources.DefaultVariablePrompt,
                IsNew = true
            };
            this.Variables.Add(scriptVariable);

        }
        /// <summary>
        /// Saves the splitter height and window size for the next dialog, then reports success to
        /// ShowDialog through DialogResult.
        /// </summary>
        private void btnClick_OK(object sender, RoutedEventArgs e)
        {
            SectionHeight = VariablesRow.Height;
            SavedHeight = Height;
            SavedWidth = this.Width;
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Saves layout like OK but leaves DialogResult unset, so ShowDialog returns false.
        /// </summary>
        private void btnClick_Cancel(object sender, RoutedEventArgs e)
        {
            SectionHeight = VariablesRow.Height;
            SavedHeight = Height;
            SavedWidth = this.Width;
            this.Close();
        }

        private void btnClick_Help(object sender, RoutedEventArgs e)
        {
 
        }

        /// <summary>
        /// Writes the chosen type into the current variable. For a variable still marked IsNew, or
        /// one that is not a ScriptVariable, it also replaces the prompt, default value and values
        /// expression with the type's presets.
        /// </summary>
        private void ComboBoxType_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both can be null during initialization or when no variable is selected.
            if (SelectedType == null || Variable == null)
            {
                return;
            }
            // Case-sensitive parse; a catalogue name with no matching ScriptVariableType member
            // throws ArgumentException here.
            Variable.Type = (ScriptVariableType)Enum.Parse(typeof(ScriptVariableType), this.SelectedType.Name);

            // ReSharper disable once UseNullPropagation
            // ReSharper disable once SuspiciousTypeConversion.Global
            var sv = this.Variable as ScriptVariable;
            // ReSharper disable once UseNullPropagation
            if (sv != null && !sv.IsNew)
            {
                // Existing variables keep their user-entered prompt and expressions; only the type
                // changes.
                return;
            }
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                var inputType = comboBox.SelectedItem as VariableInputType;
                if (inputType != null)
                {
                    Variable.Prompt = inputType.Prompt;
                    // A missing catalogue default clears any earlier default rather than leaving
                    // the one from a previously selected type.
                    if (string.IsNullOrEmpty(inputType.DefaultValue))
                    {
                        Variable.DefaultValueExpr = "";
                    }
                    else
                    {
                        Variable.DefaultValueExpr = inputType.DefaultValue;
                    }
                    // A pair of quote characters; types not listed in the switch keep this values
                    // expression.
                    var expr = "\"\"";
                    var defaultProperty = "";
                    switch (this.SelectedType.Name)
                    {
                        case "List":
                            expr = "\"" + Properties.Resources.VariableType_List_DefaultList + "\"";
                            break;
                        case "File":
                            // File adds a property instead of a values expression; it is appended
                            // to PropertiesString below.
                            defaultProperty = "Extension=WOR";
                            break;
                        case "Window":
                            expr = "WindowInfo(ScriptContext(SCRIPT_CONTEXT_WINDOWID), WIN_INFO_TYPE)=1";
                            break;
                        case "Table":
                            expr = "TableInfo(ScriptContext(SCRIPT_CONTEXT_TABLEALIAS), TAB_INFO_DOMINANT_OBJECT_TYPE) = 2";
                            break;
                        case "Column":
                            expr = "TableInfo(ScriptContext(SCRIPT_CONTEXT_TABLEALIAS), TAB_INFO_NAME) = \"USA\" And ColumnInfo(ScriptContext(SCRIPT_CONTEXT_TABLEALIAS), ScriptContext(SCRIPT_CONTEXT_COLUMNALIAS),COL_INFO_TYPE)=1";
                            break;
                        case "Layer":
                            expr = "ScriptContext(SCRIPT_CONTEXT_WINDOWID) = FrontWindow() and LayerInfo(ScriptContext(SCRIPT_CONTEXT_WINDOWID), ScriptContext(SCRIPT_CONTEXT_LAYERNUM), LAYER_INFO_SELECTABLE)= 1";
                            break;
                    }
                    Variable.ValuesExpr = expr;
                    var scriptVariable = Variable as ScriptVariable;
                    if (scriptVariable != null && !string.IsNullOrEmpty(defaultProperty))
                    {
                        // Adds a semicolon only when text already exists: an empty string becomes
                        // "Extension=WOR", while "A=1" becomes "A=1;Extension=WOR".
                        scriptVariable.PropertiesString += (String.IsNullOrWhiteSpace(scriptVariable.PropertiesString) ? "" : ";") + defaultProperty;
                    }
                }
            }
        }

        /// <summary>
        /// Treats the combo box as a one-shot picker: the chosen entry's Value is appended to the
        /// current variable's PropertiesString, then the selection is cleared.
        /// </summary>
        private void ComboBoxProperties_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedEntry = ComboBoxProperties.SelectedItem as PropertyEntry;
            if (selectedEntry != null)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                var sv = Variable as ScriptVariable;
                // ReSharper disable once UseNullPropagation
                if (sv != null)
                {
                    // Same separator rule as in the type handler: no leading semicolon on an empty
                    // or whitespace-only string.
                    var prefix = String.IsNullOrWhiteSpace(sv.PropertiesString) ? "" : ";";
                    sv.PropertiesString = sv.PropertiesString + prefix + selectedEntry.Value;
                    // Clearing the selection lets the same entry be picked again; the resulting
                    // SelectionChanged sees a null item and does nothing.
                    ComboBoxProperties.SelectedItem = null;

                }
            }
        }

        /// <summary>
        /// Running count of bound validation errors currently shown in the dialog.
        /// </summary>
        private int _nErrors;
        /// <summary>
        /// Counts validation errors as bindings add and remove them and enables OK only at zero;
        /// two errors added then one removed leaves 1, so OK stays disabled.
        /// </summary>
        private void Validation_OnError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _nErrors++;
            }
            if (e.Action == ValidationErrorEventAction.Removed)
            {
                _nErrors--;
            }
            this.ButtonOk.IsEnabled = (_nErrors == 0);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reads the event field atomically into a local, so the null check and the invoke use
            // the same handler list even if subscribers change in between.
            var handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChanged, null, null);
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so the layout is shared by every dialog instance in the process and survives
        /// between openings.
        /// </summary>
        private static GridLength SectionHeight { get; set; } = GridLength.Auto;
        /// <summary>
        /// NaN means no size saved yet; checked in the constructor before applying.
        /// </summary>
        private static double SavedWidth = double.NaN;
        private static double SavedHeight = double.NaN;

        /// <summary>
        /// Updates the move and delete buttons for the new selection, marks the variable being left
        /// as no longer new, and makes the selected item the current Variable.
        /// </summary>
        private void ListBoxVariables_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With 3 items, index 2 disables Move Down and index 0 disables Move Up; index -1 (no
            // selection) disables Delete.
            this.ButtonMoveDown.IsEnabled = this.ListBoxVariables.SelectedIndex < this.ListBoxVariables.Items.Count - 1;
            this.ButtonMoveUp.IsEnabled = this.ListBoxVariables.SelectedIndex > 0;
            this.ButtonDelete.IsEnabled = this.ListBoxVariables.SelectedIndex >= 0;
            foreach (var item in e.RemovedItems)
            {
                var sv = item as ScriptVariable;
                // ReSharper disable once UseNullPropagation
                if (sv != null)
                {
                    // Leaving a variable ends its new state, so returning to it and changing its
                    // type no longer resets its prompt and expressions.
                    sv.IsNew = false;
                }
            }
            // The guard avoids re-running the Variable setter and its change notification when the
            // selection already matches.
            if (Variable != this.ListBoxVariables.SelectedItem) 
                Variable = this.ListBoxVariables.SelectedItem as IScriptVariable;
        }

        /// <summary>
        /// Removes the selected variable and keeps a selection at the same position when possible.
        /// </summary>
        private void ButtonDelete_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.ListBoxVariables.SelectedItem is IScriptVariable)
            {
                var i = this.ListBoxVariables.SelectedIndex;
                this.Variables.RemoveAt(i);
                // Clamps to the new last index: deleting index 2 of 3 items leaves 2 items and
                // selects index 1; deleting the only item gives -1, which clears the selection.
                i = Math.Min(this.ListBoxVariables.Items.Count - 1, i);
                this.ListBoxVariables.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Appends a default variable and selects it, so it becomes the current Variable through
        /// the selection handler.
        /// </summary>
        private void ButtonAdd_OnClick(object sender, RoutedEventArgs e)
        {
            this.AddVariable();
            this.ListBoxVariables.SelectedIndex = this.ListBoxVariables.Items.Count - 1;
        }

        /// <summary>
        /// Moves the selected variable one place up by removing it and reinserting it, then
        /// reselects it at its new index.
        /// </summary>
        private void ButtonMoveUp_OnClick(object sender, RoutedEventArgs e)
        {
            var index = this.ListBoxVariables.SelectedIndex;
            // Covers both the first item (0) and no selection (-1).
            if (index < 1)
            {
                return;
            }

            var variable = this.Variables[index];
            this.Variables.RemoveAt(index);
            this.Variables.Insert(index - 1, variable);
            this.ListBoxVariables.SelectedIndex = index - 1;
        }

        private void ButtonMoveDown_OnClick(object sender, RoutedEventArgs e)
        {
            var index = this.ListBoxVariables.SelectedIndex;
            // Index -1 or the last index leaves nothing to move; with 4 items the allowed range is
            // 0 to 2.
            if (index < 0 || index >= this.ListBoxVariables.Items.Count - 1)
            {
                return;
            }

            var variable = this.Variables[index];
            this.Variables.RemoveAt(index);
            this.Variables.Insert(index + 1, variable);
            // Reselecting is needed because removing the item cleared its selection.
            this.ListBoxVariables.SelectedIndex = index + 1;
        }

        /// <summary>
        /// Gives the variable list keyboard focus once the window has loaded.
        /// </summary>
        private void EditVariableDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            ListBoxVariables.Focus();
        }
    }
}
