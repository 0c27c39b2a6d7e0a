/*
 * Drives the ribbon tab that shows and edits the time settings and playback of the front map
 * window. Application events (front window change, layout selection, workspace open, time-settings
 * change) choose the map through SetTimeTabVisibility. RefreshMapSettings then copies that map's
 * time state into the ribbon controls while the _bIgnore… flags are raised, so the controls'
 * change handlers do not write the values straight back. User edits flow the other way: each
 * handler or DelegateCommand writes to FrontMapWin inside an EchoMBStatement on/off pair, or runs
 * a command string. Playback is a System.Timers.Timer whose ticks are marshalled to the dispatcher
 * to step TimePeriodCurrent, and RefreshPlayPauseState reads the timer's Enabled flag, so callers
 * start or stop the timer before calling it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Controls;
using TeltaTro.Types.Data;
using Syncfusion.Windows.Tools.Controls;
using Cursors = System.Windows.Input.Cursors;
using DateTimeUnit = TeltaTro.Types.Data.DateTimeUnit;

using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
namespace GartaTix.Tabs
{
  /// <summary>
  ///  Interaction logic for TimeTab.xaml
  /// </summary>
  public partial class TimeTab : TabBase, INotifyPropertyChanged, ISliderToolTipFormatter
  {
    public static int TimeTabItemHelpId { get; } = 66399;
    /// <summary>
    /// Reassigned from TeltaTroApplication.Instance in the constructor, Subscribe and Unsubscribe,
    /// and set to null in Dispose. Handlers use it to run or evaluate command strings and to look
    /// maps up by window id.
    /// </summary>
    internal TeltaTro.Types.ITeltaTroApplication Application;
    /// <summary>
    /// Backing field for FrontMapWin, the map the tab works on. It is set only by
    /// SetTimeTabVisibility and may be null, so nearly every handler reaches it through
    /// MapHasTime() first.
    /// </summary>
    private Map _frontMapWin;
    /// <summary>
    /// Created on the first play command and then reused. Its Enabled flag is the only thing
    /// RefreshPlayPauseState looks at to choose between the playing and the paused UI.
    /// </summary>
    private Timer _playTimer;
    private bool _disposed = false;
    /// <summary>
    /// Each _bIgnore… flag below is raised while code sets the matching control itself and is
    /// lowered afterwards, mostly in a finally block. The matching handler returns at once while
    /// its flag is set, so programmatic updates are not echoed back to the map as if the user had
    /// made them.
    /// </summary>
    private bool _bIgnorePeriodSnapUnitComboBoxSelectionChanged;
    /// <summary>
    /// True once RefreshMapSettings has put only the current period and the Custom entry into
    /// TimePeriods. TimePeriodsComboBox_DropDownOpened then builds the full list and clears the
    /// flag, so the full list is built at most once per refresh.
    /// </summary>
    private bool _bUpdateTimePeriods;
    private bool _bIngoreTimePeriodComboSelectionChanged;
    private bool _bIgnorePeriodSpanUnitComboBoxSelectionChanged;
    private bool _bIgnorePeriodSpanValueChanged;
    private bool _bIgnorePeriodStepUnitComboBoxSelectionChanged;
    private bool _bIgnoreTimeExtentComboBoxSelectionChanged;
    private bool _bIgnoreExtentDateChanged;
    private bool _bIgnorePeriodStepValueChanged;
    /// <summary>
    /// Window id of FrontMapWin, or -1 for none. SetTimeTabVisibility compares it with the incoming
    /// map's id to tell a real map switch, which needs a full refresh, from a repeated event for
    /// the same map.
    /// </summary>
    private int _frontMapWindowId = -1;
    /// <summary>
    /// Set on a press inside the playback slider, so the mouse-up handler moves the period only for
    /// presses that began on the slider.
    /// </summary>
    private bool _wasMouseDown = false;
    /// <summary>
    /// Starts true. RefreshPlayPauseState sets it to false while playback runs and back to true
    /// when it stops.
    /// </summary>
    private bool _showTooltipOnDisabled = true;

    private Map FrontMapWin
    {
      get => _frontMapWin;
      // Assigning the same instance does nothing, and a change raises no notification and has no
      // other side effect.
      set 
      { 
        if (value != _frontMapWin) { _frontMapWin = value; }
      }
    }

    /// <summary>
    /// Delegates to the main constructor with initBinding false.
    /// </summary>
    public TimeTab() : this(false)
    {
    }

    public TimeTab(bool initBinding) : base()
    {
      // Create a list of units to bind to the comboboxes for span, step and snap for DateTime
      // data.
      DateAndTimeUnits = new List<string>
      {
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Second_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Minute_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Hour_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Day_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Week_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Month_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Year_DisplayName
      };

      // Create a list of units to bind to the comboboxes for span, step and snap for Date data.       
      DateUnits = new List<string>
      {
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Day_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Week_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Month_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Year_DisplayName
      };

      // Create a list of units to bind to the comboboxes for span, step and snap for Time data.       
      TimeUnits = new List<string>
      {
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Second_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Minute_DisplayName,
        TeltaTro.Types.Properties.Resources.DateTimeUnit_Hour_DisplayName
      };

      // Stores the flag; no method below reads it.
      InitBinding = initBinding;

      // Create commands for buttons.
      MapTimeOptionsCommand = new DelegateCommand(MapTimeOptionsCommandExecuted, CanExecuteMapTimePlayCommand);
      // Commands that change time settings use CanExecuteMapTimePlayCommand, which also requires
      // playback to be stopped. Play, direction, reverse, repeat and speed use
      // CanExecuteMapTimeCommand, so they stay usable during playback and play can also pause. The
      // period-count, remove-empty and slider-span commands have their own predicates.
      // RefreshCommands raises CanExecuteChanged on each of them after map or playback state
      // changes.
      MapTimeAddTimePeriodCommand = new DelegateCommand(MapTimeAddTimePeriodCommandExecuted, CanExecuteMapTimePlayCommand);
      MapTimeAddPeriodNumberCommand = new DelegateCommand(MapTimeAddPeriodNumberCommandExecuted, CanExecuteMapTimePlayCommand);
      MapTimeAddPeriodCountCommand = new DelegateCommand(MapTimeAddPeriodCountCommandExecuted, CanExecuteMapAddPeriodCountCommand);
      MapTimeAddMapExtentsCommand = new DelegateCommand(MapTimeAddMapExtentsCommandExecuted, CanExecuteMapTimePlayCommand);
      TimeEnabledCommand = new DelegateCommand(TimeEnabledCommandExecuted, CanExecuteMapTimePlayCommand);
      TimeSnapCommand = new DelegateCommand(TimeSnapCommandExecuted, CanExecuteMapTimePlayCommand);
      TimePlayCommand = new DelegateCommand(TimePlayCommandExecuted, CanExecuteMapTimeCommand);
      TimePlackbackDirectionCommand = new DelegateCommand(TimePlaybackDirectionCommandExecuted, CanExecuteMapTimeCommand);
      TimePlaybackReverseCommand = new DelegateCommand(TimePlaybackReverseCommmandExecuted, CanExecuteMapTimeCommand);
      TimePlaybackRepeatCommand = new DelegateCommand(TimePlaybackRepeatCommmandExecuted, CanExecuteMapTimeCommand);
      TimePlaybackNextCommand = new DelegateCommand(TimePlaybackNextCommandExecuted, CanExecuteMapTimePlayCommand);
      TimePlaybackPrevCommand = new DelegateCommand(TimePlaybackPrevCommandExecuted, CanExecuteMapTimePlayCommand);
      TimeRemoveEmptyTimePeriodCommand = new DelegateCommand(TimeRemoveEmptyTimePeriodCommandExecuted, CanExecutedTimeRemoveEmptyTimePeriodCommand);
      TimeUseSliderSpanCommand = new DelegateCommand(TimeUseSliderSpanCommandExecuted, CanExecuteMapTimeUseSliderSpan);
      TimePlaybackSpeedChangeCommand = new DelegateCommand(TimePlaybackSpeedChangeCommandExecuted, CanExecuteMapTimeCommand);

      // The shared routed map commands are bound again on this tab so their CanExecute can be
      // forced to false while the front map is playing. Execution still goes to the shared
      // command.
      CommandBindings.Add(new CommandBinding(MapCommands.LayerTimeSettings, OnLayerTimePropertiesExecuted, OnLayerTimePropertiesCanExecute));
      CommandBindings.Add(new CommandBinding(MapCommands.EmbedThemeLegend, ExecuteMapAddEmbeddedThemeLegendCommand, CanExecuteMapAddEmbeddedThemeLegendCommand));

      // InitializeComponent creates the named controls, so the slider formatter assignment and
      // every other control access must come after it.
      InitializeComponent();
      // The slider calls GetFormattedToolTip on this tab to turn its 1-based position into period
      // text.
      MapTimePlaybackSlider.ToolTipFormatter = this;
      Application = TeltaTroApplication.Instance;
      // Bindings without an explicit source resolve against this tab, which exposes the unit
      // lists, Layers, TimePeriods, the commands and the four extent properties.
      DataContext = this;
      // The tab listens to its own change notifications. This is how user edits of the four extent
      // properties reach SetMapExtents (see TimeTab_PropertyChanged).
      PropertyChanged += TimeTab_PropertyChanged;

    }

    /// <summary>
    /// Enabled only when the map has time and at least one layer is configured from DateTime base
    /// fields. These are the only layers GetFontAndTimeLayer offers for the record-count adornment.
    /// </summary>
    private bool CanExecuteMapAddPeriodCountCommand(object obj)
    {
      if (MapHasTime())
      {
        // If the map being manipulated has any layer with DateTime base fields.
        foreach (ILayer layer in FrontMapWin.Layers)
        {
          if (layer.TimeConfigType == LayerTimeConfigType.DateTimeBaseFields)
          {
            return true;
          }
        }
      }
      return false;
    }

     private bool CanExecuteMapTimeUseSliderSpan(object obj)
     {
       // Allowed only for a custom period while playback is stopped. The command derives a span
       // from the current custom start and end, and a regular period has no such range to convert.
       return MapHasTime() && !FrontMapWin.PlaybackPlaying && FrontMapWin.TimePeriodCurrentIsCustom;
     }

     /// <summary>
     /// Turns the length of the current custom period into the map's span setting. Nothing happens
     /// unless the current period is custom.
     /// </summary>
     private void TimeUseSliderSpanCommandExecuted(object obj)
     {
       try
       {
         if (MapHasTime() && FrontMapWin.TimePeriodCurrentIsCustom)
         {
           try
           {
             // EchoMBStatement is switched on only around the map change and switched off in
             // finally, even when the change throws. The same bracket recurs in every handler
             // below that writes to FrontMapWin.
             FrontMapWin.EchoMBStatement = true;
             DateTimeUnit span = FrontMapWin.TimeIntervalUnit;
             DateTimeUnit step = FrontMapWin.TimeStepUnit;
             // Use the smaller unit of the span unit and step unit
             DateTimeUnit smallerUnit = (DateTimeUnit) Math.Min((int) span, (int) step);
             var age = TimeSpan.FromTicks(FrontMapWin.TimeCurrentEnd.Ticks - FrontMapWin.TimeCurrentStart.Ticks).Age(smallerUnit);
             // Age yields a double that Math.Round rounds to the nearest integer, with halves
             // going to the even number by default. An Age of 2.6 gives an interval of 3, and 2.5
             // gives 2.
             int timespan = (int) Math.Round(age);
             FrontMapWin.SetTimeInterval(timespan, smallerUnit);
           }
           finally
           {
             FrontMapWin.EchoMBStatement = false;
           }
         }
       }
       catch (Exception ex)
       {
         // Failures are shown to the user as a message box with the exception text instead of
         // escaping the command. Most handlers below follow this pattern.
         MessageBox.Show(ex.Message);
       }
     }


     /// <summary>
     /// Runs only once; later calls return at the _disposed guard. Managed cleanup stops the timer,
     /// unhooks PlayTimerOnElapsed and disposes the timer, then drops the self-subscription and
     /// empties Layers. The timer and application references are cleared whether or not disposing
     /// is true.
     /// </summary>
     protected override void Dispose(bool disposing)
    {
      // Check to see if Dispose has already been called.
      if (_disposed)
      {
        return;
      }
      try
      {
        // If disposing equals true, dispose all managed
        // and unmanaged resources.
        if (disposing)
        {
          if (_playTimer != null)
          {
            if(_playTimer.Enabled)
              _playTimer.Stop();

            _playTimer.Elapsed -= PlayTimerOnElapsed;
            _playTimer.Dispose();
          }

          PropertyChanged -= TimeTab_PropertyChanged;
          // Raised before Layers.Clear, so any TimeExtentComboBox selection change caused by the
          // clear returns early instead of writing extents to a map. The flag is never lowered
          // again.
          _bIgnoreTimeExtentComboBoxSelectionChanged = true;
          // Dispose managed resources.
          Layers.Clear();
        }

        _playTimer = null;
        Application = null;
      }
      finally
      {
        // Both the disposed mark and base disposal sit in finally, so they happen even if cleanup
        // throws.
        _disposed = true;
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Hooks the four application events that drive this tab. Unsubscribe removes the same four
    /// handlers, so the two lists must stay in step.
    /// </summary>
    public override void Subscribe()
    {
      Application = TeltaTroApplication.Instance;
      if (Application != null)
      {
        Application.Events.FrontWindowChanged += Events_FrontWindowChanged;
        Application.Events.MapTimeSettingsChanged += Events_MapTimeSettingsChanged;
        Application.Events.WorkspacesOpened += Events_WorkspacesOpened;
        Application.Events.LayoutSelectionChanged += EventsOnLayoutSelectionChanged;
      }
    }

    /// <summary>
    /// Finds the ribbon tab that is checked and visible, so it can be checked again after the
    /// contextual group is shown or hidden. Returns null when the main window is not a MainWindow.
    /// </summary>
    private RibbonTab GetLastActiveRibbonTab()
    {
      RibbonTab lastActiveRibbonTab = null;
      if (TeltaTroApplication.Instance.MainWindow is MainWindow mainWindow)
      {
        try
        {
          // The typed range variable makes the query cast every ribbon item to RibbonTab. If an
          // item is of another type, an InvalidCastException is thrown, and the catch turns it
          // into null.
          lastActiveRibbonTab = (from RibbonTab item in mainWindow.MainRibbon.Items where item.IsChecked.Equals(true) && item.IsVisible select item).FirstOrDefault();
        }
        catch 
        {
          lastActiveRibbonTab = null;
        }
      }

      return lastActiveRibbonTab;
    }

    /// <summary>
    /// Handles a layout selection change in the same order as Events_FrontWindowChanged. It
    /// remembers the checked tab, lets the layout's first timed map frame become the map, refreshes
    /// if that map changed, and then settles which ribbon tab is checked.
    /// </summary>
    private void EventsOnLayoutSelectionChanged(object sender, IWindowInfo e)
    {
      // Store current tab
      var lastRibbonTab = GetLastActiveRibbonTab();

      // Set winInfo
      var refreshNeeded = SetTimeTabVisibility(e);

      // A full refresh happens only when SetTimeTabVisibility reports a different map. Otherwise
      // DoRefreshMapSettings only resets playback, and only if no map is left.
      DoRefreshMapSettings(refreshNeeded);

      // Restore tab
      if (ContextTabGroup != null && !ContextTabGroup.IsGroupVisible
          && TeltaTroApplication.Instance.MainWindow is MainWindow mainWindow)
      {
        // With the time group hidden, the main window chooses the ribbon tab. Otherwise the tab
        // that was checked before the update is checked again.
        mainWindow.SetRibbonTab();
      }
      else
      {
        if (lastRibbonTab != null) lastRibbonTab.IsChecked = true;
      }
    }

    /// <summary>
    /// Treats an opened workspace like a front-window change, using the main window's front
    /// document window as the new window.
    /// </summary>
    private void Events_WorkspacesOpened(object sender, WorkSpaceEventArgs e)
    {
      if(Application?.MainWindow is MainWindow mainWindow)
      {
        Events_FrontWindowChanged(sender, mainWindow.FrontDocumentWindow);
      }
    }

    /// <summary>
    /// Does the map consist of layer(s) from WMS Server EXCLUSIVELY?
    /// 
    /// This determines whether or not we should allow the Remove Empty Time Period button to be executed or not.
    /// </summary>
    private bool MapperHasWMSlayerOnly()
    {
      // I.E. If Not all layers are from WMS, returns false (WMS will return true)
      bool wmsLayersOnly = false;

      // Layers with no time configuration are skipped. The result is true only if at least one
      // timed layer exists and every timed layer comes from a WMS server. For example, [None,
      // WMSServer] gives true, [WMSServer, DateTimeBaseFields] gives false at the second layer,
      // and [None] alone gives false.
      if (FrontMapWin?.Layers != null)
      {
        foreach (ILayer layer in FrontMapWin?.Layers)
        {
          if (layer.TimeConfigType != LayerTimeConfigType.None)
          {
            if (layer.TimeConfigType == LayerTimeConfigType.WMSServer)
            {
              wmsLayersOnly = true;
            }
            else
            {
              wmsLayersOnly = false;
              break;
            }
          }
        }
      }
      return wmsLayersOnly;
    }

    /// <summary>
    /// Removing empty periods is offered for any timed map except one whose timed layers are all
    /// WMS layers. Unlike most editing commands, it is not blocked during playback.
    /// </summary>
    private bool CanExecutedTimeRemoveEmptyTimePeriodCommand(object param)
    {
      return MapHasTime() && !MapperHasWMSlayerOnly();
    }

    /// <summary>
    /// Predicate shared by commands that change time settings: it needs a timed map and no playback
    /// running.
    /// </summary>
    private bool CanExecuteMapTimePlayCommand(object param)
    {
      return MapHasTime() && !FrontMapWin.PlaybackPlaying;
    }

    /// <summary>
    /// Predicate shared by playback controls that must stay usable while playing, such as
    /// play/pause itself.
    /// </summary>
    private bool CanExecuteMapTimeCommand(object param)
    {
      return MapHasTime();
    }

    private void MapTimeOptionsCommandExecuted(object obj)
    {
      try
      {
        if (MapHasTime())
        {
          // Modal dialog built for the application and the current front map; the call blocks
          // until the dialog closes.
          MapTimeOptionsDialog dlgTimeOptions = new MapTimeOptionsDialog(Application, FrontMapWin);
          dlgTimeOptions.ShowDialog();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimeEnabledCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            // The new value is the inverse of the toggle control's IsSelected at the moment the
            // command runs.
            FrontMapWin.TimeEnabled = !MapTimeEnable.IsSelected;
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Choosing a snap unit always turns snapping on, whatever the check box shows. The display
    /// name in the combo is turned back into a DateTimeUnit by GetEnumFromLocalizedDescription,
    /// which reverses the GetLocalizedDescription call used when the combo is filled.
    /// </summary>
    private void PeriodSnapUnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (_bIgnorePeriodSnapUnitComboBoxSelectionChanged)
      {
        return;
      }
      try
      {
        if (MapHasTime() && PeriodSnapUnitComboBox.SelectedValue != null)
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            FrontMapWin.SetTimeSnap(true, PeriodSnapUnitComboBox.SelectedValue.ToString().GetEnumFromLocalizedDescription<DateTimeUnit>());
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Unlike the unit combo handler, this passes the check box state, so unchecking turns snapping
    /// off while keeping the selected unit. Nothing happens when no unit is selected.
    /// </summary>
    private void TimeSnapCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime() && PeriodSnapUnitComboBox.SelectedValue != null)
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            FrontMapWin.SetTimeSnap(PeriodSnapCheckBox.IsChecked == true,
              PeriodSnapUnitComboBox.SelectedValue.ToString().GetEnumFromLocalizedDescription<DateTimeUnit>());
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimePlaybackNextCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          // The current time out of 1 series: 1, 2, 3, 4, 5, use mb to set to previous, next. 
          int currentPeriod = FrontMapWin.TimePeriodCurrent + 2;

          // if adding 1 minus count is greater than count
          if (currentPeriod < FrontMapWin.TimePeriodCount + 1)
          {
            // Next and previous are sent as command strings through RunMapBasicCommand, not by
            // setting TimePeriodCurrent.
            Application.RunMapBasicCommand($"Set Map Window {FrontMapWin.WindowInfo.WindowId} " + $"time on Current {currentPeriod}", true, true);

          }
          else // start at the beginning. View what the first time period is. 
          {
            // Past the last period the command wraps to period 1. With 5 periods and
            // TimePeriodCurrent 4, currentPeriod is 6, and the test 6 < 6 fails.
            Application.RunMapBasicCommand($"Set Map Window {FrontMapWin.WindowInfo.WindowId} " + "time on Current 1", true, true);

          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimeRemoveEmptyTimePeriodCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            FrontMapWin.RemoveEmptyTimePeriods();
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Asks the shared routed command first and then vetoes it while the front map is playing.
    /// Marking the event handled stops the query from routing further up the element tree.
    /// </summary>
    private void OnLayerTimePropertiesCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = MapCommands.LayerTimeSettings.CanExecute(sender, e);
      if (FrontMapWin != null && FrontMapWin.PlaybackPlaying)
      {
        e.CanExecute = false;
      }

      e.Handled = true;
    }

    /// <summary>
    /// Forwards to the shared routed command. Handled is set only when the command returns without
    /// throwing.
    /// </summary>
    private void OnLayerTimePropertiesExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      try
      {
        MapCommands.LayerTimeSettings.Execute(sender, e);
        e.Handled = true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Same pattern as the layer time settings query: the shared command decides, playback vetoes,
    /// and routing stops here.
    /// </summary>
    private void CanExecuteMapAddEmbeddedThemeLegendCommand(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = MapCommands.EmbedThemeLegend.CanExecute(sender, e);

      if (FrontMapWin != null && FrontMapWin.PlaybackPlaying)
      {
        e.CanExecute = false;
      }
      e.Handled = true;
    }

    private void ExecuteMapAddEmbeddedThemeLegendCommand(object sender, ExecutedRoutedEventArgs e)
    {
      try
      {
        MapCommands.EmbedThemeLegend.Execute(sender, e);
        e.Handled = true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// param is the button's command parameter. The string "Slow" lengthens the interval by 500,
    /// and any other value shortens it by 500, with a floor of 500. For example, 1500 becomes 2000
    /// on Slow and 1000 otherwise. A faster request at 500 drops to 0 and is reset to 500.
    /// </summary>
    private void TimePlaybackSpeedChangeCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime() && param != null)
        {
          string speed = param.ToString();
          double playSpeed = FrontMapWin.PlaybackSpeed;
          if (speed == "Slow")
          {
            playSpeed += 500;
          }
          else
          {
            playSpeed = playSpeed - 500;
            if (playSpeed <= 0)
            {
              playSpeed = 500;
            }
          }

          // Change the playback speed.
          try
          {
            FrontMapWin.EchoMBStatement = true;
            FrontMapWin.PlaybackSpeed = playSpeed;
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }

          //  Changing the PlaybackSpeed only effects the next playback, we need to change the current playing (if any) speed by stoping it and then restarting it.
          if (_playTimer != null)
          {
            // A running timer is stopped and given the new interval. It is restarted only if the
            // map still reports that playback is playing, so a paused timer stays paused.
            if (_playTimer.Enabled)
              _playTimer.Stop();

            _playTimer.Interval = playSpeed;

            // restart it if it was previously running.
            if (FrontMapWin.PlaybackPlaying)
            {
              _playTimer.Start();
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimePlaybackPrevCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          // The current time out of 1 series: 1, 2, 3, 4, 5, use mb to set to previous, next. 
          int currentPeriod = FrontMapWin.TimePeriodCurrent - 1;

          if (currentPeriod >= 0)
          {
            Application.RunMapBasicCommand($"Set Map Window {FrontMapWin.WindowInfo.WindowId} " + $"time on Current {currentPeriod + 1}", true, true);
          }
          else
          {
            // From the first period (TimePeriodCurrent 0) it wraps to the last, which is
            // TimePeriodCount in 1-based terms.
            Application.RunMapBasicCommand($"Set Map Window {FrontMapWin.WindowInfo.WindowId} " + $"time on Current {FrontMapWin.TimePeriodCount}", true, true);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimePlaybackDirectionCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          // The direction toggle is flipped here first, and then the map gets the matching value:
          // selected means Forward, cleared means Backward.
          PlayTimeSeriesDirection.IsSelected = !PlayTimeSeriesDirection.IsSelected;
          try
          {
            FrontMapWin.EchoMBStatement = true;
            FrontMapWin.PlaybackDirection = PlayTimeSeriesDirection.IsSelected ? PlaybackDirection.Forward : PlaybackDirection.Backward;
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimePlaybackReverseCommmandExecuted(object parama)
    {
      try
      {
        if (MapHasTime())
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            // As in TimeEnabledCommandExecuted, the map value becomes the inverse of the toggle's
            // current IsSelected.
            FrontMapWin.PlaybackReverse = !PlayTimeSeriesReverse.IsSelected;
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void TimePlaybackRepeatCommmandExecuted(object parama)
    {
      try
      {
        if (MapHasTime())
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            // Same inversion as the reverse command, applied to repeat.
            FrontMapWin.PlaybackRepeat = !PlayTimeSeriesRepeat.IsSelected;
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }


    }

    /// <summary>
    /// Copies every time setting of FrontMapWin into the ribbon controls. Each group of control
    /// writes is wrapped in its ignore flags so the SelectionChanged and ValueChanged handlers
    /// return early. Otherwise, setting a combo or spin value here would call SetTimeInterval,
    /// SetTimeStep, SetTimeSnap or SetTimeExtents with the value just read. Without a timed map,
    /// only the defaults and command refresh at the end run.
    /// </summary>
    private void RefreshMapSettings()
    {
      try
      {
        if (MapHasTime())
        {
          MapTimeEnable.IsSelected = FrontMapWin.TimeEnabled;
          // The playback controls follow the enable toggle that was just set.
          MapTimePlayback.IsEnabled = MapTimeEnable.IsSelected;
          string period = FrontMapWin.TimeFormatString;

          int currentPeriod = FrontMapWin.TimePeriodCurrent;
          int countPeriod = FrontMapWin.TimePeriodCount;
          bool customPeriod = FrontMapWin.TimePeriodCurrentIsCustom;
          // The period text boxes are filled for a custom period, or when the current index is a
          // real period below the count. Otherwise they keep their previous text.
          if (customPeriod || (currentPeriod < countPeriod))
          {
            PeriodStartTimeText.Text = FrontMapWin.TimeCurrentStart.ToString(period, CultureInfo.CurrentCulture);
            PeriodEndTimeText.Text = FrontMapWin.TimeCurrentEnd.ToString(period, CultureInfo.CurrentCulture);

            if (customPeriod)
            {
              DateTimeUnit currentSpan = FrontMapWin.TimeIntervalUnit;
              DateTimeUnit currentStep = FrontMapWin.TimeStepUnit;
              // Use the smaller of the span unit and step unit for the current time span
              DateTimeUnit currentSpanLogicallyStepped = (DateTimeUnit)Math.Min((int)currentSpan, (int)currentStep);

              // For a custom period, the span shown is measured rather than stored. It uses the
              // smaller-valued unit of span and step, with Age and rounding as in
              // TimeUseSliderSpanCommandExecuted, so a 2.6 result shows as 3 of that unit.
              var currentAge = TimeSpan.FromTicks(FrontMapWin.TimeCurrentEnd.Ticks - FrontMapWin.TimeCurrentStart.Ticks).Age(currentSpanLogicallyStepped);
              int currentInterval =(int)Math.Round(currentAge);
              CurrentPeriodTimeSpanText.Text = $@"{currentInterval} {currentSpanLogicallyStepped.GetLocalizedDescription()}";
            }
            else
            {
              // A regular period shows the map's stored interval and interval unit.
              CurrentPeriodTimeSpanText.Text = $@"{FrontMapWin.TimeInterval} {FrontMapWin.TimeIntervalUnit.GetLocalizedDescription()}";
            }
          }

          try
          {
            _bIngoreTimePeriodComboSelectionChanged = true;
            // Only a two-entry list is built here, the current period and the Custom entry, so no
            // per-period evaluation is needed on every refresh. When _bUpdateTimePeriods is set,
            // TimePeriodsComboBox_DropDownOpened replaces it with the full list.
            TimePeriods.Clear();
            TimePeriodsComboBox.Tag = "";
            if (currentPeriod < countPeriod)
            {
              TimeFormatType type = FrontMapWin.TimeFormatType;
              if (type == TimeFormatType.StartTime)
              {
                // Entries carry 1-based numbers: TimePeriodCurrent 0 shows as "1: " followed by
                // the start text.
                TimePeriods.Add($"{currentPeriod + 1}: {PeriodStartTimeText.Text}");
              }
              else if (type == TimeFormatType.EndTime)
              {
                TimePeriods.Add($"{currentPeriod + 1}: {PeriodEndTimeText.Text}");
              }
              else
              {
                TimePeriods.Add($"{currentPeriod + 1}: {PeriodStartTimeText.Text} - {PeriodEndTimeText.Text}");
              }
              TimePeriods.Add(GartaTix.Properties.Resources.TabMapTime_Custom_TimePeriod_Text);
              if (!customPeriod)
              {
                // In this short list, index 0 is the current period and index 1 is Custom. The Tag
                // gets the resource format filled with the 1-based current period and the period
                // count.
                TimePeriodsComboBox.SelectedIndex = 0;
                TimePeriodsComboBox.Tag = string.Format(GartaTix.Properties.Resources
                  .TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_SelectedText_Format, currentPeriod + 1,
                  countPeriod);
              }
              else
              {
                TimePeriodsComboBox.SelectedIndex = 1;
                TimePeriodsComboBox.Tag = GartaTix.Properties.Resources.TabMapTime_Custom_TimePeriod_Label;
              }

              TimePeriodsComboBox.IsEnabled = !FrontMapWin.PlaybackPlaying;
              // Marks the list as partial so the next drop-down opening builds all periods.
              _bUpdateTimePeriods = true;
            }
          }
          finally
          {
            _bIngoreTimePeriodComboSelectionChanged = false;
          }

          // it is import the ignore flag is set here.
          try
          {
            // Without this flag, each of the four assignments would raise PropertyChanged and
            // TimeTab_PropertyChanged would call SetMapExtents partway through, writing a start
            // that is already updated with an end that is not. It would also switch the extent
            // combo to Custom.
            _bIgnoreExtentDateChanged = true;
            DateTime startExtent = FrontMapWin.TimeExtentStart;
            DateTime endExtent = FrontMapWin.TimeExtentEnd;
            // The date properties keep only the date part, and the time properties keep the full
            // value. SetMapExtents later combines the date fields of one with the time fields of
            // the other.
            MapStartExtentsDate = startExtent.Date;
            MapStartExtentsTime = startExtent;
            MapEndExtentsDate = endExtent.Date;
            MapEndExtentsTime = endExtent;
          }
          finally
          {
            _bIgnoreExtentDateChanged = false;
          }

          // The units offered to the span, step and snap combos follow what the extents hold. Date
          // and time together give all units from seconds to years, date only gives days to years,
          // and otherwise seconds to hours are offered. Editors that do not apply are set to
          // Hidden, which keeps their layout space.
          if (FrontMapWin.TimeExtentHasDate && FrontMapWin.TimeExtentHasTime)
          {
            try
            {
              _bIgnorePeriodSnapUnitComboBoxSelectionChanged = true;
              _bIgnorePeriodSpanUnitComboBoxSelectionChanged = true;
              _bIgnorePeriodStepUnitComboBoxSelectionChanged = true;
              // Replacing ItemsSource can change a combo's selection, so all three unit flags are
              // raised around the swap.
              PeriodSpanUnitComboBox.ItemsSource = DateAndTimeUnits;
              PeriodStepUnitComboBox.ItemsSource = DateAndTimeUnits;
              PeriodSnapUnitComboBox.ItemsSource = DateAndTimeUnits;
            }
            finally
            {
              _bIgnorePeriodSnapUnitComboBoxSelectionChanged = false;
              _bIgnorePeriodSpanUnitComboBoxSelectionChanged = false;
              _bIgnorePeriodStepUnitComboBoxSelectionChanged = false;
            }

            ExtentStartDate.Visibility = Visibility.Visible;
            ExtentEndDate.Visibility = Visibility.Visible;
            ExtentStartTime.Visibility = Visibility.Visible;
            ExtentEndTime.Visibility = Visibility.Visible;
          }
          else if (FrontMapWin.TimeExtentHasDate)
          {
            try
            {
              _bIgnorePeriodSnapUnitComboBoxSelectionChanged = true;
              _bIgnorePeriodSpanUnitComboBoxSelectionChanged = true;
              _bIgnorePeriodStepUnitComboBoxSelectionChanged = true;
              PeriodSpanUnitComboBox.ItemsSource = DateUnits;
              PeriodStepUnitComboBox.ItemsSource = DateUnits;
              PeriodSnapUnitComboBox.ItemsSource = DateUnits;
            }
            finally
            {
              _bIgnorePeriodSnapUnitComboBoxSelectionChanged = false;
              _bIgnorePeriodSpanUnitComboBoxSelectionChanged = false;
              _bIgnorePeriodStepUnitComboBoxSelectionChanged = false;
            }
            ExtentStartDate.Visibility = Visibility.Visible;
            ExtentEndDate.Visibility = Visibility.Visible;
            ExtentStartTime.Visibility = Visibility.Hidden;
            ExtentEndTime.Visibility = Visibility.Hidden;
          }
          else
          {
            try
            {
              _bIgnorePeriodSnapUnitComboBoxSelectionChanged = true;
              _bIgnorePeriodSpanUnitComboBoxSelectionChanged = true;
              _bIgnorePeriodStepUnitComboBoxSelectionChanged = true;
              PeriodSpanUnitComboBox.ItemsSource = TimeUnits;
              PeriodStepUnitComboBox.ItemsSource = TimeUnits;
              PeriodSnapUnitComboBox.ItemsSource = TimeUnits;
            }
            finally
            {
              _bIgnorePeriodSnapUnitComboBoxSelectionChanged = false;
              _bIgnorePeriodSpanUnitComboBoxSelectionChanged = false;
              _bIgnorePeriodStepUnitComboBoxSelectionChanged = false;
            }
            ExtentStartDate.Visibility = Visibility.Hidden;
            ExtentEndDate.Visibility = Visibility.Hidden;
            ExtentStartTime.Visibility = Visibility.Visible;
            ExtentEndTime.Visibility = Visibility.Visible;
          }

          try
          {
            _bIgnorePeriodSpanValueChanged = true;
            _bIgnorePeriodSpanUnitComboBoxSelectionChanged = true;
            // The unit is selected by its localized display name, matching the strings in the unit
            // lists. Value and unit are set under both flags so neither handler calls
            // SetTimeInterval with a half-updated pair.
            PeriodSpanUnitComboBox.SelectedValue = FrontMapWin.TimeIntervalUnit.GetLocalizedDescription();
            PeriodSpan.Value = FrontMapWin.TimeInterval;
            PeriodSpan.IsEnabled = !FrontMapWin.PlaybackPlaying;
            PeriodSpanUnitComboBox.IsEnabled = !FrontMapWin.PlaybackPlaying;
          }
          finally
          {
            _bIgnorePeriodSpanValueChanged = false;
            _bIgnorePeriodSpanUnitComboBoxSelectionChanged = false;
          }

          try
          {
            _bIgnorePeriodStepValueChanged = true;
            _bIgnorePeriodStepUnitComboBoxSelectionChanged = true;
            // Same pairing for the step value and unit, guarding SetTimeStep.
            PeriodStepUnitComboBox.SelectedValue = FrontMapWin.TimeStepUnit.GetLocalizedDescription();
            PeriodStep.Value = FrontMapWin.TimeStep;
            PeriodStep.IsEnabled = !FrontMapWin.PlaybackPlaying;
            PeriodStepUnitComboBox.IsEnabled = !FrontMapWin.PlaybackPlaying;
          }
          finally
          {
            _bIgnorePeriodStepValueChanged = false;
            _bIgnorePeriodStepUnitComboBoxSelectionChanged = false;
          }

          try
          {
            _bIgnorePeriodSnapUnitComboBoxSelectionChanged = true;
            // The snap unit and check box are set under the snap flag so SetTimeSnap is not called
            // back.
            PeriodSnapUnitComboBox.SelectedValue = FrontMapWin.TimeSnapUnit.GetLocalizedDescription();
            PeriodSnapCheckBox.IsChecked = FrontMapWin.TimeSnap;
            PeriodSnapUnitComboBox.IsEnabled = !FrontMapWin.PlaybackPlaying;
          }
          finally
          {
            _bIgnorePeriodSnapUnitComboBoxSelectionChanged = false;
          }

          var direction = FrontMapWin.PlaybackDirection;
          PlayTimeSeriesDirection.IsSelected = direction == PlaybackDirection.Forward;
          // The direction button's ScreenTip text follows the current direction. Tooltips of other
          // types are left alone.
          if (PlayTimeSeriesDirection.ToolTip is ScreenTip dirTip)
          {
            dirTip.Description = direction == PlaybackDirection.Forward ? GartaTix.Properties.Resources.TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Description_Fwd : GartaTix.Properties.Resources.TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesDirection_ToolTip_Description_Bk;
          }
          PlayTimeSeriesRepeat.IsSelected = FrontMapWin.PlaybackRepeat;
          PlayTimeSeriesReverse.IsSelected = FrontMapWin.PlaybackReverse;
          // Slider positions are 1-based. With 5 periods the maximum is 5, and TimePeriodCurrent 2
          // shows as 3.
          MapTimePlaybackSlider.Maximum = countPeriod;
          MapTimePlaybackSlider.Value = currentPeriod + 1;
          MapTimePlaybackSlider.IsEnabled = !FrontMapWin.PlaybackPlaying;

          // Retrieve the current layers the time layer will be fetched from, and populate the combobox.
          try
          {
            _bIgnoreTimeExtentComboBoxSelectionChanged = true;
            // TimeExtentComboBox index 0 is all-layer extents (TimeExtentsFrom -1), and index n+1
            // stands for TimeExtentsFrom n, in line with the two fixed entries PopulateTimeLayer
            // puts first. For example, TimeExtentsFrom 2 selects index 3. Any other value, such as
            // 0, selects index 1, the custom entry.
            PopulateTimeLayer();
            int from = FrontMapWin.TimeExtentsFrom;
            if (from == -1)
            {
              TimeExtentComboBox.SelectedIndex = 0;
            }
            else if (from > 0)
            {
              TimeExtentComboBox.SelectedIndex = from + 1;
            }
            else
            {
              TimeExtentComboBox.SelectedIndex = 1;
            }
          }
          finally
          {
            _bIgnoreTimeExtentComboBoxSelectionChanged = false;
          }
        }

        SetDefaultRibbonItemState();
        // Re-announces PlaybackSliderPoppedOut so anything bound to it reads the value of the
        // current map.
        FrontMapWin?.OnPropertyChanged(nameof(FrontMapWin.PlaybackSliderPoppedOut));
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// The result of SetTimeTabVisibility is ignored here. A settings change always triggers a full
    /// refresh, even for the same map.
    /// </summary>
    private void Events_MapTimeSettingsChanged(object sender, MapTimeSettingsEventArgs e)
    {
      try
      {
        if (e != null)
        {
          SetTimeTabVisibility(e.WinInfo);
          RefreshMapSettings();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Resets the controls to an empty, disabled state only when there is no timed map. Commands
    /// are refreshed in both cases so their enabled state matches the map.
    /// </summary>
    private void SetDefaultRibbonItemState()
    {
      if (!MapHasTime())
      {
        PeriodStartTimeText.Text = "";
        PeriodEndTimeText.Text = "";
        MapTimeEnable.IsSelected = false;
        // TimePeriods is cleared under the period flag so the resulting combo selection change is
        // ignored.
        _bIngoreTimePeriodComboSelectionChanged = true;
        TimePeriodsComboBox.IsEnabled = false;
        TimePeriods.Clear();
        _bIngoreTimePeriodComboSelectionChanged = false;
        try
        {
          _bIgnorePeriodSpanValueChanged = true;
          PeriodSpan.IsEnabled = false;
          PeriodSpanUnitComboBox.IsEnabled = false;
          // Zeroing the spin boxes under their flags keeps SetTimeInterval and SetTimeStep from
          // being called with 0.
          PeriodSpan.Value = 0;
        }
        finally
        {
          _bIgnorePeriodSpanValueChanged = false;
        }

        try
        {
          _bIgnorePeriodStepValueChanged = true;
          PeriodStep.IsEnabled = false;
          PeriodStepUnitComboBox.IsEnabled = false;
          PeriodStep.Value = 0;
        }
        finally
        {
          _bIgnorePeriodStepValueChanged = false;
        }

        PeriodSnapCheckBox.IsChecked = false;
        PeriodSnapUnitComboBox.IsEnabled = false;
        PlayTimeSeriesDirection.IsSelected = false;
        PlayTimeSeriesRepeat.IsSelected = false;
        PlayTimeSeriesReverse.IsSelected = false;
        MapTimePlaybackSlider.IsEnabled = false;
        _bUpdateTimePeriods = false;
      }
      RefreshCommands();
    }

    /// <summary>
    /// Raises CanExecuteChanged for every command created in the constructor. Their predicates
    /// depend on FrontMapWin and PlaybackPlaying, so this is called after map changes and after
    /// every play/pause switch.
    /// </summary>
    private void RefreshCommands()
    {
      (MapTimeOptionsCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (MapTimeAddPeriodNumberCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (MapTimeAddPeriodCountCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (MapTimeAddTimePeriodCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (MapTimeAddMapExtentsCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimeEnabledCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlayCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlackbackDirectionCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlaybackRepeatCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlaybackReverseCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimeSnapCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlaybackNextCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlaybackPrevCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimeRemoveEmptyTimePeriodCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimePlaybackSpeedChangeCommand as DelegateCommand)?.RaiseCanExecuteChanged();
      (TimeUseSliderSpanCommand as DelegateCommand)?.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Rebuilds Layers with two fixed entries, all-layer extents and custom extents, followed by
    /// every normal display layer whose begin time type is set, in map order. The fixed pair keeps
    /// indexes 0 and 1 for those choices, which RefreshMapSettings and
    /// TimeExtentComboBox_SelectionChanged rely on. Without a timed map, the list is left
    /// unchanged.
    /// </summary>
    private void PopulateTimeLayer()
    {
      if (MapHasTime())
      {
        Layers.Clear();
        Layers.Add(new LayerReference(GartaTix.Properties.Resources.TabMapTime_MapTimeFullExtentGroup_All_Layers_Extents, null));
        Layers
          .Add(new LayerReference(GartaTix.Properties.Resources.TabMapTime_MapTimeFullExtentGroup_Custom_Extents, null));
        // Normal layers that have a time setting are added to the time extent combobox
        foreach (ILayer mapLayer in FrontMapWin.Layers)
        {
          if (mapLayer.Type == LayerType.Normal)
          {
            if (mapLayer is IDisplayLayer layer
                && layer.TimeBeginType != LayerTimeType.None)
            {
               Layers.Add(new LayerReference(layer.Title, layer));
            }
          }
        }
      }
    }

    /// <summary>
    /// The guard used before almost every map access: a map is present and has at least one period.
    /// Any exception while reading the count is treated as no time, so the callers simply do
    /// nothing.
    /// </summary>
    private bool MapHasTime()
    {
      try
      {
        return FrontMapWin != null && FrontMapWin.TimePeriodCount > 0;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Chooses the map the tab works on and shows or hides the contextual tab group. A map window
    /// is used directly, and a layout contributes its first map frame that has time. The return
    /// value is true only when a map is found and it differs from the previous one, or there was
    /// none, which is the caller's cue for a full refresh. When ContextTabGroup is null, the map is
    /// not switched at all.
    /// </summary>
    private bool SetTimeTabVisibility(IWindowInfo windowInfo)
    {
      bool createNewMapRefreshState = false;
      try
      {
        // Case where Window Info represents a Map Window.  
        if (windowInfo != null && windowInfo.WindowType == WindowType.Map)
        {
          var map = Application.Maps.GetMapByWindowId(windowInfo.WindowId);
          if (ContextTabGroup != null)
          {
            if ((FrontMapWin == null) && (map != null))
            {
              createNewMapRefreshState = true;
            }
            else if (FrontMapWin != null && map != null && (_frontMapWindowId != map.WindowInfo.WindowId))
            {
              createNewMapRefreshState = true;
            }
            FrontMapWin = map as Map;
            _frontMapWindowId = FrontMapWin?.WindowInfo.WindowId ?? -1;
            // The group is shown only when the chosen map actually has periods.
            ContextTabGroup.IsGroupVisible = MapHasTime();
          }
          return createNewMapRefreshState;
        }
        // Case where Window Info represents a Layout Window.
        else if (windowInfo != null && windowInfo.WindowType == WindowType.Layout)
        {
          // Here we retrieve the first Map Frame that has time and return it's windowid.
          var mapFrameWinId = TeltaTroApplication.GetFirstMapFrameWindowIdWithTime(windowInfo);
          // -1 means the layout has no map frame with time. That case falls through to the hiding
          // code like any other window.
          if (mapFrameWinId != -1)
          {
             var map = Application.Maps.GetMapByWindowId(mapFrameWinId);
             if (ContextTabGroup != null)
             {
                if ((FrontMapWin == null) && (map != null))
                {
                   createNewMapRefreshState = true;
                }
                else if (FrontMapWin != null && map != null && (_frontMapWindowId != map.WindowInfo.WindowId))
                {
                   createNewMapRefreshState = true;
                }
                FrontMapWin = map as Map;
                _frontMapWindowId = FrontMapWin?.WindowInfo.WindowId ?? -1;
                ContextTabGroup.IsGroupVisible = MapHasTime();
             }
             return createNewMapRefreshState;
          }
        }

        // Reached for other window types, a null window, or a layout without a timed frame.
        // FrontMapWin is cleared only if its window no longer exists, so an open map is kept. The
        // controls are reset whenever the group ends up hidden.
        if (ContextTabGroup != null)
        {
          ContextTabGroup.IsGroupVisible = false;
        }
        if (Application.Maps.GetMapByWindowId(_frontMapWindowId) == null) { FrontMapWin = null; _frontMapWindowId = -1; }
        if (ContextTabGroup != null && !ContextTabGroup.IsGroupVisible) { SetDefaultRibbonItemState(); }
      }
      catch
      {
        // Any failure reports that no refresh is needed.
        createNewMapRefreshState = false;
      }

      return createNewMapRefreshState;
    }

    /// <summary>
    /// On a map switch, playback is stopped first. RefreshPlayPauseState then sees a stopped timer,
    /// restores the paused UI and clears PlaybackPlaying on the new map before its settings are
    /// copied in. Without a switch, playback is stopped only when no map is left, and an exception
    /// drops FrontMapWin.
    /// </summary>
    private void DoRefreshMapSettings(bool bRefreshMapSettings)
    {
      try
      {
        if (bRefreshMapSettings)
        {
          if (_playTimer != null)
          {
            if (_playTimer.Enabled)
              _playTimer.Stop();
          }
          RefreshPlayPauseState();
          RefreshMapSettings();
        }
        else
        {
          if (FrontMapWin == null)
          {
            if (_playTimer != null)
            {
              if (_playTimer.Enabled)
                _playTimer.Stop();
            }
            RefreshPlayPauseState();
          }
        }
      }
      catch
      {
        FrontMapWin = null;
      }
    }

    /// <summary>
    /// Remembers the checked ribbon tab, updates the map and the group visibility, refreshes if the
    /// map changed, then lets the main window choose a tab or checks the remembered one again. Any
    /// error along the way leaves the tab without a map.
    /// </summary>
    private void Events_FrontWindowChanged(object sender, IWindowInfo e)
    {
      try
      {
        //Store current tab
        var lastRibbonTab = GetLastActiveRibbonTab();
        
        // Set winInfo
        var refreshNeeded = SetTimeTabVisibility(e);

        DoRefreshMapSettings(refreshNeeded);

        // Restore tab
        if (ContextTabGroup != null && !ContextTabGroup.IsGroupVisible
            && TeltaTroApplication.Instance.MainWindow is MainWindow mainWindow)
        {
          mainWindow.SetRibbonTab();
        }
        else
        {
          if (lastRibbonTab != null) lastRibbonTab.IsChecked = true;
        }
      }
      catch
      {
        FrontMapWin = null;
      }
    }

    /// <summary>
    /// Removes the four handlers added by Subscribe, using a freshly fetched application instance.
    /// </summary>
    public override void Unsubscribe()
    {
      Application = TeltaTroApplication.Instance;
      if (Application != null)
      {
        Application.Events.FrontWindowChanged -= Events_FrontWindowChanged;
        Application.Events.MapTimeSettingsChanged -= Events_MapTimeSettingsChanged;
        Application.Events.WorkspacesOpened -= Events_WorkspacesOpened;
        Application.Events.LayoutSelectionChanged -= EventsOnLayoutSelectionChanged;
      }
    }

    /// <summary>
    /// Cause the time slider to popout when the user clicks on the dialog launcher button
    /// </summary>
    private void MapTimePlayback_LauncherClick(object sender, RoutedEventArgs e)
    {
      if (MapHasTime())
      {
        // Each launcher click flips the pop-out state of the map's playback slider.
        // RefreshMapSettings re-announces this property for the current map.
        FrontMapWin.PlaybackSliderPoppedOut = !FrontMapWin.PlaybackSliderPoppedOut;
      }
    }

    /// <summary>
    /// Prompts the user for a font.
    /// </summary>
    /// <param name="font">The font initial value.</param>
    /// <returns>the font clause.</returns>
    private string GetAdornmentFont(string font, out bool bCancel)
    {
      // Quotes are doubled so the font clause can sit inside a quoted argument of the Input()
      // expression: Font("Tahoma", …) becomes Font(""Tahoma"", …).
      var temporaryFont = font.Replace("\"", "\"\"");

      bCancel = false;
      string returnValue;

      try
      {
        // The doubled clause is both the initial value and the value returned on cancel, so a
        // cancelled dialog still yields a usable font clause.
        returnValue =
            Application.EvalMapBasicCommand(
                 $"Input(\"{GartaTix.Properties.Resources.TeltaTroTitleString}\", \"{GartaTix.Properties.Resources.TabMapTime_Font_Prompt_Label}\", \"{temporaryFont}\", \"font\", \"CancelledValue={temporaryFont};Width=30;Height=30\")", false);
        // An empty or blank answer falls back to the unchanged original clause.
        if (string.IsNullOrWhiteSpace(returnValue))
        {
          returnValue = font;
        }
        // Cancel is read back with a separate evaluation of the last dialog's OK state, where "F"
        // means it was not confirmed.
        bCancel = Application.EvalMapBasicCommand("CommandInfo(CMD_INFO_DLG_OK)", false) == "F";
      }
      catch
      {
        // On failure, the original clause is returned and bCancel stays false, so callers go on to
        // create the adornment with the default font.
        returnValue = font;
      }

      return returnValue;
    }

    /// <summary>
    /// Builds an expression, wrapped in $mb{…}, that reads the current period's start and/or end
    /// extent and the time format through MapperInfo, instead of embedding fixed date text. The
    /// map's TimeFormatType chooses start only, end only, or both. The separator's quotes are
    /// doubled because the text is later placed inside the quoted Text clause of Create Adornment.
    /// Errors leave the output empty.
    /// </summary>
    private void IntervalToTimePeriodSmartText(Map map, out string periodTitleFormat)
    {
      periodTitleFormat = "";
      try
      {
        TimeFormatType formatType = map.TimeFormatType;
        if (formatType == TimeFormatType.StartTime)
        {
          periodTitleFormat = "$mb{FormatDateTime$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_CURRENT_START_EXTENT), MapperInfo(CurContext(4), MAPPER_INFO_TIME_FORMAT))}";
        }
        else if (formatType == TimeFormatType.EndTime)
        {
          periodTitleFormat = "$mb{FormatDateTime$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_CURRENT_END_EXTENT), MapperInfo(CurContext(4), MAPPER_INFO_TIME_FORMAT))}";
        }
        else
        {
          periodTitleFormat = "$mb{FormatDateTime$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_CURRENT_START_EXTENT), MapperInfo(CurContext(4), MAPPER_INFO_TIME_FORMAT)) + \"\" - \"\" " +
                              "+ FormatDateTime$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_CURRENT_END_EXTENT), MapperInfo(CurContext(4), MAPPER_INFO_TIME_FORMAT))}";
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Asks for a font and stops if the user cancels, then fetches the default background clause
    /// and the period expression and sends one Create Adornment statement for the front map window.
    /// The extents, period-number and record-count commands follow the same order with their own
    /// position, text and default font.
    /// </summary>
    private void MapTimeAddTimePeriodCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          bool bCancel;
          var font = GetAdornmentFont("Font(\"Tahoma\", 256, 14, BLUE, WHITE)", out bCancel);
          if (bCancel)
          {
             return;
          }
          var clause = TeltaTro.Application.MICore.Instance.CoreController.GetAdornmentDefaultBackgroundClause();
          string text;
          IntervalToTimePeriodSmartText(FrontMapWin, out text);
          // The text is wrapped in quotes here, which is why quotes inside the expression were
          // doubled.
          string statement = $"Create Adornment From Window {FrontMapWin.WindowInfo.WindowId} " +
                            "Type SmartTextAdornment Position 1 " +
                             clause + " " +
                            "Offset(0.2, 0.2) Text \"" + text + "\" " +
                             font + " " +
                            "Justify Center";
          Application.RunMapBasicCommand(statement, true, true);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void MapTimeAddMapExtentsCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          bool bCancel = true;
          var font = GetAdornmentFont("Font(\"Tahoma\", 256, 14, BLACK, WHITE)", out bCancel);
          if (bCancel)
          {
             return;
          }
          var clause = TeltaTro.Application.MICore.Instance.CoreController.GetAdornmentDefaultBackgroundClause();
          // The resource format receives two expressions, for the overall time start and end, each
          // formatted with the map's time format.
          var text = string.Format(GartaTix.Properties.Resources.TabMapTime_Adornment_MapExtents_Format,
            "FormatDateTime$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_START), MapperInfo(CurContext(4), MAPPER_INFO_TIME_FORMAT))",
            "FormatDateTime$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_END), MapperInfo(CurContext(4), MAPPER_INFO_TIME_FORMAT))");
          string statement = $"Create Adornment From Window {FrontMapWin.WindowInfo.WindowId} " +
                             "Type SmartTextAdornment Position 7 " +
                             "Offset(0.2, 0) " +
                             clause + " " +
                             "Text \"" + text + "\" " +
                             font;

          Application.RunMapBasicCommand(statement, true, true);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void MapTimeAddPeriodNumberCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          bool bCancel = true;
          var font = GetAdornmentFont("Font(\"Tahoma\", 256, 14, BLACK, WHITE)", out bCancel);
          if (bCancel)
          {
            return;
          }

          var clause = TeltaTro.Application.MICore.Instance.CoreController.GetAdornmentDefaultBackgroundClause();
          // The resource format receives expressions for the current period number and the period
          // count.
          var text = string.Format(GartaTix.Properties.Resources.TabMapTime_Adornment_PeriodNumber_Format, "FormatNumber$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_CURRENT_PERIOD))", "FormatNumber$(MapperInfo(CurContext(4), MAPPER_INFO_TIME_PERIOD_COUNT))");
          string statement = $"Create Adornment From Window {FrontMapWin.WindowInfo.WindowId} " +
                             "Type SmartTextAdornment Position 6 " +
                             "Offset(0.2, 0) " +
                             clause + " " +
                             "Text \"" + text + "\" " +
                             font;

          Application.RunMapBasicCommand(statement, true, true);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Shows one Input dialog with a font control and, when more than one layer uses DateTime base
    /// fields, a layer list. List entries are "id: title" strings mapped to the layer id, and the
    /// first qualifying layer is the default. Returns true only when the dialog is confirmed, and
    /// font is replaced only by a non-blank answer. Exceptions return false.
    /// </summary>
    private bool GetFontAndTimeLayer(ref string font, out int layerId, out int timeLayerIndex)
    {
      layerId = -1;
      timeLayerIndex = -1;
      try
      {
        if (MapHasTime())
        {
          string originalFont = font;
          Dictionary<string, object> flags = new Dictionary<string, object>
          {
            { "SizeToContent", "WidthAndHeight" }
          };
          List<TeltaTroDictionary<string, object>> list = new List<TeltaTroDictionary<string, object>>();
          var fontDictionary = new TeltaTroDictionary<string, object>
          {
            {"Name", "vFontStyle"},
            {"Prompt", GartaTix.Properties.Resources.TabMapTime_Font_Prompt_Label},
            {"Type", "Font"},
            {"Value", originalFont},
            {"CancelledValue", originalFont}
          };
          list.Add(fontDictionary);
          int count = 0;
          bool bIsFirst = true;
          int setFirstId = -1;
          Dictionary<string, int> listItems = new Dictionary<string, int>();
          foreach (ILayer layer in FrontMapWin.Layers)
          {
            if (layer.TimeConfigType == LayerTimeConfigType.DateTimeBaseFields)
            {
              count++;
              if (bIsFirst)
              {
                setFirstId = layer.Id;
                bIsFirst = false;
              }
              // The id prefix keeps each displayed key tied to exactly one layer id.
              listItems.Add($"{layer.Id}: {layer.Title}", layer.Id);
            }
          }

          // With a single qualifying layer, layerId is that layer. With none it stays -1, which
          // the caller rejects.
          layerId = setFirstId;
          TeltaTroDictionary<string, object> layerDictionary = null;
          // The list control is added only for two or more layers, since a single layer needs no
          // choice.
          if (count > 1 && listItems.Count > 0)
          {
            var vTimeLayerValue = listItems.First();
            layerDictionary = new TeltaTroDictionary<string, object>
            {
              {"Name", "vTimeLayer"},
              {"Prompt", GartaTix.Properties.Resources.TabMapTime_Layer_Prompt_Label},
              {"Type", "list"},
              {"Values", listItems.Keys.ToList()},
              {"Value", vTimeLayerValue.Key},
              {"CancelledValue", vTimeLayerValue.Key}
            };
            list.Add(layerDictionary);
          }

          if (Application.Input(GartaTix.Properties.Resources.TeltaTroTitleString, list, flags))
          {
            originalFont = fontDictionary["Value"].ToString();
            if (!string.IsNullOrWhiteSpace(originalFont))
            {
              font = originalFont;
            }
            string returnedValue;
            if (layerDictionary != null)
            {
              returnedValue = layerDictionary["Value"].ToString();
              if (!string.IsNullOrWhiteSpace(returnedValue))
              {
                // The position is counted from 1 while walking the entries until the returned key
                // matches, so picking the second entry gives 2. If nothing matches, layerId keeps
                // the first layer and timeLayerIndex stays -1.
                int iCount = 1;
                foreach (KeyValuePair<string, int> entry in listItems)
                {
                  if (entry.Key == returnedValue)
                  {
                    layerId = entry.Value;
                    timeLayerIndex = iCount;
                    break;
                  }
                  iCount++;
                }
              }
            }
            else
            {
              // Without a list, the only qualifying layer counts as number 1.
              timeLayerIndex = 1;
            }
            return true;
          }
        }
      }
      catch
      {

      }
      return false;
    }

    private void MapTimeAddPeriodCountCommandExecuted(object param)
    {
      try
      {
        if (MapHasTime())
        {
          string font = "Font(\"Tahoma\", 256, 14, BLACK, WHITE)";
          int layerId;
          int timeLayerIndex;
          if (!GetFontAndTimeLayer(ref font, out layerId, out timeLayerIndex))
          {
            return;
          }

          // The id and the 1-based index must both be positive, and the layer must still be a
          // display layer with a begin time type. Otherwise no adornment is created.
          if (layerId > 0 && timeLayerIndex > 0)
          {
            if (FrontMapWin.Layers.GetLayer(layerId) is IDisplayLayer layer
                && layer.TimeBeginType != LayerTimeType.None)
            {
              var clause = TeltaTro.Application.MICore.Instance.CoreController.GetAdornmentDefaultBackgroundClause();
              // The expressions find the layer through its position among the map's time layers
              // (timeLayerIndex), read its alias and the row count of its filter table.
              var text = string.Format(GartaTix.Properties.Resources.TabMapTime_Adornment_RecordCount_Format,
                  $"LayerInfo(CurContext(4), MapperInfo(CurContext(4), MAPPER_INFO_TIME_LAYER_N, {timeLayerIndex}), LAYER_INFO_ALIAS)",
                  $"FormatNumber$(TableInfo(LayerInfo(CurContext(4), MapperInfo(CurContext(4), MAPPER_INFO_TIME_LAYER_N, {timeLayerIndex}), LAYER_INFO_FILTER_TABLE_ALIAS), TAB_INFO_NROWS))"
                  );

              string statement = $"Create Adornment From Window {FrontMapWin.WindowInfo.WindowId} " +
                                 "Type SmartTextAdornment Position 8 " +
                                 clause + " " +
                                 "Text \"" + text + "\" " +
                                 font + " " +
                                 "Justify Right";

              Application.RunMapBasicCommand(statement, true, true);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors here use a titled message box with an error icon, unlike the other handlers.
        MessageBox.Show(ex.Message, GartaTix.Properties.Resources.TeltaTroTitleString, MessageBoxButton.OK, MessageBoxImage.Hand);
      }
    }

    /// <summary>
    /// Gets a read/writeable copy value that determines whether tooltips should be enabled/disabled on disabled controls.
    /// </summary>
    public bool ShowToolTipOnDisabled
    {
      get => _showTooltipOnDisabled;
      set
      {
        // The setter raises the notification on every assignment, even when the value is
        // unchanged.
        _showTooltipOnDisabled = value;
        OnPropertyChanged();
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so the setters call this without an
    /// argument.
    /// </summary>
    internal virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The last entry is always Custom. Choosing it turns the current start and end into custom
    /// extents. Any other index is used directly as the zero-based TimePeriodCurrent, matching the
    /// full list in which entry i is period i.
    /// </summary>
    private void TimePeriodsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        if (_bIngoreTimePeriodComboSelectionChanged) return;
        if (TimePeriods.Count > 0 && MapHasTime())
        {
          try
          {
            FrontMapWin.EchoMBStatement = true;
            if (TimePeriodsComboBox.SelectedIndex == TimePeriods.Count - 1)
            {
              FrontMapWin.SetCustomTimePeriodExtents(FrontMapWin.TimeCurrentStart, FrontMapWin.TimeCurrentEnd);
            }
            else
            {
              FrontMapWin.TimePeriodCurrent = TimePeriodsComboBox.SelectedIndex;
            }
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Builds the full period list only when RefreshMapSettings has marked it as partial, so later
    /// openings reuse it. Entry i shows period i+1 with its start, end or both from TimePeriodStart
    /// and TimePeriodEnd, in the map's format string. Custom is appended last, and the selection is
    /// set to TimePeriodCurrent or to Custom while the period flag is raised.
    /// </summary>
    private void TimePeriodsComboBox_DropDownOpened(object sender, EventArgs e)
    {
      try
      {
        if (MapHasTime() && _bUpdateTimePeriods)
        {
          _bIngoreTimePeriodComboSelectionChanged = true;
          string period = FrontMapWin.TimeFormatString;
          TimePeriods.Clear();
          int count = FrontMapWin.TimePeriodCount;
          var start = FrontMapWin.TimePeriodStart;
          var end = FrontMapWin.TimePeriodEnd;
          TimeFormatType type = FrontMapWin.TimeFormatType;
          for (int i = 0; i < count; i++)
          {
            if (type == TimeFormatType.StartTime)
            {
              TimePeriods.Add(string.Format(
                GartaTix.Properties.Resources.TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_FormatSingle, (i + 1),
                start[i].ToString(period, CultureInfo.CurrentCulture)));
            }
            else if (type == TimeFormatType.EndTime)
            {
              TimePeriods.Add(string.Format(
                GartaTix.Properties.Resources.TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_FormatSingle, (i + 1),
                end[i].ToString(period, CultureInfo.CurrentCulture)));
            }
            else
            {
              TimePeriods.Add(string.Format(
                GartaTix.Properties.Resources.TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_PeriodRange_Format, (i + 1),
                start[i].ToString(period, CultureInfo.CurrentCulture),
                end[i].ToString(period, CultureInfo.CurrentCulture)));
            }
          }

          TimePeriods.Add(GartaTix.Properties.Resources.TabMapTime_Custom_TimePeriod_Text);
          if (!FrontMapWin.TimePeriodCurrentIsCustom)
          {
            int selectedIndex = FrontMapWin.TimePeriodCurrent;
            TimePeriodsComboBox.SelectedIndex = selectedIndex;
            TimePeriodsComboBox.Tag = string.Format(
              GartaTix.Properties.Resources.TabMapTime_MapTimeCurrentGroup_TimePeriodsComboBox_SelectedText_Format,
              selectedIndex + 1, FrontMapWin.TimePeriodCount);
          }
          else
          {
            TimePeriodsComboBox.SelectedIndex = TimePeriods.Count - 1;
            TimePeriodsComboBox.Tag = GartaTix.Properties.Resources.TabMapTime_Custom_TimePeriod_Label;
          }
          _bIngoreTimePeriodComboSelectionChanged = false;
          _bUpdateTimePeriods = false;
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// The value and unit are always sent together, so changing either the unit here or the spin
    /// value below writes both. Nothing is sent until the spin box has a value and a unit is
    /// selected.
    /// </summary>
    private void PeriodSpanUnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (_bIgnorePeriodSpanUnitComboBoxSelectionChanged)
      {
        return;
      }
      try
      {
        if (MapHasTime())
        {
          if (PeriodSpan.Value.HasValue && PeriodSpanUnitComboBox.SelectedValue != null)
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.SetTimeInterval((int)PeriodSpan.Value.Value, PeriodSpanUnitComboBox.SelectedValue.ToString().GetEnumFromLocalizedDescription<DateTimeUnit>());
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Same write as the span unit handler, triggered by the spin box.
    /// </summary>
    private void PeriodSpan_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (_bIgnorePeriodSpanValueChanged)
      {
        return;
      }
      try
      {
        if (MapHasTime())
        {
          if (PeriodSpan.Value.HasValue && PeriodSpanUnitComboBox.SelectedValue != null)
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.SetTimeInterval((int)PeriodSpan.Value.Value,
                PeriodSpanUnitComboBox.SelectedValue.ToString().GetEnumFromLocalizedDescription<DateTimeUnit>());
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Step counterpart of the span unit handler; it sends the step value and unit together to
    /// SetTimeStep.
    /// </summary>
    private void PeriodStepUnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (_bIgnorePeriodStepUnitComboBoxSelectionChanged)
      {
        return;
      }

      try
      {
        if (MapHasTime())
        {
          if (PeriodStep.Value.HasValue && PeriodStepUnitComboBox.SelectedValue != null)
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.SetTimeStep((int)PeriodStep.Value.Value,  PeriodStepUnitComboBox.SelectedValue.ToString().GetEnumFromLocalizedDescription<DateTimeUnit>());
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }

    }

    /// <summary>
    /// Index 0 selects all-layer extents (-1). An index above 1 picks a layer entry and passes the
    /// index minus 1, so index 2, the first layer after the two fixed entries, gives 1. Index 1,
    /// the custom entry, or a Layers list too short for the first two checks, falls to
    /// SetMapExtents with whatever the four extent editors hold.
    /// </summary>
    private void TimeExtentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (_bIgnoreTimeExtentComboBoxSelectionChanged)
      {
        return;
      }

      try
      {
        if (MapHasTime())
        {
          if (TimeExtentComboBox.SelectedIndex == 0 && Layers.Count > 0)
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.TimeExtentsFrom = -1;
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }
          }
          else if (TimeExtentComboBox.SelectedIndex > 1 && Layers.Count > 1)
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.TimeExtentsFrom = TimeExtentComboBox.SelectedIndex - 1;
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }               
          }
          else
          {
            SetMapExtents();
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Returns a true if _valid_ Extents dates and times are successfully being set and have changed in value.
    /// </summary>
    private bool SetMapExtents()
    {
      bool valueChanged = false;
      try
      {
        if (MapHasTime())
        {
          // Nothing is written while any editor shows a validation error, so a half-typed value
          // never reaches the map.
          if (Validation.GetHasError(ExtentStartDate) || Validation.GetHasError(ExtentStartTime) ||
              Validation.GetHasError(ExtentEndDate) || Validation.GetHasError(ExtentEndTime))
          {
            return valueChanged;
          }

          DateTime dateStart;
          DateTime dateEnd;
          var hasTime = FrontMapWin.TimeExtentHasTime;
          var hasDate = FrontMapWin.TimeExtentHasDate;
          // The date properties supply year, month and day, and the time properties supply hour
          // through millisecond. A day from the start picker combined with 14:30:00 in the start
          // time box gives that day at 14:30:00.
          if (hasDate && hasTime)
          {
            dateStart = new DateTime(MapStartExtentsDate.Year, MapStartExtentsDate.Month,
              MapStartExtentsDate.Day, MapStartExtentsTime.Hour, MapStartExtentsTime.Minute, MapStartExtentsTime.Second, MapStartExtentsTime.Millisecond);
            dateEnd = new DateTime(MapEndExtentsDate.Year, MapEndExtentsDate.Month,
              MapEndExtentsDate.Day, MapEndExtentsTime.Hour, MapEndExtentsTime.Minute, MapEndExtentsTime.Second, MapEndExtentsTime.Millisecond);
          }
          else if (hasDate)
          {
            // Date-only extents use midnight for both ends.
            dateStart = new DateTime(MapStartExtentsDate.Year, MapStartExtentsDate.Month,
              MapStartExtentsDate.Day, 0, 0, 0, 0);
            dateEnd = new DateTime(MapEndExtentsDate.Year, MapEndExtentsDate.Month,
              MapEndExtentsDate.Day, 0, 0, 0, 0);
          }
          else
          {
            // Time-only extents put both times on today's date, taken from DateTime.Now.
            dateStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
              DateTime.Now.Day, MapStartExtentsTime.Hour, MapStartExtentsTime.Minute, MapStartExtentsTime.Second, MapStartExtentsTime.Millisecond);
            dateEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
              DateTime.Now.Day, MapEndExtentsTime.Hour, MapEndExtentsTime.Minute, MapEndExtentsTime.Second, MapEndExtentsTime.Millisecond);
          }
          try
          {
            FrontMapWin.EchoMBStatement = true;
            // SetTimeExtents is called, and true returned, only when the start or end differs from
            // the map's current extents.
            if (dateStart != FrontMapWin.TimeExtentStart || dateEnd != FrontMapWin.TimeExtentEnd)
            {
              FrontMapWin.SetTimeExtents(dateStart, dateEnd);
              valueChanged = true;
            }
          }
          finally
          {
            FrontMapWin.EchoMBStatement = false;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }

      return valueChanged;
    }

    /// <summary>
    /// Reacts to edits of the four extent properties, whose setters raise only on real changes.
    /// Changes made by RefreshMapSettings are skipped through _bIgnoreExtentDateChanged.
    /// </summary>
    private void TimeTab_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e != null)
      {
        if (e.PropertyName == nameof(MapStartExtentsDate) || e.PropertyName == nameof(MapEndExtentsDate) ||
            e.PropertyName == nameof(MapStartExtentsTime) || e.PropertyName == nameof(MapEndExtentsTime))
        {
          if (_bIgnoreExtentDateChanged) return;

          // if the extents were changed, select the custom extents entry
          if (SetMapExtents())
          {
            // When SetMapExtents has changed the map, the extent combo switches to Custom while
            // its flag is raised, so this selection does not reach
            // TimeExtentComboBox_SelectionChanged and write the extents a second time.
            try
            {
              _bIgnoreTimeExtentComboBoxSelectionChanged = true;
              TimeExtentComboBox.SelectedIndex = 1;
            }
            finally
            {
              _bIgnoreTimeExtentComboBoxSelectionChanged = false;
            }
          }
        }
      }
    }

    private void PeriodStep_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (_bIgnorePeriodStepValueChanged)
      {
        return;
      }
      try
      {
        if (MapHasTime())
        {
          if (PeriodStep.Value.HasValue && PeriodStepUnitComboBox.SelectedValue != null)
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.SetTimeStep((int)PeriodStep.Value.Value,
                PeriodStepUnitComboBox.SelectedValue.ToString().GetEnumFromLocalizedDescription<DateTimeUnit>());
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Switches the playback UI according to the timer state, and does nothing before the first
    /// play creates the timer. While the timer runs, it shows the pause icon, marks the map as
    /// playing, hides six button tooltips and disables the editing controls and three command ids.
    /// When stopped, it reverses all of this and returns focus to the main window. Callers must
    /// start or stop the timer before calling it.
    /// </summary>
    private void RefreshPlayPauseState()
    {
      if (_playTimer != null)
      {
        if (_playTimer.Enabled)
        {
          try
          {
            // Icon or tooltip failures are swallowed so the rest of the state switch still
            // completes.
            this.PlayTimeSeriesButton.SmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Tasks/pauseJob_16x16.png", UriKind.RelativeOrAbsolute).ToImageSource();
            this.PlayTimeSeriesButton.LargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Tasks/pauseJob_32x32.png", UriKind.RelativeOrAbsolute).ToImageSource();
            if (this.PlayTimeSeriesButton.ToolTip is ScreenTip tip)
            {
              tip.Description = GartaTix.Properties.Resources.TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Description_Pause;
            }
          }
          catch
          {
          }

          if (FrontMapWin != null)
          {
            FrontMapWin.PlaybackPlaying = true;
          }

          ShowToolTipOnDisabled = false;
          // Each Tag holds its tooltip only while playback runs. The stopped branch moves it back
          // and clears the Tag.
          this.PlayTimeSeriesDirection.Tag = this.PlayTimeSeriesDirection.ToolTip;
          this.PlayTimeSeriesRepeat.Tag = this.PlayTimeSeriesRepeat.ToolTip;
          this.PlayTimeSeriesReverse.Tag = this.PlayTimeSeriesReverse.ToolTip;
          this.PlayTimeSeriesButton.Tag = this.PlayTimeSeriesButton.ToolTip;
          this.PlayTimeSeriesFaster.Tag = this.PlayTimeSeriesFaster.ToolTip;
          this.PlayTimeSeriesSlower.Tag = this.PlayTimeSeriesSlower.ToolTip;
          this.PlayTimeSeriesDirection.ToolTip = null;
          this.PlayTimeSeriesRepeat.ToolTip = null;
          this.PlayTimeSeriesReverse.ToolTip = null;
          this.PlayTimeSeriesButton.ToolTip = null;
          this.PlayTimeSeriesFaster.ToolTip = null;
          this.PlayTimeSeriesSlower.ToolTip = null;
          this.MapTimePlaybackSlider.IsEnabled = false;
          this.PeriodSpan.IsEnabled = false;
          this.PeriodSpanUnitComboBox.IsEnabled = false;
          this.PeriodStep.IsEnabled = false;
          this.PeriodStepUnitComboBox.IsEnabled = false;
          this.PeriodSnapUnitComboBox.IsEnabled = false;
          this.TimePeriodsComboBox.IsEnabled = false;
          this.TimeExtentComboBox.IsEnabled = false;
          this.ExtentStartDate.IsEnabled = false;
          this.ExtentStartTime.IsEnabled = false;
          this.ExtentEndDate.IsEnabled = false;
          this.ExtentEndTime.IsEnabled = false;
          // These command ids are switched off for the length of playback and on again in the
          // stopped branch.
          MapBasicCommand.CommandController.EnableCommand(861, false);
          MapBasicCommand.CommandController.EnableCommand(860, false);
          MapBasicCommand.CommandController.EnableCommand(863, false);
          RefreshCommands();
        }
        else
        {
          try
          {
            this.PlayTimeSeriesButton.SmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Tasks/resumeJob_16x16.png", UriKind.RelativeOrAbsolute).ToImageSource();
            this.PlayTimeSeriesButton.LargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Tasks/resumeJob_32x32.png", UriKind.RelativeOrAbsolute).ToImageSource();
            if (this.PlayTimeSeriesButton.ToolTip is ScreenTip tip)
            {
              tip.Description = GartaTix.Properties.Resources.TabMapTime_MapTimePlaybackGroup_PlayTimeSeriesButton_ToolTip_Description_Play;
            }
          }
          catch
          {
          }

          if(FrontMapWin != null)
          {
            FrontMapWin.PlaybackPlaying = false;
          }

          ShowToolTipOnDisabled = true;
          // Falls back to the current ToolTip when Tag is empty, for example when the stopped
          // branch runs without an earlier playing branch.
          this.PlayTimeSeriesDirection.ToolTip = this.PlayTimeSeriesDirection.Tag ?? this.PlayTimeSeriesDirection.ToolTip;
          this.PlayTimeSeriesRepeat.ToolTip = this.PlayTimeSeriesRepeat.Tag ?? this.PlayTimeSeriesRepeat.ToolTip;
          this.PlayTimeSeriesReverse.ToolTip = this.PlayTimeSeriesReverse.Tag ?? this.PlayTimeSeriesReverse.ToolTip;
          this.PlayTimeSeriesButton.ToolTip = this.PlayTimeSeriesButton.Tag ?? this.PlayTimeSeriesButton.ToolTip;
          this.PlayTimeSeriesFaster.ToolTip = this.PlayTimeSeriesFaster.Tag ?? this.PlayTimeSeriesFaster.ToolTip;
          this.PlayTimeSeriesSlower.ToolTip = this.PlayTimeSeriesSlower.Tag ?? this.PlayTimeSeriesSlower.ToolTip;
          this.PlayTimeSeriesDirection.Tag = null;
          this.PlayTimeSeriesRepeat.Tag = null;
          this.PlayTimeSeriesReverse.Tag = null;
          this.PlayTimeSeriesButton.Tag = null;
          this.PlayTimeSeriesFaster.Tag = null;
          this.PlayTimeSeriesSlower.Tag = null;
          this.MapTimePlaybackSlider.IsEnabled = true;
          this.PeriodSpan.IsEnabled = true;
          this.PeriodSpanUnitComboBox.IsEnabled = true;
          this.PeriodStep.IsEnabled = true;
          this.PeriodStepUnitComboBox.IsEnabled = true;
          this.PeriodSnapUnitComboBox.IsEnabled = true;
          this.TimePeriodsComboBox.IsEnabled = true;
          this.TimeExtentComboBox.IsEnabled = true;
          this.ExtentStartDate.IsEnabled = true;
          this.ExtentStartTime.IsEnabled = true;
          this.ExtentEndDate.IsEnabled = true;
          this.ExtentEndTime.IsEnabled = true;
          MapBasicCommand.CommandController.EnableCommand(861, true);
          MapBasicCommand.CommandController.EnableCommand(860, true);
          MapBasicCommand.CommandController.EnableCommand(863, true);
          RefreshCommands();
          Application?.MainWindow?.Focus();
        }

      }
    }

    /// <summary>
    /// Toggles playback. A running timer is stopped. Otherwise the interval comes from
    /// PlaybackSpeed, or 500 when that is zero or less, and the timer starts. A map sitting on the
    /// last period going forward, or the first going backward, is moved to the other end first.
    /// With 5 periods, forward from index 4 jumps to 0, and the first tick then shows index 1.
    /// </summary>
    private void TimePlayCommandExecuted(object param)
    {
      if (_playTimer == null)
      {
        // Create the playback timer.
        _playTimer = new Timer();
        _playTimer.Elapsed += PlayTimerOnElapsed;
      }

      if (_playTimer.Enabled)
      {
        // stop the timer
        _playTimer.Stop();
        RefreshPlayPauseState();
      }
      else
      {
        if (MapHasTime())
        {
          _playTimer.Interval = FrontMapWin.PlaybackSpeed;
          if (_playTimer.Interval <= 0)
          {
            _playTimer.Interval = 500;
          }
          int count = FrontMapWin.TimePeriodCount;
          int current = FrontMapWin.TimePeriodCurrent;
          // Playback does not start when the map has no periods or a negative current index.
          if (count <= 0 || current < 0)
          {
            return;
          }

          if (FrontMapWin.PlaybackDirection == PlaybackDirection.Forward)
          {
            // At the last period, restart from the first one.
            if (current == count - 1)
            {
              FrontMapWin.TimePeriodCurrent = 0;
            }
          }
          else
          {
            // At the first period, restart from the last one.
            if (current == 0)
            {
              FrontMapWin.TimePeriodCurrent = count - 1;
            }
          }

          // Resume
          _playTimer.Start();
          RefreshPlayPauseState();
        }
      }
    }

    private void PlayTimerOnElapsed(object sender, ElapsedEventArgs e)
    {
      try
      {
        // Elapsed fires on a thread-pool thread, so the work is handed to the UI dispatcher, where
        // the map and the controls can be touched. The timer is stopped while one step is worked
        // out and restarted afterwards, so steps do not pile up behind a slow one.
        Dispatcher.InvokeAsync(() =>
        {
          if (MapHasTime())
          {
            _playTimer.Stop();
            int currentPeriod = FrontMapWin.TimePeriodCurrent;
            bool repeat = FrontMapWin.PlaybackRepeat;
            int count = FrontMapWin.TimePeriodCount;
            bool reverse = FrontMapWin.PlaybackReverse;
            // Forward steps up. Past the end, repeat with reverse bounces back: with 5 periods,
            // index 4 is followed by 3 and the direction turns backward. Repeat alone wraps to 0,
            // and without repeat playback stops.
            if (FrontMapWin.PlaybackDirection != PlaybackDirection.Backward)
            {
              currentPeriod++;
              if (currentPeriod >= count)
              {
                if (repeat)
                {
                  if (reverse)
                  {
                    currentPeriod = count - 2;
                    FrontMapWin.PlaybackDirection = PlaybackDirection.Backward;
                  }
                  else
                  {
                    currentPeriod = 0;
                  }
                }
                else
                {
                  // The timer was stopped above, so RefreshPlayPauseState switches to the paused
                  // UI.
                  RefreshPlayPauseState();
                  return;
                }
              }
            }
            else
            {
              // Backward mirrors forward: below 0, a bounce goes to index 1 and turns forward, and
              // a plain repeat wraps to the last index.
              currentPeriod--;
              if (currentPeriod < 0)
              {
                if (repeat)
                {
                  if (reverse)
                  {
                    currentPeriod = 1;
                    FrontMapWin.PlaybackDirection = PlaybackDirection.Forward;
                  }
                  else
                  {
                    currentPeriod = count - 1;
                  }
                }
                else
                {
                  RefreshPlayPauseState();
                  return;
                }
              }
            }
            FrontMapWin.TimePeriodCurrent = currentPeriod;
            _playTimer.Start();
          }
        });
      }
      catch (Exception ex)
      {
        // Only exceptions raised while queuing the call land here. Errors inside the dispatched
        // action surface on the dispatcher, not in this block.
        Console.WriteLine(ex);
      }
    }

    /// <summary>
    /// Turns a 1-based slider value into period text for the tooltip. Value 3 becomes index 2,
    /// which GetTimePeriodStart/End query as period 3. With bAddValue the number is prefixed, as in
    /// "3: …". With no map, or on error, the plain value text is returned.
    /// </summary>
    public string GetFormattedToolTip(double value, bool bAddValue = false)
    {
      string format = value.ToString(CultureInfo.CurrentCulture);
      
      try
      {
        if (FrontMapWin != null)
        {
          int currentPeriod = (int)value - 1;
          string period = FrontMapWin.TimeFormatString;
          TimeFormatType type = FrontMapWin.TimeFormatType;
          if (type == TimeFormatType.StartTime)
          {
            format = GetTimePeriodStart(currentPeriod).ToString(period, CultureInfo.CurrentCulture);
          }
          else if (type == TimeFormatType.EndTime)
          {
            format = GetTimePeriodEnd(currentPeriod).ToString(period, CultureInfo.CurrentCulture);
          }
          else
          {
            format = string.Format(TeltaTro.Types.Properties.Resources.TimeSeries_TimePeriodBeginEndFormat, 
              GetTimePeriodStart(currentPeriod).ToString(period, CultureInfo.CurrentCulture),
              GetTimePeriodEnd(currentPeriod).ToString(period, CultureInfo.CurrentCulture));
          }

          if (bAddValue)
          {
            format = $"{currentPeriod + 1}: {format}";
          }
        }
      }
      catch
      {

      }
      return format;
    }

    // helper functions
    private DateTime GetTimePeriodStart(int i)
    {
      // Evaluates MapperInfo for the 1-based period i+1 and parses the answer in the fixed
      // yyyyMMddHHmmssfff form with the invariant culture. An unparseable answer gives the
      // fallback date below. Without a timed map, or on an exception, the result is
      // DateTime.MinValue.
      DateTime result = DateTime.MinValue;
      try
      {
        if (MapHasTime())
        {
          string statementEval = $"MapperInfo({FrontMapWin.WindowInfo.WindowId}, " +
                                 $"MAPPER_INFO_TIME_PERIOD_START, {i + 1})";
          if (!DateTime.TryParseExact(Application.EvalMapBasicCommand(statementEval, true), "yyyyMMddHHmmssfff",
            CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
          {
            result = new DateTime(1601, 1, 1);
          }
        }
      }
      catch
      {
        result = DateTime.MinValue;
      }

      return result;
    }

    // helper functions
    private DateTime GetTimePeriodEnd(int i)
    {
      // Same as GetTimePeriodStart for the period end, except that no timed map or an exception
      // gives DateTime.MaxValue.
      DateTime result = DateTime.MaxValue;
      try
      {
        if (MapHasTime())
        {
          string statementEval = $"MapperInfo({FrontMapWin.WindowInfo.WindowId}, " +
                                 $"MAPPER_INFO_TIME_PERIOD_END, {i + 1})";
          if (!DateTime.TryParseExact(Application.EvalMapBasicCommand(statementEval, true), "yyyyMMddHHmmssfff",
            CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
          {
            result = new DateTime(1601, 1, 1);
          }
        }
      }
      catch
      {
        result = DateTime.MaxValue;
      }

      return result;
    }

    private void MapTimePlaybackSlider_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      _wasMouseDown = true;
    }

    /// <summary>
    /// Only presses that started on the slider count. The released value is 1-based, so 4 becomes
    /// TimePeriodCurrent 3. The flag is cleared on every release.
    /// </summary>
    private void MapTimePlaybackSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (_wasMouseDown)
      {
        try
        {
          if (MapHasTime())
          {
            try
            {
              FrontMapWin.EchoMBStatement = true;
              FrontMapWin.TimePeriodCurrent = (int)MapTimePlaybackSlider.Value - 1;
            }
            finally
            {
              FrontMapWin.EchoMBStatement = false;
            }
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
      }
      _wasMouseDown = false;
    }

    /// <summary>
    /// While the box has focus, it is bound two-way with converter parameter true, so the typed
    /// text can reach MapStartExtentsTime when focus leaves. Skipped while the box has a validation
    /// error, so the existing binding and the user's text stay in place.
    /// </summary>
    private void ExtentStartTime_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (!Validation.GetHasError(ExtentStartTime))
      {
        var binding = new Binding
        {
          Path = new PropertyPath(nameof(MapStartExtentsTime)),
          Source = this,
          Mode = BindingMode.TwoWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = true,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
        };

        ExtentStartTime.SetBinding(TextBox.TextProperty, binding);
      }
    }

    /// <summary>
    /// The edit is pushed first through the current two-way binding. The box is then rebound
    /// one-way with converter parameter false, so it only displays the property until focus
    /// returns.
    /// </summary>
    private void ExtentStartTime_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (!Validation.GetHasError(ExtentStartTime))
      {
        ExtentStartTime.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        var binding = new Binding
        {
          Path = new PropertyPath(nameof(MapStartExtentsTime)),
          Source = this,
          Mode = BindingMode.OneWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = false,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
        };

        ExtentStartTime.SetBinding(TextBox.TextProperty, binding);
      }
    }

    /// <summary>
    /// Same as the start-time focus handler, for MapEndExtentsTime.
    /// </summary>
    private void ExtentEndTime_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (!Validation.GetHasError(ExtentEndTime))
      {
        var binding = new Binding
        {
          Path = new PropertyPath(nameof(MapEndExtentsTime)),
          Source = this,
          Mode = BindingMode.TwoWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = true,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
        };

        ExtentEndTime.SetBinding(TextBox.TextProperty, binding);
       }
    }

    /// <summary>
    /// Same push-then-rebind sequence as the start-time lost-focus handler, for the end time.
    /// </summary>
    private void ExtentEndTime_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (!Validation.GetHasError(ExtentEndTime))
      {
        ExtentEndTime.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        var binding = new Binding
        {
          Path = new PropertyPath(nameof(MapEndExtentsTime)),
          Source = this,
          Mode = BindingMode.OneWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = false,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
        };

        ExtentEndTime.SetBinding(TextBox.TextProperty, binding);
      }
    }

    /// <summary>
    /// On a visibility change, the box is pushed and put back into its one-way display binding,
    /// without the validation check the focus handlers make.
    /// </summary>
    private void ExtentEndTime_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
       ExtentEndTime.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        var binding = new Binding
        {
          Path = new PropertyPath(nameof(MapEndExtentsTime)),
          Source = this,
          Mode = BindingMode.OneWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = false,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
        };

        ExtentEndTime.SetBinding(TextBox.TextProperty, binding);
     }

    /// <summary>
    /// Start-time counterpart of the end-time visibility handler.
    /// </summary>
    private void ExtentStartTime_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ExtentStartTime.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        var binding = new Binding
        {
          Path = new PropertyPath(nameof(MapStartExtentsTime)),
          Source = this,
          Mode = BindingMode.OneWay,
          Converter = new FormattedDateTimeToTimeConverter(),
          ConverterParameter = false,
          ValidatesOnDataErrors = true,
          ValidatesOnExceptions = true,
          NotifyOnValidationError = true,
          UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
        };

        ExtentStartTime.SetBinding(TextBox.TextProperty, binding);
    }

    /// <summary>
    /// A valid picker text is pushed to its source. If the push itself raises a validation error,
    /// or an error was already showing, the text is reloaded from the source so the picker shows
    /// the last accepted date.
    /// </summary>
    private void ExtentStartDate_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (!Validation.GetHasError(ExtentStartDate))
      {
        ExtentStartDate.GetBindingExpression(DatePicker.TextProperty)?.UpdateSource();
        if (Validation.GetHasError(ExtentStartDate))
        {
          ExtentStartDate.GetBindingExpression(DatePicker.TextProperty)?.UpdateTarget();
        }
      }
      else
      {
        ExtentStartDate.GetBindingExpression(DatePicker.TextProperty)?.UpdateTarget();
      }
    }

    /// <summary>
    /// End-date counterpart of the start-date handler.
    /// </summary>
    private void ExtentEndDate_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      if (!Validation.GetHasError(ExtentEndDate))
      {
        ExtentEndDate.GetBindingExpression(DatePicker.TextProperty)?.UpdateSource();
        if (Validation.GetHasError(ExtentEndDate))
        {
          ExtentEndDate.GetBindingExpression(DatePicker.TextProperty)?.UpdateTarget();
        }
      }
      else
      {
        ExtentEndDate.GetBindingExpression(DatePicker.TextProperty)?.UpdateTarget();
      }
    }

    #region Misc Properties

    /// <summary>
    /// Display names in ascending unit order. RefreshMapSettings assigns one of the three lists as
    /// the items of all three unit combos.
    /// </summary>
    public List<string> DateAndTimeUnits { get; set; }
    public List<string> DateUnits { get; set; }
    public List<string> TimeUnits { get; set; }
    /// <summary>
    /// After PopulateTimeLayer, indexes 0 and 1 are the fixed all-layers and custom entries, and
    /// layers follow. Dispose clears it.
    /// </summary>
    public ObservableCollection<LayerReference> Layers { get; set; } = new ObservableCollection<LayerReference>();
    /// <summary>
    /// Holds either the two-entry short list from RefreshMapSettings or the full list from the
    /// drop-down handler; the last entry is always Custom.
    /// </summary>
    public ObservableCollection<string> TimePeriods { get; } = new ObservableCollection<string>();

    #endregion

    #region misc commands

    public ICommand MapTimeOptionsCommand { get; }
    public ICommand MapTimeAddPeriodCountCommand { get; }
    public ICommand MapTimeAddPeriodNumberCommand { get; }
    public ICommand MapTimeAddTimePeriodCommand { get; }
    public ICommand MapTimeAddMapExtentsCommand { get; }
    public ICommand TimeEnabledCommand { get; }
    public ICommand TimeSnapCommand { get; }
    public ICommand TimePlayCommand { get; }
    public ICommand TimePlackbackDirectionCommand { get; }
    public ICommand TimePlaybackReverseCommand { get; }
    public ICommand TimePlaybackRepeatCommand { get; }
    public ICommand TimePlaybackNextCommand { get; }
    public ICommand TimePlaybackPrevCommand { get; }
    public ICommand TimeRemoveEmptyTimePeriodCommand { get; }
    public ICommand TimeUseSliderSpanCommand { get; }
    public ICommand TimePlaybackSpeedChangeCommand { get; }
    #endregion

    /// <summary>
    /// These start as the current time and are replaced when RefreshMapSettings copies the map's
    /// extents in.
    /// </summary>
    private DateTime _mapStartExtentsDate = DateTime.Now;
    private DateTime _mapStartExtentsTime = DateTime.Now;
    private DateTime _mapEndExtentsDate = DateTime.Now;
    private DateTime _mapEndExtentsTime = DateTime.Now;

    /// <summary>
    /// Each extent setter raises PropertyChanged only on an actual change, which is what
    /// TimeTab_PropertyChanged reacts to.
    /// </summary>
    public DateTime MapStartExtentsDate
    {
      get => _mapStartExtentsDate;
      set
      {
        if (_mapStartExtentsDate != value)
        {
          _mapStartExtentsDate = value;
          OnPropertyChanged();
        }
      }
    }

    public DateTime MapStartExtentsTime
    {
      get => _mapStartExtentsTime;
      set
      {
        if (_mapStartExtentsTime != value)
        {
          _mapStartExtentsTime = value;
          OnPropertyChanged();
        }
      }
    }


    public DateTime MapEndExtentsDate
    {
      get => _mapEndExtentsDate;
      set
      {
        if (_mapEndExtentsDate != value)
        {
          _mapEndExtentsDate = value;
          OnPropertyChanged();
        }
      }
    }

    public DateTime MapEndExtentsTime
    {
      get => _mapEndExtentsTime;
      set
      {
        if (_mapEndExtentsTime != value)
        {
          _mapEndExtentsTime = value;
          OnPropertyChanged();
        }
      }
    }
  }
}
