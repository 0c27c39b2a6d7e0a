/*
 * Connects the host application to the WPF catalog browser through static entry points. These
 * handle catalog searches, finding, creating and viewing a table's catalog record, map and
 * selection change notices, and option queries. All calls share one cached server list, one
 * options object, the browser control, its HwndSource and dock window, and COM references.
 * SearchCatalogs builds and wires the control: static events push map and selection bounds into
 * it, and its own events call back here for mapper lists and bounds. Dispose saves the options and
 * releases everything. Records are fetched or inserted through Discovery requests, and the table
 * keeps the server URL, record id and schema under its metadata keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.IO;
using System.Net;
using System.Xml;
using System.Reflection;
using System.Windows.Interop;
using System.Globalization;
using TeltaTro.MelsaNex.Interop;
using SchemaProviderDefinitions;
using CatalogServicesUI;
using System.Runtime.InteropServices;
using System.Drawing;
using LANVARIO.Ogc.Csw.Client;
using LANVARIO.Ogc.Ows;
using LANVARIO.Ogc.Filter;
using LANVARIO.Ogc.Csw;
using TeltaTro;
using Utilities;
using System.Diagnostics;
using System.Collections.Specialized;
using LANVARIO.MelsaNex;

namespace LANVARIO.MIPro
{
	/// <summary>
	/// Every member is static, so the process holds a single browser control, dock window, server
	/// list and options object, shared by every entry point below.
	/// </summary>
	public class MetadataManager
	{
		#region Class Members

		/// <summary>
		/// Stores the extension's name. GetOurMapBasicApplication compares it, ignoring case,
		/// against the names of the host's running applications to find the one whose globals it
		/// writes.
		/// </summary>
		private static string _mbxName = null; // Set by call to RegisterApplicationName from MBX
		/// <summary>
		/// Cached server list. LoadServers fills it only while it is null, so the file path given
		/// on later calls is ignored until Dispose clears it.
		/// </summary>
		private static CatalogServicesUI.Servers _servers;
		/// <summary>
		/// Host application object, set on the first real SearchCatalogs call. Dispose uses it to
		/// unregister the dock window and then clears it.
		/// </summary>
		private static TeltaTro.MelsaNex.Interop.TeltaTroApplication _miapp;
		/// <summary>
		/// COM reference built from the host's dispatch pointer by GetOurMapBasicApplication.
		/// Dispose releases it.
		/// </summary>
		private static TeltaTro.ITeltaTro2 _miCom;
		/// <summary>
		/// Cached extension application interface that receives the Do commands and global writes.
		/// Dispose releases it and clears it.
		/// </summary>
		private static TeltaTro.IMapBasicApplication _mbAppIfc;
		/// <summary>
		/// A non-null value means the browser was created. Most notification entry points check it
		/// before they raise an event.
		/// </summary>
		public static CatalogBrowserUserControl _catalogBrowserUserControl;
		private static TeltaTro.MelsaNex.Interop.DockWindow _dockWindow;
		/// <summary>
		/// Child window that hosts the WPF control inside the host's main window. Its handle is
		/// also the preferred owner for dialogs in SetWindowOwner.
		/// </summary>
		private static HwndSource _hwndSource;
		/// <summary>
		/// Set on the first options load. Dispose and ShowOptionsDialog write the options back to
		/// this path.
		/// </summary>
		private static string _optionsFile;
		private static CoordSysTranslator _coordSysTranslator;	// Coordinate system translator for the currently selected server
		/// <summary>
		/// Options cache. LoadCatalogBrowserOptions fills it once, and every later read and capture
		/// works on this same instance.
		/// </summary>
		private static CatalogBrowserOptions _catalogBrowserOptions = null;
		// For Add-In
		public static bool _IsRibbonUI = false;

		/// <summary>
		/// SearchCatalogs subscribes these static events to the browser control's handlers, and
		/// Dispose removes them. They are raised with a null sender.
		/// </summary>
		public static event UpdateMapperBBoxEventHandler UpdateMapperBBox;
		public static event UpdateMapperListEventHandler UpdateMapperList;
		public static event MapperWindowClosedEventHandler MapperWindowClosed;
		public static event UpdateFrontWindowEventHandler UpdateFrontWindow;
		public static event UpdateSelectionBBoxEventHandler UpdateSelectionBBox;
		public static event ErrorRaisedEventHandler ErrorRaised;

		/// <summary>
		/// Standard Win32 window style and message values. CreateHwndSource passes WS_CHILD as the
		/// style.
		/// </summary>
		private const int WS_CHILD = 0x40000000;
		private const int WS_VISIBLE = 0x10000000;
		private const int WM_SIZE = 0x0005;
		private const int WM_CLOSE = 0x0012;

		/// <summary>
		/// P/Invoke of user32 GetClientRect, which fills a RECT with a window's client-area size.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

		#endregion

		#region Public members

		/// <summary>
		/// Builds a throwaway WPF Line, sets its width and swallows any exception. Many host-facing
		/// entry points call it before doing anything else.
		/// </summary>
		private static void PreventFPUException()
		{
			try
			{
				System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();
				line.Width = 1;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The browser's own HwndSource handle is preferred as owner, and the host window handle is
		/// the fallback. If both are zero the window is left without an owner.
		/// </summary>
		public static void SetWindowOwner(System.Windows.Window window, IntPtr hwnd)
		{
			IntPtr ownerHandle = IntPtr.Zero;
			if (_hwndSource != null)
				ownerHandle = _hwndSource.Handle;
			if (ownerHandle == IntPtr.Zero)
				ownerHandle = hwnd;
			if (ownerHandle != IntPtr.Zero)
			{
				WindowInteropHelper helper = new WindowInteropHelper(window);
				helper.Owner = ownerHandle;
			}
		}

		/// <summary>
		/// Register the Name of the MapBasic Extension running the Metadata Manager
		/// </summary>
		public static void RegisterApplicationName(string mbxName)
		{
			// Only a null stored name is replaced, so the first non-null name registered stays for
			// the life of the process.
			if (MetadataManager._mbxName == null)
				MetadataManager._mbxName = mbxName;
		}

		/// <summary>
		/// Wraps the host's integer window handle in an IntPtr-based WindowWrapper.
		/// </summary>
		private static WindowWrapper GetWindowWrapper(int hMainWnd)
		{
			return new WindowWrapper(new IntPtr(hMainWnd));
		}

		/// <summary>
		/// Returns selected item from the resource localized files
		/// </summary>
		/// <param name="itemName">Name of the item key in the resource file</param>
		public static string GetResItemStr(string itemName)
		{
			// Maps a lookup key to localized resource text or to a fixed literal. Several keys
			// share one resource.
			PreventFPUException();
			string resStr = null;
			try
			{
				// Keys that end in _KEY, _SERVER_URL, _RECORD_ID and _SCHEMA_URI return fixed
				// literals rather than localized text. SetTableMetadata joins them into table
				// metadata key paths.
				switch (itemName)
				{
					case "CatalogBrowser":
						return Properties.Resources.MBX_CATALOGBROWSER;
					case "MBX.CSW_SERVERS_FILE":
						return "MICSWServers.xml";
					case "MBX.LAYER_CONTEXT_MENU_ITEM_NAME":
					case "MBX.TABLE_CONTEXT_MENU_ITEM_NAME":
						return Properties.Resources.MBX_VIEWCATALOGRECORD;
					case "MBX.SEARCH_CATALOG_BUTTON_TOOLTIP":
					case "MBX.SEARCH_CATALOG_BUTTON_DESCRIPTION":
					case "MBX.WEB_SERVICE_MENU_ITEM_DESCRIPTION":
						return Properties.Resources.MBX_SEARCHCSWCATALOGS;

					case "MBX.SEARCH_LANVARIO_CATALOG_BUTTON_TOOLTIP":
					case "MBX.SEARCH_LANVARIO_CATALOG_BUTTON_DESCRIPTION":
					case "MBX.WEB_SERVICE_MENU_LANVARIO_ITEM_DESCRIPTION":
						return Properties.Resources.MBX_SEARCHPBBIDATACATALOG;

					case "MBX.WEB_SERVICE_MENU_ITEM_NAME":
						return Properties.Resources.MBX_WEB_SERVICE_MENU_ITEM_NAME;
					case "MBX.WEB_SERVICE_MENU_LANVARIO_ITEM_NAME":
						return Properties.Resources.MBX_WEB_SERVICE_MENU_LANVARIO_ITEM_NAME;

					case "MBX.CONTEXT_SELECT_SINGLE_LAYER":
						return Properties.Resources.MBX_CONTEXT_SELECT_SINGLE_LAYER;
					case "MBX.CONTEXT_SELECT_SINGLE_TABLE":
						return Properties.Resources.MBX_CONTEXT_SELECT_SINGLE_TABLE;
					case "MBX.CONTEXT_SELECT_NON_COSMETIC":
						return Properties.Resources.MBX_CONTEXT_SELECT_NON_COSMETIC;
					case "MBX.CONTEXT_SELECT_NON_BOUNDS":
						return Properties.Resources.MBX_CONTEXT_SELECT_NON_BOUNDS;
					case "MBX.CONTEXT_SELECT_NON_TEMP_TABLE":
						return Properties.Resources.MBX_CONTEXT_SELECT_NON_TEMP_TABLE;
					case "MBX.CONTEXT_SELECT_NON_TEMP_LAYER":
						return Properties.Resources.MBX_CONTEXT_SELECT_NON_TEMP_LAYER;
					case "MBX.CONTEXT_SELECT_NON_THEMATIC":
						return Properties.Resources.MBX_CONTEXT_SELECT_NON_THEMATIC;
					case "MBX.TAB_METADATA_KEY":
						// SetTableMetadata prefixes this to each sub-key. For example, the record
						// id key becomes \OGC\CSW\RECID.
						return @"\OGC\CSW\";
					case "MBX.TAB_METADATA_KEY_SERVER_URL":
						return "URL";
					case "MBX.TAB_METADATA_KEY_RECORD_ID":
						return "RECID";
					case "MBX.TAB_METADATA_KEY_SCHEMA_URI":
						return "SCHEMAURI";
					case "MBX.TAB_METADATA_NO_ASSOCIATION":
						return Properties.Resources.MBX_TAB_METADATA_NO_ASSOCIATION;
					case "MBX.TAB_METADATA_INVALID_ASSOCIATION":
						return Properties.Resources.MBX_TAB_METADATA_INVALID_ASSOCIATION;
					case "MBX.TAB_METADATA_SEARCH_SERVERS":
						return Properties.Resources.MBX_TAB_METADATA_SEARCH_SERVERS;
					case "MBX.TAB_METADATA_SEARCH_SERVERS_YES":
						return Properties.Resources.MBX_TAB_METADATA_SEARCH_SERVERS_YES;
					case "MBX.TAB_METADATA_SEARCH_SERVERS_NO":
						return Properties.Resources.MBX_TAB_METADATA_SEARCH_SERVERS_NO;
					case "MBX.CREATE_RECORDS_BUTTONPAD":
						return Properties.Resources.MBX_CREATE_RECORDS_BUTTONPAD;
					case "MBX.CNTXT_MNU_LYR_CTRL_VIEW_TOOLTIP":
						return Properties.Resources.MBX_CNTXT_MNU_LYR_CTRL_VIEW_TOOLTIP;
					case "MBX.CNTXT_MNU_TBL_LST_VIEW_TOOLTIP":
						return Properties.Resources.MBX_CNTXT_MNU_TBL_LST_VIEW_TOOLTIP;
					case "MBX.CNTXT_MNU_LYR_CTRL_CREATE_TOOLTIP":
						return Properties.Resources.MBX_CNTXT_MNU_LYR_CTRL_CREATE_TOOLTIP;
					case "MBX.CNTXT_MNU_TBL_LST_CREATE_TOOLTIP":
						return Properties.Resources.MBX_CNTXT_MNU_TBL_LST_CREATE_TOOLTIP;
					case "MBX.LAYER_CONTEXT_MENU_ITEM_CREATE":
					case "MBX.TABLE_CONTEXT_MENU_ITEM_CREATE":
						return Properties.Resources.MBX_CREATECATALOGRECORD;
					default:
						// An unknown key yields an empty string rather than null, so callers can
						// concatenate the result directly.
						resStr = "";
						break;
				}
			}
			catch (Exception ex)
			{
				resStr = "";
			}
			return resStr;
		}

		/// <summary>
		/// Get Config Properties as bool
		/// </summary>
		public static int GetConfigPropertyAsBool(string key)
		{
			// Starts at true, so a missing file, a missing key or any load error returns 1. Only a
			// present value other than "true" (case-insensitive) returns 0. For example, "False"
			// gives 0 and "TRUE" gives 1.
			PreventFPUException();
			bool retVal = true;
			// The config file sits beside the executing assembly and is named
			// CatalogServicesUI.dll.config.
			string moduleFolder = Assembly.GetExecutingAssembly().Location;
			string configFile = Path.Combine(Path.GetDirectoryName(moduleFolder), "CatalogServicesUI.dll.config");
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(configFile);
				// Selects the value attribute of the appSettings/add element whose key attribute
				// equals the requested key.
				XmlNode node = doc.DocumentElement.SelectSingleNode(string.Format("appSettings/add/@value[../@key='{0}']", key));
				if ((node != null) && (node.Value.ToLower() != "true"))
					retVal = false;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("Error reading config file '{0}' for IxveMex option. Error: {1}", configFile, ex.Message));
			}
			// Returns 1 or 0 instead of bool for the host caller.
			return retVal ? 1 : 0;
		}

		/// <summary>
		/// Get Option Properties as bool
		/// </summary>
		public static int GetOptionPropertyAsBool(string key)
		{
			PreventFPUException();
			bool retVal = true;
			// Capturing the options also loads them on first use. That first load sets the
			// process-wide ServicePointManager values.
			CatalogBrowserOptions options = CaptureCatalogBrowserOptions();
			if (options == null)
				return 0;
			// Keys are compared in lower case, so any casing matches. An unrecognized key keeps
			// the default and returns 1.
			if (key.ToLower() == "showlayercontrolmenuoptions")
			{
				retVal = options.ShowLayerControlMenuOptions;
			}
			else if (key.ToLower() == "showtablelistmenuoptions")
			{
				retVal = options.ShowTableListMenuOptions;
			}
			return retVal ? 1 : 0;
		}

		/// <summary>
		/// Returns an integer (1 == Yes, 0 == No) on whether the servers in the provided
		/// file include at least one TeltaTro developer server.
		/// </summary>
		/// <param name="xmlFilePath">Path to the Servers XML file.</param>
		public static int HasEditableServers(string xmlFilePath)
		{
			// Returns 1 as soon as one server reports IsTeltaTroDeveloper, otherwise 0. Errors
			// while loading or reading a server flag are swallowed. Because LoadServers caches,
			// the path matters only if no list is loaded yet.
			PreventFPUException();
			int ret = 0;
			try
			{
				CatalogServicesUI.Servers servers = MetadataManager.LoadServers(xmlFilePath);
				if (servers == null)
					return ret;
				foreach (CatalogServicesUI.Server server in servers)
				{
					try
					{
						if (server.IsTeltaTroDeveloper)
						{
							ret = 1;
							return ret;
						}
					}
					catch { }
				}
			}
			catch { }
			return ret;
		}

		/// <summary>
		/// Recognizes only "DataCatalog". Any other type, including null, yields null. It searches
		/// the already-cached _servers without loading them, and the first server with
		/// IsDataCatalog wins.
		/// </summary>
		private static CatalogServicesUI.Server FindCatalog(string catalogType)
		{
			if (catalogType == "DataCatalog")
			{
				try
				{
					Servers servers = _servers;
					if (servers == null) return null;
					foreach (Server server in servers)
					{
						try
						{
							if (server.IsDataCatalog)
								return server;
						}
						catch { }
					}
				}
				catch { }
			}
			return null;
		}

		/// <summary>
		/// Maintain the CSW servers.
		/// </summary>
		/// <param name="xmlFilePath">
		/// Path to the CSW Servers file
		/// </param>
		public static void MaintainCatalogServers(int hMainWnd, string xmlFilePath)
		{
			// Loads the cached list or starts an empty one. A new empty list is not stored in
			// _servers.
			CatalogServicesUI.Servers servers = LoadServers(xmlFilePath);
			if (servers == null)
			{
				servers = new CatalogServicesUI.Servers();
			}

			ServersWindow win = new ServersWindow();
			win.Servers = servers;
			SetWindowOwner(win, new IntPtr(hMainWnd));
			win.ShowDialog();
			// The servers file is rewritten only when the dialog reports a change, so closing
			// without edits leaves the file untouched.
			if (win.CheckForModifications())
			{
				PersistServers(xmlFilePath, win.Servers);
			}
		}

		/// <summary>
		/// Trigger an event when a front mapper window changes either a different window is made the
		/// front window or the front window changes itself (ie a layer is turned on/off)
		/// </summary>
		public static void MapperChanged()
		{
			// Raises UpdateMapperBBox only when the control exists and has subscribers. It passes
			// true, where OnRetrieveMapperBBox passes false. Errors are swallowed so the host call
			// returns normally.
			PreventFPUException();
			try
			{
				if (_catalogBrowserUserControl != null)
					if (UpdateMapperBBox != null)
					{
						UpdateBBoxEventArgs e = new UpdateBBoxEventArgs(MetadataManager.GetFrontMapperWindowInfo(), true);
						UpdateMapperBBox(null, e);
					}
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Retrieve the front mapper window info
		/// </summary>
		/// <returns>Info for the front mapper window</returns>
		public static MapperWindowInfo GetFrontMapperWindowInfo()
		{
			// Asks the host for the front map window id and title, then attaches that window's
			// WGS84 bounds. The bounds are null when the id is not positive.
			int winID = InteropHelper.GetMapWindowId();
			string name = InteropHelper.GetWindowInfo(winID, (int)WindowInfoTypes.WIN_INFO_WND_TITLE);
			MapperWindowInfo winInfo = new MapperWindowInfo(winID, name);
			BoundingBox bbox = GetMapperBoundingBox(winID);
			winInfo.BBox = bbox;
			return winInfo;
		}

		/// <summary>
		/// Get the bounding box of a mapper window
		/// </summary>
		/// <param name="windowId">window whose bbox to get</param>
		/// <returns>BoundingBox object for the mapper window</returns>
		public static BoundingBox GetMapperBoundingBox(int windowId)
		{
			BoundingBox bbox = null;
			// A non-positive window id returns null without calling the host.
			if (windowId > 0)
			{
				double minX = 0;
				double minY = 0;
				double maxX = 0;
				double maxY = 0;
				InteropHelper.GetMapperBounds(windowId, ref minX, ref minY, ref maxX, ref maxY);
				// The WGS84 call runs after the plain bounds call on the same four variables. The
				// box is built from whatever the WGS84 call leaves in them.
				InteropHelper.GetMapperBoundsWGS84(windowId, ref minX, ref minY, ref maxX, ref maxY);
				bbox= new WGS84BoundingBox(minX, minY, maxX, maxY);
			}
			return bbox;
		}

		/// <summary>
		/// Get the bounding box of a selection table
		/// </summary>
		/// <param name="tableName">selection table whose bbox to get</param>
		/// <returns>BoundingBox object for the selection table</returns>
		public static BoundingBox GetSelectionBoundingBox(string tableName)
		{
			BoundingBox bbox = null;
			// A null or empty table name returns null without calling the host.
			if (!String.IsNullOrEmpty(tableName))
			{
				double minX = 0;
				double minY = 0;
				double maxX = 0;
				double maxY = 0;
				InteropHelper.GetSelectionBoundsWGS84(tableName, ref minX, ref minY, ref maxX, ref maxY);
				bbox = new WGS84BoundingBox(minX, minY, maxX, maxY);
			}
			return bbox;
		}

		public static void MapperClosed(int id, string name)
		{
			PreventFPUException();
			try
			{
				// The closed-window notice is raised only while the browser control exists. Any
				// exception is swallowed.
				if (_catalogBrowserUserControl != null)
				{
					// If control is visible, raise MapperWindowClosed event
					MapperWindowClosedEventArgs e = new MapperWindowClosedEventArgs(new MapperWindowInfo(id, name));
					MapperWindowClosed(null, e);
				}
			}
			catch (Exception)
			{}
		}

		public static void SelectionChanged(string tableName)
		{
			PreventFPUException();
			try
			{
				// Sends the selection bounds inside a MapperWindowInfo carrying
				// FilterPanel.SelectionDummyMapperWindow's ID and Name. An empty table name sends
				// a null box.
				if (_catalogBrowserUserControl != null && UpdateSelectionBBox != null)
				{
					UpdateSelectionBBox(null, new UpdateBBoxEventArgs(new MapperWindowInfo(FilterPanel.SelectionDummyMapperWindow.ID, FilterPanel.SelectionDummyMapperWindow.Name) { BBox = String.IsNullOrEmpty(tableName) ? null : GetSelectionBoundingBox(tableName) }, true));
				}
			}
			catch (Exception)
			{ }
		}

		private static CatalogBrowserOptions LoadCatalogBrowserOptions()
		{
			// Loads once per process, unless something clears the cache. In ribbon mode the
			// add-in's docking options load first.
			if (_catalogBrowserOptions == null)
			{
				if (_IsRibbonUI)
				{
					// Ensure that the docking window options are loaded
					GartaTixfessionalCatalogBrowserAddIn.LoadCatalogBrowserDockingOptions();
				}

				// The folder comes from evaluating the host's GetFolderPath$ with the argument
				// shown. The options live in CatalogBrowserOptions.xml inside that folder.
				_optionsFile = Path.Combine(InteropServices.TeltaTroApplication.Eval(String.Format("GetFolderPath$({0})", -2)), "CatalogBrowserOptions.xml");
				_catalogBrowserOptions = CatalogBrowserOptions.LoadFromFile(_optionsFile);

				// set the service point configurables only when the options object is instantiated
				// ie for first open of the catalog browser
				SetServicePointConfigurables();
			}
			return _catalogBrowserOptions;
		}

		/// <summary>
		/// These ServicePointManager settings are process-wide. They affect every HTTP request in
		/// the AppDomain, not only catalog requests.
		/// </summary>
		private static void SetServicePointConfigurables()
		{
			// use unlimited http connections
			ServicePointManager.MaxServicePoints = 0;

			// in milliseconds
			ServicePointManager.MaxServicePointIdleTime = 10 * 1000;

			ServicePointManager.UseNagleAlgorithm = true;

			ServicePointManager.Expect100Continue = true;

			ServicePointManager.CheckCertificateRevocationList = true;

			// Allows 16 concurrent connections per host instead of the framework default.
			ServicePointManager.DefaultConnectionLimit = 16;
		}

		/// <summary>
		/// Has two paths. If the dock window already exists, it optionally searches the data
		/// catalog and activates the window. Otherwise it loads servers, options and translations,
		/// builds and wires the control once, then creates the dock window.
		/// </summary>
		public static void SearchCatalogs(int hMainWnd, string xmlFilePath, string catalogType, bool isRibbonUI)
		{
			PreventFPUException();
			try
			{
				CatalogServicesUI.Server serverToSearch = null;

				_IsRibbonUI = isRibbonUI;

				// If the docking window already exists, then don't re-create it
				// Just show and activate it.
				if (_dockWindow != null)
				{
					if (!String.IsNullOrEmpty(catalogType))
					{
						serverToSearch = MetadataManager.FindCatalog(catalogType);
						if (serverToSearch != null)
						{
							if (_catalogBrowserUserControl != null)
							{
								_catalogBrowserUserControl.SearchForText(serverToSearch, null);
							}
						}
					}
					_dockWindow.Activate();
					return;
				}
				if (isRibbonUI)
					GartaTixfessionalCatalogBrowserAddIn.ShowDockingWindow();

				// Loads servers only if none are cached. FindCatalog then reads from that cache.
				if (_servers == null)
				{
					_servers = MetadataManager.LoadServers(xmlFilePath);
				}
				serverToSearch = FindCatalog(catalogType);
				if (_miapp == null)
				{
					_miapp = InteropServices.TeltaTroApplication;
				}

				_catalogBrowserOptions = LoadCatalogBrowserOptions();

				// Load coordinate system translation table
				_coordSysTranslator = CoordSysTranslator.LoadTranslations(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "CatalogServicesUI.dll.config"));

				// The control and its event wiring are created once. Dispose removes these
				// subscriptions but keeps the control instance.
				if (_catalogBrowserUserControl == null)
				{
					_catalogBrowserUserControl = new CatalogBrowserUserControl();

					// Attach delegated events so events triggered from here can talk to the UI directly
					UpdateMapperBBox += new UpdateMapperBBoxEventHandler(_catalogBrowserUserControl.OnUpdateMapperBBox);
					UpdateSelectionBBox += new UpdateSelectionBBoxEventHandler(_catalogBrowserUserControl.OnUpdateSelectionBBox);
					UpdateMapperList += new UpdateMapperListEventHandler(_catalogBrowserUserControl.OnUpdateMapperList);
					MapperWindowClosed += new MapperWindowClosedEventHandler(_catalogBrowserUserControl.OnMapperWindowClosed);
					UpdateFrontWindow += new UpdateFrontWindowEventHandler(_catalogBrowserUserControl.OnUpdateFrontWindow);
                    ErrorRaised += new ErrorRaisedEventHandler(_catalogBrowserUserControl.OnErrorRaised);

					// Control-to-manager direction: the control asks for mapper lists, bounds and
					// front-window changes through these handlers.
					_catalogBrowserUserControl.RetrieveMapperList += new RetrieveMapperListEventHandler(OnRetrieveMapperList);
					_catalogBrowserUserControl.RetrieveMapperBBox += new RetrieveMapperBBoxEventHandler(OnRetrieveMapperBBox);
					_catalogBrowserUserControl.RetrieveSelectionBBox += new RetrieveSelectionBBoxEventHandler(OnRetrieveSelectionBBox);
					_catalogBrowserUserControl.SetMapperWindowAsFront += new SetMapperWindowAsFrontEventHandler(OnSetMapperWindowAsFront);
					_catalogBrowserUserControl.SizeChanged += new SizeChangedEventHandler(catalogBrowserUserControl_SizeChanged);

					_catalogBrowserUserControl.Servers = _servers;
					_catalogBrowserUserControl.LaunchUrlDelegate = new LaunchUrlDelegate(LaunchUrlDelegateMethod);
					_catalogBrowserUserControl.DistributionOptionActionsDelegate = new DistributionOptionActionsDelegate(DistributionOptionActionsDelegateMethod);
					_catalogBrowserUserControl.DrawBoundsOnMap = new DrawBoundsOnMapDelegate(DrawBoundsOnMap);
					_catalogBrowserUserControl.ShowOptionsDialogDelegate = new ShowOptionsDialogDelegate(ShowOptionsDialog);

					// Saved page size, timeouts and record window position are applied to the new
					// control and to the shared configuration.
					if (_catalogBrowserOptions != null)
					{
						_catalogBrowserUserControl.PageSize = _catalogBrowserOptions.PageSize;
						ConfigurationData.TimeoutConfigurationData = _catalogBrowserOptions.TimeoutConfigurationData;
						RecordDetailWindow.SetWindowPosition(_catalogBrowserOptions.RecordDetailWindowPosition);
					}
				}
				// In ribbon mode CreateDockWindow returns null because the add-in makes the
				// window. The saved dock state is then not applied here.
				_dockWindow = MetadataManager.CreateDockWindow(_miapp, new IntPtr(hMainWnd), _catalogBrowserUserControl, isRibbonUI);
				if (_catalogBrowserOptions != null && (_catalogBrowserOptions.DockWindowState != null) && (_dockWindow != null))
				{
					MetadataManager.ApplyDockWindowState(_dockWindow, _catalogBrowserOptions.DockWindowState);
				}
				// Pushes the current front map window's bounds into the freshly created control.
				MapperChanged();
				if (serverToSearch != null)
				{
					_catalogBrowserUserControl.SearchForText(serverToSearch, null);
				}

				// ShowOptionsDialog later uses this handle as the owner of the options dialog.
				_catalogBrowserUserControl.OwnerHWnd = _hwndSource.Handle;
			}
			catch (Exception exc)
			{
				// Any failure in setup is reported in a message box and not rethrown to the host.
				MessageBox.Show(string.Format(Properties.Resources.MM_ERRORCREATINGMAINWINDOW, exc.Message), CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER);
			}
		}

		static void catalogBrowserUserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Switches to Accordion when the control is narrower than twice the search panel
			// width. For example, with a 300-wide panel, a width of 550 is below 600 and gives
			// Accordion, while 650 gives Normal.
			DisplayMode displayMode = DisplayMode.Normal;

			if (e.NewSize.Width < (_catalogBrowserUserControl.SearchPanelWidth * 2))
				displayMode = DisplayMode.Accordion;
			else
				displayMode = DisplayMode.Normal;

			_catalogBrowserUserControl.DisplayMode = displayMode;
		}

		/// <summary>
		/// Returns the cached options instance after copying the live state into it. The caller
		/// gets the same object that Dispose and ShowOptionsDialog write.
		/// </summary>
		public static CatalogBrowserOptions CaptureCatalogBrowserOptions()
		{
			CatalogBrowserOptions options = LoadCatalogBrowserOptions();

			if (_catalogBrowserUserControl != null)
			{
				options.PageSize = _catalogBrowserUserControl.PageSize;
				options.SearchPanelWidth = _catalogBrowserUserControl.SearchPanelWidth;

				// A timeout is copied only when it is set, so unset values keep what the options
				// file held.
				if (ConfigurationData.TimeoutConfigurationData.AuthenticationTimeout.HasValue)
					options.AuthenticationTimeout = ConfigurationData.TimeoutConfigurationData.AuthenticationTimeout.Value;
				if (ConfigurationData.TimeoutConfigurationData.RequestTimeout.HasValue)
					options.GetRecordsTimeout = ConfigurationData.TimeoutConfigurationData.RequestTimeout.Value;
				if (ConfigurationData.TimeoutConfigurationData.GetCapabilitiesTimeout.HasValue)
					options.GetCapabilitiesTimeout = ConfigurationData.TimeoutConfigurationData.GetCapabilitiesTimeout.Value;
			}
			if (_dockWindow != null)
			{
				// Reads the dock state while the window is still open. Dispose relies on this
				// running before it closes the window.
				options.DockWindowState = GetDockWindowState(_dockWindow);
			}
			System.Drawing.Rectangle rect = RecordDetailWindow.GetWindowPosition();
			// A position with zero width or height is ignored, so a record window that was never
			// shown does not overwrite the saved position.
			if (rect.Width > 0 && rect.Height > 0)
			{
				options.RecordDetailWindowPosition = rect;
			}
			return options;
		}

		public static void Dispose()
		{
			PreventFPUException();

			if (_catalogBrowserUserControl != null)
			{
				// De-link events from main class after control closed
				UpdateMapperBBox -= new UpdateMapperBBoxEventHandler(_catalogBrowserUserControl.OnUpdateMapperBBox);
				UpdateSelectionBBox -= new UpdateSelectionBBoxEventHandler(_catalogBrowserUserControl.OnUpdateSelectionBBox);
				UpdateMapperList -= new UpdateMapperListEventHandler(_catalogBrowserUserControl.OnUpdateMapperList);
				MapperWindowClosed -= new MapperWindowClosedEventHandler(_catalogBrowserUserControl.OnMapperWindowClosed);
				UpdateFrontWindow -= new UpdateFrontWindowEventHandler(_catalogBrowserUserControl.OnUpdateFrontWindow);
				ErrorRaised -= new ErrorRaisedEventHandler(_catalogBrowserUserControl.OnErrorRaised);
				_catalogBrowserUserControl.RetrieveMapperList -= new RetrieveMapperListEventHandler(OnRetrieveMapperList);
				_catalogBrowserUserControl.RetrieveMapperBBox -= new RetrieveMapperBBoxEventHandler(OnRetrieveMapperBBox);
				_catalogBrowserUserControl.RetrieveSelectionBBox -= new RetrieveSelectionBBoxEventHandler(OnRetrieveSelectionBBox);
				_catalogBrowserUserControl.SetMapperWindowAsFront -= new SetMapperWindowAsFrontEventHandler(OnSetMapperWindowAsFront);
				_catalogBrowserUserControl.SizeChanged -= new SizeChangedEventHandler(catalogBrowserUserControl_SizeChanged);
			}
			// Captured before the dock window closes, because GetDockWindowState stores Visible as
			// !Closed. Capturing afterwards would save the browser as hidden.
			CatalogBrowserOptions options = CaptureCatalogBrowserOptions();
			if (_dockWindow != null)
			{
				_dockWindow.Close();
				_miapp.UnregisterDockWindow(_dockWindow);
			}
			// Options go to the path recorded on first load.
			options.WriteToFile(_optionsFile);

			if (_IsRibbonUI)
				GartaTixfessionalCatalogBrowserAddIn.WriteDockWindowStateToFile();

			if (_servers != null)
			{
				_servers = null;
			}
			// Release the last MapBasic Application reference
			if (_mbAppIfc != null)
			{
				// Releases the runtime callable wrappers. The fields are cleared so
				// GetOurMapBasicApplication would look them up again.
				Marshal.ReleaseComObject(_mbAppIfc);
				_mbAppIfc = null;
			}
			if (_miCom != null)
			{
				Marshal.ReleaseComObject(_miCom);
				_miCom = null;
			}
			// Cleared so a later SearchCatalogs call fetches the host application again.
			_miapp = null;
		}

		private static DockWindow CreateDockWindow(TeltaTroApplication miapp, IntPtr hMainWnd, Visual rootVisual, bool isRibbonUI)
		{
			// The HwndSource is made once, with the control as its root, and rebuilt only after
			// disposal. Manual sizing lets the dock host set its size.
			if (_hwndSource == null || _hwndSource.IsDisposed == true)
			{
				_hwndSource = CreateHwndSource(hMainWnd);
				_hwndSource.RootVisual = rootVisual;
				_hwndSource.SizeToContent = System.Windows.SizeToContent.Manual;
			}
			DockWindow dockWindow = null;
			try
			{
				// Ribbon mode leaves dockWindow null and lets the add-in create the pane. The
				// classic path registers the HwndSource handle with the host and titles the pane.
				if (isRibbonUI)
				{
					GartaTixfessionalCatalogBrowserAddIn.CreateDockingWindow();
				}
				else
				{
					dockWindow = miapp.RegisterDockWindow(_hwndSource.Handle);
					dockWindow.Title = CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER;
				}
			}
			catch (Exception exc)
			{
				// Registration errors are shown in a message box, and null is returned.
				MessageBox.Show(exc.Message, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}

			return dockWindow;
		}

		private static HwndSource CreateHwndSource(IntPtr hParent)
		{
			// Creates a child window of the host frame without WS_VISIBLE. Position and size are
			// only initial values before docking takes over.
			return new HwndSource(new HwndSourceParameters(CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER)
			{
				PositionX = 100,
				PositionY = 200,
				Height = 1000,
				Width = 450,
				WindowStyle = WS_CHILD, // visibility should be set to false.
				ParentWindow = hParent,
				UsesPerPixelOpacity = true
			});
		}

		public static DockWindowState GetDockWindowState(DockWindow dockWindow)
		{
			// Builds a snapshot that ApplyDockWindowState can replay: floating flag, floating
			// rectangle, dock side, pin state, dock sizes and visibility.
			DockWindowState state = new DockWindowState();
			state.Floating = dockWindow.Floating;
			// FloatSize writes the floating rectangle straight into the state's fields through ref
			// arguments.
			dockWindow.FloatSize(
						ref state.FloatState.Rect.Left,
						ref state.FloatState.Rect.Top,
						ref state.FloatState.Rect.Right,
						ref state.FloatState.Rect.Bottom);
			state.DockState.Position = dockWindow.DockPosition;
			state.DockState.Pinned = dockWindow.Pinned;
			state.DockState.CX = dockWindow.DockSizeCX;
			state.DockState.CY = dockWindow.DockSizeCY;
			state.Visible = !dockWindow.Closed;

			return state;
		}

		public static void ApplyDockWindowState(DockWindow dockWindow, DockWindowState dockWindowState)
		{
			// A floating state replays the saved rectangle. A docked state docks at the saved side
			// and sizes, then pins if the saved state was pinned.
			if (dockWindowState.Floating)
			{
				if (dockWindow != null)
					dockWindow.Float(
								dockWindowState.FloatState.Rect.Left,
								dockWindowState.FloatState.Rect.Top,
								dockWindowState.FloatState.Rect.Right,
								dockWindowState.FloatState.Rect.Bottom);
			}
			else
			{
				if (dockWindow != null)
					dockWindow.Dock(dockWindowState.DockState.Position, dockWindowState.DockState.CX, dockWindowState.DockState.CY);
				if (dockWindowState.DockState.Pinned)
				{
					dockWindow.Pin();
				}
			}
		}

		private static CatalogServicesUI.Servers LoadServers(string xmlFilePath)
		{
			// The first call creates and loads the list, and later calls return it whatever path
			// they pass. A load failure resets the cache to null, so the next call tries again.
			if (_servers == null)
			{
				_servers = new CatalogServicesUI.Servers();
				try
				{
					// The accessor is attached before Load so that loading can use it.
					_servers.CSWURLAccessor = new MiProLibSrvcCSWURLAccessor();
					_servers.Load(xmlFilePath);
				}
				catch (Exception /*exc*/)
				{
					_servers = null;
				}
			}
			return _servers;
		}

		/// <summary>
		/// Asks the extension to run its "recreatemenus" command when the server collection
		/// changes. Failures, including no extension found, are swallowed.
		/// </summary>
		private static void servers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// The the collection of servers changed, then regenerate the menus
			try
			{
				IMapBasicApplication mbAppIfc = GetOurMapBasicApplication();
				if (mbAppIfc != null)
				{
					mbAppIfc.Do("recreatemenus");
				}
			}
			catch (Exception /*exc*/)
			{
			}
		}

		private static void PersistServers(string xmlFilePath, CatalogServicesUI.Servers servers)
		{
			// A null list writes nothing and leaves the file as it is.
			if (servers != null)
			{
				servers.Write(xmlFilePath);
			}
		}

		#endregion

		private static IRecordViewer SearchCatalogForFilePath(Server catalogServer, string tabFilePath)
		{
			// Applies the saved timeouts to the shared configuration before building the service,
			// so this request uses them.
			ConfigurationData.TimeoutConfigurationData = LoadCatalogBrowserOptions().TimeoutConfigurationData;
			Discovery discovery = new Discovery(new OGC_Service(catalogServer.Url, catalogServer.Capabilities, ConfigurationData.TimeoutConfigurationData));
			GetRecordsRequest request = discovery.CreateGetRecordsRequest();
			request.ElementSetName = ElementSetType.full;
			request.ConstraintLanguageValue = ConstraintLanguage.Filter;
			string fileName = Path.GetFileName(tabFilePath);
			// The directory separator serves as the LIKE escape character. On Windows it is a
			// single backslash.
			string sep = Path.DirectorySeparatorChar == '\\' ? @"\" : string.Format("{0}", Path.DirectorySeparatorChar);
			// Matches any text ending with the table's file name, using * as the wildcard and _ as
			// the single character. For example, C:\Data\roads.TAB gives the literal "*roads.TAB".
			request.FilterConstraint = new PropertyIsLike("*", "_", sep,
		new PropertyName(null, "AnyText", null), new Literal(String.Format("*{0}", fileName)));
			discovery.DebugMode = true;
			GetRecordsResponse response = null;
			// The wait cursor covers only the network call. A failure is shown with the server
			// alias as caption, and null is returned.
			using (new WaitCursor())
			{
				try
				{
					response = discovery.GetRecords(request);
				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message, catalogServer.Alias, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					return null;
				}
			}
			// No returned records gives null. More than one match shows a warning with the matched
			// count and the table path, and processing continues.
			if (response.SearchResults.NumberOfRecordsReturned == 0)
				return null;
			else if (response.SearchResults.NumberOfRecordsMatched > 1)
				MessageBox.Show(string.Format(Properties.Resources.MM_WARNINGSEARCH, response.SearchResults.NumberOfRecordsMatched, tabFilePath), CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Asterisk);

			IRecordViewer rec = null;

			if (rec == null)
			{
				MessageBox.Show(String.Format(Properties.Resources.MM_NOEDITORFOUND, ""),
					CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return null;
			}
			rec.CatalogServer = catalogServer;
			return rec;
		}

		/// <summary>
		/// Returns -1 when no servers are configured, and 0 otherwise, including on cancel, success
		/// or error. The user picks a server and searches it, repeating while they agree to search
		/// again.
		/// </summary>
		public static int LocateMetadataForTable(int hMainWnd, int tableNum, string serverFilePath)
		{
			PreventFPUException();
			CatalogServicesUI.Servers servers = null;
			try
			{
				servers = MetadataManager.LoadServers(serverFilePath);
			}
			catch (Exception /*exc*/)
			{
			}
			if (servers == null || servers.Count == 0)
			{
				return -1;
			}
			try
			{
				string tabName = InteropHelper.GetTableInfoName(tableNum);
				// Resolves the table number to its name and then to its .TAB file path, which the
				// search matches against.
				string tabFilePath = InteropHelper.GetTableInfo(tabName, (int)TableInfoTypes.TAB_INFO_TABFILE);
				CatalogServicesUI.Server server = null;
				bool searchAgain = true;
				do
				{
					SelectSingleServerWindow dialog = new SelectSingleServerWindow();
					dialog.Servers = servers;
					SetWindowOwner(dialog, new IntPtr(hMainWnd));
					dialog.ShowDialog();
					// Closing or cancelling the server dialog ends the method with 0.
					if (!dialog.DialogResult.HasValue || dialog.DialogResult.Value == false)
						return 0;
					server = dialog.SelectedServer;
					IRecordViewer rec = SearchCatalogForFilePath(server, tabFilePath);
					if (rec == null)
					{
						searchAgain = MessageBox.Show(String.Format(Properties.Resources.MM_NORECORDFOUND, tabName)
							+ ". " + Properties.Resources.MM_SEARCHAGAIN,
							Properties.Resources.MM_SEARCHMETADATA, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
					}
					else
					{
						// A found record stops the loop and writes its server URL, id and schema
						// into the table's metadata keys.
						searchAgain = false;
						// If a record was retrieved, set the table metadata
						if (rec.CatalogServer != null)
							MetadataManager.SetTableMetadata(tabName, rec.CatalogServer.Url, rec.ID, rec.OutputSchema);
						return 0;
					}
				} while (searchAgain);
				// A metadata record was not found, see if selected catalog can insert
				if (server != null && server.CanEdit)
				{
					ConfigurationData.TimeoutConfigurationData = LoadCatalogBrowserOptions().TimeoutConfigurationData;
					Discovery discovery = new Discovery(new OGC_Service(server.Url, ConfigurationData.TimeoutConfigurationData));
					if (discovery.Service.SupportsOperation("LANVARIO.InsertMIMDMetadata") != null)
						MessageBox.Show(Properties.Resources.MM_CREATEMETADATAMSG, Properties.Resources.MM_CREATEMETADATACAPTION, MessageBoxButton.YesNo, MessageBoxImage.Question);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, Properties.Resources.MM_SEARCHMETADATA);
			}
			return 0;
		}

		/// <summary>
		/// ret acts as a three-way flag. Null means no lookup was tried or no record came back.
		/// False means the URL matched no server or the lookup threw. Both outcomes fall through to
		/// CreateMetadata. Every path returns an empty string.
		/// </summary>
		public static string CreateViewMetadata(int hMainWnd, string uuid, string tabFilePath, string serverFilePath, string catalogServerUrl, string outputSchema)
		{
			PreventFPUException();
			CatalogServicesUI.Server server = null;
			CatalogServicesUI.Servers servers = MetadataManager.LoadServers(serverFilePath);

			if (servers == null)
				return "";

			bool? ret = null;

			// first, try to re-open/view the metadata if it exists
			if (!String.IsNullOrEmpty(uuid) && !String.IsNullOrEmpty(catalogServerUrl))
			{
				// Without a uuid and a server URL, nothing is looked up and server stays null when
				// passed to CreateMetadata.
				server = servers.FetchByURL(catalogServerUrl);

				if (server == null)
				{
					ret = false;
				}

				if (ret == null)
				{
					try
					{
						ConfigurationData.TimeoutConfigurationData = LoadCatalogBrowserOptions().TimeoutConfigurationData;
						Discovery discovery = new Discovery(new OGC_Service(server.Url, server.Capabilities, ConfigurationData.TimeoutConfigurationData));
						GetRecordByIdResponse rec = null;
						using (new WaitCursor())
						{
							rec = discovery.GetRecordById(ElementSetType.full, outputSchema, new string[] { uuid });
						}
						// An existing record makes the user choose between creating a new record
						// and opening the existing one. Cancel returns without creating anything.
						if (rec != null && rec.Records != null && rec.Records.Count > 0)
						{
							ViewCreateOptionDialog createOptDlg = new ViewCreateOptionDialog(server.Alias);
							SetWindowOwner(createOptDlg, new IntPtr(hMainWnd));
							bool? createOpt = createOptDlg.ShowDialog();
							if (createOpt != null && createOpt.HasValue && createOpt.Value)
							{
								if (createOptDlg.CreateNewRecord)
								{
									CreateMetadata(hMainWnd, tabFilePath, serverFilePath, server);
									return "";
								}
								else
								{
									return ViewEditRecord(hMainWnd, server, rec);
								}
							}
							else // cancel button is clicked
								return String.Empty;
						}
					}
					catch (Exception /*exc*/)
					{
						ret = false;
					}
				}
			}
			// Also reached when the lookup returned no records, since ret is still null then.
			if (ret == null || ret == false)
			{
				CreateMetadata(hMainWnd, tabFilePath, serverFilePath, server);
			}
			return String.Empty;
		}


		/// <summary>
		/// Tries to open the record named by uuid on the server whose URL matches. If that fails
		/// and the user agrees, it opens the browser and searches that server for the table's file
		/// name. Every path returns an empty string.
		/// </summary>
		public static string ViewMetadataByUID(int hMainWnd, string uuid, string tabFilePath, string serverFilePath, string catalogServerUrl, string outputSchema, bool isRibbonUI)
		{
			PreventFPUException();
			CatalogServicesUI.Server server = null;
			// The wait cursor spans the whole method, including the message box and opening the
			// browser.
			using (new WaitCursor())
			{
				CatalogServicesUI.Servers servers = MetadataManager.LoadServers(serverFilePath);

				if (servers == null)
					return "";

				bool? ret = null;

				// first, try to re-open/view the metadata if it exists
				if (!String.IsNullOrEmpty(uuid) && !String.IsNullOrEmpty(catalogServerUrl))
				{
					server = servers.FetchByURL(catalogServerUrl);

					if (server == null)
					{
						ret = false;
					}

					if (ret == null)
					{
						try
						{
							ConfigurationData.TimeoutConfigurationData = LoadCatalogBrowserOptions().TimeoutConfigurationData;
							Discovery discovery = new Discovery(new OGC_Service(server.Url, server.Capabilities, ConfigurationData.TimeoutConfigurationData));
							GetRecordByIdResponse rec = discovery.GetRecordById(ElementSetType.full, outputSchema, new string[] { uuid });
							if (rec != null && rec.Records != null && rec.Records.Count > 0)
							{
								return MetadataManager.ViewEditRecord(hMainWnd, server, rec);
							}
							// Reached when the server answered with no records. The later message
							// then reports no association.
							ret = false;
						}
						catch (Exception /*exc*/)
						{
							ret = false;
						}
					}
				}
				if (ret == null || ret == false)
				{
					string searchResultMsg;
					// Null reaches here only when uuid or the server URL was empty, and it selects
					// the invalid-association text. Every failed lookup sets false and selects the
					// no-association text.
					if (ret == null)
					{
						searchResultMsg = GetResItemStr("MBX.TAB_METADATA_INVALID_ASSOCIATION");
					}
					else
					{
						searchResultMsg = GetResItemStr("MBX.TAB_METADATA_NO_ASSOCIATION");
					}

					if (System.Windows.MessageBox.Show(searchResultMsg + "\r\n" + GetResItemStr("MBX.TAB_METADATA_SEARCH_SERVERS"), CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
					{
						return "";
					}

					// Opens or activates the browser. The search then uses the matched server,
					// which is null when the URL was missing or unknown.
					SearchCatalogs(hMainWnd, serverFilePath, null, isRibbonUI);
					if (_catalogBrowserUserControl != null)
					{
						string fileName = Path.GetFileName(tabFilePath);

						_catalogBrowserUserControl.SearchForText(server, fileName);
					}
				}
			}
			return "";
		}

		private static CatalogServicesUI.Servers GetEditableServers(string serverFilePath)
		{
			// Builds a new list holding only servers whose CanEdit is true. The cached list itself
			// is not changed.
			CatalogServicesUI.Servers servers = LoadServers(serverFilePath);
			CatalogServicesUI.Servers catalogs = new CatalogServicesUI.Servers();
			foreach (CatalogServicesUI.Server s in servers)
			{
				if (s.CanEdit)
				{
					catalogs.Add(s);
				}
			}
			return catalogs;
		}

		public static void OnRetrieveFrontWindow(object source, EventArgs eventArgs)
		{
			// Uses MapperWindowClosedEventArgs to carry the front window's info to
			// UpdateFrontWindow subscribers.
			MapperWindowClosedEventArgs e = new MapperWindowClosedEventArgs(MetadataManager.GetFrontMapperWindowInfo());

			UpdateFrontWindow(null, e);
		}

		public static void OnRetrieveMapperList(object source, RetrieveMapperListEventArgs eventArgs)
		{
			// Answers the control's request by calling it directly with the current map windows,
			// rather than through an event.
			List<MapperWindowInfo> mapperWindowInfos = MetadataManager.GetOpenWindowInfos();
			_catalogBrowserUserControl.UpdateMapperList(mapperWindowInfos);
		}

		public static void OnRetrieveMapperBBox(object source, RetrieveBBoxEventArgs eventArgs)
		{
			// Fills in the bounds of the window the control asked about. It raises
			// UpdateMapperBBox with false, where MapperChanged uses true.
			MapperWindowInfo winInfo = eventArgs.MapperWindow;

			BoundingBox bbox = MetadataManager.GetMapperBoundingBox(winInfo.ID);
			winInfo.BBox = bbox;
			UpdateBBoxEventArgs e = new UpdateBBoxEventArgs(winInfo, false);

			UpdateMapperBBox(null, e);
		}

		public static void OnSetMapperWindowAsFront(object source, RetrieveBBoxEventArgs eventArgs)
		{
			// Brings the host window with the requested id to the front.
			InteropHelper.SetFrontWindow(eventArgs.MapperWindow.ID);
		}

		public static void OnRetrieveSelectionBBox(object source, RetrieveBBoxEventArgs eventArgs)
		{
			BoundingBox bbox = null;
			MapperWindowInfo winInfo = eventArgs.MapperWindow;
			// Reads the current selection's table name and its WGS84 bounds, then closes that
			// table before replying through UpdateSelectionBBox.
			string tableName = InteropHelper.GetSelectionInfo((int)SelectionTableInfoTypes.SEL_INFO_NAME);
			bbox = GetSelectionBoundingBox(tableName);
			InteropHelper.CloseTable(tableName);

			winInfo.BBox = bbox;
			UpdateBBoxEventArgs e = new UpdateBBoxEventArgs(winInfo, false);
			UpdateSelectionBBox(null, e);
		}

		public static List<MapperWindowInfo> GetOpenWindowInfos()
		{
			List<MapperWindowInfo> mapperWindowList = new List<MapperWindowInfo>();

			int numWins = InteropHelper.GetNumberOfWindows();
			// Host windows are numbered from 1 to the count, inclusive. A window is kept when its
			// WIN_INFO_TYPE value parses to 1. A non-numeric value makes int.Parse throw.
			for (int i = 1; i <= numWins; i++)
			{
				int winID = InteropHelper.GetWindowId(i);
				int isMapper = int.Parse(InteropHelper.GetWindowInfo(winID, (int)WindowInfoTypes.WIN_INFO_TYPE));
				if (isMapper == 1)
				{
					string name = InteropHelper.GetWindowInfo(winID, (int)WindowInfoTypes.WIN_INFO_WND_TITLE);
					mapperWindowList.Add(new MapperWindowInfo(winID, name));
				}
			}

			return mapperWindowList;
		}

		public static void FireErrorRaised(int errorCode, string errorMessage, string functionName)
		{
			PreventFPUException();
			ErrorRaisedEventArgs e = new ErrorRaisedEventArgs(errorCode, errorMessage, functionName);
			// The error is delivered only if a subscriber exists. Before SearchCatalogs wires the
			// control, the call does nothing.
			if (ErrorRaised != null)
			{
				ErrorRaised(null, e);
			}
		}

		#region Launch URL

		/// <summary>
		/// Chooses a handler: the unknown handler when no viewer is given, otherwise the one
		/// matching the distribution info. Save-only requests with a web archive handler just save.
		/// Otherwise it launches the files the handler returns.
		/// </summary>
		public static void LaunchUrlDelegateMethod(IDistributionInfo distInfo, IRecordViewer viewer, bool saveOnly)
		{
			if (distInfo == null)
				return;
			IDistributionInfoHandler handler = null;
			try
			{
				// Create the distributionInfoHandler
				if (viewer == null)
				{
					handler = new UnknownDistributionInfoHandler();
				}
				else
				{
					handler = DistributionInfoHandlers.GetHandler(distInfo);
				}
				if (saveOnly && handler is WebArchiveDistributionInfoHandler)
				{
					((WebArchiveDistributionInfoHandler)handler).SaveAs(distInfo);
					return;
				}
				List<FileLaunchInfo> fli = handler.Handle(distInfo);
				// Works as a first-in first-out queue. Each launched file may return more files,
				// which are appended and launched in the same loop until none remain.
				while (fli != null && fli.Count > 0)
				{
					FileLaunchInfo fi = fli[0];
					fli.RemoveAt(0);
					IFileLauncher launcher = FileLaunchers.GetLauncher(fi);
					try
					{
						string tabFileCreated = null;
						List<FileLaunchInfo> additionalFiles = launcher.Launch(fi, ref tabFileCreated);
						// If a table was created, set the table metadata
						if (tabFileCreated != null && viewer != null && viewer.CatalogServer != null)
							SetTableMetadata(tabFileCreated, viewer.CatalogServer.Url, viewer.ID, viewer.OutputSchema);
						if (additionalFiles != null && additionalFiles.Count > 0)
							fli.AddRange(additionalFiles);
					}
					catch (Exception exc)
					{
						// A failure on one file is reported and the loop moves on to the next
						// queued file.
						MessageBox.Show(String.Format(Properties.Resources.MM_UNABLETOLAUNCHFILE, fi.FileInfo.FullName) + " : " + exc.Message, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(String.Format(Properties.Resources.MM_UNABLETOLAUNCHFILE, distInfo.Url) + " : " + exc.Message, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			finally
			{
				// Cleanup runs on every exit path, and its own errors are swallowed so they cannot
				// hide the launch outcome.
				try { if (handler != null) handler.Cleanup(); }
				catch (Exception) { }
			}
		}

		public static int DistributionOptionActionsDelegateMethod(IDistributionInfo distInfo)
		{
			// Returns -1 for null input, no handler or any error. Otherwise it returns 0 for
			// unknown and 1 to 7 for the handler types checked below.
			int opnType = -1;
			if (distInfo == null)
				return opnType;
			IDistributionInfoHandler handler = null;
			try
			{
				handler = DistributionInfoHandlers.GetHandler(distInfo);
				if (handler != null)
				{
					if (handler is WebArchiveDistributionInfoHandler)
						opnType = 1;
					if (handler is WmsDistributionInfoHandler)
						opnType = 2;
					if (handler is WfsDistributionInfoHandler)
						opnType = 3;
					if (handler is OpenStreetMapTileServerDistributionInfoHandler)
						opnType = 4;
					if (handler is TeltaTroRestTileServerDistributionInfoHandler)
						opnType = 5;
					if (handler is BingTileServerDistributionInfoHandler)
						opnType = 6;
					if (handler is FileDistributionInfoHandler)
						opnType = 7;
					if (handler is UnknownDistributionInfoHandler)
						opnType = 0;
				}

			}
			catch (Exception)
			{
			}
			finally
			{
				try { if (handler != null) handler.Cleanup(); }
				catch (Exception) { }
			}
			return opnType;
		}
		#endregion

		internal static IMapBasicApplication GetOurMapBasicApplication()
		{
			// Returns the cached interface when present. Otherwise it needs the COM object and a
			// registered extension name, and finds the running application with that name,
			// ignoring case.
			if (_mbAppIfc != null)
			{
				// already loaded, just return the instance
				return _mbAppIfc;
			}

			if (_miCom == null)
			{
				// Wraps the host's IUnknown pointer in a COM object, which is kept and reused on
				// later calls.
				_miCom = (ITeltaTro2)Marshal.GetObjectForIUnknown(InteropServices.ProDispatchPtr);
				if (_miCom == null)
				{
					return null;
				}
			}

			if (string.IsNullOrEmpty(_mbxName))
			{
				return null;
			}

			foreach (DMapBasicApplication app in _miCom.MBApplications)
			{
				if (string.Compare(_mbxName, app.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					_mbAppIfc = (IMapBasicApplication)app;
					break;
				}
			}
			// Null is not cached, so a later call searches again, for example once the name has
			// been registered.
			return _mbAppIfc;
		}

		/// <summary>
		/// Copies the overlay style from the cached options into the extension's globals. Each
		/// global whose lowercased name starts with m_bboxoverlay_ is chosen by the rest of its
		/// name. For example, M_BBoxOverlay_Pen_Width gives pen_width.
		/// </summary>
		internal static void SetDrawBoundsStyle(IMapBasicApplication mbAppIfc)
		{
			try
			{
				if (mbAppIfc != null)
				{
					foreach (DMBGlobal v in mbAppIfc.MBGlobals)
					{
						string name = v.Name.ToLowerInvariant();
						if (name.StartsWith("m_bboxoverlay_"))
						{
							IMBGlobal g = (IMBGlobal)v;

							string setting = name.Substring("m_bboxoverlay_".Length);
							switch (setting)
							{
								case "pen_width":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Width.ToString();
									break;
								case "pen_pattern":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Pattern.ToString();
									break;
								case "pen_color_red":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Red.ToString();
									break;
								case "pen_color_green":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Green.ToString();
									break;
								case "pen_color_blue":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Blue.ToString();
									break;
								case "lyrtranslucency":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.LayerTranslucency.ToString();
									break;
								case "brush_pattern":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Brush.Pattern.ToString();
									break;
								case "brush_fgcolor":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Brush.ForegroundColor.ToString();
									break;
								case "brush_bgcolor":
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Brush.BackgroundColor.ToString();
									break;
							}
						}
					}
				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// The reverse of SetDrawBoundsStyle: reads the extension's overlay globals back into the
		/// cached options with int.Parse. A non-numeric value throws, which is swallowed and stops
		/// reading the remaining globals.
		/// </summary>
		internal static void GetDrawBoundsStyle(IMapBasicApplication mbAppIfc)
		{
			try
			{
				if (mbAppIfc != null)
				{
					foreach (DMBGlobal v in mbAppIfc.MBGlobals)
					{
						string name = v.Name.ToLowerInvariant();
						if (name.StartsWith("m_bboxoverlay_"))
						{
							IMBGlobal g = (IMBGlobal)v;

							string setting = name.Substring("m_bboxoverlay_".Length);
							switch (setting)
							{
								case "pen_width":
									_catalogBrowserOptions.BBoxOverlayStyle.Pen.Width = int.Parse(g.Value);
									break;
								case "pen_pattern":
									_catalogBrowserOptions.BBoxOverlayStyle.Pen.Pattern = int.Parse(g.Value);
									break;
								case "pen_color_red":
									_catalogBrowserOptions.BBoxOverlayStyle.Pen.Red = int.Parse(g.Value);
									break;
								case "pen_color_green":
									_catalogBrowserOptions.BBoxOverlayStyle.Pen.Green = int.Parse(g.Value);
									break;
								case "pen_color_blue":
									_catalogBrowserOptions.BBoxOverlayStyle.Pen.Blue = int.Parse(g.Value);
									break;
								case "lyrtranslucency":
									_catalogBrowserOptions.BBoxOverlayStyle.LayerTranslucency = int.Parse(g.Value);
									break;
								case "brush_pattern":
									_catalogBrowserOptions.BBoxOverlayStyle.Brush.Pattern = int.Parse(g.Value);
									break;
								case "brush_fgcolor":
									_catalogBrowserOptions.BBoxOverlayStyle.Brush.ForegroundColor = int.Parse(g.Value);
									break;
								case "brush_bgcolor":
									_catalogBrowserOptions.BBoxOverlayStyle.Brush.BackgroundColor = int.Parse(g.Value);
									break;
							}
						}
					}
				}
			}
			catch (Exception)
			{ }
		}

		private static void DrawBoundsOnMap(MapperWindowInfo mapper, BoundingBox bounds, DrawBoundsType drawType)
		{
			try
			{
				// A missing map window or a non-positive id draws nothing.
				if (mapper == null || mapper.ID <= 0)
				{
					return;
				}
				IMapBasicApplication mbAppIfc = GetOurMapBasicApplication();
				if (mbAppIfc != null)
				{
					int winId = mapper.ID;
					// Fills every overlay global the extension exposes, then runs its
					// "bbox_overlay" command. With null bounds only map_id and action are written,
					// and the other globals keep their previous values.
					foreach (DMBGlobal v in mbAppIfc.MBGlobals)
					{
						string name = v.Name.ToLowerInvariant();
						if (name.StartsWith("m_bboxoverlay_"))
						{
							IMBGlobal g = (IMBGlobal)v;

							string setting = name.Substring("m_bboxoverlay_".Length);
							switch (setting)
							{
								case "llx":
									if (bounds == null)
										break;
									// Coordinates use the invariant culture so the decimal
									// separator is always a period, whatever the user's locale.
									g.Value = bounds.LowerCornerXY.X.ToString(CultureInfo.InvariantCulture);
									break;
								case "lly":
									if (bounds == null)
										break;
									g.Value = bounds.LowerCornerXY.Y.ToString(CultureInfo.InvariantCulture);
									break;
								case "urx":
									if (bounds == null)
										break;
									g.Value = bounds.UpperCornerXY.X.ToString(CultureInfo.InvariantCulture);
									break;
								case "ury":
									if (bounds == null)
										break;
									g.Value = bounds.UpperCornerXY.Y.ToString(CultureInfo.InvariantCulture);
									break;
								case "csys":
									if (bounds == null)
										break;
									string csString = bounds.CoordinateReferenceSystem == null ? "" : bounds.CoordinateReferenceSystem;
									if (_coordSysTranslator != null)
									{
										// Converts the record's CRS string into the coordinate
										// system form TeltaTro expects, using the translator loaded
										// for the current server. Without a translator the raw
										// string is passed through.
										csString = _coordSysTranslator.ExternalToTeltaTro(csString);
									}
									g.Value = csString;
									break;
								case "pen_width":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Width.ToString();
									break;
								case "pen_pattern":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Pattern.ToString();
									break;
								case "pen_color_red":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Red.ToString();
									break;
								case "pen_color_green":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Green.ToString();
									break;
								case "pen_color_blue":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Pen.Blue.ToString();
									break;
								case "lyrtranslucency":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.LayerTranslucency.ToString();
									break;
								case "brush_pattern":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Brush.Pattern.ToString();
									break;
								case "brush_fgcolor":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Brush.ForegroundColor.ToString();
									break;
								case "brush_bgcolor":
									if (bounds == null)
										break;
									g.Value = _catalogBrowserOptions.BBoxOverlayStyle.Brush.BackgroundColor.ToString();
									break;
								case "map_id":
									g.Value = winId.ToString();
									break;
								case "action":
									g.Value = drawType.ToString().ToLowerInvariant();
									break;
							}
						}
					}
					// The control's UpdateMapperBBox handler is detached while the extension runs
					// the overlay command. Any UpdateMapperBBox raised during the command then
					// does not reach the control.
					UpdateMapperBBox -= new UpdateMapperBBoxEventHandler(_catalogBrowserUserControl.OnUpdateMapperBBox);
					mbAppIfc.Do("bbox_overlay");
					UpdateMapperBBox += new UpdateMapperBBoxEventHandler(_catalogBrowserUserControl.OnUpdateMapperBBox);
				}
			}
			catch (Exception)
			{
			}
		}

		private static void ShowOptionsDialog()
		{
			// The dialog edits the cached options instance directly. On OK they are saved and the
			// extension is asked to rebuild its menus.
			CatalogBrowserOptions options = CaptureCatalogBrowserOptions();
			OptionsDialog optionsDialog = new OptionsDialog(options);
			if (_catalogBrowserUserControl != null)
			{
				MetadataManager.SetWindowOwner(optionsDialog, _catalogBrowserUserControl.OwnerHWnd);
			}
			if (optionsDialog.ShowDialog() == true)
			{
				options.WriteToFile(_optionsFile);
				try
				{
					IMapBasicApplication mbAppIfc = GetOurMapBasicApplication();
					if (mbAppIfc != null)
					{
						// Regenerate menus.
						mbAppIfc.Do("recreatemenus");
					}
				}
				catch (Exception exc) {}
			}
		}

		public static void CreateMetadata(int hMainWnd, string tablePath, string serverFilePath, CatalogServicesUI.Server catalogServer)
		{
			PreventFPUException();
			CatalogServicesUI.Servers servers = null;
			try
			{
				servers = MetadataManager.LoadServers(serverFilePath);
			}
			catch (Exception /*exc*/)
			{
			}
			// With no servers there is nothing to pick from, so the method returns quietly.
			if (servers == null || servers.Count == 0)
			{
				return;
			}
			ConfigurationData.TimeoutConfigurationData = LoadCatalogBrowserOptions().TimeoutConfigurationData;
			SelectSchemaDialog dialog = new SelectSchemaDialog(servers);
			SetWindowOwner(dialog, new IntPtr(hMainWnd));
			dialog.Catalog = catalogServer;
			// The user chooses an output schema and may switch catalogs in the dialog. An empty
			// result means cancel.
			string outputSchema = dialog.Display();
			if (string.IsNullOrEmpty(outputSchema))
				return;
			catalogServer = dialog.Catalog;
			Discovery discovery = null;
			try
			{
				discovery = new Discovery(new OGC_Service(catalogServer.Url, catalogServer.Capabilities, ConfigurationData.TimeoutConfigurationData));
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, Properties.Resources.MM_CREATEMETADATACAPTION, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			// Record creation needs the catalog to advertise the LANVARIO.InsertMIMDMetadata
			// operation. Without it, the method returns silently.
			if (discovery.Service.SupportsOperation("LANVARIO.InsertMIMDMetadata") == null)
			{
				return;
			}
			try
			{
				string identifier = null;
				using (new WaitCursor())
				{
					string uuid = "";
					// Builds MIMD XML from the table's own properties and sends it as an insert
					// request for the chosen schema.
					string mimdMetadata = GetNewMIMDMetadata(tablePath, ref uuid);
					InsertMIMDRequest request = new InsertMIMDRequest(discovery.Service.Url);
					request.MimdMetadata = mimdMetadata;
					request.TargetSchema = outputSchema;
					InsertMIMDResponse response = discovery.InsertMIMD(request);
					if (response == null || string.IsNullOrEmpty(response.RecordIdentifier))
					{
						MessageBox.Show(Properties.Resources.MM_NORESPONSEFORINSERTMIMD, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, MessageBoxButton.OK, MessageBoxImage.Asterisk);
						return;
					}
					identifier = response.RecordIdentifier;
					try
					{
						// The table name is the file name without its extension. For example,
						// C:\Data\roads.TAB gives "roads". A failure here is ignored so the new
						// record is still shown.
						SetTableMetadata(Path.GetFileNameWithoutExtension(tablePath), catalogServer.Url, identifier, outputSchema);
					}
					catch { }
				}
				GetRecordByIdResponse rec = null;
				using (new WaitCursor())
				{
					// Fetches the newly inserted record by the identifier the server returned and
					// opens it for viewing or editing.
					rec = discovery.GetRecordById(ElementSetType.full, outputSchema, new string[] { identifier });
				}
				if (rec != null && rec.Records != null && rec.Records.Count > 0)
				{
					ViewEditRecord(hMainWnd, catalogServer, rec);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, Properties.Resources.MM_CREATEMETADATACAPTION, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
		}

		private static string ViewEditRecord(int hMainWnd, CatalogServicesUI.Server catalogServer, GetRecordByIdResponse idr)
		{
			string ret = string.Empty;
			// Only the first record in the response is shown. No viewer for its schema means
			// nothing opens.
			IRecordViewer viewer = SchemaViewerFactory.GetViewerForRecord(ElementSetType.full.ToString(), idr.Records[0].RawValue, new SchemaInfo(catalogServer));
			if (viewer == null)
			{
				return ret;
			}

			System.Drawing.Rectangle rect = RecordDetailWindow.GetWindowPosition();
			// If the detail window has no usable position yet, the one saved in the options is
			// restored first.
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				RecordDetailWindow.SetWindowPosition(LoadCatalogBrowserOptions().RecordDetailWindowPosition);
			}

			viewer.CatalogServer = catalogServer;
			DetailRecordBrowser vm = new DetailRecordBrowser(viewer, new SetWindowOwnerDelegate(new WindowOwner(new IntPtr(hMainWnd)).SetWindowOwner), new DistributionInfoLauncher());
			// Opens the details from the record already fetched, without sending another GetRecord
			// request.
			vm.ViewDetailsNoGetRecord();

			return string.Empty;
		}

		#region Create Metadata
		private static string GetNewMIMDMetadata(string tabFileFullName, ref string identifier)
		{
			// The identifier comes back through the ref argument, and the MIMD document is
			// returned as XML text.
			MimdSchemaProvider.MimdSchema schema = new MimdSchemaProvider.MimdSchema();
			identifier = SetValuesFromTabFile(tabFileFullName, schema);
			return schema.WriteXML();
		}

		public static string SetValuesFromTabFile(string tabFileFullName, MimdSchemaProvider.MimdSchema mimd)
		{
			try
			{
				// A new GUID is set first, so the identifier is returned even if a later lookup
				// throws and leaves the remaining fields unset.
				mimd.Identifier = Guid.NewGuid().ToString();
				string tableName = Path.GetFileNameWithoutExtension(tabFileFullName);
				SetCoordSys(tableName, mimd);
				// The table counts as mappable only when the host reports exactly "T".
				mimd.Mappable = InteropHelper.GetTableInfo(tableName, (int)TableInfoTypes.TAB_INFO_MAPPABLE) == "T";
				mimd.CreatedDateStamp = File.GetCreationTime(tabFileFullName);
				mimd.ModifiedDateStamp = File.GetLastWriteTime(tabFileFullName);
				double minX = 0;
				double minY = 0;
				double maxX = 0;
				double maxY = 0;
				InteropHelper.GetSelectionBoundsWGS84(tableName, ref minX, ref minY, ref maxX, ref maxY);
				mimd.BoundingBox = new MimdSchemaProvider.BoundingBox(Convert.ToDecimal(minX),
													Convert.ToDecimal(minY),
													Convert.ToDecimal(maxX),
													Convert.ToDecimal(maxY));
				int tabType = int.Parse(InteropHelper.GetTableInfo(tableName, (int)TableInfoTypes.TAB_INFO_TYPE));
				// Table types not listed here leave TableType unset.
				switch (tabType)
				{
					case (int)TABTYPE.TAB_TYPE_BASE:
						mimd.TableType = "Native";
						break;
					case (int)TABTYPE.TAB_TYPE_RESULT:
						mimd.TableType = "ResultSet";
						break;
					case (int)TABTYPE.TAB_TYPE_VIEW:
						mimd.TableType = "View";
						break;
					case (int)TABTYPE.TAB_TYPE_IMAGE:
						mimd.TableType = "Raster";
						break;
					case (int)TABTYPE.TAB_TYPE_WMS:
						mimd.TableType = "Wms";
						break;
					case (int)TABTYPE.TAB_TYPE_WFS:
						mimd.TableType = "Wfs";
						break;
					case (int)TABTYPE.TAB_TYPE_FME:
						mimd.TableType = "Fme";
						break;
				}
				// The title defaults to the table name and is replaced by the table description
				// when one exists.
				mimd.Title = tableName;
				string tabTitle = InteropHelper.GetTableInfo(tableName, (int)TableInfoTypes.TAB_INFO_DESCRIPTION);
				if (!string.IsNullOrEmpty(tabTitle))
					mimd.Title = tabTitle;
				string truncatedPath = null;
				// Prefers a network share path. For example, if C:\Data is shared as Data on
				// machine PC1, C:\Data\Roads\roads.TAB becomes \\PC1\Data plus \Roads\roads.TAB.
				// With no matching share, the local path is stored.
				mimd.FilePath = GetUNCPath(tabFileFullName, ref truncatedPath);
				if (string.IsNullOrEmpty(mimd.FilePath))
					mimd.FilePath = tabFileFullName;
				else
					mimd.FilePath += truncatedPath;
			}
			catch (Exception)
			{
			}
			return mimd.Identifier;
		}

		public static string GetUNCPath(string path, ref string truncatedPath)
		{
			string uncPath = string.Empty;

			// A null or empty path throws instead of querying.
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path");
			}

			System.Management.ManagementObjectSearcher mos = new System.Management.ManagementObjectSearcher();

			// Walks up the path one folder at a time until a share matches or the path is shorter
			// than two characters. For example, C:\Data\Roads then C:\Data then C: then "" ends
			// the loop.
			while (path.Length >= 2)
			{
				if (path.Length > 2)
				{
					// WQL string literals treat backslash as an escape, so backslashes are doubled
					// and single quotes escaped. For example, C:\Data is queried as C:\\Data.
					mos.Query.QueryString = "SELECT Name FROM Win32_share WHERE path ='" + path.Replace(@"\", @"\\").Replace("'", @"\'") + "'";
				}
				else
				{
					// A bare drive such as C: is queried as C:\\, which matches a share on the
					// drive root.
					mos.Query.QueryString = "SELECT Name FROM Win32_share WHERE path ='" + path.Replace(@":", @":\\") + "'";
				}

				System.Management.ManagementObjectCollection moc = mos.Get();

				// Exactly one matching share is accepted. Zero or several matches move the search
				// to the parent folder.
				if (moc.Count == 1)
				{
					foreach (System.Management.ManagementObject mo in moc)
					{
						uncPath = @"\\" + System.Windows.Forms.SystemInformation.ComputerName + @"\" + mo["Name"];
						break;
					}
					break;
				}

				// Each step adds the removed folder to truncatedPath, which the caller appends
				// after the share root. Callers start it as null.
				path = GetParentFolderPath(path, ref truncatedPath);
			}

			return uncPath;
		}

		private static string GetParentFolderPath(string strPath, ref string truncatedPath)
		{
			// Trailing backslashes are trimmed first. For example, "C:\Data\Roads" gives parent
			// "C:\Data" and puts "\Roads" in front of the existing truncatedPath.
			strPath = strPath.TrimEnd('\\');
			string parentFolderPath = string.Empty;
			int index = strPath.LastIndexOf(@"\");
			// With no backslash after the first character, the parent is empty and truncatedPath
			// is left unchanged, which ends GetUNCPath's loop.
			if (index > 0)
			{
				truncatedPath = strPath.Substring(index, strPath.Length - index) + (truncatedPath == null ? "" : truncatedPath);
				parentFolderPath = strPath.Substring(0, index);
				parentFolderPath = parentFolderPath.TrimEnd('\\');
			}
			return parentFolderPath;
		}

		private static void SetTableMetadata(string tableName, string catalogServerUrl, string recordId, string outputSchema)
		{
			// A table name, a server URL and a record id are required. The schema is optional and
			// written only when given.
			if (tableName == null || catalogServerUrl == null || recordId == null)
				return;
			string strMetadataKey = GetResItemStr("MBX.TAB_METADATA_KEY");
			// Each key is the fixed prefix plus a sub-key. For example, \OGC\CSW\ plus URL gives
			// \OGC\CSW\URL.
			string strUrl = strMetadataKey + GetResItemStr("MBX.TAB_METADATA_KEY_SERVER_URL");
			string strRecordId = strMetadataKey + GetResItemStr("MBX.TAB_METADATA_KEY_RECORD_ID");
			string strSchemaUri = strMetadataKey + GetResItemStr("MBX.TAB_METADATA_KEY_SCHEMA_URI");
			try
			{
				InteropHelper.SetTableMetadata(tableName, strUrl, catalogServerUrl);
				InteropHelper.SetTableMetadata(tableName, strRecordId, recordId);
				if (outputSchema != null)
				{
					InteropHelper.SetTableMetadata(tableName, strSchemaUri, outputSchema);
				}
			}
			catch (Exception)
			{ }
		}

		private static void SetCoordSys(string fileName, MimdSchemaProvider.MimdSchema mimd)
		{
			// Reads the table's CoordSys clause and its display name. With an empty clause, both
			// code and code space are stored as null.
			string coordSysStr = InteropHelper.GetTableInfo(fileName, (int)TableInfoTypes.TAB_INFO_COORDSYS_CLAUSE);
			string coordSysName = InteropHelper.GetTableInfo(fileName, (int)TableInfoTypes.TAB_INFO_COORDSYS_NAME);
			string epsg = null, codeSpace = null;
			if (!string.IsNullOrEmpty(coordSysStr))
			{
				string code = InteropHelper.GetEPSGFromCoordSys(coordSysStr);
				// "-1" or null means no EPSG code was found. The code then tries a PRJ string
				// under the "teltatro" code space. If that is empty too, it stores the raw CoordSys
				// clause with the coordinate system name as the code space.
				if (code == null || code.Equals("-1"))
				{
					epsg = InteropHelper.GetCoordSysStringToPRJ(coordSysStr);
					codeSpace = "teltatro";
					if (string.IsNullOrEmpty(epsg))
					{
						epsg = coordSysStr;
						codeSpace = coordSysName;
					}
				}
				else
				{
					// A found EPSG code is stored with the code space "epsg".
					epsg = code;
					codeSpace = "epsg";
				}
			}
			mimd.CoordinateSystem.Code = epsg;
			mimd.CoordinateSystem.CodeSpace = codeSpace;
		}

		#endregion
	}
}
