using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Preferences;

namespace TeltaTro.Controls.Windows
{
  /// <summary>
  /// Interaction logic for WorkspacePreferences.xaml
  /// </summary>
  public partial class WorkspacePreferences : WpfWindow
  {
    #region Properties

    private readonly WorkspacePrefs _wsPrefs = ProPrefs.WorkspacePreferences;

    /// <summary>
    /// Reflect changes in window state, the position on the monitor to TeltaTro prefs.
    /// </summary>
    public bool DockPropertiesChanged { get; set; }

    /// <summary>
    /// Whether to save the workspace from time to time.
    /// </summary>
    public bool SaveEnabled { get; set; }

    /// <summary>
    /// How often to save the workspace.
    /// </summary>
    public uint SaveInterval { get; set; }

    /// <summary>
    /// Should a backup of the workspace be saved
    /// </summary>
    public bool Backup { get; set; }

    /// <summary>
    /// Should the tool windows be included in the workspace.
    /// </summary>
    public bool IncludeToolWindows { get; set; }

    /// <summary>
    /// Should the user be prompted wether to save the workspace
    /// </summary>
    public bool SaveInteractive { get; set; }

    /// <summary>
    /// Selected prompt option, see _wsPrefs.SaveWorkspaceInteractiveOption
    /// </summary>
    public int SaveInteractiveOption { get; set; }

    /// <summary>
    /// Save workspaces on local drive
    /// </summary>
    public bool SaveLocal { get; set; }

    
    /// <summary>
    /// Dialog help Id
    /// </summary>
    public static int DialogHelpId
    {
      get { return ConstantsC.WorkspacePrefDialogHelpId(); }
    }

    /// <summary>
    /// Execute Help
    /// </summary>
    public static ICommand ExecuteHelp { get; private set; } = new RelayCommand(o =>
        {
          HelpCommands.ContextHelp.Execute(WorkspacePreferences.DialogHelpId, true);
        }
      );

    #endregion

    /// <summary>
    /// Workspace Preferences
    /// </summary>
    public WorkspacePreferences()
    {
      // Filled before InitializeComponent and DataContext because these properties raise no change
      // notification.
      DockPropertiesChanged = _wsPrefs.DocWindowPropertiesChanged;
      SaveEnabled = _wsPrefs.AutoSaveWorkspaceState;
      SaveInterval = _wsPrefs.AutoSaveWorkspaceTime;
      Backup = _wsPrefs.BackupWorkspace;
      SaveLocal = _wsPrefs.SaveLocalIfMappedDrivePath;
      IncludeToolWindows = _wsPrefs.WriteToolWindowsToWorkspace;
      SaveInteractive = _wsPrefs.SaveWorkspaceInteractive;
      SaveInteractiveOption = _wsPrefs.SaveWorkspaceInteractiveOption;
      InitializeComponent();
      DataContext = this;
      // The combo box is not bound; its index is set here and read back straight from the control
      // on OK.
      SaveInteractiveOptionsComboBox.SelectedIndex = SaveInteractiveOption;
    }


    private void buttonSubmit_Click(object sender, RoutedEventArgs e)
    {
      _wsPrefs.DocWindowPropertiesChanged = DockPropertiesChanged;
      _wsPrefs.SaveWorkspaceInteractive = SaveInteractive;
      _wsPrefs.AutoSaveWorkspaceState = SaveEnabled;
      // The text box binds with ValidatesOnExceptions, so text that does not convert to uint is
      // flagged and SaveInterval keeps its last valid value.
      _wsPrefs.AutoSaveWorkspaceTime = SaveInterval;
      _wsPrefs.BackupWorkspace = Backup;
      _wsPrefs.SaveLocalIfMappedDrivePath = SaveLocal;
      _wsPrefs.WriteToolWindowsToWorkspace = IncludeToolWindows;
      // Taken from the combo box, not SaveInteractiveOption, which the dialog never updates.
      _wsPrefs.SaveWorkspaceInteractiveOption = SaveInteractiveOptionsComboBox.SelectedIndex;
      // Runs after every field above is written so the session receives the complete set.
      ProPrefs.SessionPreferences.UpdateWorkSpaceSessionPreference(_wsPrefs);

      DialogResult = true;
      Close();
      MICore.Instance.MIApplication.NotifyPreferencesChanged();
    }

    private void WorkspacePreferences_OnLoaded(object sender, RoutedEventArgs e)
    {
      Keyboard.Focus(SaveEnabledCheckBox);
    }

    private void SaveEnabledCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      //Reset the textbox to last time value if it has error(e.g.user has clicked ok with wrong value in save time box) when user unchecked Save Enabled. 
      if (Validation.GetHasError(TbSaveInterval))
      {
        // With UpdateSourceTrigger=PropertyChanged this pushes the stored value back through the
        // binding, clearing the error on the now-disabled box.
        TbSaveInterval.Text = _wsPrefs.AutoSaveWorkspaceTime.ToString();
      }
    }
  }
}
