// The shell's typed preference store (the code names it in miui, which the repo lacks). The sections are kept in
// one XML file under the user's local application data and written back whenever a value changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TeltaTro.MelsaNex.Preferences
{
  /// <summary>The preference sections of the shell.</summary>
  public static class ProPrefs
  {
    private static readonly object _lock = new object();
    private static PrefsStore _store;
    private static bool _loading;

    /// <summary>The file the preferences are kept in.</summary>
    public static string FileName { get; set; } = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TeltaTro", "GartaTix", "ProPrefs.xml");

    private static PrefsStore Store
    {
      get
      {
        lock (_lock)
        {
          if (_store == null)
            _store = Load();
          return _store;
        }
      }
    }

    public static MapWindowPrefs MapWindow => Store.MapWindow;
    public static DocWindowPrefs BrowserWindow => Store.BrowserWindow;
    public static LayoutWindowPrefs LayoutWindow => Store.LayoutWindow;
    public static DocWindowPrefs RedistricterWindow => Store.RedistricterWindow;
    public static RibbonPrefs Ribbon => Store.Ribbon;
    public static DockingPrefs Docking => Store.Docking;
    public static WorkspacePrefs WorkspacePreferences => Store.WorkspacePreferences;
    public static WorkspaceExplorerPrefs WorkspaceExplorer => Store.WorkspaceExplorer;
    public static SignInPrefs SignIn => Store.SignIn;
    public static SessionPrefs SessionPreferences { get; } = new SessionPrefs();

    /// <summary>Forgets the loaded values; the next access reads the file again.</summary>
    public static void Reload()
    {
      lock (_lock)
        _store = null;
    }

    /// <summary>Writes every section to the preference file.</summary>
    public static void Save()
    {
      lock (_lock)
      {
        if (_store == null || _loading)
          return;
        try
        {
          Directory.CreateDirectory(Path.GetDirectoryName(FileName));
          using (var writer = new StreamWriter(FileName))
            new XmlSerializer(typeof(PrefsStore)).Serialize(writer, _store);
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
      }
    }

    private static PrefsStore Load()
    {
      _loading = true;
      try
      {
        if (File.Exists(FileName))
        {
          using (var reader = new StreamReader(FileName))
            return (PrefsStore)new XmlSerializer(typeof(PrefsStore)).Deserialize(reader);
        }
      }
      catch (InvalidOperationException)
      {
      }
      catch (IOException)
      {
      }
      finally
      {
        _loading = false;
      }
      return new PrefsStore();
    }
  }

  /// <summary>All sections, as they are written to the file.</summary>
  public class PrefsStore
  {
    public MapWindowPrefs MapWindow { get; set; } = new MapWindowPrefs();
    public DocWindowPrefs BrowserWindow { get; set; } = new DocWindowPrefs();
    public LayoutWindowPrefs LayoutWindow { get; set; } = new LayoutWindowPrefs();
    public DocWindowPrefs RedistricterWindow { get; set; } = new DocWindowPrefs();
    public RibbonPrefs Ribbon { get; set; } = new RibbonPrefs();
    public DockingPrefs Docking { get; set; } = new DockingPrefs();
    public WorkspacePrefs WorkspacePreferences { get; set; } = new WorkspacePrefs();
    public WorkspaceExplorerPrefs WorkspaceExplorer { get; set; } = new WorkspaceExplorerPrefs();
    public SignInPrefs SignIn { get; set; } = new SignInPrefs();
  }

  /// <summary>Base of a section: a changed value is saved at once.</summary>
  public abstract class PrefsBase
  {
    protected void Set<T>(ref T field, T value)
    {
      if (EqualityComparer<T>.Default.Equals(field, value))
        return;
      field = value;
      ProPrefs.Save();
    }
  }

  /// <summary>A document window kind: whether its ribbon floats with it, and which tabs it shows.</summary>
  public class DocWindowPrefs : PrefsBase
  {
    private bool _showRibbonInFloatingMode;
    private string _floatingModeRibbonTabs = "";

    public bool ShowRibbonInFloatingMode { get => _showRibbonInFloatingMode; set => Set(ref _showRibbonInFloatingMode, value); }
    public string FloatingModeRibbonTabs { get => _floatingModeRibbonTabs; set => Set(ref _floatingModeRibbonTabs, value); }
  }

  /// <summary>Map windows: also the favourite and recent projections ("prj|epsg", escaped).</summary>
  public class MapWindowPrefs : DocWindowPrefs
  {
    public List<string> FavoriteProj { get; set; } = new List<string>();
    public List<string> RecentProj { get; set; } = new List<string>();
  }

  /// <summary>Layout windows.</summary>
  public class LayoutWindowPrefs : DocWindowPrefs
  {
    private bool _enableSingleClickDeactivation;

    public bool EnableSingleClickDeactivation { get => _enableSingleClickDeactivation; set => Set(ref _enableSingleClickDeactivation, value); }
  }

  /// <summary>The ribbon's state.</summary>
  public class RibbonPrefs : PrefsBase
  {
    private int _tabTrackingType;
    private bool _loadOnStartup = true;
    private bool _saveOnExit = true;
    private bool _hideKeyTip;

    public int TabTrackingType { get => _tabTrackingType; set => Set(ref _tabTrackingType, value); }
    public bool LoadOnStartup { get => _loadOnStartup; set => Set(ref _loadOnStartup, value); }
    public bool SaveOnExit { get => _saveOnExit; set => Set(ref _saveOnExit, value); }
    public bool HideKeyTip { get => _hideKeyTip; set => Set(ref _hideKeyTip, value); }
  }

  /// <summary>The docking layout's state.</summary>
  public class DockingPrefs : PrefsBase
  {
    private bool _loadOnStartup = true;
    private bool _saveOnExit = true;

    public bool LoadOnStartup { get => _loadOnStartup; set => Set(ref _loadOnStartup, value); }
    public bool SaveOnExit { get => _saveOnExit; set => Set(ref _saveOnExit, value); }
  }

  /// <summary>Workspace saving.</summary>
  public class WorkspacePrefs : PrefsBase
  {
    private bool _docWindowPropertiesChanged;
    private bool _autoSaveWorkspaceState;
    private uint _autoSaveWorkspaceTime = 10;
    private bool _backupWorkspace;
    private bool _saveLocalIfMappedDrivePath;
    private bool _writeToolWindowsToWorkspace;
    private bool _saveWorkspaceInteractive;
    private int _saveWorkspaceInteractiveOption;
    private bool _subscriptionRemainOffline;

    public bool DocWindowPropertiesChanged { get => _docWindowPropertiesChanged; set => Set(ref _docWindowPropertiesChanged, value); }
    public bool AutoSaveWorkspaceState { get => _autoSaveWorkspaceState; set => Set(ref _autoSaveWorkspaceState, value); }
    /// <summary>Minutes between automatic saves.</summary>
    public uint AutoSaveWorkspaceTime { get => _autoSaveWorkspaceTime; set => Set(ref _autoSaveWorkspaceTime, value); }
    public bool BackupWorkspace { get => _backupWorkspace; set => Set(ref _backupWorkspace, value); }
    public bool SaveLocalIfMappedDrivePath { get => _saveLocalIfMappedDrivePath; set => Set(ref _saveLocalIfMappedDrivePath, value); }
    public bool WriteToolWindowsToWorkspace { get => _writeToolWindowsToWorkspace; set => Set(ref _writeToolWindowsToWorkspace, value); }
    public bool SaveWorkspaceInteractive { get => _saveWorkspaceInteractive; set => Set(ref _saveWorkspaceInteractive, value); }
    public int SaveWorkspaceInteractiveOption { get => _saveWorkspaceInteractiveOption; set => Set(ref _saveWorkspaceInteractiveOption, value); }
    public bool SubscriptionRemainOffline { get => _subscriptionRemainOffline; set => Set(ref _subscriptionRemainOffline, value); }
  }

  /// <summary>The workspace explorer's sections: which are shown and their heights (GridLength text).</summary>
  public class WorkspaceExplorerPrefs : PrefsBase
  {
    private bool _showMaps = true;
    private bool _showTables = true;
    private bool _showWindows = true;
    private bool _showConnections = true;
    private bool _rememberSectionHeights = true;
    private string _mapsHeight = "Auto";
    private string _tablesHeight = "Auto";
    private string _windowsHeight = "Auto";
    private string _connectionsHeight = "Auto";
    private bool _mapBasicSyntaxHighlight = true;
    private bool _mapBasicOldCtrlKeyBehavior;
    private string _mapBasicFontFamily = "Courier New";
    private double _mapBasicFontSize = 10;
    private bool _mapBasicFontItalic;
    private bool _mapBasicFontBold;
    private string _mapBasicFontColor = "#000000";

    public bool ShowMaps { get => _showMaps; set => Set(ref _showMaps, value); }
    public bool ShowTables { get => _showTables; set => Set(ref _showTables, value); }
    public bool ShowWindows { get => _showWindows; set => Set(ref _showWindows, value); }
    public bool ShowConnections { get => _showConnections; set => Set(ref _showConnections, value); }
    public bool RememberSectionHeights { get => _rememberSectionHeights; set => Set(ref _rememberSectionHeights, value); }
    public string MapsHeight { get => _mapsHeight; set => Set(ref _mapsHeight, value); }
    public string TablesHeight { get => _tablesHeight; set => Set(ref _tablesHeight, value); }
    public string WindowsHeight { get => _windowsHeight; set => Set(ref _windowsHeight, value); }
    public string ConnectionsHeight { get => _connectionsHeight; set => Set(ref _connectionsHeight, value); }
    /// <summary>Whether the MapBasic window colours its syntax.</summary>
    public bool MapBasicSyntaxHighlight { get => _mapBasicSyntaxHighlight; set => Set(ref _mapBasicSyntaxHighlight, value); }
    /// <summary>Whether Ctrl+Enter in the MapBasic window behaves as in the old window.</summary>
    public bool MapBasicOldCtrlKeyBehavior { get => _mapBasicOldCtrlKeyBehavior; set => Set(ref _mapBasicOldCtrlKeyBehavior, value); }
    /// <summary>The MapBasic window's font: family, size in points, style and text colour (#RRGGBB).</summary>
    public string MapBasicFontFamily { get => _mapBasicFontFamily; set => Set(ref _mapBasicFontFamily, value); }
    public double MapBasicFontSize { get => _mapBasicFontSize; set => Set(ref _mapBasicFontSize, value); }
    public bool MapBasicFontItalic { get => _mapBasicFontItalic; set => Set(ref _mapBasicFontItalic, value); }
    public bool MapBasicFontBold { get => _mapBasicFontBold; set => Set(ref _mapBasicFontBold, value); }
    public string MapBasicFontColor { get => _mapBasicFontColor; set => Set(ref _mapBasicFontColor, value); }
  }

  /// <summary>The stored sign-in state of the cloud account: its email, the LI API key and secret, and the OAuth tokens.</summary>
  public class SignInPrefs : PrefsBase
  {
    private string _email;
    private string _apiKey;
    private string _apiSecret;
    private string _oktaToken;
    private string _oktaRefreshToken;

    public string Email { get => _email; set => Set(ref _email, value); }
    public string ApiKey { get => _apiKey; set => Set(ref _apiKey, value); }
    public string ApiSecret { get => _apiSecret; set => Set(ref _apiSecret, value); }
    public string OktaToken { get => _oktaToken; set => Set(ref _oktaToken, value); }
    public string OktaRefreshToken { get => _oktaRefreshToken; set => Set(ref _oktaRefreshToken, value); }
  }

  /// <summary>The preferences of the running session.</summary>
  public class SessionPrefs
  {
    /// <summary>The workspace preferences the session works with.</summary>
    public WorkspacePrefs Workspace { get; private set; }

    /// <summary>Hands the edited workspace preferences to the session and saves them.</summary>
    public void UpdateWorkSpaceSessionPreference(WorkspacePrefs prefs)
    {
      Workspace = prefs;
      ProPrefs.Save();
    }
  }
}
