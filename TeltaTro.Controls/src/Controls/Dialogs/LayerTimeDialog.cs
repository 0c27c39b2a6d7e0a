/*
 * Implements a WPF dialog where the user picks a map layer, sets how that layer is filtered or
 * shown over time, and then either runs the resulting command or only keeps its text. Selecting a
 * layer rebuilds the column lists from the layer's table, and SetSelectedLayerProperties then
 * loads the layer's saved time settings into the radio buttons, the configuration combo box, the
 * column slots, the extents and the interval. Changing the configuration or a column updates which
 * pickers and unit lists are shown and, unless settings are being loaded, queries the table's
 * minimum and maximum to fill the extents. Submitting builds one command string from all of this.
 * Window bounds are kept in static fields, so a later dialog reopens where the previous one
 * closed.
 */
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.Annotations;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTro.Types.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using MICore = TeltaTro.Application.MICore;
using ComboBoxAdv = Syncfusion.Windows.Tools.Controls.ComboBoxAdv;
using CommandBinding = System.Windows.Input.CommandBinding;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using DateTimeUnit = TeltaTro.Types.Data.DateTimeUnit;
using KeyboardFocusChangedEventArgs = System.Windows.Input.KeyboardFocusChangedEventArgs;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Label = System.Windows.Controls.Label;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

namespace TeltaTro.Controls.Dialogs
{
  /// <summary>
  /// Interaction logic for LayerTimeDialog.xaml
  /// </summary>
  internal partial class LayerTimeDialog : WpfWindow, INotifyPropertyChanged
  {
    /// <summary>
    /// None.
    /// </summary>
    public const int TimeConfig_None = 0;

    /// <summary>
    /// One Time.
    /// </summary>
    public const int TimeConfig_OneTime = 1;

    /// <summary>
    /// Date and Time.
    /// </summary>
    public const int TimeConfig_DateAndTime = 2;

    /// <summary>
    /// Two Times.
    /// </summary>
    public const int TimeConfig_TwoTimes = 3;

    /// <summary>
    /// Two Date and Time.
    /// </summary>
    public const int TimeConfig_TwoDateAndTime = 4;

    /// <summary>
    /// One Duration.
    /// </summary>
    public const int TimeConfig_OneDuration = 5;

    /// <summary>
    /// Date and Time Duration.
    /// </summary>
    public const int TimeConfig_DateAndTimeDuration = 6;

    /// <summary>
    /// Help topic id that ExecuteHelp passes to the context help command, both for the help button
    /// and for the F1 key handler.
    /// </summary>
    public static int DialogHelpId => ConstantsC.TimeSeriesLayerPropertiesDialogHelpId();

    /// <summary>
    /// Reads the native window style, clears the maximize and minimize box bits, and writes the
    /// style back through GetWindowLong and SetWindowLong. It needs the window handle from
    /// WindowInteropHelper, which exists only after the native window has been created.
    /// </summary>
    private void SetDialogStyle()
    {
      HWND hWND = new HWND(new WindowInteropHelper(this).Handle);
      int style = NativeMethods.GetWindowLong(hWND, GWL.GWL_STYLE);
      style &= ~(NativeConstants.WS_MAXIMIZEBOX | NativeConstants.WS_MINIMIZEBOX);
      style = NativeMethods.SetWindowLong(hWND, GWL.GWL_STYLE, style);
    }

    /// <summary>
    /// SourceInitialized is raised once the native window has been created, so the window handle
    /// that SetDialogStyle and Win32Helper.RemoveIcon use is available here.
    /// </summary>
    protected override void OnSourceInitialized(EventArgs e)
    {
      SetDialogStyle();
      Background = SystemColors.ControlBrush;
      Win32Helper.RemoveIcon(this);
      base.OnSourceInitialized(e);
    }

    /// <summary>
    /// Fills the bound collections before InitializeComponent and then wires up the command and the
    /// event handlers. Layers receives every layer of the map in window mapWin except those of type
    /// Theme or None, so those two types can never be chosen. A layerId of -1 means no layer is
    /// preselected. With bReturnMbOnly, Submit only stores the command text in ExecutingMB. With
    /// bAllowLayerSelection false, the layer combo box is locked, and that locked state is also
    /// what lets the None configuration be submitted.
    /// </summary>
    public LayerTimeDialog(ITeltaTroApplication application, ICatalog catalog, int mapWin, int layerId = -1, bool bReturnMbOnly = false, bool bAllowLayerSelection = true)
    {
      _catalog = catalog;
      _application = application;
      _mapWin = mapWin;
      _executingMb = null;
      _bReturnMbOnly = bReturnMbOnly;

      // ExecuteHelp is a static property, so each new dialog replaces the command; every version
      // opens the same help id.
      ExecuteHelp = new RelayCommand(o => { HelpCommands.ContextHelp.Execute(DialogHelpId); });


      AllTimeColumns = new ObservableCollection<TableColumnDataContext>();
      TimeColumns = new ObservableCollection<TableColumnDataContext>();
      DateTimeColumns = new ObservableCollection<TableColumnDataContext>();
      DateColumns = new ObservableCollection<TableColumnDataContext>();
      NumericColumns = new ObservableCollection<TableColumnDataContext>();
      Layers = new ObservableCollection<ILayer>();
      foreach (Types.Data.ILayer ilayer in _application.Maps.GetMapByWindowId(mapWin).Layers)
      {
        if(ilayer.Type != LayerType.Theme && ilayer.Type != LayerType.None)
        Layers.Add(ilayer);
      }
            // Three unit lists serve the interval and duration combo boxes.
            // UpdateExtentsVisibility chooses among all units, day-and-up units and second-to-hour
            // units, depending on whether the start column holds date-times, dates or times.
            // Entries are localized display names, and GetEnumFromLocalizedDescription turns them
            // back into DateTimeUnit values.
            DateAndTimeUnits = new ObservableCollection<string>
      {
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Second_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Minute_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Hour_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Day_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Week_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Month_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Year_DisplayName
      };
      DateUnits = new ObservableCollection<string>
      {
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Day_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Week_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Month_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Year_DisplayName
      };
      TimeUnits = new ObservableCollection<string>
      {
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Second_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Minute_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Hour_DisplayName
      };
      // With the dialog as its own DataContext, the XAML binds directly to properties such as
      // ExtentStartDate, IntervalCount, AddNulls and the column collections.
      DataContext = this;

      InitializeComponent();
      // SubmitCommand is a RoutedCommand, so its behaviour comes from this binding. WPF re-queries
      // CanExecuteSubmitCommand as the UI changes, and those re-queries are also what keep
      // DisabledToolTip current.
      CommandBindings.Add(new CommandBinding(SubmitCommand, ExecutedSubmitCommand, CanExecuteSubmitCommand));
      // The extent time boxes re-create their text binding when they are shown or hidden;
      // LayerTimeDialog_Closing removes these two handlers again.
      TextBoxExtentStart.IsVisibleChanged += TextBoxExtentStart_IsVisibleChanged;
      TextBoxExtentEnd.IsVisibleChanged += TextBoxExtentEnd_IsVisibleChanged;
      Closing += LayerTimeDialog_Closing;

      if (AllTimeColumns != null)
      {
        // Groups the default view of AllTimeColumns by Table.Alias, so the column list shows
        // entries under per-table headers. The grouping is only set up when the view has no live
        // sorting and no live grouping properties yet.
        if (CollectionViewSource.GetDefaultView(AllTimeColumns) is ListCollectionView view)
        {
          if (view.IsLiveSorting == false && view.LiveGroupingProperties.Count == 0)
          {
            view.LiveGroupingProperties.Add("Table.Alias");
            var groupDescription = new PropertyGroupDescription("Table.Alias");
            view.GroupDescriptions?.Add(groupDescription);
            view.Refresh();
          }
        }
      }

      // If no layer matches layerId, SetSelectedLayerProperties receives null; it then clears any
      // combo box selection and returns without loading settings.
      if (layerId != -1)
      {
        ILayer layer = Layers.FirstOrDefault(x => x.Id == layerId);
        SetSelectedLayerProperties(layer);
        
      }
      // A map with exactly one selectable layer gets it selected automatically. The selection
      // change runs ComboBoxLayers_OnSelectionChanged, which loads that layer's columns and
      // settings.
      if (Layers.Count == 1 && ComboBoxLayers.SelectedIndex == -1)
      {
        ComboBoxLayers.SelectedIndex = 0;
      }
      if (bAllowLayerSelection == false)
      {
        ComboBoxLayers.IsEnabled = false;
      }

      // Fills ComboBoxConfig for whatever mode _layerConfig holds at this point. Any mode other
      // than WMS, including None, gets the seven-entry list.
      PopulateTimeConfigurationComboBox(_layerConfig);

    }

    /// <summary>
    /// WMS mode offers two entries, so their indices 0 and 1 line up with TimeConfig_None and
    /// TimeConfig_OneTime. Every other mode gets the seven labels in the same order as the
    /// TimeConfig_ constants. The list is also assigned directly to ComboBoxConfig.ItemsSource,
    /// because TimeConfigurations is private.
    /// </summary>
    private void PopulateTimeConfigurationComboBox(LayerTimeConfigType layerTimeConfigType)
    {
      if(layerTimeConfigType == LayerTimeConfigType.WMS)
      {
        TimeConfigurations = new ObservableCollection<string>
        {
          TeltaTro.Types.Properties.Resources.TimeConfiguration_None_Label,
          TeltaTro.Types.Properties.Resources.TimeConfiguration_WMS_TIME_Label
        };
        ComboBoxConfig.ItemsSource = TimeConfigurations;
      }
      else
      {
        TimeConfigurations = new ObservableCollection<string>
      {
        TeltaTro.Types.Properties.Resources.TimeConfiguration_None_Label,
        TeltaTro.Types.Properties.Resources.TimeConfiguration_OneTime_Label,
        TeltaTro.Types.Properties.Resources.TimeConfiguration_DateAndTime_Label,
        TeltaTro.Types.Properties.Resources.TimeConfiguration_TwoTimes_Label,
        TeltaTro.Types.Properties.Resources.TimeConfiguration_TwoDateAndTime_Label,
        TeltaTro.Types.Properties.Resources.TimeConfiguration_OneDuration_Label,
        TeltaTro.Types.Properties.Resources.TimeConfiguration_DateAndTimeDuration_Label,
      };
        ComboBoxConfig.ItemsSource = TimeConfigurations;
      }
    }
    /// <summary>
    /// Saves the final position and size into the static fields. LayerTimeDialog_OnLoaded restores
    /// them the next time a dialog of this type opens.
    /// </summary>
    private void LayerTimeDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Unhook events
      TextBoxExtentStart.IsVisibleChanged -= TextBoxExtentStart_IsVisibleChanged;
      TextBoxExtentEnd.IsVisibleChanged -= TextBoxExtentEnd_IsVisibleChanged;

      _windowTop = Top;
      _windowLeft = Left;
      _windowHeight = Height;
      _windowWidth = Width;
    }

    private readonly ITeltaTroApplication _application;
    private readonly ICatalog _catalog;
    private readonly int _mapWin;
    /// <summary>
    /// Command text built by ExecutedSubmitCommand and exposed through ExecutingMB. It stays null
    /// if the None configuration is submitted for a layer that has neither a begin expression nor a
    /// WMS configuration.
    /// </summary>
    private string _executingMb;
    private RoutedCommand _submitCommand;
    /// <summary>
    /// When true, Submit stores the command without running it, and OnLoaded does not force a
    /// default configuration.
    /// </summary>
    private readonly bool _bReturnMbOnly;

    /// <summary>
    /// These static fields are shared by all instances. _wndInitDefault records that a dialog has
    /// already been loaded, and the four window values hold the bounds saved at the last close.
    /// </summary>
    private static bool _wndInitDefault;
    private static double _windowTop;
    private static double _windowLeft;
    private static double _windowHeight;
    private static double _windowWidth;

    /// <summary>
    /// True while SetSelectedLayerProperties assigns the configuration index and the column slots.
    /// During that time, the column selection handlers it triggers skip the min/max query, so saved
    /// extents are not replaced by values computed from the table.
    /// </summary>
    private bool _disableExtentsCalculation;

    /// <summary>
    /// Returns the entry in collection whose expression text matches exprText, ignoring case. If
    /// there is none, it validates exprText against the layer's table (the visible table, or else
    /// the hidden one) and wraps it as an expression column typed by the validator's result. It
    /// then adds the entry so that a trailing Expression placeholder stays last. Any exception,
    /// from validation or from a missing table, is swallowed, and null is returned; the caller's
    /// column slot is then set to null.
    /// </summary>
    private TableColumnDataContext SetOrAddColumn(ObservableCollection<TableColumnDataContext> collection, ILayer layer, string exprText)
    {
      var cdc = collection.FirstOrDefault(x => x.ExpressionText.Equals(exprText, StringComparison.OrdinalIgnoreCase));
      if (cdc == null)
      {
        string s = layer.TableName;
        ITable tbl = this._application.Catalog.Tables[s] ?? this._application.Catalog.HiddenTable(s);
        try
        {
          MICore.Instance.CoreController.ValidateTableExpr(exprText, tbl.Alias, out int t);
          cdc = new TableExpressionColumnDataContext(new TableDataContext(tbl), exprText, (ColumnType)t, false, false);
          
          var addInBottom = true;
          var lastCollectionItem = collection.LastOrDefault();
          //if last item is expr, then put it above 
          if (lastCollectionItem is TableExpressionColumnDataContext expr && expr.ExpressionText == Properties.Resources.LayerTimeDialog_Expression)
          {
            // Puts the new entry directly above the placeholder. For example, [A, B, Expression]
            // with Count 3 inserts at index 2, giving [A, B, new, Expression].
            collection.Insert(collection.Count - 1, cdc);
            addInBottom = false;
          }
          if(addInBottom)
            collection.Add(cdc);

        }
        catch (Exception)
        {
        }
      }
      return cdc;
    }

    /// <summary>
    /// Recomputed by SetSelectedLayerProperties. CanExecuteSubmitCommand uses it to decide whether
    /// One Time can be submitted for a WMS layer in WMS mode.
    /// </summary>
    public bool IsWmsLayerTimeSupported { get; set; }

    /// <summary>
    /// Loads a layer's saved time settings into the controls, in this order: enable the radio
    /// buttons by layer type, let the saved TimeConfigType pick the radio button, map the saved
    /// begin and end types to a configuration index and column slots, then set the extents, the
    /// interval and the null handling. Finally it applies column visibility and the WMS-specific
    /// values. A null layer returns straight after the combo box step.
    /// </summary>
    private void SetSelectedLayerProperties(Types.Data.ILayer layer)
    {
      // Setting SelectedItem raises ComboBoxLayers_OnSelectionChanged, which rebuilds the column
      // lists and calls this method again. The nested call finds the item already selected and
      // skips this step, so the recursion goes only one level deep, and the outer call then
      // repeats the load against the fresh lists.
      if (ComboBoxLayers.SelectedItem != layer)
      {
        ComboBoxLayers.SelectedItem = layer;
      }

      Types.Data.ILayer selectedLayer = layer;
      if (selectedLayer == null)
      {
        return;
      }

      // A seamless table is treated like a non-feature layer here, so only the whole-layer option
      // stays available for it.
      var table = _application.Catalog.Tables[layer.TableName] ?? _application.Catalog.HiddenTable(layer.TableName);
      var bSeamless = table != null && table.IsSeamless;
      // Non-seamless feature layers default to per-row filtering, can also use layer visibility,
      // and cannot use WMS. All extent and interval inputs are enabled for them.
      if (layer.Type == LayerType.FeatureLayer && !bSeamless)
      {
        RadioButtonRow.IsEnabled = true;
        RadioButtonLayer.IsEnabled = true;
        RadioButtonWms.IsEnabled = false;
        RadioButtonRow.IsChecked = true;
        DatePickerExtentStart.IsEnabled = true;
        DatePickerExtentEnd.IsEnabled = true;
        TextBoxExtentStart.IsEnabled = true;
        TextBoxExtentEnd.IsEnabled = true;
        TextBoxIntervalCount.IsEnabled = true;
        ComboBoxTimeUnit.IsEnabled = true;
      }
      else if (layer.Type == LayerType.WmsLayer)
      {
        // WMS layers default to WMS mode. If the layer reports no WMS time support, every extent
        // and interval input is disabled and so is the WMS option, which leaves only the layer
        // option enabled.
        RadioButtonRow.IsEnabled = false;
        RadioButtonLayer.IsEnabled = true;
        RadioButtonWms.IsEnabled = true;
        RadioButtonWms.IsChecked = true;
        if(selectedLayer.IsWmsTimeSupported == false)
        {
          DatePickerExtentStart.IsEnabled = false;
          DatePickerExtentEnd.IsEnabled = false;
          TextBoxExtentStart.IsEnabled = false;
          TextBoxExtentEnd.IsEnabled = false;
          TextBoxIntervalCount.IsEnabled = false;
          ComboBoxTimeUnit.IsEnabled = false;
          RadioButtonWms.IsEnabled = false;

        }
        else
        {
          DatePickerExtentStart.IsEnabled = true;
          DatePickerExtentEnd.IsEnabled = true;
          TextBoxExtentStart.IsEnabled = true;
          TextBoxExtentEnd.IsEnabled = true;
          TextBoxIntervalCount.IsEnabled = true;
          ComboBoxTimeUnit.IsEnabled = true;
          RadioButtonWms.IsEnabled = true;
        }
      }
      else
      {
        // Any other layer type can only be timed as a whole layer, through its visibility.
        RadioButtonRow.IsEnabled = false;
        RadioButtonLayer.IsEnabled = true;
        RadioButtonWms.IsEnabled = false;
        RadioButtonLayer.IsChecked = true;
      }

      // A saved configuration type overrides the default radio button chosen above, even when that
      // button was just disabled.
      if (layer.TimeConfigType != LayerTimeConfigType.None)
      {
        switch (layer.TimeConfigType)
        {
          case LayerTimeConfigType.Row:
            RadioButtonRow.IsChecked = true;
            break;

          case LayerTimeConfigType.Layer:
            RadioButtonLayer.IsChecked = true;
            break;

          case LayerTimeConfigType.WMS:
            RadioButtonWms.IsChecked = true;
            break;
        }
      }

      // Null handling applies only to row filtering. ShowNullCheckbox also decides whether Submit
      // writes an add null or ignore null clause.
      ShowNullCheckbox = RadioButtonRow.IsChecked ?? false;


      // Maps the saved begin and end types to a configuration index; the first matching branch
      // wins. For example, a Date begin with a Time end gives Two Times. A SeparateDatesTimes
      // begin with a DateTime end matches no branch and falls back to None. Each saved expression
      // that is not blank is resolved through SetOrAddColumn, so it appears and is selected in the
      // lists.
      _disableExtentsCalculation = true;
      if (selectedLayer.TimeEndType == LayerTimeType.None && selectedLayer.TimeBeginType == LayerTimeType.None)
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_None;
      }
      else if ((selectedLayer.TimeBeginType == LayerTimeType.DateTime || selectedLayer.TimeBeginType == LayerTimeType.Date || selectedLayer.TimeBeginType == LayerTimeType.Time) &&
               selectedLayer.TimeEndType == LayerTimeType.None)
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_OneTime;
        var columnExpr = selectedLayer.TimeBeginExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr))
        {
          StartColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr);
        }
      }
      else if(selectedLayer.TimeBeginType == LayerTimeType.SeparateDatesTimes && selectedLayer.TimeEndType == LayerTimeType.None)
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_DateAndTime;
        var columnExpr = selectedLayer.TimeBeginExpr;
        var columnExpr2 = selectedLayer.TimeBeginExpr2;
        if (!string.IsNullOrWhiteSpace(columnExpr))
        {
          StartColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr);
        }

        if (!string.IsNullOrWhiteSpace(columnExpr2))
        {
          StartColumn2 = SetOrAddColumn(AllTimeColumns, layer, columnExpr2);
        }
      }
      else if((selectedLayer.TimeBeginType == LayerTimeType.DateTime || selectedLayer.TimeBeginType == LayerTimeType.Date || selectedLayer.TimeBeginType == LayerTimeType.Time) 
        && (selectedLayer.TimeEndType == LayerTimeType.DateTime || selectedLayer.TimeEndType == LayerTimeType.Date || selectedLayer.TimeEndType == LayerTimeType.Time))
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_TwoTimes;
        var columnExpr = selectedLayer.TimeBeginExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr))
        {
          StartColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr);
        }
        var columnExpr2 = selectedLayer.TimeEndExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr2))
        {
          EndColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr2);
        }

      }
      else if (selectedLayer.TimeBeginType == LayerTimeType.SeparateDatesTimes && selectedLayer.TimeEndType == LayerTimeType.SeparateDatesTimes)
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_TwoDateAndTime;
        var columnExpr = selectedLayer.TimeBeginExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr))
        {
          StartColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr);
        }
        var columnExpr2 = selectedLayer.TimeBeginExpr2;
        if (!string.IsNullOrWhiteSpace(columnExpr2))
        {
          StartColumn2 = SetOrAddColumn(AllTimeColumns, layer, columnExpr2);
        }
        var columnExpr3 = selectedLayer.TimeEndExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr3))
        {
          EndColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr3);
        }
        var columnExpr4 = selectedLayer.TimeEndExpr2;
        if (!string.IsNullOrWhiteSpace(columnExpr4))
        {
          EndColumn2 = SetOrAddColumn(AllTimeColumns, layer, columnExpr4);
        }
      }
      else if ((selectedLayer.TimeBeginType == LayerTimeType.DateTime || selectedLayer.TimeBeginType == LayerTimeType.Date || selectedLayer.TimeBeginType == LayerTimeType.Time) && selectedLayer.TimeEndIsDuration)
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_OneDuration;
        var columnExpr = selectedLayer.TimeBeginExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr))
        {
          StartColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr);
        }
        var columnExpr2 = selectedLayer.TimeEndExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr2))
        {
          // A duration is stored as a number, so the end expression is looked up in NumericColumns
          // instead of the time lists.
          EndColumn1 = SetOrAddColumn(NumericColumns, layer, columnExpr2);
        }

        // DurationUnit holds the localized display name, the same form as the entries of the unit
        // combo boxes.
        DurationUnit = selectedLayer.TimeDurationUnit.GetLocalizedDescription();
      }
      else if (selectedLayer.TimeBeginType == LayerTimeType.SeparateDatesTimes && selectedLayer.TimeEndIsDuration)
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_DateAndTimeDuration;

        var columnExpr2 = selectedLayer.TimeEndExpr;
        var columnExpr = selectedLayer.TimeBeginExpr;
        if (!string.IsNullOrWhiteSpace(columnExpr))
        {
          StartColumn1 = SetOrAddColumn(AllTimeColumns, layer, columnExpr);
        }
        var columnExpr3 = selectedLayer.TimeBeginExpr2;
        if (!string.IsNullOrWhiteSpace(columnExpr3))
        {
          StartColumn2 = SetOrAddColumn(AllTimeColumns, layer, columnExpr3);
        }
        if (!string.IsNullOrWhiteSpace(columnExpr2))
        {
          EndColumn1 = SetOrAddColumn(NumericColumns, layer, columnExpr2);
        }
        DurationUnit = selectedLayer.TimeDurationUnit.GetLocalizedDescription();
      }
      else
      {
        ComboBoxConfig.SelectedIndex = TimeConfig_None;
      }
      
      IsWmsLayerTimeSupported = layer != null && layer.Type == LayerType.WmsLayer && layer.IsWmsTimeSupported == true;
      // The same saved value fills both the date picker and the time box of each extent.
      // UpdateExtentsVisibility later decides which of the two parts is shown.
      ExtentStartDate = selectedLayer.TimeExtentBegin;
      ExtentStartTime = selectedLayer.TimeExtentBegin;
      ExtentEndDate = selectedLayer.TimeExtentEnd;
      ExtentEndTime = selectedLayer.TimeExtentEnd;

      // A NotSet interval unit leaves IntervalUnit unchanged; at first that is the Day display
      // name.
      if ((selectedLayer?.TimeIntervalUnit ?? DateTimeUnit.NotSet) != DateTimeUnit.NotSet)
      {
        IntervalUnit = selectedLayer.TimeIntervalUnit.GetLocalizedDescription();
      }

      // A saved count of zero or less is shown as 1, so the interval text box never starts at an
      // unusable count.
      IntervalCount = selectedLayer.TimeIntervalCount;
      if (IntervalCount <= 0)
      {
        IntervalCount = 1;
      }

      AddNulls = !(selectedLayer.TimeIgnoreNulls);
      // Statistics are offered only for feature layers, and the button is also drawn at half
      // opacity when it is disabled.
      ButtonStatistics.IsEnabled = (layer.Type == LayerType.FeatureLayer);
      ButtonStatistics.Opacity = ButtonStatistics.IsEnabled ? 1.0 : 0.5;
      _disableExtentsCalculation = false;

      // Runs after the flag is cleared and uses _layerConfig, so visibility follows the current
      // mode. SetWMSLayerProperties may then overwrite the extents, the interval and the
      // configuration index for WMS layers.
      SetColumnsVisibility(_layerConfig);
      SetWMSLayerProperties(selectedLayer);
    }

    /// <summary>
    /// Acts only on WMS layers that report time support. A layer saved in WMS mode shows its saved
    /// extents and interval under One Time, which in WMS mode is the WMS time entry. A layer with
    /// no saved configuration is prefilled from the server's time dimension extents and interval,
    /// with the index left at None. Called from SetSelectedLayerProperties and when WMS mode is
    /// chosen.
    /// </summary>
    private void SetWMSLayerProperties(ILayer disLayer)
    {
      if (disLayer != null && disLayer.Type == LayerType.WmsLayer && disLayer.IsWmsTimeSupported == true)
      {
        if (disLayer.IsWmsTimeSupported == true && disLayer.TimeConfigType == LayerTimeConfigType.WMS)
        {
          ExtentStartDate = disLayer.TimeExtentBegin;
          ExtentStartTime = disLayer.TimeExtentBegin;
          ExtentEndDate = disLayer.TimeExtentEnd;
          ExtentEndTime = disLayer.TimeExtentEnd;
          IntervalUnit = disLayer.TimeIntervalUnit.GetLocalizedDescription();
          IntervalCount = disLayer.TimeIntervalCount;
          ComboBoxConfig.SelectedIndex = TimeConfig_OneTime;
        }
        if (disLayer.TimeConfigType == LayerTimeConfigType.None)
        {
          ExtentStartDate = disLayer.WmsDimensionTimeExtentBegin;
          ExtentStartTime = disLayer.WmsDimensionTimeExtentBegin;
          ExtentEndDate = disLayer.WmsDimensionTimeExtentEnd;
          ExtentEndTime = disLayer.WmsDimensionTimeExtentEnd;
          IntervalUnit = disLayer.WMSDimensionServerTimeIntervalUnit.GetLocalizedDescription();
          IntervalCount = disLayer.WMSDimensionServerTimeIntervalCount;
          ComboBoxConfig.SelectedIndex = TimeConfig_None;
        }
        
      }
    }

    /// <summary>
    /// Column lists for the selected layer's table, rebuilt on every layer change. An entry can be
    /// in several lists: a Date column is in both AllTimeColumns and DateColumns, while a numeric
    /// column is only in NumericColumns. Each list ends with an Expression placeholder entry typed
    /// to match that list.
    /// </summary>
    public ObservableCollection<TableColumnDataContext> AllTimeColumns { get; set; }
    public ObservableCollection<TableColumnDataContext> DateColumns { get; set; }
    public ObservableCollection<TableColumnDataContext> TimeColumns { get; set; }
    public ObservableCollection<TableColumnDataContext> DateTimeColumns { get; set; }
    public ObservableCollection<TableColumnDataContext> NumericColumns { get; set; }
    public ObservableCollection<Types.Data.ILayer> Layers { get; set; }

    private ObservableCollection<string> _timeConfigurations = new ObservableCollection<string>();

    /// <summary>
    /// This property is private, so XAML bindings cannot reach it;
    /// PopulateTimeConfigurationComboBox therefore also assigns the list straight to
    /// ComboBoxConfig.ItemsSource.
    /// </summary>
    private ObservableCollection<string> TimeConfigurations
    {
      get { return _timeConfigurations; }
      set
      {
        if (value != TimeConfigurations)
        {
          _timeConfigurations = value;
          OnPropertyChanged();
        }
      }
    }

    public ObservableCollection<string> DateAndTimeUnits { get; set; }
    public ObservableCollection<string> DateUnits { get; set; }
    public ObservableCollection<string> TimeUnits { get; set; }

    private DateTime? _extentStartDate;
    public DateTime? ExtentStartDate
    {
      get
      {
        return _extentStartDate;
      }
      set
      {
        _extentStartDate = value;
        OnPropertyChanged();
      }
    }

    private bool _addNulls;
    public bool AddNulls
    {
      get { return _addNulls; }
      set
      {
        _addNulls = value;
        OnPropertyChanged();
      }
    }

    private bool _showNullCheckbox;
    public bool ShowNullCheckbox
    {
      get { return _showNullCheckbox; }
      set
      {
        _showNullCheckbox = value;
        OnPropertyChanged();
      }
    }



    private LayerTimeConfigType _layerConfig = LayerTimeConfigType.None;
    /// <summary>
    /// LayerConfig, RowConfig and WmsConfig are three views of the single _layerConfig value.
    /// Setting any of them to false is ignored, so only the option being turned on changes the
    /// mode. Turning one on updates column visibility, refills the configuration list and raises
    /// change notifications for all three, so the other two read false.
    /// </summary>
    public bool LayerConfig
    {
      get
      {
        return _layerConfig == LayerTimeConfigType.Layer;
      }
      set
      {
        if (!value)
        {
          return;
        }
        if (_layerConfig != LayerTimeConfigType.Layer)
        {
          _layerConfig = LayerTimeConfigType.Layer;
          SetColumnsVisibility(_layerConfig);
          PopulateTimeConfigurationComboBox(_layerConfig);
          OnPropertyChanged();
          OnPropertyChanged("RowConfig");
          OnPropertyChanged("WmsConfig");
        }
      }
    }

    public bool RowConfig
    {
      get
      {
        return _layerConfig == LayerTimeConfigType.Row;
      }
      set
      {
        if (!value)
        {
          return;
        }
        if (_layerConfig != LayerTimeConfigType.Row)
        {
          _layerConfig = LayerTimeConfigType.Row;
          SetColumnsVisibility(_layerConfig);
          PopulateTimeConfigurationComboBox(_layerConfig);
          OnPropertyChanged();
          OnPropertyChanged("LayerConfig");
          OnPropertyChanged("WmsConfig");
        }
      }
    }

    public bool WmsConfig
    {
      get
      {
        return _layerConfig == LayerTimeConfigType.WMS;
      }
      set
      {
        if (!value)
        {
          return;
        }
        if (_layerConfig != LayerTimeConfigType.WMS)
        {
          _layerConfig = LayerTimeConfigType.WMS;
          SetColumnsVisibility(_layerConfig);
          PopulateTimeConfigurationComboBox(_layerConfig);
          // Switching to WMS also reloads the selected layer's WMS extents and interval, which can
          // change the configuration index as well.
          SetWMSLayerProperties(ComboBoxLayers?.SelectedItem as ILayer);
          OnPropertyChanged();
          OnPropertyChanged("LayerConfig");
          OnPropertyChanged("RowConfig");
        }
      }
    }


    /// <summary>
    /// Unlike the date parts this value is never null. Submit uses only its time of day and joins
    /// it to ExtentStartDate.
    /// </summary>
    private DateTime _extentStartTime;
    public DateTime ExtentStartTime
    {
      get
      {
        return _extentStartTime;
      }
      set
      {
        _extentStartTime = value;
        OnPropertyChanged();
      }
    }

    private DateTime? _extentEndDate;
    public DateTime? ExtentEndDate
    {
      get
      {
        return _extentEndDate;
      }
      set
      {
        _extentEndDate = value;
        OnPropertyChanged();
      }
    }

    private DateTime _extentEndTime;
    public DateTime ExtentEndTime
    {
      get
      {
        return _extentEndTime;
      }
      set
      {
        _extentEndTime = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Starts at 1. Several code paths reset a count of zero or less back to 1.
    /// </summary>
    private int _intervalCount = 1;
    public int IntervalCount
    {
      get
      {
        return _intervalCount;
      }
      set
      {
        _intervalCount = value;
        OnPropertyChanged();
      }
    }

    private string _intervalUnit = TeltaTro.Types.Properties.Resources.DateTimeUnit_Day_DisplayName;
    public string IntervalUnit
    {
      get
      {
        return _intervalUnit;
      }
      set
      {
        _intervalUnit = value;
        OnPropertyChanged();
      }
    }

    private string _durationUnit = TeltaTro.Types.Properties.Resources.DateTimeUnit_Day_DisplayName;
    public string DurationUnit
    {
      get
      {
        return _durationUnit;
      }
      set
      {
        _durationUnit = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Explains why Submit is disabled. CanExecuteSubmitCommand rewrites it on each re-query, and
    /// it starts with the enabled text.
    /// </summary>
    private string _disabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Enabled;
    public string DisabledToolTip
    {
      get
      {
        return _disabledToolTip;
      }
      set
      {
        _disabledToolTip = value;
        OnPropertyChanged();
      }
    }

    private readonly WaitDialogHandler _waitDlgHandler = new WaitDialogHandler();
    /// <summary>
    /// The override cursor in effect before a wait starts, restored when the wait stops.
    /// </summary>
    private Cursor _currentCursor = Mouse.OverrideCursor;

    public static ICommand ExecuteHelp { get; private set; }

    public ICommand SubmitCommand
    {
      get { return _submitCommand ?? (_submitCommand = new RoutedCommand()); }
    }
    /// <summary>
    /// Pairs a wait cursor with a wait dialog owned by this window. Starting a wait saves the
    /// current override cursor so that stopping can restore it. Exceptions from either step are
    /// swallowed, so a failure to show or hide the wait display does not interrupt the caller.
    /// </summary>
    private void ToggleWait(bool bWait, string waitText = null)
    {
      try
      {
        if (bWait)
        {
          _currentCursor = Mouse.OverrideCursor;
          Mouse.OverrideCursor = Cursors.Wait;
          _waitDlgHandler.Start(waitText, new WindowInteropHelper(this).Handle);
        }
        else
        {
          Mouse.OverrideCursor = _currentCursor;
          _waitDlgHandler.Stop();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Builds one command string from the dialog state and, unless only the text is wanted, runs it
    /// through RunMapBasicCommand. It then closes with DialogResult true. The None configuration
    /// produces a time clear command, but only if the layer currently has a begin expression or a
    /// WMS configuration. Any exception shows a warning and leaves the dialog open.
    /// </summary>
    private void ExecutedSubmitCommand(object sender, ExecutedRoutedEventArgs e)
    {
      try
      {
        var selectedLayer = ComboBoxLayers.SelectedItem as ILayer;
        if (selectedLayer == null)
        {
          return;
        }

        var defaultMap = _application.Maps.GetMapByWindowId(_mapWin);
        if (ComboBoxConfig.SelectedIndex == TimeConfig_None)
        {
          if (!string.IsNullOrWhiteSpace(selectedLayer.TimeBeginExpr) || selectedLayer.TimeConfigType == LayerTimeConfigType.WMS)
            _executingMb =
                string.Format("\nset map Window {0} layer {1} time clear",
                    defaultMap.WindowInfo.WindowId,
                    selectedLayer.Id);
        }
        else
        {
          var columnExpr = StartColumn1?.ExpressionText;
          var iCount = IntervalCount;
          var intervalUnit = IntervalUnit.GetEnumFromLocalizedDescription<DateTimeUnit>();

          // Each extent is the date as yyyyMMdd followed by the time of day as HHmmssfff; for
          // example, 14:05:09.250 adds 140509250 after the date digits. A null date leaves only
          // the nine time digits.
          var extentBegin = ExtentStartDate?.ToString("yyyyMMdd") + ExtentStartTime.ToString("HHmmssfff");
          var extentEnd = ExtentEndDate?.ToString("yyyyMMdd") + ExtentEndTime.ToString("HHmmssfff");

          var beginClause = "";
          var endClause = "";


          // Column clauses are built only outside WMS mode. For example, Two Date and Time with
          // columns D1, T1, D2 and T2 gives "begin D1(T1)" and " end D2(T2)". One Duration with
          // start S and numeric column N gives "begin S" and " end N duration" followed by the
          // quoted unit description.
          if (!RadioButtonWms.IsChecked.GetValueOrDefault(false))
          {
            beginClause = "begin " + columnExpr;
            if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTimeDuration)
            {
              beginClause +=  "(" + StartColumn2.ExpressionText +")";
            }
            // Every index from Two Times upward, including both duration configurations, uses an
            // end column held in EndColumn1.
            if (ComboBoxConfig.SelectedIndex >= TimeConfig_TwoTimes)
            {
              endClause += " end " + EndColumn1.ExpressionText;
            }
            if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime)
            {
              endClause += "(" + EndColumn2.ExpressionText +")";
            }
            if (ComboBoxConfig.SelectedIndex >= TimeConfig_OneDuration)
            {
              endClause += " duration \"" + DurationUnit.GetEnumFromLocalizedDescription<DateTimeUnit>().GetDescription() + "\"";
            }
          }

          // Row mode writes filter and row, layer mode writes visibility in both places, and WMS
          // mode types the layer as wms.
          var sRow = "row";
          var sFilter = "filter";
          if (RadioButtonLayer.IsChecked.GetValueOrDefault(false))
          {
            sRow = "visibility";
            sFilter = "visibility";
          }
          else if (RadioButtonWms.IsChecked.GetValueOrDefault(false))
          {
            sRow = "wms";
          }

          var sNull = "";
          if (ShowNullCheckbox)
          {
            // The null clause is only written when the checkbox is shown, that is in row mode, and
            // it is padded with a space on each side.
            sNull = " " + (AddNulls ? "add null" : "ignore null") + " ";
          }

          if (RadioButtonWms.IsChecked.GetValueOrDefault(false))
          {
            _executingMb = string.Format("\nset map Window {0} layer {1} time Type {2}",
              defaultMap.WindowInfo.WindowId,
              selectedLayer.Id,
              sRow);
          }
          else
          {
            // For example, window 5, layer 2, row mode and One Time on column C give "set map
            // Window 5 layer 2 filter None time Type row begin C", after a leading newline. The
            // extents and interval clauses are appended next.
            _executingMb = string.Format("\nset map Window {0} layer {1} {2} None time Type {3} {4}{5}",
              defaultMap.WindowInfo.WindowId,
              selectedLayer.Id,
              sFilter,
              sRow,
              beginClause,
              endClause);
          }

          _executingMb += " extents begin \"" + extentBegin + "\" end \"" + extentEnd + "\"";
          _executingMb += $" {sNull}interval {iCount} \"{intervalUnit.GetDescription()}\" ";
        }

        // In return-only mode the text is only left in ExecutingMB for the code that opened the
        // dialog.
        if (!_bReturnMbOnly)
        {
         _application.RunMapBasicCommand(_executingMb);
        }
        DialogResult = true;
        Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, 
          miui.Properties.Resources.Message_Caption,
          MessageBoxButton.OK, 
          MessageBoxImage.Warning);
      }
      // Marked handled whether Submit succeeded or failed, so the routed command goes no further.
      e.Handled = true;

    }

    /// <summary>
    /// Decides whether Submit is enabled and sets DisabledToolTip to the first reason it is not: no
    /// layer, an incomplete configuration, invalid extents, then an invalid interval. Hidden extent
    /// date pickers and time boxes count as valid, so only the visible parts need a value and must
    /// be free of validation errors.
    /// </summary>
    private void CanExecuteSubmitCommand(object sender, CanExecuteRoutedEventArgs e)
    {
      if (ComboBoxLayers.SelectedIndex == -1)
      {
        e.CanExecute = false;
        DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_NoLayer;
        return;
      }

      var interval =!Validation.GetHasError(TextBoxIntervalCount) && ComboBoxTimeUnit.SelectedIndex != -1;
      var startDate = DatePickerExtentStart.IsVisible ? (!Validation.GetHasError(DatePickerExtentStart) && DatePickerExtentStart.SelectedDate != null) : true;
      var startTime = TextBoxExtentStart.IsVisible ? (!Validation.GetHasError(TextBoxExtentStart) && !string.IsNullOrWhiteSpace(TextBoxExtentStart.Text)) : true;
      var extentStart = (startDate && startTime);

      var endDate = DatePickerExtentEnd.IsVisible ? (!Validation.GetHasError(DatePickerExtentEnd) && DatePickerExtentEnd.SelectedDate != null) : true;
      var endTime = TextBoxExtentEnd.IsVisible ? (!Validation.GetHasError(TextBoxExtentEnd) && !string.IsNullOrWhiteSpace(TextBoxExtentEnd.Text)) : true;
      var extentEnd = (endDate && endTime);

      switch (ComboBoxConfig.SelectedIndex)
      {
        // None can be submitted only when the layer combo box is locked, that is, when the dialog
        // was opened with bAllowLayerSelection false. This case returns before the extent and
        // interval checks and leaves the tooltip unchanged.
        case TimeConfig_None:
          e.CanExecute = (ComboBoxLayers.IsEnabled == false);
          return;
        case TimeConfig_OneTime:
          var l = ComboBoxLayers?.SelectedItem as Types.Data.ILayer;
          // One Time for a WMS layer in WMS mode needs no column, only a layer that supports WMS
          // time.
          if (l != null && l.Type == LayerType.WmsLayer && WmsConfig)
          {
            e.CanExecute = IsWmsLayerTimeSupported;
            if (e.CanExecute == false)
            {
              DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_WMSLayerNotTimeSupported;
              return;
            }
          }
          else
            e.CanExecute = (ComboBoxColumns1.SelectedIndex != -1);
          break;
        case TimeConfig_DateAndTime:
          e.CanExecute = ComboBoxColumns1.SelectedIndex != -1 && ComboBoxColumns2.SelectedIndex != -1;
          break;
        case TimeConfig_TwoTimes:
          // Two Times also requires the start and end selections to differ, compared through their
          // ToString text.
          e.CanExecute = ComboBoxColumns1.SelectedIndex != -1 && ComboBoxColumns3.SelectedIndex != -1 &&
                     ComboBoxColumns1.SelectedItem.ToString() != ComboBoxColumns3.SelectedItem.ToString();
          break;
        case TimeConfig_TwoDateAndTime:
          e.CanExecute = ComboBoxColumns1.SelectedIndex != -1 && ComboBoxColumns3.SelectedIndex != -1 && ComboBoxColumns1.SelectedItem.ToString() != ComboBoxColumns3.SelectedItem.ToString() && ComboBoxColumns2.SelectedIndex != -1 && ComboBoxColumns4.SelectedIndex != -1 && ComboBoxColumns2.SelectedItem.ToString() != ComboBoxColumns4.SelectedItem.ToString();
          break;
        case TimeConfig_OneDuration:
          // Both duration configurations use ComboBoxColumns3 for the numeric duration column and
          // also need a duration unit.
          e.CanExecute = ComboBoxColumns1.SelectedIndex != -1 && ComboBoxColumns3.SelectedIndex != -1 && 
                     ComboBoxDurationUnit.SelectedIndex != -1;
          break;
        case TimeConfig_DateAndTimeDuration:
          e.CanExecute = ComboBoxColumns1.SelectedIndex != -1 && ComboBoxColumns2.SelectedIndex != -1 && ComboBoxColumns3.SelectedIndex != -1 &&
                         ComboBoxDurationUnit.SelectedIndex != -1;
          break;
      }

      if (e.CanExecute == false)
      {
        DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Configuration;
        return;
      }
      // Extents are checked before the interval, so when both are invalid the tooltip reports the
      // extents.
      if (!extentStart || !extentEnd)
      {
        DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Extents;
      }
      
      else if (!interval)
      {
        DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Interval;
      }
     
      e.CanExecute = e.CanExecute && extentStart && extentEnd && interval;
      if (e.CanExecute)
      {
        DisabledToolTip = Properties.Resources.TimeSeries_SubmitDisabled_Enabled;
      }
      

    }

    /// <summary>
    /// Command text from the last Submit; null until Submit runs.
    /// </summary>
    public string ExecutingMB
    {
      get { return _executingMb; }
    }

    /// <summary>
    /// The four column slots. StartColumn1 and StartColumn2 are the begin column and its time part;
    /// EndColumn1 and EndColumn2 are the end column and its time part. In duration configurations
    /// EndColumn1 holds the numeric duration column. Each setter notifies only when a different
    /// object is assigned.
    /// </summary>
    private TableColumnDataContext _startColumn1;
    public TableColumnDataContext StartColumn1
    {
      get
      {
        return _startColumn1;
      }
      set
      {
        if (value != _startColumn1)
        {
          _startColumn1 = value;
          OnPropertyChanged();
        }
      }
    }

    private TableColumnDataContext _startColumn2;
    public TableColumnDataContext StartColumn2
    {
      get
      {
        return _startColumn2;
      }
      set
      {
        if (value != _startColumn2)
        {
          _startColumn2 = value;
          OnPropertyChanged();
        }
      }
    }

    private TableColumnDataContext _endColumn1;
    public TableColumnDataContext EndColumn1
    {
      get
      {
        return _endColumn1;
      }
      set
      {
        if (value != _endColumn1)
        {
          _endColumn1 = value;
          OnPropertyChanged();
        }
      }
    }

    private TableColumnDataContext _endColumn2;
    public TableColumnDataContext EndColumn2
    {
      get
      {
        return _endColumn2;
      }
      set
      {
        if (value != _endColumn2)
        {
          _endColumn2 = value;
          OnPropertyChanged();
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Only a plain F1 opens help; F1 with any modifier key held passes through.
    /// </summary>
    private void LayerTimeDialog_OnKeyUp(object sender, KeyEventArgs e)
    {
      // Help bindings only work when key is released as some code above this class is intercepting the keys and preventing the bindings working
      if (e.Key == Key.F1 && (e.KeyboardDevice.Modifiers == ModifierKeys.None))
      {
        ExecuteHelp.Execute(null);
        e.Handled = true;
      }
    }

    private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// The first dialog loaded since the static fields were set keeps its default placement, and
    /// later dialogs restore the bounds saved by the previous Closing. Outside return-only mode, an
    /// unset configuration defaults to One Time.
    /// </summary>
    private void LayerTimeDialog_OnLoaded(object sender, RoutedEventArgs e)
    {
      if (!_wndInitDefault)
      {
        // First time, cannot set initial location of dialog
        _wndInitDefault = true;
      }
      else
      {
        Top = _windowTop;
        Left = _windowLeft;
        Height = _windowHeight;
        Width = _windowWidth;
      }

      if (!_bReturnMbOnly)
      {
        if (ComboBoxConfig.SelectedIndex == -1)
        {
          ComboBoxConfig.SelectedIndex = TimeConfig_OneTime;
        }
      }

    }

    /// <summary>
    /// Pushes any pending text into ExtentEndTime, then rebinds the box one way with converter
    /// parameter false. That is the same display binding the focus-loss handler sets, so a box
    /// shown again starts in display form.
    /// </summary>
    private void TextBoxExtentEnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      BindingExpression be = TextBoxExtentEnd.GetBindingExpression(TextBox.TextProperty);
      be?.UpdateSource();

      Binding bindingEndTime = new Binding
      {
        Path = new PropertyPath("ExtentEndTime"),
        Source = this,
        Mode = BindingMode.OneWay,
        Converter = new FormattedDateTimeToTimeConverter(),
        ConverterParameter = false,
        ValidatesOnDataErrors = true,
        ValidatesOnExceptions = true,
        NotifyOnValidationError = true,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
      };
      TextBoxExtentEnd.SetBinding(TextBox.TextProperty, bindingEndTime);
    }

    private void TextBoxExtentStart_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      BindingExpression be = TextBoxExtentStart.GetBindingExpression(TextBox.TextProperty);
      be?.UpdateSource();

      Binding bindingStartTime = new Binding
      {
        Path = new PropertyPath("ExtentStartTime"),
        Source = this,
        Mode = BindingMode.OneWay,
        Converter = new FormattedDateTimeToTimeConverter(),
        ConverterParameter = false,
        ValidatesOnDataErrors = true,
        ValidatesOnExceptions = true,
        NotifyOnValidationError = true,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
      };
      TextBoxExtentStart.SetBinding(TextBox.TextProperty, bindingStartTime);
    }

    /// <summary>
    /// WMS mode collapses every column picker and label. Other modes hide the ones the current
    /// index does not use: box 2 for split date and time starts, box 3 for any end or duration
    /// column, box 4 only for Two Date and Time, and the duration unit for both duration
    /// configurations. Hidden keeps the space in the layout, whereas Collapsed removes it.
    /// </summary>
    private void SetColumnsVisibility(LayerTimeConfigType type)
    {
      if (type == LayerTimeConfigType.WMS)
      {
        ComboBoxColumns1.Visibility = System.Windows.Visibility.Collapsed;
        ComboBoxColumns2.Visibility = System.Windows.Visibility.Collapsed;
        ComboBoxColumns3.Visibility = System.Windows.Visibility.Collapsed;
        ComboBoxColumns4.Visibility = System.Windows.Visibility.Collapsed;

        ColumnsLabel.Visibility = System.Windows.Visibility.Collapsed;
        EndColumnsLabel.Visibility = System.Windows.Visibility.Collapsed;
        ComboBoxDurationUnit.Visibility = System.Windows.Visibility.Collapsed;
      }
      else
      {
        ComboBoxColumns1.Visibility = (ComboBoxConfig.SelectedIndex != TimeConfig_None) ? Visibility.Visible : Visibility.Hidden;
        ComboBoxColumns2.Visibility = (ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTimeDuration) ? Visibility.Visible : Visibility.Hidden;
        ComboBoxColumns3.Visibility = (ComboBoxConfig.SelectedIndex >= TimeConfig_TwoTimes) ? Visibility.Visible : Visibility.Hidden;
        ComboBoxColumns4.Visibility = (ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime) ? Visibility.Visible : Visibility.Hidden;

        ColumnsLabel.Visibility = ComboBoxConfig.SelectedIndex != TimeConfig_None ? Visibility.Visible : Visibility.Hidden;
        EndColumnsLabel.Visibility = ComboBoxConfig.SelectedIndex >= TimeConfig_TwoTimes ? Visibility.Visible : Visibility.Hidden;
        ComboBoxDurationUnit.Visibility = ComboBoxConfig.SelectedIndex >= TimeConfig_OneDuration ? Visibility.Visible : Visibility.Hidden;
      }
      UpdateExtentsVisibility();
    }
    
    /// <summary>
    /// Does nothing in WMS mode, where no columns are shown. Otherwise it relabels, resizes and
    /// repoints the column boxes to the lists that fit the configuration. For example, Date and
    /// Time shows DateColumns in the first box and TimeColumns in the second.
    /// </summary>
    private void ComboBoxConfig_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (WmsConfig)
        return;

      SetColumnsVisibility(_layerConfig);

      ColumnsLabel.Content = (ComboBoxConfig.SelectedIndex == TimeConfig_OneTime || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_OneDuration) ? Properties.Resources.TimeSeries_Column_Label : Properties.Resources.TimeSeries_Column_Label2;
      EndColumnsLabel.Content = ComboBoxConfig.SelectedIndex >= TimeConfig_OneDuration ? Properties.Resources.TimeSeries_EndColumn_Label2 : Properties.Resources.TimeSeries_EndColumn_Label;

      // The first start box spans three grid columns when no second start box is beside it, and
      // one when it shares the row. The end box likewise narrows to one column when box 4 or the
      // duration unit sits next to it.
      ComboBoxColumns1.SetValue(Grid.ColumnSpanProperty, ComboBoxColumns2.IsVisible ? 1 : 3);
      ComboBoxColumns3.SetValue(Grid.ColumnSpanProperty, ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime || ComboBoxConfig.SelectedIndex >= TimeConfig_OneDuration ? 1 : 3);

      if (ComboBoxConfig.SelectedIndex == TimeConfig_OneTime)
      {
        ComboBoxColumns1.ItemsSource = AllTimeColumns;
      }
      else if (ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTime)
      {
        ComboBoxColumns1.ItemsSource = DateColumns;
        ComboBoxColumns2.ItemsSource = TimeColumns;
      }
      else if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoTimes)
      {
        ComboBoxColumns1.ItemsSource = AllTimeColumns;
        ComboBoxColumns3.ItemsSource = AllTimeColumns;
      }
      else if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime)
      {
        ComboBoxColumns1.ItemsSource = DateColumns;
        ComboBoxColumns2.ItemsSource = TimeColumns;
        ComboBoxColumns3.ItemsSource = DateColumns;
        ComboBoxColumns4.ItemsSource = TimeColumns;
      }
      else if (ComboBoxConfig.SelectedIndex == TimeConfig_OneDuration)
      {
        ComboBoxColumns1.ItemsSource = AllTimeColumns;
        ComboBoxColumns3.ItemsSource = NumericColumns;
      }
      else if (ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTimeDuration)
      {
        ComboBoxColumns1.ItemsSource = DateColumns;
        ComboBoxColumns2.ItemsSource = TimeColumns;
        ComboBoxColumns3.ItemsSource = NumericColumns;
      }
      
      if (IntervalCount <= 0)
      {
        IntervalCount = 1;
      }

      // Passing ComboBoxColumns1 narrows the Two Times end list to the type of the start column
      // that is already selected.
      SetColumnCollections(ComboBoxColumns1);
      UpdateExtentsVisibility();
    }

    /// <summary>
    /// Decides whether the extent date pickers (extentsAreTimes) and time boxes (extentIsTime) are
    /// shown, and which unit list the interval and duration boxes offer. WMS mode and the split
    /// date-and-time configurations show both. Single-column configurations follow the type of the
    /// first column: Date shows only dates with day-and-up units, Time shows only times with
    /// second-to-hour units, and DateTime or no column shows both with all units. None also shows
    /// both.
    /// </summary>
    private void UpdateExtentsVisibility()
    {
      // Guards against calls made before the named controls exist.
      if (DatePickerExtentStart == null)
      {
        return;
      }

      var extentsAreTimes = ((_layerConfig == LayerTimeConfigType.WMS) || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime || ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTimeDuration);
      var extentIsTime = extentsAreTimes;
      if (ComboBoxConfig.SelectedIndex != TimeConfig_None && extentsAreTimes == false)
      {
        if (ComboBoxColumns1.SelectedItem is TableColumnDataContext selectedItem)
        {
          if (selectedItem.ExpressionType == ColumnType.Date)
          {
            extentsAreTimes = true;
            extentIsTime = false;
          }
          else if (selectedItem.ExpressionType == ColumnType.Time)
          {
            extentsAreTimes = false;
            extentIsTime = true;
          }
          if (selectedItem.ExpressionType == ColumnType.DateTime)
          {
            extentsAreTimes = true;
            extentIsTime = true;
          }
        }
        else
        {
          extentsAreTimes = true;
          extentIsTime = true;
        }
      }
      else
      {
        extentsAreTimes = true;
        extentIsTime = true;
      }

      ComboBoxTimeUnit.ItemsSource = DateAndTimeUnits;
      ComboBoxDurationUnit.ItemsSource = DateAndTimeUnits;
      
      // A time-only start column clears the date pickers. In every other case the extents are
      // reset to the layer's saved extents. ComboBoxColumns_OnSelectionChanged calls this method
      // before it computes min/max extents, so in that path the computed values are the ones that
      // remain.
      if (!extentsAreTimes)
      {
        DatePickerExtentStart.SelectedDate = null;
        DatePickerExtentEnd.SelectedDate = null;
        ComboBoxTimeUnit.ItemsSource = TimeUnits;
        ComboBoxDurationUnit.ItemsSource = TimeUnits;
      }
      else
      {
        var selectedLayer = ComboBoxLayers?.SelectedItem as Types.Data.ILayer;
        if (selectedLayer != null)
        {
          ExtentStartDate = selectedLayer.TimeExtentBegin;
          ExtentStartTime = selectedLayer.TimeExtentBegin;
          ExtentEndDate = selectedLayer.TimeExtentEnd;
          ExtentEndTime = selectedLayer.TimeExtentEnd;
        }
      }

      // A date-only start column blanks the time boxes and replaces the unit lists with day-and-up
      // units.
      if (!extentIsTime)
      {
        TextBoxExtentStart.Text = "";
        TextBoxExtentEnd.Text = "";
        ComboBoxTimeUnit.ItemsSource = DateUnits;
        ComboBoxDurationUnit.ItemsSource = DateUnits;
      }

      DatePickerExtentStart.Visibility = extentsAreTimes ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
      DatePickerExtentEnd.Visibility = extentsAreTimes ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
      TextBoxExtentStart.Visibility = extentIsTime ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
      TextBoxExtentEnd.Visibility = extentIsTime ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
    }

    /// <summary>
    /// Clicking the label toggles AddNulls, the same as clicking its checkbox.
    /// </summary>
    private void Label_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      AddNulls = !AddNulls;
    }

    /// <summary>
    /// Acts only for ComboBoxColumns1 in Two Times. It points the end list at the Date, Time or
    /// DateTime list that matches the selected start column, so the start and end types agree. A
    /// start column of any other type leaves the end list unchanged.
    /// </summary>
    private void SetColumnCollections(object sender)
    {
      if (sender is ComboBoxAdv comboBoxAdv)
      {
        if (comboBoxAdv == ComboBoxColumns1)
        {
          if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoTimes)
          {
            if (ComboBoxColumns1.SelectedItem is TableColumnDataContext selectedItem)
            {
              if (selectedItem.ExpressionType == ColumnType.Date)
              {
                ComboBoxColumns3.ItemsSource = DateColumns;
              }
              else if (selectedItem.ExpressionType == ColumnType.Time)
              {
                ComboBoxColumns3.ItemsSource = TimeColumns;
              }
              if (selectedItem.ExpressionType == ColumnType.DateTime)
              {
                ComboBoxColumns3.ItemsSource = DateTimeColumns;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Opens the expression editor, starting from expr, for the given table. On OK it looks for the
    /// returned expression among the combo box items by exact text. If it is not there, the
    /// expression is added to the bound collection, above the trailing placeholder when one is
    /// present. For example, [A, B, Expression] becomes [A, B, E, Expression] and index 2 is
    /// selected. Returns false if the editor is cancelled.
    /// </summary>
    private bool ExpressionDialog(ComboBoxAdv comboBoxAdv, TableDataContext table, string expr)
    {
      bool expreditDialogResult = false;

      if (MICore.Instance.CoreController.ShowExpressionDialog(ref expr, table.Alias, out var type))
      {
        ColumnType ct = (ColumnType)type;
        TableExpressionColumnDataContext expressionColumn = new TableExpressionColumnDataContext(table, expr, ct, false, false);
        if (comboBoxAdv.ItemsSource is ObservableCollection<TableColumnDataContext> collection)
        {
          int index = comboBoxAdv.Items.Count;
          bool found = true;
          for (int i = 0; i < comboBoxAdv.Items.Count; i++)
          {
            if (comboBoxAdv.Items[i] is TableColumnDataContext tcdcont && tcdcont.ExpressionText == expressionColumn.ExpressionText)
            {
              index = i;
              found = false;
              break;
            }
          }
          if (found)
          {
            var addInBottom = true;
            var lastCollectionItem = collection.LastOrDefault();
            //if last item is expr, then put it above 
            if (lastCollectionItem is TableExpressionColumnDataContext lastExpr && lastExpr.ExpressionText == Properties.Resources.LayerTimeDialog_Expression)
            {
              index = collection.Count - 1;
              collection.Insert(collection.Count - 1, expressionColumn);
              addInBottom = false;
            }
            if(addInBottom)
              collection.Add(expressionColumn);
          }
          expressionColumn = comboBoxAdv.Items[index] as TableExpressionColumnDataContext;
          // Deferred with InvokeAsync, so the selection changes after the SelectionChanged handler
          // that opened the editor has returned.
          comboBoxAdv.Dispatcher.InvokeAsync(() =>
          {
            comboBoxAdv.SelectedIndex = index;
          });
        }
        expreditDialogResult = true;
      }

      return expreditDialogResult;
    }

    /// <summary>
    /// Shared handler for all the column combo boxes. Picking an editable expression entry opens
    /// the editor instead of changing the configuration. A normal pick refreshes the end list and
    /// the extent visibility. Then, unless settings are being loaded, it queries the table for the
    /// earliest start and latest end to fill the extents, and picks an interval unit if none is
    /// selected.
    /// </summary>
    private void ComboBoxColumns_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        // Check if change is an EDIT of an expression not a column selection
        if (sender is ComboBoxAdv comboBoxAdv)
        {
          if (comboBoxAdv.SelectedItem is TableExpressionColumnDataContext tcexpr && tcexpr.Edit)
          {
            var template = tcexpr.Template ?? "";
            object currentExpr = null;

            // With EditLast, the editor starts from the previously selected column, and that
            // column is kept so a cancel can restore it.
            if (tcexpr.EditLast && e.RemovedItems.Count > 0)
            {
              if (e.RemovedItems[0] is TableColumnDataContext removedcdc)
              {
                currentExpr = removedcdc;
                template = removedcdc.ExpressionText;
              }
            }

            if (!ExpressionDialog(comboBoxAdv, tcexpr.Table, template))
            {
              // On cancel the previous column is selected again. When no previous column was
              // captured, currentExpr is null and the selection is cleared.
              comboBoxAdv.SelectedItem = currentExpr;
            }
            e.Handled = true;
            return;
          }
        }

        SetColumnCollections(sender);
        UpdateExtentsVisibility();
        if (_disableExtentsCalculation)
        {
          return;
        }
        if (StartColumn1 == null)
        {
          return;
        }
        ToggleWait(true, Properties.Resources.TimeSeries_Executing_Message);

        // Both ends start out as the first start column; the branches below replace them with
        // combined expressions for each configuration. A null or blank result for either end means
        // the selection is incomplete, and the method returns before any query.
        string tableName = StartColumn1.Table.Alias;
        string col1Str = StartColumn1?.ExpressionText;
        string col2Str = StartColumn1?.ExpressionText;
        ColumnType? col1Type = StartColumn1?.ExpressionType;
        ColumnType? col2Type = StartColumn1?.ExpressionType;
        if (ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTime)

        {
          if (StartColumn2 != null)
          {
            // For example, date column D and time column T become MakeDateTime(D, T), used for
            // both the minimum and the maximum.
            col1Str = "MakeDateTime(" + col1Str + ", " + StartColumn2.ExpressionText + ")";
            col1Type = ColumnType.DateTime;
            col2Str = col1Str;
            col2Type = ColumnType.DateTime;
          }
          else
          {
            col1Str = null;
            col2Str = null;
          }
        }
        else if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoTimes ||
                 ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime)
        {
          col2Str = EndColumn1?.ExpressionText;
          col2Type = EndColumn1?.ExpressionType;

          if (ComboBoxConfig.SelectedIndex == TimeConfig_TwoDateAndTime)
          {
            if (EndColumn2 != null && StartColumn2 != null && col2Str != null)
            {
              col1Str = "MakeDateTime(" + col1Str + ", " + StartColumn2.ExpressionText + ")";
              col1Type = ColumnType.DateTime;
              col2Str = "MakeDateTime(" + col2Str + ", " + EndColumn2.ExpressionText + ")";
              col2Type = ColumnType.DateTime;
            }
            else
            {
              col2Str = null;
              col1Str = null;
            }
          }
        }
        else if (ComboBoxConfig.SelectedIndex == TimeConfig_OneDuration)
        {
          var duration = DurationUnit.GetEnumFromLocalizedDescription<DateTimeUnit>();
          if (EndColumn1 != null && duration != DateTimeUnit.NotSet)
          {
            if (col1Type == ColumnType.Time)
            {
              // The end is the start plus the numeric column in the chosen unit, using the add
              // function that matches the start type. For example, start S of type Date and column
              // N give DateAdd(S, N, "...") with the unit's description as the last argument.
              col2Str = "TimeAdd(" + col1Str + ", " + EndColumn1.ExpressionText + ", \"" +
                        duration.GetDescription() + "\")";
            }
            else if (col1Type == ColumnType.Date)
            {
              col2Str = "DateAdd(" + col1Str + ", " + EndColumn1.ExpressionText + ", \"" +
                        duration.GetDescription() + "\")";
            }
            else
            {
              col2Str = "DateTimeAdd(" + col1Str + ", " + EndColumn1.ExpressionText + ", \"" +
                        duration.GetDescription() + "\")";
            }
            col2Type = col1Type;
          }
          else
          {
            col2Str = null;
          }
        }
        else if (ComboBoxConfig.SelectedIndex == TimeConfig_DateAndTimeDuration)
        {
          var duration = DurationUnit.GetEnumFromLocalizedDescription<DateTimeUnit>();
          if (EndColumn1 != null && duration != DateTimeUnit.NotSet &&
              StartColumn1 != null && StartColumn2 != null)
          {
            col1Str = "MakeDateTime(" + StartColumn1.ExpressionText + ", " + StartColumn2.ExpressionText +
                      ")";
            col1Type = ColumnType.DateTime;
            col2Str = "DateTimeAdd(" + col1Str + ", " + EndColumn1.ExpressionText + ", \"" +
                      duration.GetDescription() + "\")";
            col2Type = ColumnType.DateTime;
          }
          else
          {
            col1Str = null;
            col2Str = null;
          }
        }

        if (string.IsNullOrWhiteSpace(col1Str) || string.IsNullOrWhiteSpace(col2Str))
        {
          return;
        }

        // For column C on table Tab this gives: select min(C), max(C) from Tab where not IsNull(C)
        // hide into minmax noselect. The result table minmax has col1 and col2, which are read
        // below.
        string selectCmd = "select min(" + col1Str + "), max(" + col2Str + ") from " + tableName +
                           " where not IsNull(" + col1Str + ") hide into minmax noselect";
        // The aggregate select is skipped only in layer or WMS mode when the layer's table is
        // seamless, or cannot be found, or the layer is not an IDisplayLayer. In that case the
        // format calls below evaluate the column expressions directly instead of the minmax
        // columns.
        bool rowType = false;
        if (RadioButtonLayer.IsChecked.GetValueOrDefault(false) || RadioButtonWms.IsChecked.GetValueOrDefault(false))
        {
          rowType = true;
        }
        if (ComboBoxLayers.SelectedItem is Types.Data.IDisplayLayer tabLayer)
        {
          string tName = (tabLayer as Types.Data.ILayer).TableName;
          var tbl = _application.Catalog.Tables[tName] ?? _application.Catalog.HiddenTable(tName);
          if (tbl != null)
            if (tbl.IsSeamless != true)
              rowType = false;
        }
        

        ITable dt = null;
        if (!rowType)
        {
          dt = _application.Catalog.Select(selectCmd);
        }

        // Each extent is formatted in the engine to a fixed pattern and parsed with the invariant
        // culture. A result that does not parse leaves MinValue for the start and MaxValue for the
        // end. With a time-only pattern, the parsed value carries the current date.
        DateTime extentStart = DateTime.MinValue;
        if (col1Type == ColumnType.Date)
        {
          if (!DateTime.TryParseExact(
                _application.EvalMapBasicCommand("FormatDate$(" + (rowType ? col1Str : "minmax.col1") + ", \"yyyyMMdd\")"), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out extentStart))
          {
            extentStart = DateTime.MinValue;
          }
        }
        else if (col1Type == ColumnType.DateTime)
        {
          if (!DateTime.TryParseExact(
                _application.EvalMapBasicCommand("FormatDateTime$(" + (rowType ? col1Str : "minmax.col1") + ", \"yyyyMMddHHmmssfff\")"), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out extentStart))
          {
            extentStart = DateTime.MinValue;
          }
        }
        else if (col1Type == ColumnType.Time)
        {

          if (!DateTime.TryParseExact(
                _application.EvalMapBasicCommand("FormatTime$(" + (rowType ? col1Str : "minmax.col1") + ", \"HHmmssfff\")"), "HHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out extentStart))
          {
            extentStart = DateTime.MinValue;
          }
        }
        ExtentStartDate = extentStart;
        ExtentStartTime = extentStart;


        DateTime extentEnd = DateTime.MaxValue;
        if (col2Type == ColumnType.Date)
        {
          if (!DateTime.TryParseExact(
                _application.EvalMapBasicCommand("FormatDate$(" + (rowType ? col2Str : "minmax.col2") + ", \"yyyyMMdd\")"), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out extentEnd))
          {
            extentEnd = DateTime.MaxValue;
          }
        }
        else if (col2Type == ColumnType.DateTime)
        {
          if (!DateTime.TryParseExact(
                _application.EvalMapBasicCommand("FormatDateTime$(" + (rowType ? col2Str : "minmax.col2") + ", \"yyyyMMddHHmmssfff\")"), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out extentEnd))
          {
            extentEnd = DateTime.MaxValue;
          }
        }
        else if (col2Type == ColumnType.Time)
        {
          if (!DateTime.TryParseExact(
                _application.EvalMapBasicCommand("FormatTime$(" + (rowType ? col2Str : "minmax.col2") + ", \"HHmmssfff\")"), "HHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out extentEnd))
          {
            extentEnd = DateTime.MaxValue;
          }
        }
        ExtentEndDate = extentEnd;
        ExtentEndTime = extentEnd;


        // Builds full start and end values from the date parts plus time-of-day components; the
        // span between them is used to choose a default unit.
        var start = ExtentStartDate.Value;
        start = start.AddHours(ExtentStartTime.Hour);
        start = start.AddMinutes(ExtentStartTime.Minute);
        start = start.AddSeconds(ExtentStartTime.Second);
        start = start.AddMilliseconds(ExtentStartTime.Millisecond);

        var end = ExtentEndDate.Value;
        end = end.AddHours(ExtentStartTime.Hour);
        end = end.AddMinutes(ExtentStartTime.Minute);
        end = end.AddSeconds(ExtentStartTime.Second);
        end = end.AddMilliseconds(ExtentStartTime.Millisecond);
        var timeSpan = end - start;

        if (IntervalCount == 0)
        {
          IntervalCount = 1;
        }
        // A unit is chosen only when none is selected, and the first rule that matches wins. Over
        // 530 days gives Year. Over 6 units of 30.5 days (183 days) gives Month. Over 6 weeks (42
        // days) gives Week. Over 6 days, or time boxes hidden, gives Day. After that come Hour,
        // Minute and Second, each with the same over-6 threshold. For example, 100 days gives Week
        // (100/30.5 ≈ 3.3, 100/7 ≈ 14.3), and 200 days gives Month (≈ 6.6).
        if (ComboBoxTimeUnit.SelectedIndex == -1)
        {
          if (timeSpan.TotalDays > 530)
          {
            IntervalUnit = DateTimeUnit.Year.GetLocalizedDescription();
          }
          else if ((timeSpan.TotalDays / 30.5) > 6)
          {
            IntervalUnit = DateTimeUnit.Month.GetLocalizedDescription();
          }
          else if ((timeSpan.TotalDays / 7) > 6)
          {
            IntervalUnit = DateTimeUnit.Week.GetLocalizedDescription();
          }
          else if (timeSpan.TotalDays > 6 || !TextBoxExtentStart.IsVisible)
          {
            IntervalUnit = DateTimeUnit.Day.GetLocalizedDescription();
          }
          else if (timeSpan.TotalHours > 6)
          {
            IntervalUnit = DateTimeUnit.Hour.GetLocalizedDescription();
          }
          else if (timeSpan.TotalMinutes > 6)
          {
            IntervalUnit = DateTimeUnit.Minute.GetLocalizedDescription();
          }
          else
          {
            IntervalUnit = DateTimeUnit.Second.GetLocalizedDescription();
          }

        }

        // The minmax result table exists only when the select ran, and it is closed once both
        // values have been read.
        if (dt != null)
        {
          dt.Close(false);
        }
      }
      catch (Exception ex)
      {
        ToggleWait(false);
        MessageBox.Show(ex.Message);
      }
      finally
      {
        // Runs on every path out of the try block, including the early returns after the wait
        // started, so the cursor and wait dialog are always reset.
        ToggleWait(false);
      }

      this.Focus();
    }

    /// <summary>
    /// Adds one of the layer's saved time expressions to the typed lists, so it can be picked like
    /// a column. Blank expressions are skipped, and any that throw during validation or wrapping
    /// are dropped silently.
    /// </summary>
    private void AddExpressionToCollections(Types.Data.ILayer l, string exprText)
    {
      if (string.IsNullOrWhiteSpace(exprText))
      {
        return;
      }
      string s = l.TableName;
      ITable tbl = this._application.Catalog.Tables[s] ?? this._application.Catalog.HiddenTable(s);
      try
      {
        MICore.Instance.CoreController.ValidateTableExpr(exprText, tbl.Alias, out int t);
        TableExpressionColumnDataContext cdc = new TableExpressionColumnDataContext(new TableDataContext(tbl), exprText, (ColumnType)t, false, false);
        AddColumnToCollections(cdc);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Sorts an entry into the lists by its type. Any date or time type goes into AllTimeColumns
    /// and into the list for its exact type, and numeric or double types go into NumericColumns. An
    /// entry of any other type is added to no list.
    /// </summary>
    private void AddColumnToCollections(TableColumnDataContext cdc)
    {
      if (cdc.ExpressionType.IsDateTime())
      {
        AllTimeColumns.Add(cdc);
        if (cdc.ExpressionType == ColumnType.Date)
        {
          DateColumns.Add(cdc);
        }
        if (cdc.ExpressionType == ColumnType.DateTime)
        {
          DateTimeColumns.Add(cdc);
        }
        if (cdc.ExpressionType == ColumnType.Time)
        {
          TimeColumns.Add(cdc);
        }
      }
      if (ColumnHelper.IsNumeric(cdc.ExpressionType) || cdc.ExpressionType.IsDouble())
      {
        NumericColumns.Add(cdc);
      }
    }

    /// <summary>
    /// Rebuilds every list from the table's columns, then adds the layer's four saved expressions,
    /// then a placeholder entry typed to each list. Only after that does it load the layer's
    /// settings, so SetOrAddColumn finds the saved expressions already present. A null selection
    /// leaves the lists unchanged.
    /// </summary>
    private void ComboBoxLayers_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if ((ComboBoxLayers.SelectedItem as Types.Data.ILayer) != null)
      {
        AllTimeColumns.Clear();
        DateColumns.Clear();
        DateTimeColumns.Clear();
        TimeColumns.Clear();
        NumericColumns.Clear();
        var selectedLayer = ComboBoxLayers.SelectedItem as Types.Data.ILayer;
        if (selectedLayer != null)
        {
          string s = selectedLayer.TableName;
          ITable tbl = this._application.Catalog.Tables[s] ?? this._application.Catalog.HiddenTable(s);
          if (tbl?.Columns != null)
          {
            foreach (IColumn col in tbl.Columns)
            {
              var cdc = new TableColumnDataContext(new TableDataContext(tbl), col);
              // Each column's table context is tagged with the layer it was listed for.
              cdc.Table.Tag = selectedLayer;

              AddColumnToCollections(cdc);
            }
          }

          AddExpressionToCollections(selectedLayer, selectedLayer.TimeBeginExpr);
          AddExpressionToCollections(selectedLayer, selectedLayer.TimeEndExpr);
          AddExpressionToCollections(selectedLayer, selectedLayer.TimeBeginExpr2);
          AddExpressionToCollections(selectedLayer, selectedLayer.TimeEndExpr2);

          AllTimeColumns.Add(new TableExpressionColumnDataContext(new TableDataContext(tbl), Properties.Resources.LayerTimeDialog_Expression, ColumnType.DateTime, true, true));
          DateColumns.Add(new TableExpressionColumnDataContext(new TableDataContext(tbl), Properties.Resources.LayerTimeDialog_Expression, ColumnType.Date, true, true));
          DateTimeColumns.Add(new TableExpressionColumnDataContext(new TableDataContext(tbl), Properties.Resources.LayerTimeDialog_Expression, ColumnType.DateTime, true, true));
          TimeColumns.Add(new TableExpressionColumnDataContext(new TableDataContext(tbl), Properties.Resources.LayerTimeDialog_Expression, ColumnType.Time, true, true));
          NumericColumns.Add(new TableExpressionColumnDataContext(new TableDataContext(tbl), Properties.Resources.LayerTimeDialog_Expression, ColumnType.Decimal, true, true));

          SetSelectedLayerProperties(selectedLayer);
        }
      }
    }

    /// <summary>
    /// While the start time box has focus it is bound two way with converter parameter true, so
    /// typed text flows into ExtentStartTime. The binding is switched only while the box has no
    /// validation error; otherwise the current binding and text stay.
    /// </summary>
    private void TextBoxExtentStart_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (Validation.GetHasError(TextBoxExtentStart) == false)
      {
        Binding bindingStartTime = new Binding
        {
          Path = new PropertyPath("ExtentStartTime"),
          Source = this,
          Mode = BindingMode.TwoWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = true,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        TextBoxExtentStart.SetBinding(TextBox.TextProperty, bindingStartTime);
      }
    }

    /// <summary>
    /// On leaving the box, pending text is pushed into ExtentStartTime first and then the one-way
    /// display binding is restored. Both steps are skipped while a validation error is present.
    /// </summary>
    private void TextBoxExtentStart_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (Validation.GetHasError(TextBoxExtentStart) == false)
      {
        BindingExpression be = TextBoxExtentStart.GetBindingExpression(TextBox.TextProperty);
        be?.UpdateSource();

        Binding bindingStartTime = new Binding
        {
          Path = new PropertyPath("ExtentStartTime"),
          Source = this,
          Mode = BindingMode.OneWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = false,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        TextBoxExtentStart.SetBinding(TextBox.TextProperty, bindingStartTime);

      }
    }

    /// <summary>
    /// Same as the start box: while the end time box has focus, a two-way binding with converter
    /// parameter true lets typed text update ExtentEndTime.
    /// </summary>
    private void TextBoxExtentEnd_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (Validation.GetHasError(TextBoxExtentEnd) == false)
      {
        Binding bindingEndTime = new Binding
        {
          Path = new PropertyPath("ExtentEndTime"),
          Source = this,
          Mode = BindingMode.TwoWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = true,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        TextBoxExtentEnd.SetBinding(TextBox.TextProperty, bindingEndTime);
      }
    }

    /// <summary>
    /// Pushes the typed end time and then returns to the one-way display binding, unless the box
    /// currently has a validation error.
    /// </summary>
    private void TextBoxExtentEnd_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (Validation.GetHasError(TextBoxExtentEnd) == false)
      {
        BindingExpression be = TextBoxExtentEnd.GetBindingExpression(TextBox.TextProperty);
        be?.UpdateSource();

        Binding bindingEndTime = new Binding
        {
          Path = new PropertyPath("ExtentEndTime"),
          Source = this,
          Mode = BindingMode.OneWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = false,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        TextBoxExtentEnd.SetBinding(TextBox.TextProperty, bindingEndTime);
      }
    }
    /// <summary>
    /// Opens the statistics dialog for the selected layer's table, but only when the command
    /// controller is a GartaTix.ICoreController. Errors are shown as a warning and the dialog stays
    /// open.
    /// </summary>
    private void ButtonStatistics_OnClick(object sender, RoutedEventArgs e)
    {
      try
      {
        var selectedLayer = ComboBoxLayers.SelectedItem as Types.Data.IDisplayLayer;
        if (selectedLayer == null)
        {
          return;
        }

        if (TeltaTro.Commands.MapBasicCommand.CommandController is GartaTix.ICoreController ci)
        {
          ci.ShowTableStatisticsDialog(selectedLayer.ActualTableName);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, miui.Properties.Resources.Message_Caption,
            MessageBoxButton.OK, MessageBoxImage.Warning);
      }
    }
  }
}
