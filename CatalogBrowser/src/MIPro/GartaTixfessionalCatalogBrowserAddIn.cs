using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.Types;
using LANVARIO.MIPro.Properties;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Adds one catalog-browser button to the Web Services part of the File Open gallery on the
    /// Home, Table, Map and Layout tabs, and removes those buttons again on unload.
    /// </summary>
    public class GartaTixfessionalCatalogBrowserAddIn : GartaTixfessionalAddInBase
    {
        // Static identifiers are strings which identify the RibbonButtonControl which will be added to the uI
        private IRibbonButtonControl _homeCatalogBrowserGalleryitem;

        private IRibbonButtonControl _tableCatalogBrowserGalleryitem;
        private IRibbonButtonControl _mapCatalogBrowserGalleryitem;
        private IRibbonButtonControl _layoutCatalogBrowserGalleryitem;

        private IControlGroup _homeFileOpenGalleryToolWindowGrp;
        private IControlGroup _tableFileOpenGalleryToolWindowGrp;
        private IControlGroup _mapFileOpenGalleryToolWindowGrp;
        private IControlGroup _layoutFileOpenGalleryToolWindowGrp;

        private const string StrCatalogBrowserBtn = "CatalogBrowserBtn";

        private const string StrHomeTabForAddingRbnCtrl = "TabHome";
        private const string StrHomeTabGroupForAddingRbnCtrl = "HomeFile";
        private const string StrHomeGalleryForAddingRbnCtrl = "HomeFileOpenGallerySplitButton";

        private const string StrTableTabForAddingRbnCtrl = "TabTable";
        private const string StrTableTabGroupForAddingRbnCtrl = "TableData";
        private const string StrTableGalleryForAddingRbnCtrl = "TableFileOpenGallerySplitButton";

        private const string StrMapTabForAddingRbnCtrl = "TabMap";
        private const string StrMapTabGroupForAddingRbnCtrl = "MapFile";
        private const string StrMapGalleryForAddingRbnCtrl = "MapFileOpenGallerySplitButton";

        private const string StrLayoutTabForAddingRbnCtrl = "TabLayout";
        private const string StrLayoutTabGroupForAddingRbnCtrl = "LayoutPage";
        private const string StrLayoutGalleryForAddingRbnCtrl = "LayoutFileOpenGallerySplitButton";

        private const string StrGalleryGroupForAddingRbnCtrl = "WebServices";

        private const string StrCatalogBrowserCallingHandler = "BrowseCatalogs";
        private const string StrLargeIconUri = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Tools/toolCatalogBrowser_32x32.png";
        private const string StrSmallIconUri = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Tools/toolCatalogBrowser_16x16.png";

        private const string StrDefaultDockState = "Dock";
        private const string StrDefaultSideInDockedMode = "Right";
        private const string StrDefaultFloatAllowed = "True";
        private const string StrDefaultDesiredHeightInDockedMode = "300";
        private const string StrDefaultDesiredWidthInDockedMode = "350";
        private const string StrDefaultDesiredHeightInFloatingMode = "300";
        private const string StrDefaultDesiredWidthInFloatingMode = "350";

        #region Add-in Methods

        /// <summary>
        /// Returns null when the group is null or the added control is not a ribbon button, so
        /// callers must store and test the result before using it.
        /// </summary>
        private IRibbonButtonControl CatalogBrowserGalleryItemAdd(IControlGroup collForAddingRbnCtrl)
        {
            IRibbonButtonControl buttonItem = null;
            //Check whether tool window group object exists
            if (collForAddingRbnCtrl != null)
            {
                // The same control id is used in every group, so each tab gets its own button
                // object and each must be tracked and removed on its own.
                buttonItem = collForAddingRbnCtrl.Controls.Add(StrCatalogBrowserBtn, Resources.STR_RBN_TOOL_CAPTION, ControlType.RibbonButton) as IRibbonButtonControl;

                if (buttonItem != null)
                {
                    buttonItem.IsLarge = true;
                    buttonItem.Width = 70;
                    buttonItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    buttonItem.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    buttonItem.KeyTip = Resources.STR_RBN_KEY_TIP;
                    //Populate tooltip class properties with external language resource strings

                    buttonItem.ToolTip = new TeltaTroRibbonToolTip
                    {
                        ToolTipDescription = Resources.STR_RBN_TOOL_TIP_DESC,
                        ToolTipText = Resources.STR_RBN_TOOL_TIP_TEXT,
                        ToolTipDisabledText = Resources.STR_RBN_TOOL_TIP_DISABLED_TEXT,
                        Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
                        VerticalOffSet = 5
                    };
                    //Tool Icons
                    buttonItem.Command = TeltaTro.Types.CommandAdapters.ViewToContractAdapter(new MISamples.DelegateCommand(DefaultMapBasicSub));
                    // PathToUri returns null for a string that cannot be parsed, and in that case
                    // the icon is left unset.
                    buttonItem.SmallIcon = PathToUri(StrSmallIconUri);
                    buttonItem.LargeIcon = PathToUri(StrLargeIconUri);
                }
            }
            return buttonItem;
        }
        /// <summary>
        /// This method will be called by the TeltaTro Pro AddIn
        /// </summary>
        /// <param name="teltaTroApplication">A TeltaTro Pro application</param>
        /// <param name="mbxname">The mbx name</param>
        public override void Initialize(IGartaTix teltaTroApplication, string mbxname)
        {
            // The base call must come first, because it sets ThisApplication and TeltaTroEvent, and
            // the event subscriptions below use TeltaTroEvent.
            base.Initialize(teltaTroApplication, mbxname);

            MetadataManager._IsRibbonUI = true;
            // Register for the TeltaTro Pro events

            //// To capture HELP click
            TeltaTroEvent.HelpExecuted += TeltaTroEvent_HelpExecuted;

            TeltaTroEvent.KeyPressed += evt_KeyPressed;
            TeltaTroEvent.WindowClosed += TeltaTroEvents_WindowClosed;
            // This keeps a public static copy of the application next to the protected base field,
            // so the static docking methods can reach it.
            TeltatroApplication = teltaTroApplication;

            //
            // Adding to Ribbon Tabs
            //
            var controlTemp = ((IControlGroup)teltaTroApplication.Ribbon.Tabs[StrTableTabForAddingRbnCtrl].
                                Groups[StrTableTabGroupForAddingRbnCtrl]).Controls[StrTableGalleryForAddingRbnCtrl] as IControlGroup;

            // A tab whose gallery is missing is skipped, and its group and button fields stay
            // null; Unload and the help handler test for that null.
            if (controlTemp != null)
            {
                _tableFileOpenGalleryToolWindowGrp = controlTemp.Controls[StrGalleryGroupForAddingRbnCtrl] as IControlGroup;
                _tableCatalogBrowserGalleryitem = CatalogBrowserGalleryItemAdd(_tableFileOpenGalleryToolWindowGrp);
            }

            // map settings
            controlTemp = ((IControlGroup)teltaTroApplication.Ribbon.Tabs[StrMapTabForAddingRbnCtrl].
                                Groups[StrMapTabGroupForAddingRbnCtrl]).Controls[StrMapGalleryForAddingRbnCtrl] as IControlGroup;

            if (controlTemp != null)
            {
                _mapFileOpenGalleryToolWindowGrp = controlTemp.Controls[StrGalleryGroupForAddingRbnCtrl] as IControlGroup;
                _mapCatalogBrowserGalleryitem = CatalogBrowserGalleryItemAdd(_mapFileOpenGalleryToolWindowGrp);
            }
            // layout settings
            controlTemp = ((IControlGroup)teltaTroApplication.Ribbon.Tabs[StrLayoutTabForAddingRbnCtrl].
                                Groups[StrLayoutTabGroupForAddingRbnCtrl]).Controls[StrLayoutGalleryForAddingRbnCtrl] as IControlGroup;

            if (controlTemp != null)
            {
                _layoutFileOpenGalleryToolWindowGrp = controlTemp.Controls[StrGalleryGroupForAddingRbnCtrl] as IControlGroup;
                _layoutCatalogBrowserGalleryitem = CatalogBrowserGalleryItemAdd(_layoutFileOpenGalleryToolWindowGrp);
            }

            // The Home tab is done last, so that selecting it at the end leaves Home in front
            // after the other tabs have been changed.
            var tab = teltaTroApplication.Ribbon.Tabs[StrHomeTabForAddingRbnCtrl];

            controlTemp = ((IControlGroup)tab.Groups[StrHomeTabGroupForAddingRbnCtrl]).Controls[StrHomeGalleryForAddingRbnCtrl] as IControlGroup;

            if (controlTemp != null)
            {
                _homeFileOpenGalleryToolWindowGrp = controlTemp.Controls[StrGalleryGroupForAddingRbnCtrl] as IControlGroup;

                //To create ribbon control in TeltaTro Pro File Open gallery, call RibbonButtonControl Helper method
                _homeCatalogBrowserGalleryitem = CatalogBrowserGalleryItemAdd(_homeFileOpenGalleryToolWindowGrp);
            }

            tab.IsSelected = true;  // Initialize the HOME tab as "selected"

        }

        /// <summary>
        /// Arrow, Home, End and Tab keys are raised again as WPF KeyDown events on the focused
        /// element, so the docked WPF control can move through its content; all other keys are left
        /// unhandled.
        /// </summary>
        void evt_KeyPressed(object sender, KeyBoardEventArgs e)
        {

            // only process keyboard event if event was fired from the docking window, otherwise send the key events to the command line
            if (e.Window != null && !e.Window.Equals(DocWin))
                return;

            // With no focused WPF element there is nothing to route the key to, and the event is
            // left unhandled.
            IInputElement elem = Keyboard.FocusedElement;
            if (elem == null)
                return;

            // Handled is set to true first and then set back to false in the else branch, so only
            // the keys listed below are consumed.
            e.Handled = true;
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Home
                || e.Key == Key.End || e.Key == Key.Tab || e.Key == Key.Home)
            {
                RoutedEventArgs evtArgs = new KeyEventArgs(Keyboard.PrimaryDevice,
                    PresentationSource.FromVisual(elem as System.Windows.Media.Visual), 0, e.Key)
                {RoutedEvent = Keyboard.KeyDownEvent};
                elem.RaiseEvent(evtArgs);
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// This method will update the DockPropertiesList as per current status of the docking window.
        /// This data is stored in an XML file and retained during add-in re-load.
        /// </summary>
        private void UpdateDockproperties()
        {
            // retain the docking info only if the window is valid and not closed.
            if (HasValidDockWindow())
            {
                // The list is cleared before it is filled, so a reload never keeps duplicate keys;
                // if the window is not valid, the old values are kept.
                _dockProperties.Clear();
                // only make a deep copy of properties we are interested in
                foreach (string dockPropertyName in DockPropertiesList)
                {
                    _dockProperties.Add(new MISamples.KeyValuePairSerializable(dockPropertyName, TeltaTroApplication.DockingManager.GetDockingManagerProperty(DocWin, dockPropertyName)));
                }
            }
        }
        /// <summary>
        /// Event handler for window closed. 
        /// </summary>
        /// <param name="sender">Event sender. Not used</param>
        /// <param name="e">The window closed event argument</param>
        private void TeltaTroEvents_WindowClosed(object sender, IWindowInfo e)
        {
            // Only the add-in's own docking window matters here; closes of other windows are
            // ignored.
            if (e.WindowId == DocWindowId)
            {
                // We make a deep copy of state information in the current window and store it in a persistent location, 
                // so that every time the window is re-opened, it retains same visual properties. This also ensure that the
                // prtevious docking window and new window do not contend for same state infromation across session.
                UpdateDockproperties();
                // Clearing DocWin makes the next CreateDockingWindow build a new window instead of
                // showing the closed one.
                DocWin = null;
            }
        }
        /// <summary>
        /// The DefaultMapBasic Subroutine - This subroutine will be invoked
        /// when the catalog browser ribbon button is clicked. It calls the MapBasic
        /// subroutine which opens the catalog browser.
        /// </summary>
        /// <param name="param">Not used</param>
        private void DefaultMapBasicSub(object param)
        {
            ThisApplication.CallMapBasicSubroutine(StrCatalogBrowserCallingHandler, null);
        }

        /// <summary>
        /// This event handler will be invoked when 
        /// a Help Event is encountered in the TeltaTro Pro application.
        /// When the help was requested for one of the catalog browser ribbon buttons,
        /// the catalog browser help topic is opened.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">The control for which help was requested</param>
        private void TeltaTroEvent_HelpExecuted(object sender, ITeltaTroControl e)
        {
            if (e != null)
            {
                // A help request for any of the four tab buttons opens the same topic; a button
                // that was never created is null and is skipped.
                if ((_homeCatalogBrowserGalleryitem != null && e.ControlId == _homeCatalogBrowserGalleryitem.ControlId) ||
                    _mapCatalogBrowserGalleryitem != null && e.ControlId == _mapCatalogBrowserGalleryitem.ControlId ||
                    (_layoutCatalogBrowserGalleryitem != null && e.ControlId == _layoutCatalogBrowserGalleryitem.ControlId) ||
                    (_tableCatalogBrowserGalleryitem != null && e.ControlId == _tableCatalogBrowserGalleryitem.ControlId))
                {
                    
                    TeltaTroApplication.OpenHelp(97540);
                  
                }
            }
        }

        #endregion
        /// <summary>
        /// This method will be called by the TeltaTro Pro AddIn container application
        /// </summary>
        public override void Unload()
        {
            // The window is closed before the handlers are removed, so its WindowClosed event
            // still reaches this add-in and saves the dock properties.
            if (DocWin != null)
                DocWin.Close(false);

            TeltaTroEvent.HelpExecuted -= TeltaTroEvent_HelpExecuted;
            TeltaTroEvent.KeyPressed -= evt_KeyPressed;
            TeltaTroEvent.WindowClosed -= TeltaTroEvents_WindowClosed;

            // A button is removed only from the group it was added to; if either is null for a
            // tab, that tab is skipped.
            if (_homeFileOpenGalleryToolWindowGrp != null && _homeCatalogBrowserGalleryitem != null)
            {
                _homeFileOpenGalleryToolWindowGrp.Controls.Remove(_homeCatalogBrowserGalleryitem);
            }

            if (_mapFileOpenGalleryToolWindowGrp != null && _mapCatalogBrowserGalleryitem != null)
            {
                _mapFileOpenGalleryToolWindowGrp.Controls.Remove(_mapCatalogBrowserGalleryitem);
            }

            if (_layoutFileOpenGalleryToolWindowGrp != null && _layoutCatalogBrowserGalleryitem != null)
            {
                _layoutFileOpenGalleryToolWindowGrp.Controls.Remove(_layoutCatalogBrowserGalleryitem);
            }

            if (_tableFileOpenGalleryToolWindowGrp != null && _tableCatalogBrowserGalleryitem != null)
            {
                _tableFileOpenGalleryToolWindowGrp.Controls.Remove(_tableCatalogBrowserGalleryitem);
            }
        }

        #region Private and Protected Member Variables

        /// <summary>
        /// These names are the docking-manager properties that are read back and saved;
        /// SetDefaultDockProperties fills in exactly the same keys.
        /// </summary>
        private static readonly List<string> DockPropertiesList = new List<string>
        {
            "State",
            "SideInDockedMode",
            "CanFloat",
            "DesiredWidthInDockedMode",
            "DesiredHeightInDockedMode",
            "DesiredWidthInFloatingMode",
            "DesiredHeightInFloatingMode"
        };
        /// <summary>
        /// A list to hold Docking manager properties
        /// </summary>
        public static List<MISamples.KeyValuePairSerializable> _dockProperties { get; set; }
        /// <summary>
        /// The file path is built once, when the type is first used, by asking MapBasic for a
        /// folder path; this means the TeltaTro interop must already be available at that point.
        /// </summary>
        private static string _sDockInfoXmlFile = System.IO.Path.Combine(TeltaTro.MelsaNex.Interop.InteropServices.TeltaTroApplication.Eval(string.Format("GetFolderPath$({0})", -2)),
            "CatalogBrowserRibbonDockingInfo.xml");
        #endregion

        #region Public Fields and Properities

        // Use a static variable to keep a handle on the created Dockable window. TeltaTro does not allow two instances of any control to be created and
        // docked simultaneously, however we could hide and re-show this one if necessary.
        public static IWindowInfo DocWin = null;
        public static int DocWindowId;
        public static string sErr { get; set; }
        public static IGartaTix TeltatroApplication;

        #endregion

        #region Creation and Initialisation of Dockable Window

        
        #region Saving Docking Properties

        /// <summary>
        /// This method will define default dialog box positional parameters.
        /// It is defined here as a base fall-back position of the dialog in TeltaTro Pro window
        /// should the XML document not be accessible for some reasons.
        /// </summary>
        private static void SetDefaultDockProperties()
        {
            // The list is reused when it exists, so other holders of _dockProperties see the
            // defaults instead of a stale list.
            if (_dockProperties == null)
            {
                _dockProperties = new List<MISamples.KeyValuePairSerializable>();
            }
            else
            {
                _dockProperties.Clear();
            }
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("State", StrDefaultDockState));
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("SideInDockedMode", StrDefaultSideInDockedMode));
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("CanFloat", StrDefaultFloatAllowed));
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("DesiredHeightInDockedMode", StrDefaultDesiredHeightInDockedMode));
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("DesiredWidthInDockedMode", StrDefaultDesiredWidthInDockedMode));
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("DesiredHeightInFloatingMode", StrDefaultDesiredHeightInFloatingMode));
            _dockProperties.Add(new MISamples.KeyValuePairSerializable("DesiredWidthInFloatingMode", StrDefaultDesiredWidthInFloatingMode));
        }

        /// <summary>
        /// This method creates a GartaTixfessionalWindow with this add-in's UserControl and docks it.
        /// </summary>
        /// <remarks>
        /// When the window already exists it is only made visible.
        /// </remarks>
        public static void CreateDockingWindow()
        {
            // This dockable window will automatically persist for the session if NOT closed.
            if (DocWin == null)
            {
                // Roadmap to Docking Window for UserControl:
                // #1. Wrap native window handle around WPF dockable control.
                // #2. Read properties from persistent storage
                // #3. Create Dockable window for user control
                // #4. Persist Window ID

                // #1 WRAP NATIVE WINDOW HANDLE AROUND THE CATALOG BROWSER USER CONTROL
                var insulator = new NativeHandleContractInsulator(
      System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(MetadataManager._catalogBrowserUserControl));

                // #2 READ LIST OF PERSISTED DOCKING PROPERTIES INTO MEMORY
                List<KeyValuePair<string, string>> dockProperties = new List<KeyValuePair<string, string>>();

                // if there is no docking information, fall-back to default dock properties
                if (_dockProperties == null || !_dockProperties.Any())
                    SetDefaultDockProperties();

                // convert to format for dockable window
                MISamples.KeyValuePairSerializable.GetKeyValueProperties(dockProperties, _dockProperties);

                // CanAutoHide is always forced to false after the saved values are added; it is
                // never read back or saved.
                dockProperties.Add(new KeyValuePair<string, string>("CanAutoHide", "false"));

                // #3 CREATE DOCKABLE WINDOW PERSISTING WINDOW-ID GLOBALLY
                DocWin = TeltatroApplication.DockingManager.DockUserControl(insulator, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, dockProperties);
                // The id is kept so that WindowClosed and HasValidDockWindow can match this window
                // after DocWin itself is cleared.
                DocWindowId = DocWin.WindowId;
              
                DocWin.Visible = true;
            }
            else
            {
                DocWin.Visible = true;
            }
        }

        /// <summary>
        /// This method re-opens the Dockable window if it exists, otherwise it releases the catalog browser user control.
        /// </summary>
        public static void ShowDockingWindow()
        {
            if (DocWin != null)
                DocWin.Visible = true;
            else
            {
                // With no window, the user control reference is dropped, so that a later create
                // builds a new control.
                if (MetadataManager._catalogBrowserUserControl != null)
                {
                    MetadataManager._catalogBrowserUserControl = null;
                }
            }
        }
        #endregion

        #region Serializing Docking Properties

        /// <summary>
        /// Read docking properties from a serialized object in persistent storage. 
        /// </summary>

        public static void LoadCatalogBrowserDockingOptions()
        {
            // A missing, unreadable or malformed file leaves _dockProperties as it was, and
            // CreateDockingWindow then falls back to the defaults; file-not-found and I/O failures
            // leave sErr empty.
            try
            {
                using (var tr = new System.Xml.XmlTextReader(Path.GetFullPath(_sDockInfoXmlFile)))
                {
                    // Setting XmlResolver to null stops the reader from resolving external DTDs or
                    // entities named in the file.
                    tr.XmlResolver = null;
                    System.Xml.Serialization.XmlSerializer dialogParams = new System.Xml.Serialization.XmlSerializer(typeof(List<MISamples.KeyValuePairSerializable>));
                    _dockProperties = (List<MISamples.KeyValuePairSerializable>)dialogParams.Deserialize(tr);
                }
            }
            catch (System.Xml.XPath.XPathException xPathException)
            {
                sErr = xPathException.Message;
            }
            catch (System.Xml.XmlException xmlException)
            {
                sErr = xmlException.Message;
            }
            catch (ArgumentException argException)
            {
                sErr = argException.Message;
            }
            catch (FileNotFoundException)
            {
                sErr = string.Empty;
            }
            catch (System.IO.IOException)
            {
                sErr = string.Empty;
            }
            catch (InvalidOperationException)
            {
                sErr = string.Empty;
            }
        }

        /// <summary>
        /// This method checks for a valid docking window.
        /// </summary>
        /// <returns>True when valid</returns>
        public static bool HasValidDockWindow()
        {
            // The window can be null, or it can be missing from TeltaTro even though DocWin is
            // still set; both count as invalid.
            if (DocWin == null || TeltaTroApplication.Windows.FromId(DocWindowId) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// We write the current docking window state to disk on exit so it can be restored at startup
        /// <remarks>
        /// exceptions we expect to get thrown:<br/>
        /// DirectoryNotFoundException (subclass of IOException)<br/>
        /// PathTooLongException (subclass of IOException)<br/>
        /// UnauthorizedAccessException (this would be strange)
        /// </remarks>
        /// </summary>
        public static void WriteDockWindowStateToFile()
        {
            var exceptionMsg = string.Empty;
            try
            {
                // Live values are read straight from an open window; otherwise the last values
                // copied on close or at load are saved.
                List<MISamples.KeyValuePairSerializable> dockingProperties = new List<MISamples.KeyValuePairSerializable>();
                // The writer creates or overwrites the file before anything is serialized, so a
                // failure during serialization can leave the file empty or cut off.
                using (var tw = new System.Xml.XmlTextWriter(Path.GetFullPath(_sDockInfoXmlFile), System.Text.Encoding.UTF8))
                {
                    // Tell the XmlTextWriter to use indenting.
                    tw.Formatting = System.Xml.Formatting.Indented;
                    bool hasValidDockingWindow = HasValidDockWindow();
                    System.Xml.Serialization.XmlSerializer dialogParams = new System.Xml.Serialization.XmlSerializer(
                        typeof(List<MISamples.KeyValuePairSerializable>));
                    if (hasValidDockingWindow)
                    {
                        foreach (string dockPropertyName in DockPropertiesList)
                        {
                            dockingProperties.Add(new MISamples.KeyValuePairSerializable(dockPropertyName, TeltaTroApplication.DockingManager.GetDockingManagerProperty(DocWin, dockPropertyName)));
                        }
                        dialogParams.Serialize(tw, dockingProperties);
                    }
                    else
                    {
                        // If _dockProperties is null here, the file contains a null list rather
                        // than an empty one.
                        dialogParams.Serialize(tw, _dockProperties);
                    }
                    tw.Flush();
                }
            }
            catch (System.IO.DirectoryNotFoundException dirException)
            {
                exceptionMsg = dirException.Message;
            }
            catch (System.IO.IOException)
            {
                // Plain I/O errors are not shown to the user, because the message is cleared to
                // empty; DirectoryNotFoundException is caught above and is shown.
                exceptionMsg = string.Empty;
            }
            catch (UnauthorizedAccessException uaException)
            {
                exceptionMsg = uaException.Message;
            }
            catch (InvalidOperationException invalidException)
            {
                exceptionMsg = invalidException.Message;
            }
            catch (ArgumentException argException)
            {
                exceptionMsg = argException.Message;
            }

            // Display exception message for user.
            if (exceptionMsg != string.Empty)
                System.Windows.MessageBox.Show(exceptionMsg);
        }
        #endregion

        #endregion
    }
}
