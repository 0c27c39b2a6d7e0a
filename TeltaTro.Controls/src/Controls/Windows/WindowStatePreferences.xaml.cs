using System.Windows;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.Types;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace TeltaTro.Controls.Windows
{
  /// <summary>
  /// Window State Preferences Dialog
  /// </summary>
  public partial class WindowStatePreferences : WpfWindow
  {
    /// <summary>
    /// Display time handed to every notification bubble shown by the save and delete links below.
    /// </summary>
    private const int _notificationTime = 2000;

    /// <summary>
    /// Both preference objects are read once here; the constructor loads from them and OK writes
    /// back to the same instances.
    /// </summary>
    private readonly RibbonPrefs _ribbonPrefs = ProPrefs.Ribbon;
    private readonly DockingPrefs _dockingPrefs = ProPrefs.Docking;

    #region Properties

    /// <summary>
    /// Dialog Help Id
    /// </summary>
    public static int DialogHelpId
    {
      get { return ConstantsC.ApplicationPrefDialogHelpId(); }
    }

    /// <summary>
    /// UserExperienceProgram Help Id 
    /// </summary>
    public static int UserExperienceProgramHelpId { get { return ConstantsC.UserExperienceProgramHelpId(); } }

    /// <summary>
    /// Execute Help
    /// </summary>
    public static ICommand ExecuteHelp { get; } = new RelayCommand(o =>
        {
          HelpCommands.ContextHelp.Execute(WindowStatePreferences.DialogHelpId, true);
        }
      );

    /// <summary>
    /// Execute UserExperienceProgram Help
    /// </summary>
    public static ICommand ExecuteUserExperienceHelp { get; } = new RelayCommand(o =>
        {
          HelpCommands.ContextHelp.Execute(WindowStatePreferences.UserExperienceProgramHelpId, true);
        }
      );

    /// <summary>
    /// Ribbon Load on Startup
    /// </summary>
    public bool LoadRibbonState { get; set; }

    /// <summary>
    /// Ribbon Save on Exit
    /// </summary>
    public bool SaveRibbonState { get; set; }

    /// <summary>
    /// Ribbon Docking Load on Startup
    /// </summary>
    public bool LoadDockingState { get; set; }

    /// <summary>
    /// Ribbon Docking Save on Exit
    /// </summary>
    public bool SaveDockingState { get; set; }

    /// <summary>
    /// Floating Map Window Show Ribbon
    /// </summary>
    public bool FloatingMapWindowRibbon { get; set; }

    /// <summary>
    /// Floating Browser Window Show Ribbon
    /// </summary>
    public bool FloatingBrowserWindowRibbon { get; set; }

    /// <summary>
    /// Floating Layout Window Show Ribbon
    /// </summary>
    public bool FloatingLayoutWindowRibbon { get; set; }

    /// <summary>
    /// Floating Redistricter Window Show Ribbon
    /// </summary>
    public bool FloatingRedistricterWindowRibbon { get; set; }

    /// <summary>
    /// Participation In User Experience Program
    /// </summary>
    public bool ParticipateInUserExperienceProgram { get; set; }

    /// <summary>
    /// Do not participate In User Experience Program
    /// </summary>
    public bool DoNotRequireParticipation { get; set; }

    /// <summary>
    /// Hide Ribbon KeyTips
    /// </summary>
    public bool HideKeyTip { get; set; }
    #endregion

    /// <summary>
    /// Initializes a new Window State Preferences dialog
    /// </summary>
    public WindowStatePreferences()
    {
      // Must run first: TabTrackingComboBox is created by InitializeComponent and would still be
      // null before it.
      InitializeComponent();

      // The selected index is stored directly as TabTrackingType, so the XAML item order (Off, On)
      // must match the stored values.
      TabTrackingComboBox.SelectedIndex = _ribbonPrefs.TabTrackingType;
      LoadRibbonState = _ribbonPrefs.LoadOnStartup;
      SaveRibbonState = _ribbonPrefs.SaveOnExit;
      HideKeyTip = _ribbonPrefs.HideKeyTip;
      LoadDockingState = _dockingPrefs.LoadOnStartup;
      SaveDockingState = _dockingPrefs.SaveOnExit;
      FloatingMapWindowRibbon = ProPrefs.MapWindow.ShowRibbonInFloatingMode;
      FloatingBrowserWindowRibbon = ProPrefs.BrowserWindow.ShowRibbonInFloatingMode;
      FloatingLayoutWindowRibbon = ProPrefs.LayoutWindow.ShowRibbonInFloatingMode;
      FloatingRedistricterWindowRibbon = ProPrefs.RedistricterWindow.ShowRibbonInFloatingMode;
      ParticipateInUserExperienceProgram = UsageLogger.EventLoggingPreference;
      // Only drives IsEnabled of the participation checkbox, which stays locked while
      // participation is required; it is never written back.
      DoNotRequireParticipation = !UsageLoggingController.RequireParticipation;

      // The properties raise no change notification, so they must all be filled before DataContext
      // is set or the bindings show stale values.
      DataContext = this;
    }

    private void buttonSubmit_Click(object sender, RoutedEventArgs e)
    {
      // Preferences are written only here; Cancel closes without touching them.
      _ribbonPrefs.TabTrackingType = TabTrackingComboBox.SelectedIndex;
      _ribbonPrefs.LoadOnStartup = LoadRibbonState;
      _ribbonPrefs.SaveOnExit = SaveRibbonState;
      _ribbonPrefs.HideKeyTip = HideKeyTip;
      _dockingPrefs.LoadOnStartup = LoadDockingState;
      _dockingPrefs.SaveOnExit = SaveDockingState;
      ProPrefs.MapWindow.ShowRibbonInFloatingMode = FloatingMapWindowRibbon;
      ProPrefs.BrowserWindow.ShowRibbonInFloatingMode = FloatingBrowserWindowRibbon;
      ProPrefs.LayoutWindow.ShowRibbonInFloatingMode = FloatingLayoutWindowRibbon;
      ProPrefs.RedistricterWindow.ShowRibbonInFloatingMode = FloatingRedistricterWindowRibbon;
      UsageLogger.EventLoggingPreference = ParticipateInUserExperienceProgram;
      DialogResult = true;
      Close();
      // Listeners hear of the change only after every value above is written and the dialog is
      // closed.
      MICore.Instance.MIApplication.NotifyPreferencesChanged();
    }

    /// <summary>
    /// save the docking state now when the link is selected
    /// </summary>
    private void SaveDockingStateNowButton_Click(object sender, RoutedEventArgs e)
    {
      // Acts at once through a menu command, separately from OK and Cancel; cancelling the dialog
      // does not undo it.
      MICore.Instance.CoreController.RunMapBasicCommand("run menu command 234");
      // The bubble is anchored at the screen position of the link that was clicked.
      MICore.Instance.MIApplication.ShowNotificationBubble(Properties.Resources.WindowStatePreferences_SaveDockingState_Notification, SaveDockingStateNowButton.GetScreenCoordinate(), _notificationTime);
    }

    /// <summary>
    /// save the ui state now when the link is selected
    /// </summary>
    private void SaveRibbonStateNowButton_Click(object sender, RoutedEventArgs e)
    {
      // Acts at once; not undone by Cancel.
      MICore.Instance.CoreController.RunMapBasicCommand("run menu command 232");
      MICore.Instance.MIApplication.ShowNotificationBubble(Properties.Resources.WindowStatePreferences_SaveRibbonState_Notification, SaveRibbonStateNowButton.GetScreenCoordinate(), _notificationTime);
    }

    /// <summary>
    /// deletes the saved state of the ui
    /// </summary>
    private void DeleteRibbonStateButton_Click(object sender, RoutedEventArgs e)
    {
      // Acts at once; not undone by Cancel.
      MICore.Instance.CoreController.RunMapBasicCommand("run menu command 233");
      MICore.Instance.MIApplication.ShowNotificationBubble(Properties.Resources.WindowStatePreferences_DeleteRibbonState_Notification, DeleteRibbonStateButton.GetScreenCoordinate(), _notificationTime);
    }

    /// <summary>
    /// deletes the saved state of the docking
    /// </summary>
    private void DeleteDockingStateButton_Click(object sender, RoutedEventArgs e)
    {
      // Acts at once; not undone by Cancel.
      MICore.Instance.CoreController.RunMapBasicCommand("run menu command 235");
      MICore.Instance.MIApplication.ShowNotificationBubble(Properties.Resources.WindowStatePreferences_DeleteDockingState_Notification, DeleteDockingStateButton.GetScreenCoordinate(), _notificationTime);
    }

    private void WindowStatePreferences_OnLoaded(object sender, RoutedEventArgs e)
    {
      Keyboard.Focus(TabTrackingComboBox);
    }
  }
}
