/*
 * Code-behind for the main window of a WPF uploader that sends a list of tables to a database
 * connection and can also write to an output folder. The constructor binds a UploadSettings object
 * to the UI and loads three recent-item lists (output folders, connections, and folders or table
 * files) from an XML file; SaveRecentSettings writes them back, together with a settings file,
 * when the window closes. Routed commands are registered in InitializeCommandBindings when the
 * window loads, and their CanExecute handlers read the IsBusy and IsUploading flags. StartUpload
 * and ContinueUpload run App.UploaderObj on a background task. Its Progress callback and
 * TaskComplete continuation send UI changes through the dispatcher. TaskComplete then reads
 * _pauseRequested and _stopRequested to decide whether the run was paused, stopped or finished.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shell;
using EasyLoaderCore;
using Microsoft.Win32;
using Ookii.Dialogs.Wpf;
using System.Xml;
using System.Xml.Serialization;
using AppResources = RalnoTec.Properties.Resources;
using Table = EasyLoaderCore.Table;

namespace WelviVio
{
	/// <summary>
	/// System.Windows.Window derived class that is the main UI for the app
	/// </summary>
	public partial class MainWindow : Window, INotifyPropertyChanged
	{
		#region Initializing

		/// <summary>
		/// Static recent lists shared by every MainWindow instance. LoadRecentSettings may replace
		/// these objects with the deserialized ones, which is why the combo boxes get their
		/// ItemsSource only after the file has been read.
		/// </summary>
		public static ObservableCollection<string> OutputFolders = new ObservableCollection<string>();
		public static ObservableCollection<Connection> Connections = new ObservableCollection<Connection>();
		/// <summary>
		/// Never null once the constructor has run, because a null argument is replaced with a
		/// default UploadSettings.
		/// </summary>
		public UploadSettings UploadSettings;

		#region Command Bindings

		/// <summary>
		/// Each command takes its keyboard shortcut from a resource string through GetGesture. A
		/// blank or unparsable string yields null, and the command then has no shortcut.
		/// </summary>
		private static readonly RoutedCommand DatabaseConnectionCommand = new RoutedCommand(
			"DatabaseConnectionCommand", typeof(MainWindow), GetGesture(AppResources.DatabaseConnectionCommand_Shortcut));
		public ICommand DatabaseConnectionButtonCommand { get { return DatabaseConnectionCommand; } }

		private static readonly RoutedCommand OutputDirectoryCommand = new RoutedCommand(
			"OutputDirectoryCommand", typeof(MainWindow), GetGesture(AppResources.OutputDirectoryCommand_Shortcut));
		public ICommand OutputDirectoryButtonCommand { get { return OutputDirectoryCommand; } }

		private static readonly RoutedUICommand AddTablesCommand = new RoutedUICommand(
			AppResources.AddTablesCommandText, "AddTablesCommand", typeof(MainWindow), GetGesture(AppResources.AddTablesCommand_Shortcut));
		public ICommand AddTablesButtonCommand { get { return AddTablesCommand; } }

		private static readonly RoutedUICommand AddFolderCommand = new RoutedUICommand(
			AppResources.AddFolderCommandText, "AddFolderCommand", typeof(MainWindow), GetGesture(AppResources.AddFolderCommand_Shortcut));
		public ICommand AddFolderButtonCommand { get { return AddFolderCommand; } }

		private static readonly RoutedCommand MapCatalogCommand = new RoutedCommand(
			"MapCatalogCommand", typeof(MainWindow), GetGesture(AppResources.MapCatalogCommand_Shortcut));
		public ICommand MapCatalogButtonCommand { get { return MapCatalogCommand; } }

		private static readonly RoutedCommand OptionsCommand = new RoutedCommand(
			"OptionsCommand", typeof(MainWindow), GetGesture(AppResources.OptionsCommand_Shortcut));
		/// <summary>
		/// These commands are exposed through static properties and the others through instance
		/// properties. Both kinds return the same static RoutedCommand object.
		/// </summary>
		public static ICommand OptionsButtonCommand { get { return OptionsCommand; } }

		private static readonly RoutedCommand OnlineHelpCommand = new RoutedUICommand(
			AppResources.OnlineHelpCommandText, "OnlineHelpCommand", typeof(MainWindow), GetGesture(AppResources.HelpCommand_Shortcut));
		public static ICommand OnlineHelpButtonCommand { get { return OnlineHelpCommand; } }

		private static readonly RoutedCommand OfflineHelpCommand = new RoutedUICommand(
			AppResources.OfflineHelpCommandText, "OfflineHelpCommand", typeof(MainWindow), GetGesture(AppResources.OfflineHelpCommand_Shortcut));
		public static ICommand OfflineHelpButtonCommand { get { return OfflineHelpCommand; } }

		private static readonly RoutedCommand AboutCommand = new RoutedUICommand(
			AppResources.AboutCommandText, "AboutCommand", typeof(MainWindow), GetGesture(AppResources.AboutCommand_Shortcut));
		public static ICommand AboutButtonCommand { get { return AboutCommand; } }

		private static readonly RoutedCommand StopCommand = new RoutedCommand(
			"StopCommand", typeof(MainWindow), GetGesture(AppResources.StopCommand_Shortcut));
		public ICommand StopButtonCommand { get { return StopCommand; } }

		private static readonly RoutedCommand PauseCommand = new RoutedCommand(
			"PauseCommand", typeof(MainWindow), GetGesture(AppResources.PauseCommand_Shortcut));
		public ICommand PauseButtonCommand { get { return PauseCommand; } }

		private static readonly RoutedCommand UploadCommand = new RoutedCommand(
			"UploadCommand", typeof(MainWindow), GetGesture(AppResources.UploadCommand_Shortcut));
		public ICommand UploadButtonCommand { get { return UploadCommand; } }

		/// <summary>
		/// Has no shortcut. GridViewHeaderColumnSortCommand_Executed reads the clicked
		/// GridViewColumnHeader from the event's OriginalSource.
		/// </summary>
		private static readonly RoutedCommand GridViewHeaderSortCommand = new RoutedCommand(
			"GridViewHeaderSortCommand", typeof(MainWindow));
		public ICommand GridViewHeaderColumnSortCommand { get { return GridViewHeaderSortCommand; } }

		private static readonly RoutedCommand RemoveTableCommand = new RoutedCommand(
			"RemoveTableCommand", typeof(MainWindow), GetGesture(AppResources.RemoveTableCommand_Shortcut));
		public ICommand RemoveTableButtonCommand { get { return RemoveTableCommand; } }

		private static readonly RoutedCommand ViewLogCommand = new RoutedCommand(
			"ViewLogCommand", typeof(MainWindow), GetGesture(AppResources.ViewLogCommand_Shortcut));
		public static ICommand ViewLogButtonCommand { get { return ViewLogCommand; } }

		/// <summary>
		/// Runs from MainWindow_Loaded, so none of these commands are handled before the window has
		/// loaded. A binding with no CanExecute handler is treated by WPF as always executable.
		/// </summary>
		private void InitializeCommandBindings()
		{
			CommandBindings.Add(new CommandBinding(DatabaseConnectionCommand, DatabaseConnectionButtonCommand_Executed, DatabaseConnectionButtonCommand_CanExecuted));
			// Command_CanExecute disables these editing commands while IsUploading is true,
			// including while a run is paused.
			CommandBindings.Add(new CommandBinding(OutputDirectoryCommand, OutputDirectoryButtonCommand_Executed, Command_CanExecute));
			CommandBindings.Add(new CommandBinding(AddTablesCommand, AddTablesButtonCommand_Executed, Command_CanExecute));
			CommandBindings.Add(new CommandBinding(AddFolderCommand, AddFolderButtonCommand_Executed, Command_CanExecute));
			CommandBindings.Add(new CommandBinding(MapCatalogCommand, MapCatalogButtonCommand_Executed, MapCatalogButtonCommand_CanExecute));
			CommandBindings.Add(new CommandBinding(OptionsCommand, OptionsButtonCommand_Executed, Command_CanExecute));
			// The help, about, sort and view-log commands stay available during an upload because
			// they have no CanExecute handler.
			CommandBindings.Add(new CommandBinding(OnlineHelpCommand, OnlineHelpButtonCommand_Executed));
			CommandBindings.Add(new CommandBinding(OfflineHelpCommand, OfflineHelpButtonCommand_Executed));
			CommandBindings.Add(new CommandBinding(AboutCommand, AboutButtonCommand_Executed));
			CommandBindings.Add(new CommandBinding(StopCommand, StopButtonCommand_Executed, StopCommand_CanExecute));
			CommandBindings.Add(new CommandBinding(PauseCommand, PauseButtonCommand_Executed, PauseCommand_CanExecute));
			CommandBindings.Add(new CommandBinding(UploadCommand, UploadButtonCommand_Executed, UploadCommand_CanExecute));
			CommandBindings.Add(new CommandBinding(GridViewHeaderSortCommand, GridViewHeaderColumnSortCommand_Executed));

			CommandBindings.Add(new CommandBinding(RemoveTableCommand, RemoveTableButtonCommand_Executed, Command_CanExecute));
			CommandBindings.Add(new CommandBinding(ViewLogCommand, ViewwLogCommand_Executed));
		}
		#endregion
		private void AboutButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			String version = String.Format("{0} [{1}]", Assembly.GetExecutingAssembly().GetName().Version, Thread.CurrentThread.CurrentUICulture.Name);
			var aboutText = String.Format(AppResources.AboutCommand_VersionFormat, version);
			MessageBox.Show(this, aboutText, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Information);
		}


		/// <summary>
		/// Constructor that preinitializes the <see cref="UploadSettings"/>
		/// </summary>
		/// <param name="uploadSettings">EasyLoaderCore.UploadSettings to bind to the UI</param>
		public MainWindow(UploadSettings uploadSettings)
		{
			// The window keeps a reference to the caller's settings object and edits it in place.
			UploadSettings = uploadSettings;
			if (UploadSettings == null)
				UploadSettings = new UploadSettings();
			// InitializeComponent must come before LoadRecentSettings, which sets ItemsSource and
			// selections on combo boxes created here.
			InitializeComponent();
			LoadRecentSettings();
			DataContext = UploadSettings;
			TablesList.ItemsSource = UploadSettings.Tables;
			// Points the add-tables button at the window itself so its bindings reach window
			// properties rather than the UploadSettings data context.
			AddTablesButton.DataContext = this;
			// Gives the connection status images a blank Connection to bind to when the combo box
			// selection has not supplied one yet.
			if (ConnectionErrorImg.DataContext == null || ConnectionErrorImg.DataContext.GetType() != typeof(Connection))
			{
				var emptyConnection = new Connection();
				ConnectionErrorImg.DataContext = emptyConnection;
				ConnectionWarningImg.DataContext = emptyConnection;
			}
		}

		/// <summary>
		/// Restores the saved window placement only when the app shows its UI and was not asked to
		/// start minimized, so the saved placement does not override either of those start modes.
		/// </summary>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			var noUi = false;
			var startMinimized = false;

			var app = Application.Current as App;
			if (app != null)
			{
				noUi = app.AppConfiguration.NoUi;
				startMinimized = app.AppConfiguration.StartMinimized;
			}

			if (!noUi && !startMinimized)
			{
				WindowPlacement.SetPlacement(this, Properties.Settings.Default.MainWindowPlacement);
			}
		}
		#endregion

		#region Loading
		/// <summary>
		/// Returns null both when nothing is selected and when the selected connection has an empty
		/// string. Callers therefore need only one null check. Change notification is raised by
		/// hand from the selection handler and after the connection dialog closes.
		/// </summary>
		public string CurrentConnectionString
		{
			get
			{
				var conn = DatabaseConnectionComboBox.SelectedItem as Connection;
				if (conn != null)
				{
					if (string.IsNullOrEmpty(conn.ConnectionString))
						return null;
					return conn.ConnectionString;
				}
				return null;
			}
		}

		/// <summary>
		/// Most-recent-first list of folders and table file paths, capped at MaxMruItems. The
		/// add-tables context menu is rebuilt from it.
		/// </summary>
		public ObservableCollection<string> FoldersAndTables = new ObservableCollection<string>();

		/// <summary>
		/// Starts at the user's documents folder and then follows the folder of the first file
		/// picked in the add-tables dialog.
		/// </summary>
		private string _openDialogPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

		/// <summary>
		/// Skips a folder that is already present, comparing case-insensitively. Insertion is at
		/// index 1 because index 0 holds the placeholder entry added by LoadRecentSettings, so this
		/// method relies on that entry already existing.
		/// </summary>
		private void AddOutputFolder(string folder)
		{
			if (OutputFolders.Any(s => String.Compare(s, folder, StringComparison.CurrentCultureIgnoreCase) == 0)) return;
			// The cap counts the placeholder too. With 15 entries, an insert makes 16 and the
			// oldest, last entry is dropped.
			OutputFolders.Insert(1, folder);
			if (OutputFolders.Count > MaxMruItems)
				OutputFolders.RemoveAt(OutputFolders.Count - 1);
		}

		/// <summary>
		/// New items go to the front, duplicates are ignored case-insensitively, and the context
		/// menu is rebuilt after every accepted insert.
		/// </summary>
		private void AddToFoldersAndTablesMru(string item)
		{
			if (FoldersAndTables.Any(s => String.Compare(s, item, StringComparison.CurrentCultureIgnoreCase) == 0)) return;
			FoldersAndTables.Insert(0, item);
			if (FoldersAndTables.Count > MaxMruItems)
				FoldersAndTables.RemoveAt(FoldersAndTables.Count - 1);
			AddTablesButton_UpdateMru();
		}


		/// <summary>
		/// If any existing entry compares equal using the == operator, that entry merges the
		/// incoming one and nothing is inserted. Otherwise the new connection goes to the front,
		/// and the list is capped at MaxConnectionItems.
		/// </summary>
		private void AddConnection(Connection connection)
		{
			if (Connections.Any(s => { if (s == connection) { s.Merge(connection); return true; } return false; }))
				return;
			Connections.Insert(0, connection);
			if (Connections.Count > MaxConnectionItems)
				Connections.RemoveAt(Connections.Count - 1);
		}

		/// <summary>
		/// Adds the placeholder "new connection" entry, recognised elsewhere by its friendly name.
		/// SaveRecentSettings leaves it out, MapCatalog is disabled for it, and editing it in the
		/// connection dialog creates a fresh placeholder.
		/// </summary>
		private void AddNewConnection()
		{
			var newConn = new Connection();
			newConn.FriendlyName = AppResources.Connection_NewConnectionFriendlyName;
			AddConnection(newConn);
		}

		/// <summary>
		/// File name used both in the roaming application data folder and next to the executable.
		/// </summary>
		private const string RecentFile = @"WelviVio.Recent.xml";

		/// <summary>
		/// Chosen by LoadRecentSettings. It is where SaveRecentSettings writes, and
		/// SaveSettingsFile also uses its folder for the default settings file path.
		/// </summary>
		private string _recentFileLocation;
		/// <summary>
		/// The output-folder cap includes the placeholder entry, so at most 14 real folders are
		/// kept. Connections allow 16 entries, including the new-connection placeholder.
		/// </summary>
		private const int MaxMruItems = 15;
		private const int MaxConnectionItems = 16;


		/// <summary>
		/// Looks in the roaming application data folder first and then next to the executable.
		/// Whichever file is found becomes the save location; if neither exists, saves go to
		/// application data. Any read or deserialization error is swallowed and the defaults below
		/// apply. After that, the method fills and selects both combo boxes and builds the
		/// add-tables menu.
		/// </summary>
		private void LoadRecentSettings()
		{
			try
			{
				var appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				var exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				var fileLoc = Path.Combine(appPath, RecentFile);

				// Try to find the file either in the roaming app data path or alongside the exe
				if (!File.Exists(fileLoc))
					fileLoc = Path.Combine(exePath ?? "", RecentFile);

				// DTD processing is prohibited on the reader before the SaveState is deserialized.
				if (File.Exists(fileLoc))
				{
					_recentFileLocation = fileLoc;

					using (XmlTextReader reader = new XmlTextReader(fileLoc))
					{
						reader.DtdProcessing = DtdProcessing.Prohibit;
						var xs = new XmlSerializer(typeof(SaveState));
						var saveState = xs.Deserialize(reader) as SaveState;
						if (saveState != null)
						{
							// Replaces the static collections with the deserialized ones rather
							// than copying items into them.
							OutputFolders = saveState.OutputFolders;
							Connections = saveState.Connections;
							FoldersAndTables = saveState.FoldersAndTables;
						}
					}
				}
				else
				{
					//save the recents file where the end user can read and write it
					_recentFileLocation = Path.Combine(appPath, RecentFile);
				}
			}
			catch (Exception)
			{
			}

			// The placeholder is inserted at the front on every load; SaveRecentSettings filters
			// it out, so it does not pile up in the file. If it is the only entry, the documents
			// folder is added as a default choice.
			OutputFolders.Insert(0, AppResources.OutputFolder_NoTabFiles);
			if (OutputFolders.Count == 1)
				AddOutputFolder(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

			if (!String.IsNullOrEmpty(UploadSettings.OutputDirectory))
				AddOutputFolder(UploadSettings.OutputDirectory);

			OutputDirectoryComboBox.ItemsSource = OutputFolders;
			// Selects the configured output directory when there is one, otherwise the placeholder
			// at index 0, which means no output folder.
			if (!String.IsNullOrEmpty(UploadSettings.OutputDirectory))
				OutputDirectoryComboBox.SelectedItem = UploadSettings.OutputDirectory;
			else
				OutputDirectoryComboBox.SelectedIndex = 0;


			// AddConnection puts the settings connection at the front, or merges it into an equal
			// entry. AddNewConnection then adds the placeholder, which goes to index 0 unless an
			// equal entry absorbs it.
			if (UploadSettings.connection != null)
				AddConnection(UploadSettings.connection);
			AddNewConnection();
			DatabaseConnectionComboBox.ItemsSource = Connections;
			// With several entries and a configured connection, the matching entry is selected. A
			// lone entry is selected directly. With several entries and no configured connection,
			// nothing is selected and the connection button is disabled until the user picks one.
			if (Connections.Count > 1 && UploadSettings.connection != null)
			{
				for (int i = 0; i < Connections.Count; i++)
					if (Connections[i] == UploadSettings.connection)
					{
						DatabaseConnectionComboBox.SelectedIndex = i;
						break;
					}
			}
			else if (Connections.Count == 1)
				DatabaseConnectionComboBox.SelectedIndex = 0;
			else
				DatabaseConnectionButton.IsEnabled = false;

			AddTablesButton_UpdateMru();
		}



		/// <summary>
		/// Saves the recent collections to the roaming app location
		/// </summary>
		private void SaveRecentSettings()
		{
			// Serializes the three recent lists to _recentFileLocation and then writes the
			// settings file. Any exception is swallowed, and a failure while writing the XML also
			// skips SaveSettingsFile.
			try
			{
				using (var writer = new XmlTextWriter(_recentFileLocation, Encoding.UTF8))
				{
					// Entries are filtered with an ordinal compare against the placeholder
					// friendly name, so only the placeholder is dropped.
					var connectionMru = new ObservableCollection<Connection>();
					foreach (var connection in Connections)
						if (String.CompareOrdinal(connection.FriendlyName, AppResources.Connection_NewConnectionFriendlyName) != 0)
							connectionMru.Add(connection);

					var outputFolderMru = new ObservableCollection<string>();
					// Leaves out the output-folder placeholder, which LoadRecentSettings inserts
					// again on the next start.
					foreach (var folder in OutputFolders.Where(s => String.CompareOrdinal(s, AppResources.OutputFolder_NoTabFiles) != 0))
						outputFolderMru.Add(folder);

					var saveState = new SaveState { OutputFolders = outputFolderMru, Connections = connectionMru, FoldersAndTables=FoldersAndTables };
					writer.Formatting = Formatting.Indented;
					var xs = new XmlSerializer(typeof(SaveState));
					xs.Serialize(writer, saveState);
					writer.Flush();
				}
				// Only reached after the recent file has been written and its writer disposed.
				SaveSettingsFile();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Saves the Udpload Settings file alongside the roaming path file
		/// </summary>
		private void SaveSettingsFile()
		{
			// Save the UploadSettings to alongside the recent files
			if (String.IsNullOrEmpty(OutputDirectoryComboBox.Text) || String.CompareOrdinal(AppResources.OutputFolder_NoTabFiles, OutputDirectoryComboBox.Text) == 0)
				UploadSettings.OutputDirectory = null;
			else
				UploadSettings.OutputDirectory = OutputDirectoryComboBox.Text;

			// Takes the connection shown in the combo box. Just above, an empty output folder or
			// the placeholder is stored as null so that no output folder is used.
			UploadSettings.connection = DatabaseConnectionComboBox.SelectionBoxItem as Connection;

			// Save the settings file
			string settingsPath = ((App)Application.Current).AppConfiguration.SaveCommandFileName;
			// Uses the file name given in the app configuration when there is one. Otherwise it
			// builds "<assembly name>.Settings.rsp" in the same folder as the recent file.
			if (string.IsNullOrEmpty(settingsPath))
			{
				settingsPath = Path.Combine(Path.GetDirectoryName(_recentFileLocation) ?? "", Assembly.GetExecutingAssembly().GetName().Name + @".Settings.rsp");
			}

			((App)Application.Current).SaveOptionsFile(UploadSettings, settingsPath);
		}
		#endregion

		#region Events

		/// <summary>
		/// Command bindings are registered here, after the visual tree exists.
		/// </summary>
		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			InitializeCommandBindings();

			// Starts at once when the settings were not marked as start-paused and already hold
			// tables, for example tables supplied at launch.
			if (!UploadSettings.StartPaused && UploadSettings.Tables != null && UploadSettings.Tables.Count > 0)
				StartUpload();
		}

		/// <summary>
		/// Opens the modal catalog dialog for the connection shown in the combo box. A
		/// non-Connection item does nothing.
		/// </summary>
		private void MapCatalogButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var conn = DatabaseConnectionComboBox.SelectionBoxItem as Connection;
			if (conn != null)
			{
				var mapCatalogDialog = new MapCatalogDialog(conn);
				mapCatalogDialog.Owner = this;
				mapCatalogDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Requires a real connection (not the placeholder) and no upload in progress.
		/// </summary>
		private void MapCatalogButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			var conn = DatabaseConnectionComboBox.SelectionBoxItem as Connection;
			// Disable the map catalog button initially
			e.CanExecute = conn != null && String.CompareOrdinal(conn.FriendlyName, AppResources.Connection_NewConnectionFriendlyName) != 0 && !IsUploading;
		}

		/// <summary>
		/// Lowercases the UI culture name and remaps two cultures before formatting the help URL
		/// pattern. For example, "pt-PT" becomes "pt-pt", then "pt-br". Process.Start hands the URL
		/// to the system's default handler, and errors are not caught here.
		/// </summary>
		private void OnlineHelpButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var appCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower()
								.Replace("da-da", "da-dk")	// Danish .net is different than Danish
								.Replace("pt-pt", "pt-br"); // Support "pt-br for "pt"
			var url = String.Format(Properties.Settings.Default.Online_Help_URL_Pattern, appCulture);
			if (!String.IsNullOrWhiteSpace(url))
			{
				//Open the Url
				Process.Start(url);
			}
		}

		/// <summary>
		/// Builds the help file name from the two-letter language code (for example "de") and looks
		/// for it in the executable's folder. Any failure to open the file shows the not-found
		/// message with the full path.
		/// </summary>
		private void OfflineHelpButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			var offline_help_file = String.Format(AppResources.Offline_Help_FilePath, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
			var fileLoc = Path.Combine(exePath ?? "", offline_help_file);
			try
			{
				Process.Start(fileLoc);
			}
			catch
			{
				MessageBox.Show(string.Format(AppResources.Err_Help_File_Not_Found, fileLoc), AppResources.Main_Title);
			}
		}

		/// <summary>
		/// If the options dialog throws, the error is shown and UploadSettings keeps its previous
		/// options unless the copy back had already run.
		/// </summary>
		private void OptionsButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				// Do a deep copy because the options may be edited, but the user may cancel out
				var settingsCopy = new UploadSettings();
				settingsCopy.CopyOptionsFrom(UploadSettings);

				var optionsDialog = new OptionsDialog(settingsCopy);
				optionsDialog.Owner = this;

				var result = optionsDialog.ShowDialog();

				// Only save the copied options if the options dialog was successful (i.e. saved the changes)
				if (result.HasValue && result.Value)
					UploadSettings.CopyOptionsFrom(settingsCopy);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Opens the uploader's log file with its default program. Nothing happens when the path is
		/// empty or the file does not exist.
		/// </summary>
		private void ViewwLogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var logFilePath = ((App)Application.Current).UploaderObj.GetLogFullPath();
			try
			{
				//Open the log file if it exists
				if (!String.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
					Process.Start(logFilePath);
			}
			catch
			{
				MessageBox.Show(string.Format(AppResources.Err_Help_File_Not_Found, AppResources.Offline_Help_FilePath), AppResources.Main_Title);
			}
		}

		/// <summary>
		/// Thin wrapper for callers that only need the error and warning counts.
		/// </summary>
		private void CountErrors(out int errors, out int warnings)
		{
			int tables, uploaded;
			Stats(out tables, out uploaded, out errors, out warnings);
		}

		/// <summary>
		/// Each status flag is counted independently, so a table can count as both uploaded and
		/// having a warning. The value put in tables is the full list size.
		/// </summary>
		private void Stats(out int tables, out int uploaded, out int errors, out int warnings)
		{
			tables = UploadSettings.Tables.Count;
			uploaded = errors = warnings = 0;
			foreach (var t in UploadSettings.Tables)
			{
				if (t.TableUploadStatus.HasError)
					++errors;
				if (t.TableUploadStatus.HasWarning)
					++warnings;
				if (t.TableUploadStatus.Uploaded)
					++uploaded;
			}
		}

		/// <summary>
		/// Set by the first Progress call of a run with a positive row total, so the progress bar
		/// range is set once per run.
		/// </summary>
		private bool _progressCalled;
		/// <summary>
		/// Set by the pause command and read by TaskComplete and the upload command, which continue
		/// the run instead of starting a new one.
		/// </summary>
		private bool _pauseRequested;
		/// <summary>
		/// Set by the stop command. TaskComplete checks it after the pause flag.
		/// </summary>
		private bool _stopRequested;
		/// <summary>
		/// Start of the current run. ContinueUpload does not reset it, so elapsed time after a
		/// pause includes the paused period.
		/// </summary>
		private DateTime _startTime;
		/// <summary>
		/// The running upload task, or null when none is running. The upload, pause and stop
		/// commands use this null test to decide what to do. Because the field is static, it is
		/// shared across window instances.
		/// </summary>
		private static Task _task;
		/// <summary>
		/// A new source is created for each start or continue and disposed by TaskComplete.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

		/// <summary>
		/// Called by the uploader from the background task. All UI work is queued to the dispatcher
		/// at Render priority, so the arguments are captured and applied asynchronously. A row
		/// total of zero shows the connecting message with a full bar.
		/// </summary>
		private void Progress(Table currentTable, int tableIndex, int totalTables, long rowsUploadedAllTables, long allTablesRowCount)
		{
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render,
				 new Action(() =>
				 {
					 // The minimum is 1 and the maximum is the total row count of all tables, set
					 // on the first call whose total is positive.
					 if (!_progressCalled && allTablesRowCount > 0)
					 {
						 ProgressBar.Minimum = 1;
						 ProgressBar.Maximum = allTablesRowCount;
						 // Set a (128, 23, 225) colored bar
						 ProgressBar.Foreground = new SolidColorBrush(Color.FromArgb(0xff, 0x80, 0x17, 0xe1));
						 _progressCalled = true;
					 }

					 if (allTablesRowCount > 0)
					 {
						 ProgressBar.Value = rowsUploadedAllTables;
						 // The taskbar fraction divides by max - min + 1, which equals the row
						 // total. For example, 250 of 1000 rows gives 250 / (1000 - 1 + 1) = 0.25.
						 TaskbarItemInfo.ProgressValue = ProgressBar.Value / (ProgressBar.Maximum - ProgressBar.Minimum + 1);

						 var elapsed = DateTime.Now - _startTime;
						 // Drops fractional seconds so the "g" format shows something like 0:01:05
						 // rather than 0:01:05.1234567.
						 var elapsedNoFractionalSeconds = new TimeSpan(elapsed.Days, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);

						 int errors, warnings;
						 CountErrors(out errors, out warnings);

						 // The error suffix stays empty unless some table has an error or a
						 // warning.
						 var hasErrors = (errors == 0 && warnings == 0) ? "" : string.Format(AppResources.Uploading_TablesWithErrors, errors, warnings);

						 // When append-all is on and the current table's server name matches the
						 // append-all target, a different message is used that also shows the base
						 // operation.
						 if (UploadSettings.AppendAll && UploadSettings.AppendAllServerTableName == currentTable.ServerTableNameString)
						 {
							 StatusMessage.Text = string.Format(AppResources.UploadingTableAppendAll_Progress_Msg,
								 tableIndex + 1, totalTables, currentTable.ServerTableNameString,
								 currentTable.TableUploadStatus.currentRowReported, currentTable.TableUploadStatus.rowCount, elapsedNoFractionalSeconds.ToString("g"), hasErrors, UploadSettings.AppendAllBaseOperation);
						 }
						 else
						 {
							 StatusMessage.Text = string.Format(AppResources.UploadingTable_Progress_Msg,
								 tableIndex + 1, totalTables, currentTable.ServerTableNameString,
								 currentTable.TableUploadStatus.currentRowReported, currentTable.TableUploadStatus.rowCount, elapsedNoFractionalSeconds.ToString("g"), hasErrors);
						 }


						 // Selects and scrolls to the table being uploaded, so the list follows
						 // the progress.
						 TablesList.SelectedIndex = tableIndex;
						 TablesList.ScrollIntoView(TablesList.SelectedItem);
						 TaskbarItemInfo.ProgressState = errors > 0 ? TaskbarItemProgressState.Error : TaskbarItemProgressState.Normal;
						 // Red when any table has an error, yellow when only warnings exist,
						 // otherwise the same purple colour set on the first call.
						 ProgressBar.Foreground = errors > 0 ? Brushes.Red
							 : warnings > 0 ? Brushes.Yellow
							 : new SolidColorBrush(Color.FromArgb(0xff, 0x80, 0x17, 0xe1));
					 }
					 else
					 {
						 ProgressBar.Value = 1;
						 TaskbarItemInfo.ProgressValue = 1;
						 StatusMessage.Text = string.Format(AppResources.Uploading_Connecting_Msg);
					 }

					 // Forces repaints so the updates show even while the dispatcher is busy.
					 ProgressBar.InvalidateVisual();
					 StatusMessage.InvalidateVisual();
					 TablesList.InvalidateVisual();
				 }));
		}

		/// <summary>
		/// Validates before anything changes. The placeholder or an empty folder means no output
		/// folder, while a folder that does not exist aborts with a warning. A connection with no
		/// connection string also aborts. The method then resets the flags and the UI, clears each
		/// table's status, and starts the uploader on a pool thread.
		/// </summary>
		private void StartUpload()
		{
			// If no output directory was requested, set it to null so it't not output
			if (String.IsNullOrEmpty(OutputDirectoryComboBox.Text) || String.CompareOrdinal(AppResources.OutputFolder_NoTabFiles, OutputDirectoryComboBox.Text) == 0)
				UploadSettings.OutputDirectory = null;
			else
			{
				if (!Directory.Exists(OutputDirectoryComboBox.Text))
				{
					MessageBox.Show(String.Format(AppResources.OutputFolder_NotExists_Error_Msg, OutputDirectoryComboBox.Text),
						AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}
				UploadSettings.OutputDirectory = OutputDirectoryComboBox.Text;
			}

			// The combo box selection is stored into the settings here, so the uploader uses
			// whatever is shown.
			UploadSettings.connection = DatabaseConnectionComboBox.SelectionBoxItem as Connection;
			if (UploadSettings.connection == null || String.IsNullOrEmpty(UploadSettings.connection.ConnectionString))
			{
				MessageBox.Show(AppResources.Connection_NotValid_Error_Msg, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			// Both request flags are cleared so that TaskComplete for this run only reacts to
			// requests made during it.
			_stopRequested = false;
			_pauseRequested = false;
			UploadButton.IsEnabled = false;
			PauseButton.IsEnabled = true;
			EndButton.IsEnabled = true;

			// IsBusy blocks a second start and enables pause. IsUploading disables editing
			// commands and enables stop.
			IsBusy = true;
			IsUploading = true;

			_progressCalled = false;
			ProgressBar.Value = 0;
			ProgressBar.Foreground = Brushes.Green; //This provides a visual indicator of initial connection problems - anticipatory
			ProgressBar.Visibility = Visibility.Visible;
			StatusMessage.Visibility = Visibility.Visible;

			TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Normal;
			_cancellationTokenSource = new CancellationTokenSource();

			// Clears per-table results from any earlier run so Stats and the status images reflect
			// only this run.
			foreach (var t in UploadSettings.Tables)
				t.TableUploadStatus.Reset();

			_startTime = DateTime.Now;

			// The lambda reads _cancellationTokenSource when the task starts, so the source must
			// be assigned before Task.Run, as it is above.
			_task = Task.Run(() =>
			{
				((App)Application.Current).UploaderObj.StartUpload(
							UploadSettings,
							Progress,
							_cancellationTokenSource.Token);
			});

			// TaskComplete runs as a continuation, not on the UI thread's message loop, which is
			// why it reaches controls through the dispatcher.
			_task.ContinueWith(TaskComplete);
		}

		/// <summary>
		/// Resumes a paused run. It skips validation, table status reset and the start-time reset,
		/// and leaves IsUploading alone, since it stays true across a pause. The uploader's
		/// ContinueUpload is called instead of StartUpload.
		/// </summary>
		private void ContinueUpload()
		{
			_stopRequested = false;
			_pauseRequested = false;
			UploadButton.IsEnabled = false;
			PauseButton.IsEnabled = true;
			EndButton.IsEnabled = true;

			// _progressCalled is cleared so the progress bar range is set again from the
			// uploader's totals.
			IsBusy = true;

			_progressCalled = false;
			ProgressBar.Visibility = Visibility.Visible;
			StatusMessage.Visibility = Visibility.Visible;

			TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Normal;
			_cancellationTokenSource = new CancellationTokenSource();

			_task = Task.Run(() =>
			{
				((App)Application.Current).UploaderObj.ContinueUpload(
							UploadSettings,
							Progress,
							_cancellationTokenSource.Token);
			});

			_task.ContinueWith(TaskComplete);
		}


		/// <summary>
		/// Assumes a token source exists. The pause and stop commands only call this when _task is
		/// not null.
		/// </summary>
		private void RequestCancellation()
		{
			_cancellationTokenSource.Cancel();
		}


		/// <summary>
		/// Queued at the same Render priority as earlier status updates, so the text is appended
		/// after a message set by an earlier queued action.
		/// </summary>
		private void AppendStatusText(string message)
		{
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() =>
			{
				StatusMessage.Text += message;
			}));
		}

		/// <summary>
		/// Finishes a stopped run. IsUploading is cleared at once, a summary is queued, the stopped
		/// notice is appended, and FinishUpload runs on the calling thread. A final command requery
		/// is queued at ApplicationIdle so button states refresh after the queued UI work.
		/// </summary>
		private void StopUpload()
		{
			// Clearing this first lets Command_CanExecute re-enable the editing commands on the
			// next requery.
			IsUploading = false;

			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() =>
			{
				UploadButton.IsEnabled = true;
				PauseButton.IsEnabled = false;
				EndButton.IsEnabled = false;

				int errors;
				int uploaded;
				int warnings;
				var tables = 0;
				Stats(out tables, out uploaded, out errors, out warnings);
				TaskbarItemInfo.ProgressState = errors > 0 || UploadSettings.connection.HasError ? TaskbarItemProgressState.Error : TaskbarItemProgressState.Normal;
				var elapsed = DateTime.Now - _startTime;
				var elapsedNoFractionalSeconds = new TimeSpan(elapsed.Days, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
				StatusMessage.Text = string.Format(AppResources.UploadingTable_Done_Msg, uploaded, tables - uploaded, errors, warnings, elapsedNoFractionalSeconds.ToString("g"));

				CommandManager.InvalidateRequerySuggested();
			}));

			AppendStatusText(AppResources.Uploading_Stopped);

			((App)Application.Current).UploaderObj.FinishUpload(UploadSettings, true);
			// ApplicationIdle runs after the Render-priority updates above, so CanExecute sees the
			// final state.
			Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() =>
			{
				CommandManager.InvalidateRequerySuggested();
			}));
		}


		/// <summary>
		/// Checks the pause request or cancellation first, then the stop request or a fault, then
		/// normal completion. A pause keeps IsUploading true so stop and continue stay available,
		/// and it prevents quit-when-done.
		/// </summary>
		private void TaskComplete(Task task)
		{
			var shouldShutdown = true;
			try
			{
				// A pause leaves _pauseRequested set, so the next upload command calls
				// ContinueUpload once _task has been cleared below.
				if (_pauseRequested || task.IsCanceled)
				{
					Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() =>
					{
						UploadButton.IsEnabled = true;
						PauseButton.IsEnabled = false;
						TaskbarItemInfo.ProgressState = System.Windows.Shell.TaskbarItemProgressState.Paused;
						CommandManager.InvalidateRequerySuggested();
					}));
					AppendStatusText(AppResources.Uploading_Paused);
					shouldShutdown = false;
				}
				else if (_stopRequested || task.IsFaulted)
				{
					// Covers a stop request and a task that ended with an exception.
					StopUpload();
				}
				else if (task.IsCompleted)
				{
					// On normal completion the summary and colours also take the connection's own
					// error and warning flags into account, not only the per-table counts.
					IsUploading = false;

					Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() =>
					{
						UploadButton.IsEnabled = true;
						PauseButton.IsEnabled = false;
						EndButton.IsEnabled = false;

						int tables, uploaded, errors, warnings;
						Stats(out tables, out uploaded, out errors, out warnings);
						TaskbarItemInfo.ProgressState = (errors > 0 || UploadSettings.connection.HasError)
							 ? TaskbarItemProgressState.Error : TaskbarItemProgressState.Normal;
						ProgressBar.Foreground = (errors > 0 || UploadSettings.connection.HasError) ? Brushes.Red
						  : (warnings > 0 || UploadSettings.connection.HasWarning) ? Brushes.Yellow
						  : new SolidColorBrush(Color.FromArgb(0xff, 0x80, 0x17, 0xe1));

						var elapsed = DateTime.Now - _startTime;
						var elapsedNoFractionalSeconds = new TimeSpan(elapsed.Days, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
						StatusMessage.Text = string.Format(AppResources.UploadingTable_Done_Msg, uploaded, tables - uploaded, errors, warnings, elapsedNoFractionalSeconds.ToString("g"));

						// When the connection failed and no table was uploaded, this fills the
						// taskbar indicator, which is shown in the error state set above.
						if (UploadSettings.connection.HasError
							&& uploaded == 0)
							TaskbarItemInfo.ProgressValue = 100;

						CommandManager.InvalidateRequerySuggested();
					}));

					// The final notice is chosen by connection state: error first, then warning,
					// then plain completion.
					if (UploadSettings.connection.HasError)
						AppendStatusText(AppResources.Uploading_ConnectionError);
					else if (UploadSettings.connection.HasWarning)
						AppendStatusText(AppResources.Uploading_Completed_ConnectionWarning);
					else
						AppendStatusText(AppResources.Uploading_Completed);
				}

				// Runs for every outcome, including pause.
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() => TablesList.IsEnabled = true));

				// Clearing both fields marks the window idle for the upload, pause and stop
				// commands. This is skipped if an exception occurs earlier in the try block.
				_task.Dispose();
				_task = null;
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
			}
			finally
			{
				// IsBusy is cleared even if handling above throws. Shutdown is queued at Send
				// priority, ahead of other pending work, and only for a stopped or finished run
				// with QuitWhenDone set.
				IsBusy = false;
				if (shouldShutdown && UploadSettings.QuitWhenDone)
				{
					Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
					{
						Application.Current.Shutdown();
					}));
				}
			}
		}


		/// <summary>
		/// True from StartUpload or ContinueUpload until TaskComplete ends. The upload command
		/// needs it false and the pause command needs it true. PropertyChanged is raised only when
		/// the value changes.
		/// </summary>
		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}

			set
			{
				if (value != _isBusy)
				{
					_isBusy = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// True from StartUpload until a run finishes or is stopped, and unchanged by a pause. The
		/// stop command needs it true; the editing, catalog and connection commands need it false.
		/// </summary>
		public bool IsUploading
		{
			get
			{
				return _isUploading;
			}

			set
			{
				if (value != _isUploading)
				{
					_isUploading = value;
					OnPropertyChanged();
				}
			}
		}


		private bool _isBusy;
		private bool _isUploading;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name. CurrentConnectionString has no
		/// setter, so its name is passed explicitly.
		/// </summary>
		public void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Upload needs at least one table and no run in progress, where a paused run has already
		/// cleared IsBusy.
		/// </summary>
		private void UploadCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !IsBusy && UploadSettings.Tables.Count > 0;
		}
		private void PauseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsBusy;
		}

		private void StopCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsUploading;
		}
		/// <summary>
		/// Shared by the output-folder, add, remove and options commands.
		/// </summary>
		private void Command_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !IsUploading;
		}

		/// <summary>
		/// Opens a multi-select file dialog filtered by a resource pattern, starting in the last
		/// used folder. The chosen files go to AddTablesCommand_Executed.
		/// </summary>
		private void AddTablesButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// Configure open file dialog box
			var dlg = new OpenFileDialog();
			dlg.Multiselect = true;
			dlg.Filter = AppResources.AddTables_Dialog_Filter; // Filter files by extension
			dlg.InitialDirectory = _openDialogPath;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			// Show open file dialog box
			var result = dlg.ShowDialog();

			// Process open file dialog box results
			if (result == true)
			{
				AddTablesCommand_Executed(dlg.FileNames);
				// The next dialog opens in the folder of the first selected file.
				if (dlg.FileNames.Any())
					_openDialogPath = Path.GetDirectoryName(Path.GetFullPath(dlg.FileNames[0]));
			}
		}

		/// <summary>
		/// Accepts a string array from the file dialog, or any other object whose ToString is a
		/// single path, such as a recent-menu item's parameter. Null is ignored.
		/// </summary>
		private void AddTablesCommand_Executed(object param)
		{
			if (param == null)
			{
				return;
			}
			string[] paths;
			if (param is String[])
				paths = (string[])param;
			else
				paths = new[] { param.ToString() };
			foreach (var t in paths)
			{
				var canAdd = true;
				// A file is skipped when any table already has exactly the same FileName. The
				// comparison is case-sensitive, unlike the recent-list checks.
				foreach (var ut in UploadSettings.Tables.Where(ut => ut.FileName == t))
				{
					canAdd = false;
					break;
				}
				if (canAdd)
				{
					UploadSettings.Tables.Add(new Table(t,true));
					AddToFoldersAndTablesMru(t);
				}
			}
		}


		/// <summary>
		/// Removes every selected table and also the table passed as the command parameter, then
		/// drops the removed tables' source folders from the app configuration.
		/// </summary>
		private void RemoveTableButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var removedList = new List<Table>();
			Table table;
			if (TablesList.SelectedItems.Count > 0)
			{
				// Removing a table from UploadSettings.Tables, the list's ItemsSource, also
				// removes it from SelectedItems. That is what lets the loop keep taking the first
				// selected item.
				while (TablesList.SelectedItems.Count > 0)
				{
					table = TablesList.SelectedItems[0] as Table;
					if (table != null && UploadSettings.Tables.Remove(table))
					{
						removedList.Add(table);
					}
				}
			}

			// Handles a command parameter that is a Table, which may be a row outside the current
			// selection.
			table = e.Parameter as Table;
			if (table != null && UploadSettings.Tables.Remove(table))
			{
				removedList.Add(table);
			}

			// Remove the source folders
			var app = Application.Current as App;
			if (app != null)
			{
				app.AppConfiguration.RemoveSourceFolders(removedList);
			}
		}


		/// <summary>
		/// Checking or unchecking the box applies the same value to every selected table, not just
		/// the row clicked.
		/// </summary>
		private void CatalogTableCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			CheckUnCheckCatalogTable(true);
		}

		private void CatalogTableCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			CheckUnCheckCatalogTable(false);
		}

		/// <summary>
		/// Items that are not Table objects are skipped.
		/// </summary>
		private void CheckUnCheckCatalogTable(bool value)
		{
			foreach (var t in TablesList.SelectedItems)
			{
				var table = t as Table;
				if (table != null)
					table.AddToMapCatalog = value;
			}
		}


		/// <summary>
		/// Guards against re-entry. It is set while an operation is pushed to many rows, so
		/// selection changes raised during that update are not handled again.
		/// </summary>
		private bool _listUpdateInProgress = false;


		/// <summary>
		/// SelectionChanged bubbles, so the Handled check stops an enclosing element's copy of this
		/// handler from applying the change a second time.
		/// </summary>
		private void OperationComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.Handled)
				return;
			e.Handled = true;

			if (!_listUpdateInProgress && e.AddedItems != null && e.AddedItems.Count > 0)
			{
				if (e.AddedItems[0] is Operation)
				{
					// AppendAll returns true when it has already applied the change and null when
					// its dialog was cancelled. Only false, which is also the value when one row
					// or a non-append operation is selected, applies the chosen operation to every
					// selected row.
					var dialogResult = false as bool?;
					_listUpdateInProgress = true;

					// If the user has selected an append operation
					if (TablesList.SelectedItems.Count > 1 && Operation.OptionAppendAll == (Operation)e.AddedItems[0])
					{
						// Picking the append-all operation with several rows selected opens the
						// append dialog instead of copying the operation.
						dialogResult = AppendAll();
					}

					// If they havne't chosed any popup box option
					if (dialogResult==false)
					{
						// Apple all selcted rows with same operation
						foreach (var item in TablesList.SelectedItems)
						{
							var table = item as Table;
							if (table != null)
								table.Operation = (Operation)e.AddedItems[0];
						}
					}

					_listUpdateInProgress = false;
				}
			}
		}

		/// <summary>
		/// Pressing C on a focused row sets every selected table's catalog flag to the opposite of
		/// the primary selected table's value. For example, if the primary row is unchecked, all
		/// selected rows become checked.
		/// </summary>
		private void TablesList_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.C && Keyboard.FocusedElement is ListViewItem)
			{
				var table = TablesList.SelectedItem as Table;
				if (table != null)
				{
					// Marking the key handled keeps the C from reaching the list's own keyboard
					// handling.
					CheckUnCheckCatalogTable(!table.AddToMapCatalog);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Up and Down move a single selection to the row above the first selected row or below the
		/// last one. For example, with rows 2 and 5 selected, Down selects only row 6. Focus then
		/// goes to that row's server-table-name text box. Movement stops at the ends of the list.
		/// </summary>
		private void ServerTableNameText_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Up)
			{
				if (TablesList.SelectedItems.Count > 0)
				{
					// Computed from the first selected item, so a multi-selection shrinks to one
					// row.
					var selectedIndex = TablesList.Items.IndexOf(TablesList.SelectedItems[0]) - 1;
					if (selectedIndex >= 0)
					{
						TablesList.SelectedItem =
							 TablesList.Items[selectedIndex];

						TablesList.ScrollIntoView(TablesList.SelectedItem);
						UIElement itemToFocus = TablesList.ItemContainerGenerator.ContainerFromItem(TablesList.SelectedItem) as UIElement;
						if (itemToFocus != null)
						{
							itemToFocus.Focus();
							UIElement child = FindChild(itemToFocus, "ServerTableNameText") as UIElement;
							if (child != null)
							{
								Keyboard.Focus(child);
							}
						}
						e.Handled = true;
					}
				}
			}
			else if (e.Key == Key.Down)
			{
				if (TablesList.SelectedItems.Count > 0)
				{
					// Computed from the last selected item.
					var selectedIndex = TablesList.Items.IndexOf(TablesList.SelectedItems[TablesList.SelectedItems.Count - 1]) + 1;
					if (selectedIndex < TablesList.Items.Count)
					{
						TablesList.SelectedItem =
							 TablesList.Items[selectedIndex];

						TablesList.ScrollIntoView(TablesList.SelectedItem);
						UIElement itemToFocus = TablesList.ItemContainerGenerator.ContainerFromItem(TablesList.SelectedItem) as UIElement;
						if (itemToFocus != null)
						{
							itemToFocus.Focus();
							UIElement child = FindChild(itemToFocus, "ServerTableNameText") as UIElement;
							if (child != null)
							{
								Keyboard.Focus(child);
							}
						}
						e.Handled = true;
					}
				}
			}
			else if (e.Key == Key.Return)
			{
				// Remove the focus from the edit box so that the setter triggers
				var text = sender as TextBox;
				if (text != null)
				{
					// Any TextBox sender triggers the focus change; the key is marked handled
					// either way.
					TablesList.Focus();
				}
				e.Handled = true;

			}
		}

		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
		}



		/// <summary>
		/// Edits a copy of the selected connection, passing the friendly names of every other
		/// entry. On OK the changes are copied back into the selected entry. If that entry was the
		/// placeholder, a new placeholder is added, and table names are reconciled for the
		/// connection type. Errors are shown in a message box.
		/// </summary>
		private void DatabaseConnectionButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				var selectedConn = DatabaseConnectionComboBox.SelectionBoxItem as Connection;
				// The dialog works on this copy, so cancelling leaves the selected connection
				// unchanged.
				var currentConn = new Connection(selectedConn);
				bool newConnection = currentConn != null && string.CompareOrdinal(currentConn.FriendlyName, AppResources.Connection_NewConnectionFriendlyName) == 0;

				// Excludes the entry being edited from the list of names passed to the dialog.
				List<String> ConnectionFriendlyNames = (from con in Connections where selectedConn != con  select con.FriendlyName).ToList();

				var connDialog = new ConnectionDialog(currentConn,ConnectionFriendlyNames);
				connDialog.Owner = this;

				var result = connDialog.ShowDialog();
				if (result.HasValue && result.Value)
				{
					// Save changes and add a friendly entry 
					selectedConn.CopyFrom(currentConn);
					// The edited placeholder is now a real connection, so a fresh placeholder is
					// added for the next new connection.
					if (newConnection)
                    {
						AddNewConnection();
					}

					OnPropertyChanged("CurrentConnectionString");   //notify that connectionstring changed - as it may have
					ReconcileServerTableName(selectedConn);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Requires a selected entry and no upload in progress.
		/// </summary>
		private void DatabaseConnectionButtonCommand_CanExecuted(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !IsUploading && !(DatabaseConnectionComboBox.SelectedIndex == -1);
		}

		/// <summary>
		/// Opens a folder picker at the current output directory. On OK the folder is stored in the
		/// settings, added to the recent list after the placeholder, and selected.
		/// </summary>
		private void OutputDirectoryButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var dialog = new VistaFolderBrowserDialog();
			dialog.ShowNewFolderButton = true;
			dialog.Description = AppResources.AddFolderDialogTitle;
			dialog.SelectedPath = UploadSettings.OutputDirectory;
			dialog.UseDescriptionForTitle = true;
			var dialogResult = dialog.ShowDialog(this);
			if (dialogResult != true)
				return;
			UploadSettings.OutputDirectory = dialog.SelectedPath;
			AddOutputFolder(UploadSettings.OutputDirectory);
			OutputDirectoryComboBox.SelectedItem = UploadSettings.OutputDirectory;
		}

		#region Drag and drop
		private void Window_Drop(object sender, DragEventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Ignored while a task is running. After a pause it resumes the run and logs the event;
		/// otherwise it starts a new run.
		/// </summary>
		private void UploadButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (_task == null)
			{
				if (_pauseRequested)
				{
					ContinueUpload();
					WriteEventToLog(AppResources.Upload_Continued);
				}
				else
					StartUpload();
			}
		}

		/// <summary>
		/// Cancels the running task's token and records the pause, which TaskComplete reads when
		/// the task ends.
		/// </summary>
		private void PauseButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (_task != null) {
				RequestCancellation();
				_pauseRequested = true;
				WriteEventToLog(AppResources.Uploading_Paused);
			}
		}

		/// <summary>
		/// With a running task, the token is cancelled and TaskComplete finishes the stop. With no
		/// task, for example while paused, StopUpload runs directly.
		/// </summary>
		private void StopButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (_task != null)
			{
				RequestCancellation();
				WriteEventToLog(AppResources.Uploading_Stopped);
			}
			else
				StopUpload();

			// Clearing the pause flag means the next upload command calls StartUpload rather than
			// ContinueUpload.
			_stopRequested = true;
			_pauseRequested = false;
		}

		/// <summary>
		/// The chosen folder is passed as a string to AddFolderCommand_Executed. Errors from the
		/// dialog are shown in a message box.
		/// </summary>
		private void AddFolderButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var dialog = new VistaFolderBrowserDialog();
			dialog.ShowNewFolderButton = false; // Users can add sub folders to the tab collections
			dialog.Description = AppResources.AddFolderDialogTitle;
			dialog.UseDescriptionForTitle = true;
			try
			{
				var dialogResult = dialog.ShowDialog(this);
				if (dialogResult == true)
					AddFolderCommand_Executed(dialog.SelectedPath);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// The parameter is a folder path, either from the folder picker or from a recent-menu
		/// item. The folder's .tab files are found at the top level and in all subfolders, and the
		/// user chooses which set to add. The new tables and a FolderConfiguration are then
		/// recorded.
		/// </summary>
		private void AddFolderCommand_Executed(object sender)
		{
			var directoryLocation = sender.ToString();
			var doRecursive = true;
			try
			{
				if (!String.IsNullOrEmpty(directoryLocation) || Directory.Exists(directoryLocation))
				{
					// The extension match is case-insensitive. The recursive list also contains
					// the top-level files, so it is never shorter than the top-level list.
					var topLevelTables = Directory.EnumerateFiles(directoryLocation, "*.*", SearchOption.TopDirectoryOnly).Where(file => file.ToLower().EndsWith(".tab")).ToList();
					var subTables = Directory.EnumerateFiles(directoryLocation, "*.*", SearchOption.AllDirectories).Where(file => file.ToLower().EndsWith(".tab")).ToList();

					// The folder enters the recent list as soon as any .tab file is found anywhere
					// below it, before the user chooses.
					if (subTables.Any())
						AddToFoldersAndTablesMru(directoryLocation);

					List<string> finalTabs = null;

					// The dialog depends on the files found. When subfolders hold extra files the
					// buttons are Yes (all), No (top level only) and Cancel. With top-level files
					// only, the buttons are Ok and Cancel. With no files, only Ok is shown.
					if (TaskDialog.OSSupportsTaskDialogs)
					{
						using (var td = new TaskDialog())
						{
							td.CenterParent = true; //Force the dialoag to be positioned on top of the parent
							td.WindowTitle = AppResources.VerifyTablesDialog_Title;
							td.MainInstruction = AppResources.VerifyTablesDialog_Instruction;
							td.Width = 250;

							// Extra files count as the recursive total minus the top-level count.
							// For example, 3 top-level files and 10 in total gives 7 in
							// subfolders.
							if (subTables.Count > topLevelTables.Count)
							{
								if (topLevelTables.Count > 0)
								{
									td.Content = string.Format(AppResources.VerifyTablesDialog_Message1
										+ "\n" + AppResources.VerifyTablesDialog_Message1b, topLevelTables.Count, directoryLocation, subTables.Count - topLevelTables.Count);
								}
								else
								{
									td.Content = string.Format(AppResources.VerifyTablesDialog_Message2
										+ "\n" + AppResources.VerifyTablesDialog_Message2b, directoryLocation, subTables.Count);
								}

								td.Buttons.Add(new TaskDialogButton(ButtonType.Yes));
								td.Buttons.Add(new TaskDialogButton(ButtonType.No));
								td.Buttons.Add(new TaskDialogButton(ButtonType.Cancel));
							}
							else if (topLevelTables.Count > 0)
							{
								td.Content = string.Format(AppResources.VerifyTablesDialog_Message3, topLevelTables.Count, directoryLocation);
								td.Buttons.Add(new TaskDialogButton(ButtonType.Ok));
								td.Buttons.Add(new TaskDialogButton(ButtonType.Cancel));
							}
							else
							{
								td.Content = AppResources.VerifyTablesDialog_Message4;
								td.Buttons.Add(new TaskDialogButton(ButtonType.Ok));
							}

							// The expanded section lists paths relative to the chosen folder by
							// cutting its length plus one separator. For example,
							// "C:\Data\a\b.tab" under "C:\Data" becomes "a\b.tab".
							var sb = new StringBuilder();
							if (topLevelTables.Count > 0)
							{
								sb.AppendFormat(AppResources.VerifyTablesDialog_FolderTables + "\n");
								foreach (var t in topLevelTables)
									sb.Append(t.Remove(0, directoryLocation.Length + 1) + "\n");
							}
							if (subTables.Count > topLevelTables.Count)
							{
								sb.AppendFormat("\n" + AppResources.VerifyTablesDialog_SubFolderTables + "\n");
								var lengthValid = 0;
								// Lists only files below the top level, by excluding any path
								// found in the top-level list.
								foreach (var t in subTables.Where(t => topLevelTables.All(t2 => t2 != t)))
								{
									// Stops after 1000 subfolder entries and appends the too-many
									// message, which keeps the expanded text bounded.
									if (++lengthValid > 1000)
									{
										sb.AppendFormat(AppResources.VerifyTablesDialog_MessageTooMany, subTables.Count - 1000);
										break;
									}
									sb.Append(t.Remove(0, directoryLocation.Length + 1) + "\n");
								}
							}
							td.ExpandedInformation = sb.ToString();


							var pressedButton = td.ShowDialog(this);
							// Yes adds all files recursively, while Ok and No add the top level
							// only. Cancel or closing leaves finalTabs null, so nothing is added
							// and no folder is recorded.
							switch (pressedButton.ButtonType)
							{
								case ButtonType.Yes:
									finalTabs = subTables;
									doRecursive = true;
									break;
								case ButtonType.Ok:
								case ButtonType.No:
									finalTabs = topLevelTables;
									doRecursive = false;
									break;
							}
						}
					}
					else
					{
						// Without task dialog support, the top-level files are used unless the
						// user answers Yes to including subfolders.
						finalTabs = topLevelTables;
						if (MessageBox.Show(AppResources.VerifyTables_SubFolders, AppResources.Main_Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
						{
							finalTabs = subTables;
							//No verification here
						}
					}

					// With the Ok button in the no-files case, finalTabs is an empty list. No
					// tables are added, but the folder is still recorded.
					if (finalTabs != null)
					{
						foreach (var t in finalTabs)
						{
							var canAdd = true;
							// A file is skipped when its exact path is already a table, so adding
							// an overlapping folder does not create duplicates.
							foreach (var ut in UploadSettings.Tables.Where(ut => ut.FileName == t))
							{
								canAdd = false;
								break;
							}
							if (canAdd)
							{
								var newTable = new Table(t, false);
								newTable.SourceFolder = directoryLocation;

								//The Initialized flag only improves the responsiveness of the GUI by not allowing the setter to re-process the file header that was just read in the Table constructor above
								newTable.Initialized = true;

								UploadSettings.Tables.Add(newTable);
							}
						}

						// Add a single source folder
						((App)Application.Current).AppConfiguration.Folders.Add(new FolderConfiguration(directoryLocation, doRecursive));
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
		#endregion

		#region UI Helpers

		/// <summary>
		/// A left click opens the button's context menu just below the button.
		/// </summary>
		private void DropDownButton_Click(Object sender, RoutedEventArgs e)
		{
			var button = sender as Button;
			if (button != null)
			{
				button.ContextMenu.IsEnabled = true;
				button.ContextMenu.PlacementTarget = button;
				button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				button.ContextMenu.IsOpen = true;
			}
		}

		private void GridViewHeaderColumnSortCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			SortTableListByColumn(e.OriginalSource as GridViewColumnHeader);
		}

		/// <summary>
		/// The column's Tag holds the property name used for the sort. The sort uses one column at
		/// a time: the old arrow adorner and sort are removed before the new ones are applied.
		/// </summary>
		private void SortTableListByColumn(GridViewColumnHeader column)
		{
			if (column != null)
			{
				// Obtain the sort column tag currently assigned
				String sortBy = column.Tag.ToString();
				// Check if the clicked column is the same as the previous one. If not then just combine the new sort column with the previous one
				if (_listViewSortCol != null)
				{
					// The existing comment's mention of combining sorts does not match this step,
					// which clears all sort descriptions.
					AdornerLayer.GetAdornerLayer(_listViewSortCol).Remove(_listViewSortAdorner);
					TablesList.Items.SortDescriptions.Clear();
				}
				ListSortDirection newDir = ListSortDirection.Ascending;
				// Clicking the same column while it is ascending makes it descending; any other
				// click sorts ascending. For example, clicking Name three times gives ascending,
				// descending, ascending.
				if (Equals(_listViewSortCol, column) && _listViewSortAdorner.Direction == newDir)
					newDir = ListSortDirection.Descending;

				_listViewSortCol = column;
				_listViewSortAdorner = new SortAdorner(_listViewSortCol, newDir);
				AdornerLayer.GetAdornerLayer(_listViewSortCol).Add(_listViewSortAdorner);
				TablesList.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
			}
		}

		/// <summary>
		/// Cancels a column resize that would shrink the nearest Canvas above the header below its
		/// MinWidth. If no Canvas ancestor exists, the walk reaches null and the resulting
		/// exception is caught, leaving the event unhandled.
		/// </summary>
		private void GridViewColumnHeader_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
		{
			DependencyObject parent;
			try
			{
				//This code forces the thumb resizing to stay within the specificed max width of the canvas in 
				//a hard-coded attempt to preserve the layout when resizing
				parent = sender as DependencyObject;
				do
				{
					parent = VisualTreeHelper.GetParent(parent);
				} while (parent.GetType() != typeof(Canvas));

				var canvas = parent as Canvas;
				// For example, a 400 wide canvas with MinWidth 300 and a change of -150 would
				// become 250, so the drag step is marked handled.
				if (canvas.ActualWidth + e.HorizontalChange < canvas.MinWidth)
				{
					e.Handled = true; //fake completion of the event
					return;
				}
			}
			catch
			{
				parent = null;
			}
		}

		/// <summary>
		/// Both are null until the first sort. After that they hold the sorted header and the arrow
		/// adorner drawn on it.
		/// </summary>
		private GridViewColumnHeader _listViewSortCol;
		private SortAdorner _listViewSortAdorner;


		/// <summary>
		/// Takes a text shortcut and converts it to an InputGestureCollection for use in Command Bindings
		/// </summary>
		public static InputGestureCollection GetGesture(string shortcut)
		{
			// Runs inside the static command field initializers. A blank string returns null, and
			// a parse error is caught and also returns null, so a malformed shortcut resource
			// leaves the command without a shortcut instead of throwing during type
			// initialization. A valid string such as "Ctrl+O" yields a collection with one
			// KeyGesture.
			try
			{
				if (String.IsNullOrWhiteSpace(shortcut)) return null;
				var gestures = new InputGestureCollection();
				var keyGesture = new KeyGestureConverter().ConvertFromString(shortcut) as KeyGesture;
				if (keyGesture != null)
					gestures.Add(keyGesture);
				return gestures;
			}
			catch { return null; }

		}

		/// <summary>
		/// Recurses and searches the FrameworkElements based on their names
		/// </summary>
		/// <param name="parent">Framework element to start search</param>
		/// <param name="name">Name to find</param>
		/// <returns></returns>
		public static DependencyObject FindChild(DependencyObject parent, string name)
		{
			// Depth-first search that checks the node itself before its children and returns the
			// first element with the given Name, or null.
			if (parent == null || String.IsNullOrEmpty(name))
			{
				return null;
			}

			var element = parent as FrameworkElement;
			if (element != null && element.Name == name)
				return parent;

			DependencyObject found = null;
			// Applying the template first makes templated children, such as the cells of a list
			// row, visible to the visual tree walk.
			if (parent is FrameworkElement)
				(parent as FrameworkElement).ApplyTemplate();
			var count = VisualTreeHelper.GetChildrenCount(parent);
			for (var i = 0; i < count; i++)
			{
				found = FindChild(VisualTreeHelper.GetChild(parent, i), name);
				if (found != null)
					break;
			}
			return found;
		}
		#endregion

		/// <summary>
		/// While the uploader is running, closing pauses the upload, shows a message and cancels
		/// the close. Otherwise the recent lists and settings are saved. Window placement is saved
		/// in both cases unless the app runs without UI.
		/// </summary>
		private void MainWindow_OnClosing(object sender, CancelEventArgs e)
		{
			var app = Application.Current as App;
			if (app != null)
			{
				// The pause goes through the pause command's ICommand.Execute, so its routed
				// handler runs just as a button press would.
				if (app.UploaderObj.IsUploading())
				{
					PauseButtonCommand.Execute(null);

					MessageBox.Show(AppResources.StopUploadBeforeClose_Message, AppResources.Main_Title, MessageBoxButton.OK, MessageBoxImage.Information);

					e.Cancel = true;
				}
				else
				{
					//Save the recents file if the program is about to close, but uploading completed
					SaveRecentSettings();
				}
			}

			// Runs even when the close was cancelled above.
			var noUi = false;

			var app2 = Application.Current as App;
			if (app2 != null)
			{
				noUi = app2.AppConfiguration.NoUi;
			}

			if (!noUi)
			{
				// Always save the window placement as its used next time
				Properties.Settings.Default.MainWindowPlacement = WindowPlacement.GetPlacement(this);
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// Updates the MRU used in the add tables button.
		/// </summary>
		private void AddTablesButton_UpdateMru()
		{
			// Removes only the context menu items that carry a Tag, which marks them as recent
			// entries, so fixed menu items stay. The entries are then rebuilt from
			// FoldersAndTables. Errors are swallowed, leaving the menu as far as it got.
			try
			{
				// Perform a clone so we can modify the actualo ne
				var menuItems = new List<MenuItem>();
				foreach (var item in AddTableContextMenu.Items)
				{
					var menuItem = item as MenuItem;
					if (menuItem != null && menuItem.Tag != null)
						menuItems.Add(menuItem);
				}
				// Clear the project items and start the MRU again
				foreach (var item in menuItems)
					AddTableContextMenu.Items.Remove(item);

				// The path is checked against the disk each time the menu is rebuilt.
				foreach (var folders in FoldersAndTables)
				{
					MenuItem navigateMenuItem;
					// A path that exists as a directory gets the folder command; anything else,
					// including a folder that no longer exists, is treated as a table file.
					if (Directory.Exists(folders))
					{
						navigateMenuItem = new MenuItem
						{
							Header = folders,
							Tag = folders,
							Command = new DelegateCommand(AddFolderCommand_Executed),
							CommandParameter = folders,
						};
					}
					else
					{
						navigateMenuItem = new MenuItem
						{
							Header = folders,
							Tag = folders,
							Command = new DelegateCommand(AddTablesCommand_Executed),
							CommandParameter = folders,
						};
					}
					AddTableContextMenu.Items.Add(navigateMenuItem);
				}
			}
			catch (Exception)
			{
			}
		}
		#region 
		private void DatabaseConnectionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Note that this appears to get called on control initialization so we may end up doing twice - it just updates the status icon though...
			if (DatabaseConnectionComboBox != null)
			{
				// The button's enabled state is also set directly here, so it follows the
				// selection before the next command requery.
				DatabaseConnectionButton.IsEnabled = !IsUploading && !(DatabaseConnectionComboBox.SelectedIndex == -1);

				OnPropertyChanged("CurrentConnectionString");   //notify that connectionstring changed - as it may have

				var conn = DatabaseConnectionComboBox.SelectedItem as Connection;
				if (conn != null)
				{
					ConnectionErrorImg.DataContext = conn;
					ConnectionWarningImg.DataContext = conn;
					UploadSettings.connection = conn;
				}

				ReconcileServerTableName(conn);
			}
		}

		/// <summary>
		/// Raised when the server-table-name text box pushes its value to the bound table. The
		/// typed name is offered as the append-all target when several rows are selected.
		/// </summary>
		private void ServerTableNameText_OnSourceUpdated(object sender, DataTransferEventArgs e)
		{
			if (e.Handled)
				return;
			e.Handled = true;

			AppendAll((sender as TextBox).Text);
		}
		/// <summary>
		/// Returns false when one row or none is selected, null when the append dialog is
		/// cancelled, and the dialog's result when it did not confirm. On confirmation it returns
		/// true after setting every selected table's server name and operation to append-all and
		/// storing the append-all target and base operation in the settings.
		/// </summary>
		private bool? AppendAll(string serverTableName=null)
		{
			// Propagate changes if multiple tables selected
			if (TablesList.SelectedItems.Count > 1)
			{
				var appendDialog = new AppendTablesDialog();
				appendDialog.BaseOperation = Operation.OptionAppend;
				appendDialog.BaseServerTableName = serverTableName;
				appendDialog.ShowServerTableName = String.IsNullOrEmpty(serverTableName);

				appendDialog.Owner = this;
				var result = appendDialog.ShowDialog();
				
				if(appendDialog.Canceled)
				{
					return null;
				}
				// A null result from the dialog without cancellation also returns here, as null.
				if (!(result ?? false))
				{
					return result;
				}

				// The guard stops OperationComboBox_SelectionChanged from reacting to the
				// operation changes made in the loop below.
				_listUpdateInProgress = true;

				foreach (var item in TablesList.SelectedItems.OfType<Table>())
				{
					item.ServerTable = appendDialog.BaseServerTableName;
					item.Operation = Operation.OptionAppendAll;
				}
				UploadSettings.AppendAll = true;
				UploadSettings.AppendAllServerTableName = appendDialog.BaseServerTableName;
				UploadSettings.AppendAllBaseOperation = appendDialog.BaseOperation;

				_listUpdateInProgress = false;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Ctrl+Shift+A clears the list selection, acting as the reverse of Ctrl+A.
		/// </summary>
		private void TablesList_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.A && Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
			{
				TablesList.UnselectAll();
			}
		}

		/// <summary>
		/// A click inside a row that is not selected makes that row the only selection. A click
		/// inside a selected row keeps the whole multi-selection, so per-row edits can apply to the
		/// group.
		/// </summary>
		private void Lvi_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			var depObj = sender as DependencyObject;
			if (depObj != null)
			{
				var item = FindParent<ListViewItem>(depObj);
				if (item != null && !item.IsSelected)
				{
					TablesList.UnselectAll();
					item.IsSelected = true;
				}
			}
		}

		/// <summary>
		/// Walks up the visual tree starting at the parent, so the child itself is never tested. It
		/// returns the nearest ancestor of type T, or null at the root.
		/// </summary>
		public static T FindParent<T>(DependencyObject child) where T : DependencyObject
		{
			//get parent item
			DependencyObject parentObject = VisualTreeHelper.GetParent(child);

			//we've reached the end of the tree
			if (parentObject == null) return null;

			//check if the parent matches the type we're looking for
			T parent = parentObject as T;
			if (parent != null)
			{
				return parent;
			}
			else
			{
				//use recursion to proceed with next level
				return FindParent<T>(parentObject);
			}
		}
		#endregion


		/// <summary>
		/// Public method used my the Dialog classes
		/// </summary>
		/// <param name="eventName"></param>
		public void WriteEventToLog(string eventName)
		{
			((App)Application.Current).UploaderObj.WriteToLog("", forceWrite: true);
			((App)Application.Current).UploaderObj.WriteToLog(eventName + ": " + DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString(), forceWrite: true);
			((App)Application.Current).UploaderObj.WriteToLog("", forceWrite: true);
		}

		/// <summary>
		/// For Oracle connections, spaces in each table's server name are replaced with
		/// underscores; for example, "Sales Data" becomes "Sales_Data". For any other connection,
		/// each table restores its saved name. A null connection changes nothing.
		/// </summary>
		private void ReconcileServerTableName(Connection connection)
		{
			if (connection == null)
				return;

			// This runs for every item in the list, not just the selected rows, whenever the
			// connection selection changes or a connection is edited.
			if (connection.IsOracle)
			{
				// Replace " " with "_" for Oracle Server
				foreach (Table table in TablesList.Items)
				{
					table?.AdjustServerTableName(table.ServerTable.Replace(' ', '_'));
				}
			}
			else
			{
				// Revert to original server table name
				foreach (Table table in TablesList.Items)
				{
					table?.RestoreServerName();
				}
			}
		}
	}
}
