/*
 * View model for a welcome window that opens tables, workspaces and .mbx programs, either picked
 * in a file dialog or taken from recent-file lists, a URL or the last session's workspace. Every
 * open path ends in OpenItemExecute, which passes paths to OpenItems and then to OpenOneItem.
 * OpenOneItem picks a call on the static MapBasicCommandUtilities by file extension. The utilities
 * object, the three recent-file collections, the open-item command and the host callbacks are
 * static, so all instances share them. After a successful open, the host is asked through those
 * callbacks to show the application and close this window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls;
using TeltaTro.Controls.Models;
using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using Microsoft.Win32;

namespace TeltaTro.Controls.ViewModels
{
  public class WelcomeWindowViewModel :ViewModelBase
  {
  	/// <summary>
  	/// Base pack URI for the recent-file icons; InitMruList appends a relative path such as
  	/// "Mapping/openTable_16x16.png".
  	/// </summary>
  	private const string _imageBaseUri = "pack://application:,,,/TeltaTro.StyleResources;component/Images/";
    private bool _inLoadingState;
    /// <summary>
    /// Static, so the RelayCommand is built once, and its handler stays bound to the instance whose
    /// getter ran first.
    /// </summary>
    private static ICommand _openItemCommand;
    private ICommand _openTableCommand;
    private ICommand _openWorkspaceCommand;
    private ICommand _openMbxCommand;
    private ICommand _openUrlCommand;
    private ICommand _openLastSessionCommand;
    private ICommand _openSamplesFolderCommand;
    private Visibility _recentProgramFilesListVisibility;
    private bool _showMruLoadingText;

    /// <summary>
    /// Creates the shared command utilities with the given dispatcher; each new instance replaces
    /// the one every instance uses. It then sets the program list visibility from the license check
    /// and fills the recent-file lists.
    /// </summary>
    public WelcomeWindowViewModel(Dispatcher mainThreadDispatcher)
    {
	    _mbCommandUtilities = new MapBasicCommandUtilities(mainThreadDispatcher);

        this.RecentProgramFilesListVisibility = Visibility.Visible;
        // Without a command controller no license check runs and the program list stays visible.
        if (MapBasicCommand.CommandController != null)
        {
          this.RecentProgramFilesListVisibility = MapBasicCommand.CommandController.IsFeatureLicensed(ConstantsC.MB_RunApplication(), false) ? Visibility.Visible : Visibility.Collapsed;
        }

        // InitMruList clears this once its loop finishes; it stays true if InitMruList returns
        // early or throws before then.
        ShowMruLoadingText = true;

        this.InitMruList(InteropUtility.MruList);
    }

    /// <summary>
    /// Static because the static OpenOneItem calls through it.
    /// </summary>
    private static MapBasicCommandUtilities _mbCommandUtilities { get; set; }
    /// <summary>
    /// Called with false by OpenItems after all selected files have been opened.
    /// </summary>
    public static Action<bool> CloseWelcomeWindowAction { get; set; }
    public static Action MinimizeWelcomeWindowAction { get; set; }
    /// <summary>
    /// Called with Visible by OpenItems just before the welcome window is closed.
    /// </summary>
    public static Action<Visibility> SetApplicationVisibilityAction { get; set; }
    /// <summary>
    /// Raised to true at the start of OpenItemExecute; notifies only when the value actually
    /// changes.
    /// </summary>
    public bool InLoadingState
    {
      get
      {
        return this._inLoadingState;
      }
      set
      {
        if (this._inLoadingState != value)
        {
          this._inLoadingState = value;
          this.OnPropertyChanged("InLoadingState");
        }
      }
    }

    public string IconSource { get { return TeltaTroConstants.IsSubscription ? "pack://application:,,,/Images/TeltaTroSubscription.ico" : "pack://application:,,,/Images/GartaTix.ico"; } }

    /// <summary>
    /// Gets the Item which was clicked upon in the View.
    /// The view sets the specific View Command Parameter.
    /// </summary>
    public ICommand OpenitemCommand
    {
      // The view's command parameter may be one path string or a string array; OpenItemExecute
      // handles both.
      get { return _openItemCommand ?? (_openItemCommand = new RelayCommand(OpenItemExecute)); }
    }

    public ICommand OpenTableCommand
    {
      get { return this._openTableCommand ?? (this._openTableCommand = new RelayCommand(OpenTabExecute)); }
    }

    private void OpenTabExecute(object o)
    {
      OpenFileExecute(FileType.Table);
    }

    /// <summary>
    /// Gets the workspace command.
    /// </summary>
    public ICommand OpenWorkspaceCommand
    {
      get { return this._openWorkspaceCommand ?? (this._openWorkspaceCommand = new RelayCommand(OpenWorkspaceExecute)); }
    }

    private void OpenWorkspaceExecute(object o)
    {
      OpenFileExecute(FileType.Workspace);
    }

    public ICommand OpenMbxCommand
    {
      get { return this._openMbxCommand ?? (this._openMbxCommand = new RelayCommand(OpenMbxExecute)); }
    }

    private void OpenMbxExecute(object o)
    {
      OpenFileExecute(FileType.MapBasic);
    }

    public ICommand OpenUrlCommand
    {
      get { return this._openUrlCommand ?? (this._openUrlCommand = new RelayCommand(OpenUrlExecute)); }
    }

    /// <summary>
    /// Only a non-blank string parameter is acted on; other types and empty text are ignored.
    /// Process.Start(string) hands the text to the shell, which opens it with its registered
    /// handler.
    /// </summary>
    private static void OpenUrlExecute(object o)
    {
      if (o is string)
      {
        var url = o as string;

        if (String.IsNullOrWhiteSpace(url))
        {
          return;
        }

        Process.Start(url);
      }
    }

  	public ICommand OpenLastSessionCommand
  	{
      get { return this._openLastSessionCommand ?? (this._openLastSessionCommand = new RelayCommand(OpenLastSessionExecute)); }
  	}

    private void OpenLastSessionExecute(object o)
    {
      // A null path matches neither type test in OpenItemExecute, so nothing is opened in that
      // case.
      OpenItemExecute(this.LastSessionWor);
    }

    public ICommand OpenSamplesFolderCommand
    {
      get { return _openSamplesFolderCommand ?? (_openSamplesFolderCommand = new RelayCommand(OpenSamplesFolderExecute)); }
    }

    private void OpenSamplesFolderExecute(object o)
    {
      // Same as the workspace dialog, but starting in the SampleWorkspace folder next to the entry
      // assembly.
      OpenFileExecute(FileType.Workspace, true);
    }

    /// <summary>
    /// The filter holds four description/pattern pairs, and FilterIndex is 1-based: 1 is tab, 2 is
    /// wor/mws, 3 is mbx, 4 is all files. A FileType other than the three cases keeps the dialog's
    /// default folder, index and title.
    /// </summary>
    private static void SetOpenFileProperties(FileDialog openFileDialog, FileType fileType, bool showSamplesFolder)
    {
      openFileDialog.Filter = Resources.GartaTixFileFilterTab + "|*.tab|" +
                              Resources.GartaTixFileFilterWor + "|*.wor;*.mws|" +
                              Resources.GartaTixFileFilterMbx + "|*.mbx|" +
                              Resources.GartaTixFileFilterAllFiles + "|*.*";
      switch (fileType)
      {
        case FileType.Table:
          openFileDialog.InitialDirectory = InteropPathPreferences.PrefTablePath;
          openFileDialog.FilterIndex = 1;
          openFileDialog.DefaultExt = "tab";
          openFileDialog.Title = Resources.WelcomeWindow_TabSelectDialog_Title;
          break;
        case FileType.Workspace:
          // For an entry assembly in C:\App, the dialog starts in C:\App\SampleWorkspace\.
          openFileDialog.InitialDirectory = showSamplesFolder ? Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\SampleWorkspace\\" : InteropPathPreferences.PrefWorkspacePath;
          openFileDialog.FilterIndex = 2;
          openFileDialog.DefaultExt = "wor";
          openFileDialog.Title = Resources.WelcomeWindow_WorSelectDialog_Title;
          break;
        case FileType.MapBasic:
          openFileDialog.InitialDirectory = InteropPathPreferences.PrefProgramPath;
          openFileDialog.FilterIndex = 3;
          openFileDialog.DefaultExt = "mbx";
          openFileDialog.Title = Resources.WelcomeWindow_ProgramSelectDialog_Title;
          break;
      }          
    }

    private void OpenFileExecute(FileType fileType, bool showSamplesFolder = false)
    {
      // Multiple selection is allowed, and the sidebar lists every preference folder so the user
      // can jump between them.
      var openFileDialog = new OpenFileDialog
      {
        Multiselect = true,
        CheckFileExists = true,
        CustomPlaces = new List<FileDialogCustomPlace>
        {
          new FileDialogCustomPlace(InteropPathPreferences.PrefTablePath),
          new FileDialogCustomPlace(InteropPathPreferences.PrefRemoteTablePath),
          new FileDialogCustomPlace(InteropPathPreferences.PrefImportPath),
          new FileDialogCustomPlace(InteropPathPreferences.PrefTablesFromShapefiles),
          new FileDialogCustomPlace(InteropPathPreferences.PrefTablesFromWFS),
          new FileDialogCustomPlace(InteropPathPreferences.PrefTablesFromWMS),
          new FileDialogCustomPlace(InteropPathPreferences.PrefTablesFromWMTS),
          new FileDialogCustomPlace(InteropPathPreferences.PrefWorkspacePath),
          new FileDialogCustomPlace(InteropPathPreferences.PrefProgramPath)
        }
      };
      SetOpenFileProperties(openFileDialog, fileType, showSamplesFolder);

      //try to recover if the recently opened folder is no longer available.
      bool? dialogResult;
      // If the dialog throws, Reset returns its properties to their defaults and the dialog is
      // shown once more. That retry runs without the filter, title and starting folder set above.
      // A second exception propagates to the caller.
      try
      {
        dialogResult = openFileDialog.ShowDialog();
      }
      catch (Exception)
      {
        openFileDialog.Reset();
        dialogResult = openFileDialog.ShowDialog();
      }

      // ShowDialog returns a nullable result; only true (the user confirmed a selection) opens
      // anything.
      if (dialogResult.HasValue && dialogResult.Value)
      {
        // Stores the folder preference from the first selected file, passing the enum's integer
        // value as the type.
        InteropPathPreferences.SetInitialDir(openFileDialog.FileNames.First(), (int)fileType);
        // Passes the string array, so OpenItemExecute takes its array branch.
        OpenItemExecute(openFileDialog.FileNames);
      }
    }

    /// <summary>
    /// Dispatches on the lower-cased extension. .mbx always runs in Default mode whatever mode is
    /// passed, .wor and .mws use the given mode, and any other extension is opened as a table.
    /// Exceptions are swallowed, so one failing file does not stop the rest; a null path is
    /// skipped.
    /// </summary>
    private static async Task OpenOneItem(string filePath, MapBasicCommandUtilities.RunApplicationMode runApplicationMode)
	{
    	if (filePath != null)
    	{
    		try
    		{
    			switch (Path.GetExtension(filePath).ToLowerInvariant())
    			{
    				case ".mbx":
    					await _mbCommandUtilities.RunApplication(filePath, MapBasicCommandUtilities.RunApplicationMode.Default);
    					break;
    				case ".wor":
    				case ".mws":
    					await _mbCommandUtilities.OpenWorkspace(filePath, runApplicationMode);
    					break;
    				default:
    					await _mbCommandUtilities.OpenTable(filePath, null, true, true, true);
    					break;
    			}
    		}
    		catch (Exception)
    		{ }
    	}
	}

    /// <summary>
    /// async void, so callers cannot await it or observe its exceptions. If the application is not
    /// instantiated, nothing is opened and the window stays as it is.
    /// </summary>
    private static async void OpenItems(params string[] files)
    {
      bool instantiated = await MapBasicCommandUtilities.IsAppInstantiated();

      if (instantiated)
      {
        // With three files, workspaces open in NoMenu mode; a single file uses Default.
        MapBasicCommandUtilities.RunApplicationMode runApplicationMode = files.Length > 1 ? MapBasicCommandUtilities.RunApplicationMode.NoMenu : MapBasicCommandUtilities.RunApplicationMode.Default;
        foreach (var filePath in files)
        {
        	await OpenOneItem(filePath, runApplicationMode);
        }

        // Runs only after every file has been attempted, whether or not each one succeeded.
        SetApplicationVisibilityAction?.Invoke(Visibility.Visible);
        CloseWelcomeWindowAction?.Invoke(false);
      }
    }

    /// <summary>
    /// The one-second await gives the UI thread back after InLoadingState changes, so the change
    /// can be processed before opening starts. OpenItems is not awaited.
    /// </summary>
    private async void OpenItemExecute(object o)
    {
      this.InLoadingState = true;
      await Task.Delay(1000);

      if (o is string)
      {
        OpenItems((string)o);
      }
      else if (o is string[])
      {
        OpenItems((string[])o);
      }
    }

    /// <summary>
    /// Static, so every instance and the Mru* properties share these same collection objects.
    /// </summary>
    internal static FastObservableCollection<MruItem> _recentWorkspaceFilesList = new FastObservableCollection<MruItem>();
    internal static FastObservableCollection<MruItem> _recentTableFilesList = new FastObservableCollection<MruItem>();
    internal static FastObservableCollection<MruItem> _recentProgramFilesList = new FastObservableCollection<MruItem>();

    /// <summary>
    /// Sorts each path/type pair into one of three lists, casting the int value to FileType and
    /// skipping unknown types. The counter i still advances for skipped entries, so each item keeps
    /// its position in the full list: [tab, wor, tab] gives table items 0 and 2 and workspace item
    /// 1. Change notifications are suspended during the rebuild and resumed in finally, even on an
    /// exception.
    /// </summary>
    public void InitMruList(IReadOnlyCollection<KeyValuePair<string, int>> mruList)
    {
      if (mruList == null || _recentWorkspaceFilesList == null || _recentTableFilesList == null || _recentProgramFilesList == null)
        return;

      try
      {
        int i = 0;

        _recentWorkspaceFilesList.SuspendCollectionChangeNotification();
        _recentWorkspaceFilesList.Clear();

        _recentTableFilesList.SuspendCollectionChangeNotification();
        _recentTableFilesList.Clear();

        _recentProgramFilesList.SuspendCollectionChangeNotification();
        _recentProgramFilesList.Clear();
        foreach (KeyValuePair<string, int> keyValuePair in mruList)
        {
          string imageUri;
          FileType fileType = (FileType)keyValuePair.Value;
          switch (fileType)
          {
            case FileType.Table:
              imageUri = _imageBaseUri + "Mapping/openTable_16x16.png";
              // For C:\Maps\roads.tab the display name is "roads" and the full path is passed as
              // the next two arguments.
              _recentTableFilesList.Add(new MruItem(Path.GetFileNameWithoutExtension(keyValuePair.Key), keyValuePair.Key, keyValuePair.Key, imageUri, i, "Mru", fileType));
              break;
            case FileType.Workspace:
              imageUri = _imageBaseUri + "Mapping/newMap_16x16.png";
              _recentWorkspaceFilesList.Add(new MruItem(Path.GetFileNameWithoutExtension(keyValuePair.Key), keyValuePair.Key, keyValuePair.Key, imageUri, i, "Mru", fileType));
              break;
            case FileType.MapBasic:
              imageUri = _imageBaseUri + "Window/toolManager_16x16.png";
              _recentProgramFilesList.Add(new MruItem(Path.GetFileNameWithoutExtension(keyValuePair.Key), keyValuePair.Key, keyValuePair.Key, imageUri, i, "Mru", fileType));
              break;
            default:
              break;
          }
          i++;
        }

        // Reached only when the whole list was processed without an exception.
        this.ShowMruLoadingText = false;
      }
      finally
      {
        _recentWorkspaceFilesList.NotifyChanges();
        _recentTableFilesList.NotifyChanges();
        _recentProgramFilesList.NotifyChanges();
      }


    }

    public FastObservableCollection<MruItem> MruWorkspaceList
    {
      get { return _recentWorkspaceFilesList; }
    }
    public FastObservableCollection<MruItem> MruTableList
    {
      get { return _recentTableFilesList; }
    }
    public FastObservableCollection<MruItem> MruProgramList
    {
      get { return _recentProgramFilesList; }
    }


    /// <summary>
    /// Gets or sets the visibility of the recent program files list as determined by whether running .mbx files is licensed.
    /// </summary>
    public Visibility RecentProgramFilesListVisibility
    {
      get { return this._recentProgramFilesListVisibility; }
      set
      {
        if (this._recentProgramFilesListVisibility == value)
          return;

        this._recentProgramFilesListVisibility = value;
        this.OnPropertyChanged("RecentProgramFilesListVisibility");
      }
    }

    public bool ShowMruLoadingText
    {
      get { return _showMruLoadingText; }
      set
      {
        // Equals on two bools gives the same result as comparing them with !=.
        if (!Equals(_showMruLoadingText, value))
        {
          _showMruLoadingText = value;
          OnPropertyChanged("ShowMruLoadingText");
        }
      }
    }
	public string LastSessionWor
	{
		get
		{
			return InteropUtility.LastSessionWorPath;
		}
	}

	public bool LastSessionWorExists
	{ 
		get
		{
			// True only for a non-empty path that points at an existing file.
			return !String.IsNullOrEmpty(LastSessionWor) && File.Exists(LastSessionWor);
		}
    }
  }
}
