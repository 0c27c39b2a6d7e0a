/*
 * Builds and removes the add-in's raster user interface in the host application. It covers a
 * ribbon tab and a contextual group described by an embedded XML resource, rendering drop-downs
 * and popups, backstage items, status bar fields and context menu entries. AddRasterTab runs setup
 * in a fixed order: build the XML controls, wire the rendering controls by name, add backstage
 * items, then subscribe to host events. CleanUp removes what was added. The controls of both
 * ribbons bind to one ColorViewModel in _colorMenuViewModel, which host window and layer events
 * reload from the raster table chosen by GetActiveTable.
 */
using BackStageAddIn;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Addin.Commands;
using TeltaTro.RasterEngine.UI.Addin.Utililty;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Controls.Preferences;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Rendering;
using TeltaTro.RasterEngine.UI.ViewModels.Styles;
using TeltaTro.Types;
using System;
using System.AddIn.Pipeline;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Linq;



namespace TeltaTro.RasterEngine.UI.Addin
{
    /// <summary>
    /// Class is part of TeltaTro Add-in Framework ,provides options to add customized rasters menus.
    /// </summary>
    public partial class AddInRibbon
    {
        /// <summary>
        /// Enumeration wrt DisplayQuality Menu
        /// </summary>
        public enum MapSmoothnessOptions
        {
          /// <summary>
          /// The numeric values 100 to 102 are used directly as the Tag and CommandParameter of the
          /// smoothness buttons. They are also cast back from SelectedUnderviewInterpolationMethod,
          /// so changing them changes what the shared interpolation command receives.
          /// </summary>
          NONE=100,
          Low=101,
          High=102
        }

        /// <summary>
        /// Records a control that CreateChildControl placed into a group of an existing host tab,
        /// keyed by tab name and group name, so CleanUp can find that group again and remove the
        /// control from it.
        /// </summary>
        public class TeltaTroItemToRemove
        {
            public string Tab;
            public string Group;
            public ITeltaTroControl Control;


            public TeltaTroItemToRemove(string tab, string group, ITeltaTroControl control)
            {
                Tab = tab;
                Group = group;
                Control = control;
            }
        }

        #region Variables

        /// <summary>
        /// Filled by CreateChildControl only for host-tab controls whose generic command type
        /// resolved; CleanUp walks it and then clears it.
        /// </summary>
        private List<TeltaTroItemToRemove> TeltatroControlsToRemove = new List<TeltaTroItemToRemove>();
        /// <summary>
        /// The add-in's own ribbon tab, inserted after the host tab named TabLayout; XML groups
        /// without IsContexualTab set to true are added here.
        /// </summary>
        private IRibbonTab _rasterTab;
        /// <summary>
        /// The Rendering group inside the contextual style tab; AddRasterTab hides it and
        /// MiAppEvents_LayerSelectionChanged shows or hides it depending on the selected layer's
        /// type.
        /// </summary>
        private IRibbonControlGroup _contexualTabGroup;
        /// <summary>
        /// Assigned only in the constructor, from the TabLayerStyle tab of the LayerTools
        /// contextual group. XML groups marked IsContexualTab are added to it, and AddRasterTab and
        /// CleanUp read its groups directly.
        /// </summary>
        private readonly IRibbonTab _contextualStyleTab;
        /// <summary>
        /// Last host tab and group matched for an IsTeltaTroControl element; both keep their value
        /// across elements, as the comment in CreateChildControl describes.
        /// </summary>
        private IRibbonTab ribbonMapTab;
        private IRibbonControlGroup mapFiletabGroup;
        private ITeltaTroControl _customContextMenuItem;
        private readonly RasterAddIn _thisAddIn;

        public IRibbonCustomControl AddinAdvancedAboutSection;
        private IRibbonButtonControl _addInOptionPreferences;
        private ColorViewModel _colorMenuViewModel;
        private DisplaySettingsViewModel _displaySettingsViewModel;
        /// <summary>
        /// Scratch value reset on every AddChildRasterControls call and then read from the
        /// element's IsQATItem attribute; it carries no meaning between calls.
        /// </summary>
        private bool isQATItem;
        /// <summary>
        /// Handed to the display settings and hill shade view models so they can ask for the image
        /// file of the active raster table; it yields an empty string when no raster is active.
        /// </summary>
        private readonly Func<string> _activefileNameExtractor = GetActiveFileName;
        /// <summary>
        /// Converts the HelpTopic enum to its integer before calling Helper.InvokeHelp; the color
        /// and hill shade view models share this delegate.
        /// </summary>
        private readonly Action<HelpTopic> _helpInvoker = x => Helper.InvokeHelp((int)x);

        #endregion
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="addIn">RasterAddIn class(AddIn class)</param>
        public AddInRibbon(RasterAddIn addIn)
        {
            _thisAddIn = addIn;

            // When the host reports no contextual tab groups, _contextualStyleTab stays null.
            // AddRasterTab, CreateChildControl and CleanUp use it without a check, so they expect
            // the LayerTools group to exist when this constructor runs.
            if (MiApplication.MiApp.Ribbon.ContextualTabGroups.Count > 0)
                _contextualStyleTab = MiApplication.MiApp.Ribbon.ContextualTabGroups["LayerTools"].Tabs["TabLayerStyle"];
        }

        #region AddRasterTab

        public void AddRasterTab()
        {
            CreateRasterTab(); // this must be 1st , to create tab in which rest of the contexual tab created.
            // The contextual Rendering group exists only after CreateRasterTab has built the XML
            // groups, which is why it is looked up here and not in the constructor.
            _contexualTabGroup = _contextualStyleTab.Groups["Rendering"];
            // Both the raster tab and the contextual group carry the same set of named rendering
            // controls. The first call creates _colorMenuViewModel inside CreateColorTable and the
            // second reuses it, so both groups show and change one shared state.
            CreateColorSection(_rasterTab.Groups["Rendering"]);
            CreateColorSection(_contexualTabGroup);
            CreateBackStageRasterTab();

            LookupDataManager.LoadLookupData();

            // Each status bar field is added only when no control of that name exists yet, so
            // repeated setup does not add a second field of the same name.
            if (MiApplication.MiApp.StatusBar.Controls["CellValueStatus"] == null)
            {
                MiApplication.MiApp.StatusBar.Controls.Add("CellValueStatus", string.Empty, ControlType.Information);
            }

            if (MiApplication.MiApp.StatusBar.Controls["TemporalEventTime"] == null)
            {
                MiApplication.MiApp.StatusBar.Controls.Add("TemporalEventTime", string.Empty, ControlType.Information);
            }


            // Subscribed only after CreateColorSection, because the handlers use
            // _colorMenuViewModel, which is null until CreateColorTable has run.
            AttacheEventHandlers();


            InitLocalizationCall();
            // The contextual group starts hidden; only a layer selection whose layer type is
            // accepted by MiAppEvents_LayerSelectionChanged makes it visible.
            _contexualTabGroup.Visible = false;
        }

        #endregion
        #region CleanUp()

        public void CleanUp()
        {
            // Removes the contextual group, the raster tab and the backstage about section before
            // the recorded host-tab controls and the context menu entries.
            _contextualStyleTab.Groups.Remove(_contexualTabGroup);
            MiApplication.MiApp.Ribbon.Tabs.Remove(_rasterTab);

            var backStageTab = MiApplication.MiApp.BackStage.GetBackStageTab(TeltaTro.Types.BackStageTabs.MiApplicationInformation);
            backStageTab.Controls.Remove(AddinAdvancedAboutSection);


            if (TeltatroControlsToRemove != null)
            {
                foreach (var control in TeltatroControlsToRemove)
                {
                    // Each recorded control is removed from the host tab and group found by name;
                    // First throws InvalidOperationException if either name no longer exists in
                    // the ribbon.
                    MiApplication.MiApp.Ribbon.Tabs.First(x => x.Name == control.Tab).Groups.First(y => y.Name == control.Group).Controls.Remove(control.Control);
                }
            }

            TeltatroControlsToRemove.Clear();

            string commandCode;
            // The caption evaluated here is the same one CreateChildControl used to position the
            // map context menu entry, so the same item is found again.
            commandCode = MiMapBasicUtility.EvalMapBasicCommand("MenuItemInfoByHandler(2607, 6)");

            // CreateChildControl passed the index just after the matched caption for the map menu,
            // so the entry to remove sits at the matched index plus one: a caption found at
            // position 4 means position 5 is removed.
            MiApplication.MiApp.ContextMenus.GetContextMenu(TeltaTro.Types.ContextMenuId.MapContextMenu).Controls.RemoveAt(GetIndexforMenuItem(ContextMenuId.MapContextMenu, commandCode) + 1);

            commandCode = MiMapBasicUtility.EvalMapBasicCommand("MenuItemInfoByHandler(2523, 6)");
            // For the legend menu CreateChildControl passed the matched index itself. An entry
            // inserted there pushes the matched item one place down, so the match is now found one
            // later and the entry sits at that index minus one: an entry at 3 moves the match to
            // 4, and position 3 is removed.
            MiApplication.MiApp.ContextMenus.GetContextMenu(TeltaTro.Types.ContextMenuId.LegendContextMenu).Controls.RemoveAt(GetIndexforMenuItem(ContextMenuId.LegendContextMenu, commandCode) - 1);

            // The registry flag is read again here, so the option is removed only when
            // IsPreferenceEnabled is still true, the same condition under which
            // CreateBackStageRasterTab added it.
            if (IsPreferenceEnabled)
                MiApplication.MiApp.BackStage.GetBackStageOptionTab().RemoveOption(_addInOptionPreferences, "AdvancedRasterPreferenceGroup");

        }
        #endregion
        #region AttacheEventHandlers

        private void AttacheEventHandlers()
        {
            // Each handler is removed before it is added, so repeated calls leave exactly one
            // subscription per event and no handler runs twice for one notification.
            MiUtility.Instance.FrontWindowChangedEvent -= Instance_FrontWindowChangedEvent;
            MiUtility.Instance.FrontWindowChangedEvent += Instance_FrontWindowChangedEvent;

            MiUtility.Instance.LayerSelectionChangedEvent -= Instance_LayerSelectionChangedEvent;
            MiUtility.Instance.LayerSelectionChangedEvent += Instance_LayerSelectionChangedEvent;

            MiUtility.Instance.ClosedAllTablesEvent -= Instance_ClosedAllTablesEvent;
            MiUtility.Instance.ClosedAllTablesEvent += Instance_ClosedAllTablesEvent;

            MiApplication.MiAppEvents.LayerSelectionChanged -= MiAppEvents_LayerSelectionChanged;
            MiApplication.MiAppEvents.LayerSelectionChanged += MiAppEvents_LayerSelectionChanged;
        }

        /// <summary>
        /// Decides whether the contextual Rendering group is visible from the layers selected in
        /// each window. Each entry pairs a window id with a layer number, and a layer number of -1
        /// is skipped. The first entry that fails a check or whose layer type parses ends the
        /// handler. The one exception is an accepted type while the group is already visible, which
        /// moves on to the next entry.
        /// </summary>
        private void MiAppEvents_LayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            foreach (KeyValuePair<int, int> item in e.Items)
            {
                var windowID = item.Key;
                var layerNo = item.Value;
                if (item.Value == -1)
                {
                    continue;
                }
                // A window whose info query does not evaluate to 1 ends the handler without
                // touching visibility; int.Parse throws if the evaluated text is not an integer.
                if (int.Parse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("WindowInfo({0}, {1})", windowID, 3))) != 1)
                {
                    return;
                }

                // A null result ends the handler, and a result of 1 ends it too, both without
                // changing visibility.
                var results = MiMapBasicUtility.EvalMapBasicCommand(string.Format("LayerListInfo({0},{1},{2})", windowID, layerNo, 1));
                if (results == null)
                {
                    return;
                }
                if (int.Parse(results) == 1)
                {
                    return;
                }

                var layerType = -1;
                // If the layer info result does not parse as an integer, this entry is skipped and
                // the loop moves on to the next pair.
                if (int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("LayerInfo({0},{1}, {2})", windowID, layerNo, 24)), out layerType))
                {
                    // Layer type 4 or 2 makes the group visible. If it is already visible, the
                    // next entry is checked instead, so a later entry of another type can still
                    // hide it. With entries of type 4 and then type 1, an already visible group
                    // ends up hidden.
                    if (layerType == 4 || layerType == 2)
                    {
                        if (_contexualTabGroup.Visible)
                        {
                            continue;
                        }

                        _contexualTabGroup.Visible = true;
                        return;
                    }
                    _contexualTabGroup.Visible = false;
                    return;
                }
            }
        }

        /// <summary>
        /// A change of layer selection reloads the render settings the same way a front window
        /// change does, since GetActiveTable prefers raster layers that are selected.
        /// </summary>
        private void Instance_LayerSelectionChangedEvent(object sender, EventArgs e)
        {
            Instance_FrontWindowChangedEvent(null, null);
        }

        private void Instance_ClosedAllTablesEvent(object sender, EventArgs e)
        {
            // The shared view model outlives the tables, so its color settings are reset when the
            // host reports that all tables have been closed.
            _colorMenuViewModel.ResetColourSettings();
        }

        #endregion
        #region AddChildRasterControls<T>

        /// <summary>
        /// Adds one control of the runtime type T to group, then applies help id, quick access
        /// flags, tool button attributes, icons, tooltip and key tip. Resource IDs are resolved
        /// through Resources.Strings. The caption falls back to the raw ID when no resource exists,
        /// so a literal caption is shown as written. Returns null when the host's new control is
        /// not a T, and the type-specific steps then do nothing.
        /// </summary>
        private T AddChildRasterControls<T>(IControlGroup group, XElement element, ControlType controlType, string name, string captionId,
                                     string tooltipTextId, string tooltipDescriptionId, string largeIcon,
                                     string smallIcon, HelpTopic topicId, string keyTip = "", string tooltipDisabledDescID = "", bool isLargeIconDisplay = true) where T : class, IRibbonItem
        {
            var toolTipText = Resources.Strings.ResourceManager.GetString(tooltipTextId);
            var toolTipDescription = Resources.Strings.ResourceManager.GetString(tooltipDescriptionId);
            // A disabled-state description is looked up only when an ID is given; otherwise an
            // empty string is used.
            var tooltipDisableDesc = !string.IsNullOrEmpty(tooltipDisabledDescID) ? Resources.Strings.ResourceManager.GetString(tooltipDisabledDescID) : "";

            var toolText = Resources.Strings.ResourceManager.GetString(captionId);
            if (string.IsNullOrEmpty(toolText))
            {
                toolText = captionId;
            }
            var control = group.Controls.Add(name, toolText, controlType)
                          as T;
            if (control is ITeltaTroControl)
            {
                var id = new Tuple<string, int>("RasterHelp", (int)topicId);
                ((ITeltaTroControl)control).ContextHelpIdentifier = id;

                // Controls created without an element, such as the field and band buttons, are
                // never quick access items; an IsQATItem attribute is read with bool.Parse and
                // must say true or false.
                isQATItem = false;
                if (element != null && element.Attribute("IsQATItem") != null)
                {
                    isQATItem = bool.Parse(element.Attribute("IsQATItem").Value);
                }
                ((ITeltaTroControl)control).IsQatItem = isQATItem;
                ((ITeltaTroControl)control).ShowInMoreCommands = isQATItem;
            }

            // Tool button attributes come only from the XML element; DrawMode goes through
            // int.Parse and IsLarge through bool.Parse, so malformed values throw.
            if (control is IRibbonToolButtonControl)
            {
                if (element != null)
                {
                    var ribbonToolButtonControl = (IRibbonToolButtonControl)control;
                    if (element.Attribute("Cursor") != null)
                    {
                        ribbonToolButtonControl.Cursor = element.Attribute("Cursor").Value;
                    }
                    if (element.Attribute("DrawMode") != null)
                    {
                        ribbonToolButtonControl.DrawMode = int.Parse(element.Attribute("DrawMode").Value);
                    }
                    if (element.Attribute("IsLarge") != null)
                    {
                        ribbonToolButtonControl.IsLarge = bool.Parse(element.Attribute("IsLarge").Value);
                    }
                }
            }

            if (control != null)
            {
                if (control is IImageControl)
                {
                    var imageControl = control as IImageControl;
                    // Icon paths are set only when a file name is given, so the empty strings
                    // returned for an unknown field type leave the icons unset.
                    if (!string.IsNullOrEmpty(largeIcon))
                    {
                        imageControl.LargeIcon = Helper.GetImagePathUri(largeIcon);
                    }
                    if (!string.IsNullOrEmpty(smallIcon))
                    {
                        imageControl.SmallIcon = Helper.GetImagePathUri(smallIcon);
                    }
                    // Gallery items keep their own size; every other image control takes
                    // isLargeIconDisplay, which defaults to true.
                    if (!(imageControl is IRibbonGalleryItem))
                        imageControl.IsLarge = isLargeIconDisplay;
                }

                // No tooltip is attached when the text resource is missing or empty, even if a
                // description resource exists.
                if (!String.IsNullOrEmpty(toolTipText))
                {
                    control.ToolTip = new TeltaTroRibbonToolTip
                    {
                        ToolTipDescription = toolTipText,
                        ToolTipText = toolTipDescription,
                        ToolTipDisabledText = tooltipDisableDesc,
                        Placement = PlacementMode.Bottom,
                        HorizontalOffSet = 10,
                        VerticalOffSet = 5
                    };
                }
                if (control is IRibbonGalleryItem)
                {

                    ((IRibbonGalleryItem)control).CheckOnClick = false;
                }

                // Split buttons always remember their last command and are forced large,
                // overriding the isLargeIconDisplay value applied above.
                if (control is IRibbonSplitControl)
                {
                    ((IRibbonSplitControl)control).RememberLastCommand = true;
                    ((IImageControl)(IRibbonSplitControl)control).IsLarge = true;
                }

                // Stack panels and custom controls never receive a key tip. For other controls the
                // key tip is a resource ID, and a missing resource sets the key tip to null.
                if (keyTip != string.Empty && !(control is IStackPanel) && !(control is IRibbonCustomControl))
                {
                    control.KeyTip = Resources.Strings.ResourceManager.GetString(keyTip);

                }
            }
            return control;
        }

        #endregion
        #region CreateRasterTab

        private void CreateRasterTab()
        {
            // Finds the position of the host tab named TabLayout; index stays 0 when no such tab
            // exists.
            int count = MiApplication.MiApp.Ribbon.Tabs.Count;
            int index = 0;
            for (int length = 0; length < count; length++)
            {
                if (MiApplication.MiApp.Ribbon.Tabs[length].Name.Equals("TabLayout"))
                {
                    index = length;
                    break;
                }
            }

            // With a match, the raster tab goes directly after TabLayout: TabLayout at position 3
            // puts the raster tab at 4. Otherwise it is appended after the last tab.
            if (index > 0)
            {
                _rasterTab = MiApplication.MiApp.Ribbon.Tabs.Insert(index + 1, "rasterTab", Resources.Strings.ResourceManager.GetString("Ribbon_RasterTab"));
                _rasterTab.KeyTip = Resources.Strings.ResourceManager.GetString("KeyTip_RasterTab");
            }
            else
            {
                _rasterTab = MiApplication.MiApp.Ribbon.Tabs.Insert(count, "rasterTab", Resources.Strings.ResourceManager.GetString("Ribbon_RasterTab"));
                _rasterTab.KeyTip = Resources.Strings.ResourceManager.GetString("KeyTip_RasterTab");
            }
          
            XDocument customRibbon = null;
            // The ribbon layout is read from a manifest resource of the assembly that defines
            // HelpTopicProvider; a missing resource leaves customRibbon null and no XML controls
            // are built.
            using (var stream = Assembly.GetAssembly(typeof(HelpTopicProvider)).GetManifestResourceStream("TeltaTro.RasterEngine.UI.Resources.RasterRibbonMenu.xml"))
            {
                if (stream != null)
                {
                    customRibbon = XDocument.Load(stream);
                }
            }
            if (customRibbon?.Root != null)
            {
                CreateNestedElements(customRibbon.Root.Elements("TabItem"));
            }
        }

        #endregion
        #region  CreateNestedElements ,CreateChildControl
        /// <summary>
        /// It is being used to create Ribbon from xml
        /// </summary>
        /// <param name="elementList"></param>
        /// <param name="parent"></param>
        private void CreateNestedElements(IEnumerable<XElement> elementList, object parent = null)
        {
            // Walks the XML depth first. Each element is created before its TabItem children, and
            // the created control becomes the parent passed to those children, so a group receives
            // its buttons and a gallery its gallery groups.
            foreach (var element in elementList)
            {
                var control = CreateChildControl(element, parent);
                if (element.HasElements)
                {
                    CreateNestedElements(element.Elements("TabItem"), control);
                }
            }
        }

        /// <summary>
        /// Creates one ribbon item from a TabItem element. TabGroup, GalleryControl and
        /// GalleryGroup are handled directly. Every other ControlType value is mapped to a ribbon
        /// interface, created through AddChildRasterControls by reflection and optionally given a
        /// command by name. Returns the new item, or null for the blocked interpolation menu, so
        /// that the result can serve as parent for nested elements.
        /// </summary>
        private IRibbonItem CreateChildControl(XElement el, object parent = null)
        {
            // Every element needs a ControlType attribute, since its Value is read without a null
            // check.
            var controlType = el.Attribute("ControlType").Value;
            if (controlType.Equals("TabGroup"))
            {
                IRibbonControlGroup tabGroup;
                // A group goes into the contextual style tab only when IsContexualTab is exactly
                // the string true; any other value, or no attribute, puts it in the raster tab.
                if (el.Attribute("IsContexualTab") != null && el.Attribute("IsContexualTab").Value.Equals("true"))
                {
                    tabGroup = _contextualStyleTab.Groups.Add(el.Attribute("Name").Value, Resources.Strings.ResourceManager.GetString(el.Attribute("Caption").Value));
                }
                else
                {
                    tabGroup = _rasterTab.Groups.Add(el.Attribute("Name").Value, Resources.Strings.ResourceManager.GetString(el.Attribute("Caption").Value));
                }

                tabGroup.IsLauncherVisible = false;
                // Every TabGroup element needs a CollapsedImagePath attribute, though it may be
                // empty to skip the collapsed image.
                if (!string.IsNullOrEmpty(el.Attribute("CollapsedImagePath").Value))
                {
                    tabGroup.CollapsedImage = Helper.GetImagePathUri(el.Attribute("CollapsedImagePath").Value);
                }
                return tabGroup;
            }
            else if (controlType.Equals("GalleryControl"))
            {
                // Most numeric gallery sizes are resource IDs whose resource text is parsed;
                // ItemHeight alone is parsed from the attribute itself. Missing attributes fall
                // back to width 80, height 70, three items of width 105, expand height 120 and
                // item height 40.
                return AddRasterGalleryControl((IControlGroup)parent, el.Attribute("Name").Value,
                            Resources.Strings.ResourceManager.GetString(el.Attribute("Caption").Value),
                            el.Attribute("Width") != null ? int.Parse(Resources.Strings.ResourceManager.GetString(el.Attribute("Width").Value)) : 80,
                            el.Attribute("Height") != null ? int.Parse(Resources.Strings.ResourceManager.GetString(el.Attribute("Height").Value)) : 70,
                            el.Attribute("ItemCount") != null ? int.Parse(Resources.Strings.ResourceManager.GetString(el.Attribute("ItemCount").Value)) : 3,
                            el.Attribute("ItemWidth") != null ? int.Parse(Resources.Strings.ResourceManager.GetString(el.Attribute("ItemWidth").Value)) : 105,
                            el.Attribute("ExpandHeight") != null ? int.Parse(Resources.Strings.ResourceManager.GetString(el.Attribute("ExpandHeight").Value)) : 120,
                            el.Attribute("KeyTip") != null ? el.Attribute("KeyTip").Value : string.Empty,
                            el.Attribute("HelpTopicID") != null ? (HelpTopic)Enum.Parse(typeof(HelpTopic), el.Attribute("HelpTopicID").Value) : HelpTopic.X20050_Raster_Ribbon,
                            el.Attribute("LargeIcon") != null ? el.Attribute("LargeIcon").Value : "operations_32x32.png",
                            el.Attribute("ItemHeight") != null ? int.Parse(el.Attribute("ItemHeight").Value) : 40,
                            el.Attribute("ToolTipText") != null ? Resources.Strings.ResourceManager.GetString(el.Attribute("ToolTipText").Value) : "",
                            el.Attribute("ToolTipDesc") != null ? Resources.Strings.ResourceManager.GetString(el.Attribute("ToolTipDesc").Value) : ""
                            );
            }
            else if (controlType.Equals("GalleryGroup"))
            {
                // A gallery group must sit directly under a GalleryControl element, since parent
                // is cast to IRibbonGalleryControl; each group also adds a filter named by its
                // caption.
                var tabGroup = ((IRibbonGalleryControl)parent).Groups.Add(el.Attribute("Name").Value, Resources.Strings.ResourceManager.GetString(el.Attribute("Caption").Value)) as IRibbonGalleryGroup;
                ((IRibbonGalleryControl)parent).AddFilter(Resources.Strings.ResourceManager.GetString(el.Attribute("Caption").Value));
                // The count is read after the group was added, so it includes this group: the
                // first group gets {0, 1}, the second {0, 2}. Index 0 pairs every group with the
                // All filter that AddRasterGalleryControl added first.
                tabGroup.FilterIndex = new int[] { 0, (((IRibbonGalleryControl)parent).Groups.Count) };
                return tabGroup;
            }

            // Enum.Parse throws ArgumentException when ControlType names no ControlType member.
            var type = (ControlType)Enum.Parse(typeof(ControlType), controlType);
            Type genericType = null;

            switch (type)
            {

                case ControlType.Button:
                    genericType = typeof(IRibbonButtonControl);
                    break;
                case ControlType.GalleryButton:
                    genericType = typeof(IRibbonGalleryItem);
                    break;
                case ControlType.ToolButton:
                    genericType = typeof(IRibbonToolButtonControl);
                    break;
                case ControlType.StackPanel:
                    genericType = typeof(IStackPanel);
                    break;
                case ControlType.CustomControl:
                    genericType = typeof(IRibbonCustomControl);
                    break;
                case ControlType.SplitButton:
                    genericType = typeof(IRibbonSplitControl);
                    break;
                case ControlType.DropDown:
                    genericType = typeof(IRibbonDropDownControl);
                    break;
                // ControlType values without a case still create the control with
                // IRibbonButtonControl as T, while the parsed ControlType itself is passed on to
                // the host.
                default:
                    genericType = typeof(IRibbonButtonControl);
                    break;
            }


            // A host-owned control is placed in a group of an existing host tab, named by the
            // TeltaTroTab and TeltaTroTabGroup attributes. Both fields keep their last match, so if
            // no match is found, the previous element's tab or group is used.
            if (el.Attribute("IsTeltaTroControl") != null
                && el.Attribute("IsTeltaTroControl").Value == "true")
            {
                // mapItemIndex counts tabs to find the matching tab's position; on a match it is
                // reset to -1 so the group search below counts from 0.
                var mapItemIndex = -1;
                if (MiApplication.MiApp.Ribbon.Tabs.Count() > 0)
                {
                    foreach (var tab in MiApplication.MiApp.Ribbon.Tabs)
                    {
                        mapItemIndex++;
                        if (tab.Name == el.Attribute("TeltaTroTab").Value)
                        {
                            ribbonMapTab = MiApplication.MiApp.Ribbon.Tabs[mapItemIndex];
                            mapItemIndex = -1;
                            break;
                        }
                    }
                }

                if (ribbonMapTab != null && ribbonMapTab.Groups.Count() > 0)
                {
                    foreach (var tab in ribbonMapTab.Groups)
                    {
                        mapItemIndex++;
                        if (tab.Name == el.Attribute("TeltaTroTabGroup").Value)
                        {
                            mapFiletabGroup = ribbonMapTab.Groups[mapItemIndex];
                            mapItemIndex = 0;
                            break;
                        }
                    }
                }

                // The resolved host group replaces the XML parent, so such an element is placed in
                // the host group regardless of where it sits in the XML tree.
                parent = mapFiletabGroup;

            }
            // The underview interpolation menu is created only when the preference handler's
            // BlockAccess is true. Otherwise null is returned, and CreateUnderviewSection later
            // finds no control of that name and returns early.
            if (el.Attribute("Name").Value == "UnderviewInterpolationMethods")
            {
                var prefHandler = RasterConfig.GetUserPreferences().Handler;
                if (!prefHandler.BlockAccess)
                    return null;
            }

            // The ribbon interface chosen above is known only at run time, so
            // AddChildRasterControls is closed over it with MakeGenericMethod and invoked by
            // reflection. The argument array must match that method's parameters in order and
            // count, optional ones included. IsLargeIcon counts as true when absent or equal to
            // true.
            var control = GetType().GetMethod("AddChildRasterControls", BindingFlags.Instance | BindingFlags.NonPublic)
                .MakeGenericMethod(genericType).Invoke(this, new object[]
                {
                    parent,
                    el,
                    (ControlType) Enum.Parse(typeof (ControlType), el.Attribute("ControlType").Value),
                    el.Attribute("Name") != null ? el.Attribute("Name").Value : string.Empty,
                    el.Attribute("Caption") != null ? el.Attribute("Caption").Value : string.Empty,
                    el.Attribute("ToolTipText") != null ? el.Attribute("ToolTipText").Value : string.Empty,
                    el.Attribute("ToolTipDesc") != null ? el.Attribute("ToolTipDesc").Value : string.Empty,
                    el.Attribute("LargeIcon") != null ? el.Attribute("LargeIcon").Value : string.Empty,
                    el.Attribute("SmallIcon") != null ? el.Attribute("SmallIcon").Value : string.Empty,
                    el.Attribute("HelpTopicID") != null ? (HelpTopic) Enum.Parse(typeof (HelpTopic), el.Attribute("HelpTopicID").Value) : HelpTopic.X20050_Raster_Ribbon,
                    el.Attribute("KeyTip") != null ? el.Attribute("KeyTip").Value : string.Empty,
                        el.Attribute("ToolTipDisabledDesc") != null ? el.Attribute("ToolTipDisabledDesc").Value : string.Empty,
                      el.Attribute("IsLargeIcon") == null ||el.Attribute("IsLargeIcon").Value =="true"?true:false

                });

            ////Routedbtn

            if (el.Attribute("IsRoutedButtonControl") != null && el.Attribute("IsRoutedButtonControl").Value.Equals("true"))
            {
                // Elements flagged IsRoutedButtonControl also get a second plain button named by
                // ButtonControlName, in the same parent and with the same caption, tooltips, icons
                // and help topic; its return value is not kept, so it gets no command here.
                this.AddChildRasterControls<IRibbonButtonControl>(
                    (IControlGroup)parent,
                    el,
                    ControlType.Button,
                    el.Attribute("ButtonControlName") != null ? el.Attribute("ButtonControlName").Value : string.Empty,
                    el.Attribute("Caption") != null ? el.Attribute("Caption").Value : string.Empty,
                    el.Attribute("ToolTipText") != null ? el.Attribute("ToolTipText").Value : string.Empty,
                    el.Attribute("ToolTipDesc") != null ? el.Attribute("ToolTipDesc").Value : string.Empty,
                    el.Attribute("LargeIcon") != null ? el.Attribute("LargeIcon").Value : string.Empty,
                    el.Attribute("SmallIcon") != null ? el.Attribute("SmallIcon").Value : string.Empty,
                    el.Attribute("HelpTopicID") != null ? (HelpTopic)Enum.Parse(typeof(HelpTopic), el.Attribute("HelpTopicID").Value) : HelpTopic.X20050_Raster_Ribbon,
                    el.Attribute("KeyTip") != null ? el.Attribute("KeyTip").Value : string.Empty,
                    el.Attribute("ToolTipDisabledDesc") != null ? el.Attribute("ToolTipDisabledDesc").Value : "",
                      el.Attribute("IsLargeIcon") == null || el.Attribute("IsLargeIcon").Value == "true" ? true : false

                    );
            }

            // Commands are attached only to controls implementing ICommandControl, only when a
            // Command attribute exists, and never to custom controls.
            var commandControl = control as ICommandControl;
            if (commandControl != null && el.Attribute("Command") != null && genericType != typeof(IRibbonCustomControl))
            {

                // The command name is first resolved as a generic type with one type parameter,
                // written with the backtick-1 suffix of reflection naming, inside the Commands
                // namespace.
                var commandType = Type.GetType("TeltaTro.RasterEngine.UI.Addin.Commands." + el.Attribute("Command").Value + "`1");

                if (el.Attribute("CommandParameter") != null)
                {
                    // CommandParameter is set as a string before any command is created, whether
                    // or not a command type resolves.
                    commandControl.CommandParameter = el.Attribute("CommandParameter").Value.ToString();
                }
                if (commandType != null)
                {

                    // The generic command is closed over the same ribbon interface used to create
                    // the control and is constructed with the add-in, the host application and the
                    // control; the instance is not stored by this method.
                    var gCommandType = commandType.MakeGenericType(genericType);
                    Activator.CreateInstance(gCommandType, _thisAddIn, MiApplication.MiApp, commandControl);

                    if (el.Attribute("IsTeltaTroControl") != null
                      && el.Attribute("IsTeltaTroControl").Value == "true")
                    {
                        // Only host-tab controls with a resolved generic command are recorded for
                        // removal, and the cast requires such a control to be an
                        // IRibbonButtonControl.
                        TeltatroControlsToRemove.Add(new TeltaTroItemToRemove(el.Attribute("TeltaTroTab").Value, el.Attribute("TeltaTroTabGroup").Value, (IRibbonButtonControl)commandControl));

                        if (el.Attribute("ContextMenuRequired") != null
                            && el.Attribute("ContextMenuRequired").Value == "true")
                        {

                            var menuCmdCode = MiMapBasicUtility.EvalMapBasicCommand("MenuItemInfoByHandler(2523, 6)");
                            // The legend entry is positioned at the index of the evaluated
                            // caption, and the map entry one position after its caption; CleanUp
                            // uses exactly these offsets to remove them. GetIndexforMenuItem
                            // returns the item count when the caption is not found.
                            CustomizeContextMenu(el, TeltaTro.Types.ContextMenuId.LegendContextMenu, menuCmdCode, GetIndexforMenuItem(TeltaTro.Types.ContextMenuId.LegendContextMenu, menuCmdCode));

                            menuCmdCode = MiMapBasicUtility.EvalMapBasicCommand("MenuItemInfoByHandler(2607, 6)");
                            CustomizeContextMenu(el, TeltaTro.Types.ContextMenuId.MapContextMenu, menuCmdCode, GetIndexforMenuItem(TeltaTro.Types.ContextMenuId.MapContextMenu, menuCmdCode) + 1);

                        }
                    }
                }
                else
                {
                    // Without a generic type, a non-generic type of the same name is created
                    // through its parameterless constructor and wrapped for the add-in contract;
                    // if neither name resolves, the control gets no command.
                    commandType = Type.GetType("TeltaTro.RasterEngine.UI.Addin.Commands." + el.Attribute("Command").Value);
                    if (commandType != null)
                        commandControl.Command = CommandAdapters.ViewToContractAdapter((ICommand)Activator.CreateInstance(commandType));
                }
            }
            return (IRibbonItem)control;
        }

        /// <summary>
        /// Adds a non-inline gallery with a large icon, an icon bar and an All filter, sized from
        /// the given values. ExpandWidth leaves 40 units beyond the items: with the defaults of
        /// three items 105 wide it is 3 × 105 + 40 = 355. Returns null and skips every setting when
        /// the host's control is not an IRibbonGalleryControl.
        /// </summary>
        private IRibbonGalleryControl AddRasterGalleryControl(IControlGroup parentControl, string name, string caption,
            int width, int height, int itemCount, int itemWidth, int expandHeight, string keyTip, HelpTopic helpTopic,
            string largeIcon = "operations_32x32.png", int itemHeight = 40, string toolTipText = "", string toolTipDescription = "")
        {

            var control = parentControl.Controls.Add(name, caption, ControlType.GalleryControl) as IRibbonGalleryControl;
            if (control != null)
            {
                control.Inline = false;
                control.IsLarge = true;
                control.IsMenuIconBarEnabled = true;
                control.IsManipulationEnabled = true;
                control.LargeIcon = Helper.GetImagePathUri(largeIcon);
                control.BorderBrush = "White";
                control.Width = width;
                control.Height = height;
                control.ItemWidth = itemWidth;
                control.ItemHeight = itemHeight;
                control.ExpandHeight = expandHeight;
                control.ExpandWidth = (itemCount * itemWidth + 40);
                control.ShowInMoreCommands = false;
                control.ToolTip = new TeltaTroRibbonToolTip()
                {
                    ToolTipText = !string.IsNullOrWhiteSpace(toolTipDescription) ? toolTipDescription : Resources.Strings.ResourceManager.GetString("Ribbon_GalleryGroup_Operations_TooltipDescription"),
                    ToolTipDescription = !string.IsNullOrWhiteSpace(toolTipText) ? toolTipText : Resources.Strings.ResourceManager.GetString("Ribbon_GalleryGroup_Operations_TooltipText"),
                    ToolTipDisabledText = "",
                    Placement = PlacementMode.Bottom,
                    HorizontalOffSet = 10,
                    VerticalOffSet = 5
                };
                // The All filter is added before any gallery group, so it comes first among the
                // filters that GalleryGroup elements add later.
                control.AddFilter(Resources.Strings.ResourceManager.GetString("Ribbon_Group_All"));
                control.KeyTip = Resources.Strings.ResourceManager.GetString(keyTip);
                var id = new Tuple<string, int>("RasterHelp", (int)helpTopic);
                ((ITeltaTroControl)control).ContextHelpIdentifier = id;
            }
            return control;
        }

        /// <summary>
        /// Returns the position of the first menu item whose caption equals menuItemName, or the
        /// item count when none matches, because index is incremented past every item. An empty or
        /// whitespace name returns the last position, count minus one, which is -1 for an empty
        /// menu. The loop casts every item to ITeltaTroControl.
        /// </summary>
        private int GetIndexforMenuItem(TeltaTro.Types.ContextMenuId menuId, string menuItemName = "")
        {
            var customMenu = MiApplication.MiApp.ContextMenus.GetContextMenu(menuId);
            var index = 0;
            if (!string.IsNullOrWhiteSpace(menuItemName))
            {
                foreach (ITeltaTroControl item in customMenu.Controls)
                {
                    if (item.Caption == menuItemName)
                    {
                        break;
                    }
                    index++;
                }
            }
            else
            {
                index = customMenu.Controls.Count() - 1;
            }
            return index;
        }

        #endregion

        #region /*********************************************    Raster Main Ribbon handling  *********************************************************************/
        #region event handler
        /// <summary>
        /// Wires every named rendering control of one group. CreateColorTable must run first,
        /// because it creates _colorMenuViewModel, and that field is read again as the argument of
        /// each later call.
        /// </summary>
        private void CreateColorSection(IRibbonControlGroup tabGroup)
        {
            CreateColorTable(tabGroup);
            CreateColorStrech(tabGroup, _colorMenuViewModel);
            CreateHillShading(tabGroup);
            CreateFieldMapping(tabGroup, _colorMenuViewModel);
            CreateDisplayMode(tabGroup, _colorMenuViewModel);
            CreateBandMapping(tabGroup, _colorMenuViewModel);
            CreateUnderviewSection(tabGroup, _colorMenuViewModel);
            CreateSmoothnessSection(tabGroup, _colorMenuViewModel);
            CreateManageRenderingTemplateRibbon(tabGroup);
        }

        /// <summary>
        /// The RenderingTemplate stack holds a 1-unit-wide custom control, hosting a 1-unit-high
        /// DisplaySettingsMenuControl, next to a visible button. The button's proxy command focuses
        /// the hosted control and opens its popup, so the popup appears while the host control
        /// stays nearly invisible.
        /// </summary>
        private void CreateManageRenderingTemplateRibbon(IRibbonControlGroup tabGroup)
        {
            //Ribbon xml controls
            var templateLayout = tabGroup.Controls["RenderingTemplate"];
            var controlCust = ((IControlGroup)templateLayout).Controls["LoadTemplate"] as IRibbonCustomControl; //content wrapping control
            var advcolorButton = ((IControlGroup)templateLayout).Controls["ButtonRenderingTemplate"] as IRibbonButtonControl; //drop down arrow button

            ((IStackPanel)templateLayout).Orientation = Orientation.Horizontal;
            templateLayout.HorizontalAlignment = HorizontalAlignment.Left;
            controlCust.Width = 1;

            var controlBandMapping = new DisplaySettingsMenuControl();
            controlBandMapping.Height = 1;

            // CanCustomizeTemplate is given as the validator and checks the active raster table
            // each time it is called.
            var cmdPropxy = new ProxyCommandForCustomControl<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, advcolorButton)
            {
                CanExecuteValidator = CanCustomizeTemplate
            };

            cmdPropxy.ProxyToCustomControl += (o, e) =>
            {
                controlBandMapping.Focus();
                controlBandMapping.ToggleColorPopup(false);
            };

            advcolorButton.Command = CommandAdapters.ViewToContractAdapter(cmdPropxy);

            var command = new LoadDisplayTemplateCommand<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, null);
            // The display settings view model is created once and then shared by the raster tab
            // and the contextual group.
            if (_displaySettingsViewModel == null)
            {
                _displaySettingsViewModel = new DisplaySettingsViewModel(command)
                {
                    ActiveFileNameExtractor = _activefileNameExtractor,
                    ExecuteMapBasicCommand = MiMapBasicUtility.ExecuteMapBasicCommand
                };
            }

            controlBandMapping.DataContext = _displaySettingsViewModel;

            // FrameworkElementAdapters.ViewToContractAdapter turns the WPF control into a native
            // handle contract, which the host's custom control then displays as its content.
            var controlHost = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(controlBandMapping));
            controlCust.SetContent(controlHost);
        }

        /// <summary>
        /// Keeps the FieldMapping drop-down in step with the view model. A FieldItemSource change
        /// rebuilds one button per field and enables the drop-down and its sibling drop-downs for
        /// handler-rendered, non-algorithm rasters. A SelectedFieldInfo change updates caption,
        /// icons and the selected button. One handler exists per group that called this method,
        /// each updating only its own group's controls.
        /// </summary>
        private void CreateFieldMapping(IRibbonControlGroup tabGroup, ColorViewModel viewModel)
        {
            var spbtnfield = tabGroup.Controls["FieldMapping"] as IRibbonDropDownControl;
            spbtnfield.Enabled = false;
            spbtnfield.IsLarge = true;
            spbtnfield.HorizontalAlignment = HorizontalAlignment.Left;
            spbtnfield.VerticalAlignment = VerticalAlignment.Top;

            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("FieldItemSource"))
                {
                    var spDisplayMode = tabGroup.Controls["DisplayMode"] as IRibbonDropDownControl;
                    var spPsuedoBand = tabGroup.Controls["PseudoBandMapping"] as IRibbonDropDownControl;
                    // Old field buttons are cleared on every source change, so button names
                    // restart at btnField0 and each Tag equals the field's index in
                    // FieldItemSource.
                    spbtnfield.Controls.Clear();
                    int count = 0;

                    if (viewModel.FieldItemSource != null)
                    {

                        spbtnfield.Enabled = viewModel.IsRasterHandlerUsed && !viewModel.IsRenderAlgorithmFile;

                        var length = viewModel.FieldItemSource.Max(x => x.Name).ToCharArray().Length;

                        foreach (var item in viewModel.FieldItemSource)
                        {
                            var fieldIcons = GetRasterFieldIcon(item.Type);

                            if (viewModel.IsRasterHandlerUsed != spDisplayMode.Enabled)
                            {
                                spDisplayMode.Enabled = viewModel.IsRasterHandlerUsed && !viewModel.IsRenderAlgorithmFile;
                            }
                            if (!spPsuedoBand.Enabled)
                            {
                                spPsuedoBand.Enabled = viewModel.IsRasterHandlerUsed && !viewModel.IsRenderAlgorithmFile;
                            }

                            // Field names are passed as the caption ID, so a name with no matching
                            // resource is shown as written.
                            var button = AddChildRasterControls<IRibbonButtonControl>(spbtnfield, null, ControlType.Button,
                                "btnField" + count++, item.Name, string.Empty, string.Empty,
                                fieldIcons[0], fieldIcons[1], HelpTopic.X20050_Raster_Ribbon, string.Empty,"",false);

                            button.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                            // Tag and CommandParameter both hold the field's index; the
                            // SelectedFieldInfo branch matches buttons back by Tag.
                            button.Tag = viewModel.FieldItemSource.IndexOf(item);
                            button.CommandParameter = viewModel.FieldItemSource.IndexOf(item);
                            button.Command = CommandAdapters.ViewToContractAdapter(viewModel.FieldMappingCommand);
                            button.IsAutoSizeFormEnabled = true;
                            var tooltip = new TeltaTroRibbonToolTip();
                            tooltip.ShowSimpleToolTip = true;
                            tooltip.ToolTipText = item.Name;
                            button.ToolTip = tooltip;
                            button.Caption = item.Name;
                        }
                    }
                    else
                    {
                        spbtnfield.Enabled = false;
                        spbtnfield.SmallIcon = Helper.GetImagePathUri("fieldMapping_16x16.png");
                        spbtnfield.LargeIcon = Helper.GetImagePathUri("fieldMapping_32x32.png");
                        spbtnfield.Caption = Resources.Strings.ResourceManager.GetString("Ribbon_ColorMenu_FieldMapping");

                        spDisplayMode.Enabled = false;
                        spDisplayMode.LargeIcon = Helper.GetImagePathUri("displayMode_32x32.png");
                        spDisplayMode.SmallIcon = Helper.GetImagePathUri("displayMode_16x16.png");
                        spDisplayMode.Caption = Resources.Strings.ResourceManager.GetString("Ribbon_ColorMenu_DisplayMode");

                        spPsuedoBand.Enabled = false;
                        spPsuedoBand.Caption = Resources.Strings.ResourceManager.GetString("Ribbon_ColorMenu_BandMapping");
                    }

                    // With exactly one field, its button's command runs at once with that field's
                    // index, selecting it without user input; with two or more fields nothing is
                    // run here.
                    if (count == 1)
                    {
                        ((ICommand)((ICommandControl)spbtnfield.Controls[0]).Command).Execute(((ICommandControl)spbtnfield.Controls[0]).CommandParameter);
                    }
                }
                else if (e.PropertyName.Equals("SelectedFieldInfo"))
                {
                    // A null selection leaves caption, icons and button selection as they were.
                    if (viewModel.SelectedFieldInfo == null)
                    {
                        return;
                    }

                    var fieldIcons = GetRasterFieldIcon(viewModel.SelectedFieldInfo.Type);
                    spbtnfield.SmallIcon = Helper.GetImagePathUri(fieldIcons[0]);
                    spbtnfield.LargeIcon = Helper.GetImagePathUri(fieldIcons[1]);
                    // The caption is cut to six characters by GetDisplaySplitCaption: a field
                    // named Elevation shows as Elevat...
                    spbtnfield.Caption = GetDisplaySplitCaption(viewModel.SelectedFieldInfo.Name);

                    foreach (var item in spbtnfield.Controls)
                    {
                        ((IRibbonButtonControl)item).IsSelected = false;
                    }

                    // Single throws unless exactly one button's Tag equals the selected field's
                    // index, so the buttons must have been built from the current FieldItemSource.
                    spbtnfield.Controls.Cast<IRibbonButtonControl>().Single(x => ((int)x.Tag).Equals(viewModel.FieldItemSource.IndexOf(viewModel.SelectedFieldInfo))).IsSelected = true;
                }
            };
        }

        /// <summary>
        /// Keeps the PseudoBandMapping drop-down in step with the view model's bands. Also sets up
        /// the RgbBandMapping stack, which hosts a ColorBandMapping control behind a proxy arrow
        /// button and stays collapsed until CreateDisplayMode shows it for RGB display.
        /// </summary>
        private void CreateBandMapping(IRibbonControlGroup tabGroup, ColorViewModel viewModel)
        {
            var spbtnPseudoBand = tabGroup.Controls["PseudoBandMapping"] as IRibbonDropDownControl;
            spbtnPseudoBand.Enabled = false;
            spbtnPseudoBand.HorizontalAlignment = HorizontalAlignment.Left;
            spbtnPseudoBand.VerticalAlignment = VerticalAlignment.Top;


            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("BandItemSource"))
                {
                    spbtnPseudoBand.Controls.Clear();
                    int count = 0;
                    if (viewModel.BandItemSource != null)
                    {

                        foreach (var item in viewModel.BandItemSource)
                        {
                            // For an RGB field a band qualifies when it is Continuous or the only
                            // band. For a Continuous, Thematic or Classified field it qualifies
                            // when it is Continuous or Float. A Thematic field with one
                            // Continuous, one Float and one other band gets two buttons.
                            // SelectedFieldInfo must be set, as its Type is read for every band.
                            if (viewModel.SelectedFieldInfo.Type.Equals(RasterFieldType.RGB) && (item.BandType.Equals(RasterBandType.Continuous) || viewModel.BandItemSource.Count == 1)
                                  || ((viewModel.SelectedFieldInfo.Type.Equals(RasterFieldType.Continuous) || viewModel.SelectedFieldInfo.Type.Equals(RasterFieldType.Thematic) || viewModel.SelectedFieldInfo.Type.Equals(RasterFieldType.Classified))
                                  && (item.BandType.Equals(RasterBandType.Continuous) || item.BandType.Equals(RasterBandType.Float))))
                            {
                                // The drop-down is enabled once a qualifying band exists for a
                                // handler-rendered, non-algorithm raster; the test groups as
                                // (Enabled != IsRasterHandlerUsed) && !IsRenderAlgorithmFile.
                                if (spbtnPseudoBand.Enabled != viewModel.IsRasterHandlerUsed && !viewModel.IsRenderAlgorithmFile)
                                {
                                    spbtnPseudoBand.Enabled = viewModel.IsRasterHandlerUsed && !viewModel.IsRenderAlgorithmFile;
                                }

                                var button = AddChildRasterControls<IRibbonButtonControl>(spbtnPseudoBand, null, ControlType.Button,
                                   "btnBand" + count, item.Name, string.Empty, string.Empty,
                                   "bandMapping_16x16.png", "bandMapping_16x16.png", HelpTopic.X20050_Raster_Ribbon,string.Empty,"",false);
                                button.IsAutoSizeFormEnabled = true;
                                // Names count only accepted bands, but Tag and CommandParameter
                                // hold the index in the full BandItemSource: with bands 0 and 2
                                // accepted, btnBand0 has Tag 0 and btnBand1 has Tag 2.
                                button.Tag = viewModel.BandItemSource.IndexOf(item);
                                button.CommandParameter = viewModel.BandItemSource.IndexOf(item);
                                button.Command = CommandAdapters.ViewToContractAdapter(viewModel.PseudoBandMappingCommand);
                                button.Caption = item.Name;
                                count++;
                            }
                        }

                        // The first accepted band's command runs at once, so the first qualifying
                        // band is applied after every rebuild that produced at least one button.
                        if (count > 0)
                        {
                            ((ICommand)((ICommandControl)spbtnPseudoBand.Controls[0]).Command).Execute(((ICommandControl)spbtnPseudoBand.Controls[0]).CommandParameter);
                        }
                    }
                    else
                    {
                        spbtnPseudoBand.Enabled = false;
                        spbtnPseudoBand.Caption = Resources.Strings.ResourceManager.GetString("Ribbon_ColorMenu_BandMapping");
                    }
                }
                else if (e.PropertyName.Equals("SelectedPseudoBandInfo"))
                {
                    // SelectedPseudoBandInfo must be non-null here, as its Name is read before any
                    // check; FirstOrDefault leaves every button unselected when no Tag matches.
                    spbtnPseudoBand.Caption = GetDisplaySplitCaption(viewModel.SelectedPseudoBandInfo.Name);

                    foreach (var item in spbtnPseudoBand.Controls)
                    {
                        ((IRibbonButtonControl)item).IsSelected = false;
                    }

                    var selectControl = spbtnPseudoBand.Controls.Cast<IRibbonButtonControl>().FirstOrDefault(x => ((int)x.Tag).Equals(viewModel.BandItemSource.IndexOf(viewModel.SelectedPseudoBandInfo)));
                    if (selectControl != null)
                    {
                        selectControl.IsSelected = true;
                    }
                }
            };

            //Ribbon xml controls
            var rgbBandMapping = tabGroup.Controls["RgbBandMapping"];
            var controlCust = ((IControlGroup)rgbBandMapping).Controls["CustomBandMapping"] as IRibbonCustomControl; //content wrapping control
            var advBandMapping = ((IControlGroup)rgbBandMapping).Controls["ButtonBandMapping"] as IRibbonButtonControl; //drop down arrow button


            rgbBandMapping.Width = 50;
            ((IStackPanel)rgbBandMapping).Orientation = Orientation.Horizontal;
            rgbBandMapping.HorizontalAlignment = HorizontalAlignment.Left;
            controlCust.Width = 1;

            var controlBandMapping = new ColorBandMapping();
            controlBandMapping.DataContext = viewModel.RgbBandMappingVm;
            controlBandMapping.Height = 16;

            var cmdPropxy = new ProxyCommandForCustomControl<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, advBandMapping)
            {
                CanExecuteValidator = CanExecuteRgbSplitMenuCommand
            };

            cmdPropxy.ProxyToCustomControl += (o, e) =>
            {
                controlBandMapping.Focus();
                controlBandMapping.ToggleColorPopup(false);
            };

            advBandMapping.Command = CommandAdapters.ViewToContractAdapter(cmdPropxy);

            var controlHost = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(controlBandMapping));
            controlCust.SetContent(controlHost);
            // Stays collapsed until SelectedRenderStyleType becomes RgbColor, when
            // CreateDisplayMode shows it and collapses the pseudo band drop-down.
            rgbBandMapping.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Gives the three DisplayMode menu buttons the shared DisplayModeCommand with parameters
        /// 0, 1 and 2. On SelectedRenderStyleType changes it updates the drop-down's icon and
        /// caption and switches which band mapping control is visible.
        /// </summary>
        private void CreateDisplayMode(IRibbonControlGroup tabGroup, ColorViewModel viewModel)
        {
            var displaySplit = tabGroup.Controls["DisplayMode"] as IRibbonDropDownControl;
            var pseudoDisplayMode = displaySplit.Controls["PseudoDisplayMode"] as IRibbonButtonControl;
            var rgbDisplayMode = displaySplit.Controls["RgbDisplayMode"] as IRibbonButtonControl;
            var classifiedDisplayMode = displaySplit.Controls["ClassifiedDisplayMode"] as IRibbonButtonControl;

            displaySplit.Enabled = false;
            displaySplit.HorizontalAlignment = HorizontalAlignment.Left;
            displaySplit.VerticalAlignment = VerticalAlignment.Top;

            // Tags are boxed ints later unboxed as RenderStyleType, which works because an enum
            // unboxes from its underlying integer type; 0, 1 and 2 must equal the values of the
            // RenderStyleType members each button stands for.
            pseudoDisplayMode.CommandParameter = 0;
            pseudoDisplayMode.Tag = 0;
            pseudoDisplayMode.Command = CommandAdapters.ViewToContractAdapter(viewModel.DisplayModeCommand);

            rgbDisplayMode.CommandParameter = 1;
            rgbDisplayMode.Tag = 1;
            rgbDisplayMode.Command = CommandAdapters.ViewToContractAdapter(viewModel.DisplayModeCommand);

            classifiedDisplayMode.CommandParameter = 2;
            classifiedDisplayMode.Tag = 2;
            classifiedDisplayMode.Command = CommandAdapters.ViewToContractAdapter(viewModel.DisplayModeCommand);

            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("SelectedRenderStyleType"))
                {
                    displaySplit.Enabled = viewModel.IsRasterHandlerUsed && !viewModel.IsRenderAlgorithmFile;

                    var pseudoBandMapping = tabGroup.Controls["PseudoBandMapping"] as IRibbonDropDownControl;
                    var rgbBandMapping = tabGroup.Controls["RgbBandMapping"];
                    var displayMode = viewModel.SelectedRenderStyleType;
                    // A render style other than these three leaves icons, caption and band
                    // controls unchanged but still updates the selection below.
                    switch (displayMode)
                    {
                        case RenderStyleType.PseudoColor:
                            displaySplit.LargeIcon = Helper.GetImagePathUri("pseudoDisplay_32x32.png");
                            displaySplit.SmallIcon = Helper.GetImagePathUri("pseudoDisplay_16x16.png");
                            displaySplit.Caption = GetDisplaySplitCaption(Resources.Strings.ResourceManager.GetString("Ribbon_Button_PseudoDisplayMode"));
                            pseudoBandMapping.Visibility = Visibility.Visible;
                            rgbBandMapping.Visibility = Visibility.Collapsed;
                            break;
                        case RenderStyleType.RgbColor:
                            displaySplit.LargeIcon = Helper.GetImagePathUri("rgbDisplay_32x32.png");
                            displaySplit.SmallIcon = Helper.GetImagePathUri("rgbDisplay_16x16.png");
                            displaySplit.Caption = GetDisplaySplitCaption(Resources.Strings.ResourceManager.GetString("Ribbon_Button_RgbDisplayMode"));
                            pseudoBandMapping.Visibility = Visibility.Collapsed;
                            rgbBandMapping.Visibility = Visibility.Visible;
                            break;
                        case RenderStyleType.Classified:
                            displaySplit.LargeIcon = Helper.GetImagePathUri("classifiedDisplay_32x32.png");
                            displaySplit.SmallIcon = Helper.GetImagePathUri("classifiedDisplay_16x16.png");
                            displaySplit.Caption = GetDisplaySplitCaption(Resources.Strings.ResourceManager.GetString("Ribbon_Button_ClassifiedDisplayMode"));
                            pseudoBandMapping.Visibility = Visibility.Visible;
                            rgbBandMapping.Visibility = Visibility.Collapsed;
                            break;
                    }

                    foreach (var item in displaySplit.Controls)
                    {
                        ((IRibbonButtonControl)item).IsSelected = false;
                    }

                    // Single throws unless exactly one of the three buttons carries the current
                    // style's numeric value as its Tag.
                    displaySplit.Controls.Cast<IRibbonButtonControl>().Single(x => ((RenderStyleType)x.Tag).Equals(viewModel.SelectedRenderStyleType)).IsSelected = true;
                }
            };
        }

        /// <summary>
        /// Sets up the color table stack: a 1-unit-wide custom control hosting ColorMenuControl
        /// beside a visible arrow button that opens its popup. Also creates _colorMenuViewModel on
        /// first use, which every later call in CreateColorSection and the event handlers depend
        /// on.
        /// </summary>
        private void CreateColorTable(IRibbonControlGroup tabGroup)
        {
            //Ribbon xml controls
            var colorTableContainer = tabGroup.Controls["ColorTableContainer"];
            var controlCust = ((IControlGroup)colorTableContainer).Controls["CustomColorTable"] as IRibbonCustomControl; //content wrapping control
            var advColorButton = ((IControlGroup)colorTableContainer).Controls["ButtonColorTable"] as IRibbonButtonControl; //drop down arrow button

            ((IStackPanel)colorTableContainer).Orientation = Orientation.Horizontal;
            colorTableContainer.HorizontalAlignment = HorizontalAlignment.Left;
            colorTableContainer.Width = 120;
            controlCust.Width = 1;

            //DynamicColorTable Popup control
            var colordropdown = new ColorMenuControl();
            colordropdown.Height = 16;
            var cmdPropxy = new ProxyCommandForCustomControl<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, advColorButton)
            {
                CanExecuteValidator = CanExecuteColorTable,
            };

            cmdPropxy.ProxyToCustomControl += (o, e) =>
                                              {
                                                  colordropdown.Focus();
                                                  colordropdown.ToggleColorPopup(false);
                                              };

            advColorButton.Command = CommandAdapters.ViewToContractAdapter(cmdPropxy);

            var command = new AdvColorOptionsCommand<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, null);
            if (_colorMenuViewModel == null)
            {
                _colorMenuViewModel = new ViewModels.ColorViewModel(command)
                {
                    HelpInvoker = _helpInvoker
                };
            }
            //PropertyChange notification handling
            _colorMenuViewModel.PropertyChanged += (sender, e) =>
            {
                // The preference is read on every property change. When it is off, any change
                // resets the caption to the Color resource. When it is on, only ActiveColorTable
                // changes with a non-null table rename the button.
                if (PreferenceProvider.ShowColorNameEnabled)
                {
                    if (e.PropertyName.Equals("ActiveColorTable") && ((ColorViewModel)sender).ActiveColorTable != null)
                    {
                        var colortableName = ((ColorViewModel)sender).ActiveColorTable.DisplayName;
                        // Names longer than 15 characters are cut and given an ellipsis, so
                        // Elevation Rainbow Spectrum becomes Elevation Rainb...; names of 15 or
                        // fewer characters are shown whole.
                        var shortenedColorTableName = colortableName.Substring(0, colortableName.Length < 15 ? colortableName.Length : 15);
                        if (colortableName != shortenedColorTableName)
                        {
                            shortenedColorTableName += "...";
                        }
                        advColorButton.Caption = shortenedColorTableName;
                    }
                }
                else
                {
                    advColorButton.Caption = Resources.Strings.ResourceManager.GetString("Ribbon_Color");
                }
            };

            colordropdown.DataContext = _colorMenuViewModel;

            var controlHost = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(colordropdown));
            controlCust.SetContent(controlHost);
        }

        /// <summary>
        /// Hosts a 1-unit-high ColorStretchMenuControl behind the color stretch arrow button, whose
        /// proxy command opens its popup; it binds to the view model passed in, which
        /// CreateColorSection supplies as the shared _colorMenuViewModel.
        /// </summary>
        private void CreateColorStrech(IRibbonControlGroup tabGroup, ColorViewModel colorMenuViewModel)
        {
            //Ribbon xml controls
            var colorStretchContainer = tabGroup.Controls["ColorStretchContainer"];
            var controlCust = ((IControlGroup)colorStretchContainer).Controls["CustomColorStretch"] as IRibbonCustomControl; //content wrapping control
            var advColorStretchButton = ((IControlGroup)colorStretchContainer).Controls["ButtonColorStretch"] as IRibbonButtonControl; //drop down arrow button

            var colorstretchmenu = new ColorStretchMenuControl();
            colorstretchmenu.Height = 1;

            ((IStackPanel)colorStretchContainer).Orientation = Orientation.Horizontal;
            controlCust.Width = 1;

            var cmdPropxy = new ProxyCommandForCustomControl<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, advColorStretchButton)
            {
                CanExecuteValidator = CanExecuteColorStretchWidget
            };

            cmdPropxy.ProxyToCustomControl += (o, e) =>
                                              {
                                                  colorstretchmenu.Focus();
                                                  colorstretchmenu.ToggleColorStretchPopup();
                                              };

            advColorStretchButton.Command = CommandAdapters.ViewToContractAdapter(cmdPropxy);

            colorstretchmenu.DataContext = colorMenuViewModel;

            var controlHost = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(colorstretchmenu));
            controlCust.SetContent(controlHost);
        }

        /// <summary>
        /// Hosts a HillShadeMenu behind the hill shade arrow button. Unlike the color controls,
        /// each call builds its own HillShadeMenuVm, so the raster tab and contextual group do not
        /// share hill shade state. Its enabling uses the same CanExecuteColorTable check as the
        /// color table.
        /// </summary>
        private void CreateHillShading(IRibbonControlGroup tabGroup)
        {
            //Ribbon xml controls
            var hillshadecontainer = tabGroup.Controls["HillshadeContainer"];
            var controlCust = ((IControlGroup)hillshadecontainer).Controls["CustomHillShade"] as IRibbonCustomControl; //content wrapping control
            var advColorStretchButton = ((IControlGroup)hillshadecontainer).Controls["ButtonHillShade"] as IRibbonButtonControl; //drop down arrow button

            ((IStackPanel)hillshadecontainer).Orientation = Orientation.Horizontal;
            controlCust.Width = 1;

            var hillShadeMenu = new HillShadeMenu();
            hillShadeMenu.Height = 1;

            var cmdPropxy = new ProxyCommandForCustomControl<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, advColorStretchButton)
            {
                CanExecuteValidator = CanExecuteColorTable
            };

            cmdPropxy.ProxyToCustomControl += (o, e) =>
                                              {
                                                  hillShadeMenu.Focus();
                                                  hillShadeMenu.ToggleHillShadePopup();
                                              };

            advColorStretchButton.Command = CommandAdapters.ViewToContractAdapter(cmdPropxy);

            var viewModel = new HillShadeMenuVm(new HillShadeCommand<IRibbonButtonControl>(_thisAddIn, MiApplication.MiApp, null))
            {
                ActiveFileNameExtractor = _activefileNameExtractor,
                ExecuteMapBasicCommand = MiMapBasicUtility.ExecuteMapBasicCommand,
                HelpInvoker = _helpInvoker
            };
            hillShadeMenu.DataContext = viewModel;

            var controlHost = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(hillShadeMenu));
            controlCust.SetContent(controlHost);
        }

        /// <summary>
        /// Builds the underview interpolation drop-down with one button per UnderviewInterpolation
        /// value and keeps its icons, enabled state and selection in step with the view model;
        /// returns at once when CreateChildControl did not create the control.
        /// </summary>
        private void CreateUnderviewSection(IRibbonControlGroup tabGroup, ColorViewModel viewModel)
        {
            var spbtnUnderview = tabGroup.Controls["UnderviewInterpolationMethods"] as IRibbonDropDownControl;
            if (spbtnUnderview == null)
            {
                return;
            }
            spbtnUnderview.Enabled = false;
            spbtnUnderview.IsLarge = false;
            spbtnUnderview.HorizontalAlignment = HorizontalAlignment.Left;
            spbtnUnderview.VerticalAlignment = VerticalAlignment.Top;

            var icons = GetUnderviewInterpolationIcon((UnderviewInterpolation)viewModel.SelectedUnderviewMethod);
            spbtnUnderview.LargeIcon = Helper.GetImagePathUri(icons[0]);
            spbtnUnderview.SmallIcon = Helper.GetImagePathUri(icons[1]);
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("FieldItemSource"))
                {
                    // A new field source enables the menu only for handler-rendered rasters that
                    // have fields; a later SelectedFieldInfo change can disable it again.
                    spbtnUnderview.Enabled = viewModel.IsRasterHandlerUsed && viewModel.FieldItemSource != null;
                }
                else if (e.PropertyName == "SelectedFieldInfo")
                {
                    if (viewModel.SelectedFieldInfo != null)
                    {
                        // Thematic and Classified fields disable the menu even for
                        // handler-rendered rasters; a null selection leaves the enabled state
                        // unchanged.
                        spbtnUnderview.Enabled = viewModel.IsRasterHandlerUsed &&
                                                 viewModel.SelectedFieldInfo.Type != RasterFieldType.Thematic &&
                                                 viewModel.SelectedFieldInfo.Type != RasterFieldType.Classified;
                    }
                }
                else if (e.PropertyName == "SelectedUnderviewMethod")
                {
                    icons = GetUnderviewInterpolationIcon((UnderviewInterpolation)viewModel.SelectedUnderviewMethod);
                    spbtnUnderview.LargeIcon = Helper.GetImagePathUri(icons[0]);
                    spbtnUnderview.SmallIcon = Helper.GetImagePathUri(icons[1]);
                    foreach (var item in spbtnUnderview.Controls)
                    {
                        ((IRibbonButtonControl)item).IsSelected = false;
                    }

                    var selectControl = spbtnUnderview.Controls.Cast<IRibbonButtonControl>()
                        .FirstOrDefault(x => ((int)x.Tag).Equals(viewModel.SelectedUnderviewMethod));
                    if (selectControl != null)
                    {
                        selectControl.IsSelected = true;
                    }
                }
            };

            int count = 0;
            // Enum.GetValues lists members in ascending value order. Each caption comes from the
            // Interp_ resource of the member name, and Tag and CommandParameter hold the member's
            // integer so the handler above can match the selection by Tag.
            foreach (UnderviewInterpolation method in Enum.GetValues(typeof(UnderviewInterpolation)))
            {
                icons = GetUnderviewInterpolationIcon(method);
                var button = AddChildRasterControls<IRibbonButtonControl>(spbtnUnderview, null, ControlType.Button,
                                "InterpBtn" + count++, Resources.Strings.ResourceManager.GetString("Interp_" + method), string.Empty, string.Empty,
                                icons[0], icons[1], HelpTopic.X20050_Raster_Ribbon,string.Empty,"",true);
                button.Tag = (int)method;
                button.CommandParameter = (int)method;
                button.Command = CommandAdapters.ViewToContractAdapter(viewModel.UnderviewInterpolationCommand);
                button.IsSelected = (viewModel.SelectedUnderviewMethod == (int)method);
                count++;
            }
        }

        /// <summary>
        /// Maps a method to its large and small icon names, in that order; values without a case
        /// get the None icons.
        /// </summary>
        private string[] GetUnderviewInterpolationIcon(UnderviewInterpolation underviewMethod)
        {
            var iconLarge = string.Empty;
            var iconSmall = string.Empty;

            switch (underviewMethod)
            {
                case UnderviewInterpolation.Nearest:
                    iconLarge = "DisplayQuality_Nearest_32x32.png";
                    iconSmall = "DisplayQuality_Nearest_16x16.png";
                    break;
                case UnderviewInterpolation.Bilinear:
                    iconLarge = "DisplayQuality_Bilinear_32x32.png";
                    iconSmall = "DisplayQuality_Bilinear_16x16.png";
                    break;
                case UnderviewInterpolation.CubicLocal:
                    iconLarge = "DisplayQuality_Cubic_Local_32x32.png";
                    iconSmall = "DisplayQuality_Cubic_Local_16x16.png";
                    break;
                case UnderviewInterpolation.CubicGlobal:
                    iconLarge = "DisplayQuality_Cubic_Global_32x32.png";
                    iconSmall = "DisplayQuality_Cubic_Global_16x16.png";
                    break;
                default:
                    iconLarge = "DisplayQuality_None_32x32.png";
                    iconSmall = "DisplayQuality_None_16x16.png";
                    break;
            }

            return new string[] { iconLarge, iconSmall };
        }
        /// <summary>
        /// Same layout as GetUnderviewInterpolationIcon, large first; a value outside the three
        /// options falls back to the display quality None icons.
        /// </summary>
        private string[] GetSmoothnessIcon(MapSmoothnessOptions smoothnessMethod)
        {
            var iconLarge = string.Empty;
            var iconSmall = string.Empty;

            switch (smoothnessMethod)
            {
                case MapSmoothnessOptions.NONE:
                    iconLarge = "MapSmooth_None_32x32.png";
                    iconSmall = "MapSmooth_None_16x16.png";
                    break;
                case MapSmoothnessOptions.Low:
                    iconLarge = "MapSmooth_Low_32x32.png";
                    iconSmall = "MapSmooth_Low_16x16.png";
                    break;
                case MapSmoothnessOptions.High:
                    iconLarge = "MapSmooth_High_32x32.png";
                    iconSmall = "MapSmooth_High_16x16.png";
                    break;
                default:
                    iconLarge = "DisplayQuality_None_32x32.png";
                    iconSmall = "DisplayQuality_None_16x16.png";
                    break;
            }
            return new string[] { iconLarge, iconSmall };
        }
        /// <summary>
        /// Builds the Smoothness drop-down with one button per MapSmoothnessOptions value. It is
        /// enabled only while the raster uses the handler and SelectedUnderviewMethod is 0, and its
        /// selection follows SelectedUnderviewInterpolationMethod.
        /// </summary>
        private void CreateSmoothnessSection(IRibbonControlGroup tabGroup, ColorViewModel viewModel)
        {
            var spbtnUnderview = tabGroup.Controls["Smoothness"] as IRibbonDropDownControl;
            if (spbtnUnderview == null)
            {
                return;
            }
            spbtnUnderview.Enabled = false;
            spbtnUnderview.IsLarge = false;
            spbtnUnderview.HorizontalAlignment = HorizontalAlignment.Left;
            spbtnUnderview.VerticalAlignment = VerticalAlignment.Top;

            var icons = GetSmoothnessIcon(MapSmoothnessOptions.NONE);
            spbtnUnderview.LargeIcon = Helper.GetImagePathUri(icons[0]);
            spbtnUnderview.SmallIcon = Helper.GetImagePathUri(icons[1]);
            viewModel.PropertyChanged += (sender, e) =>
            {
                // Both conditions are re-evaluated when either property changes, so switching the
                // underview method to a nonzero value disables smoothness.
                if (e.PropertyName == "IsRasterHandlerUsed" || e.PropertyName == "SelectedUnderviewMethod")
                {
                    spbtnUnderview.Enabled = viewModel.IsRasterHandlerUsed &&
                        (viewModel.SelectedUnderviewMethod == 0);
                }
                else if (e.PropertyName == "SelectedUnderviewInterpolationMethod")
                {
                    icons = GetSmoothnessIcon((MapSmoothnessOptions)viewModel.SelectedUnderviewInterpolationMethod);
                    spbtnUnderview.LargeIcon = Helper.GetImagePathUri(icons[0]);
                    spbtnUnderview.SmallIcon = Helper.GetImagePathUri(icons[1]);
                    foreach (var item in spbtnUnderview.Controls)
                    {
                        ((IRibbonButtonControl)item).IsSelected = false;
                    }

                    var selectControl = spbtnUnderview.Controls.Cast<IRibbonButtonControl>().FirstOrDefault(x => ((int)x.Tag).Equals(viewModel.SelectedUnderviewInterpolationMethod));
                    if (selectControl != null)
                    {
                        selectControl.IsSelected = true;
                    }
                }
            };

            int count = 0;
            // Buttons are named and captioned with the member names NONE, Low and High and share
            // UnderviewInterpolationCommand with the underview buttons; their parameters are the
            // option values 100 to 102.
            foreach (MapSmoothnessOptions method in Enum.GetValues(typeof(MapSmoothnessOptions)))
            {
                icons = GetSmoothnessIcon(method);
                var button = AddChildRasterControls<IRibbonButtonControl>(spbtnUnderview, null, ControlType.Button,
                                 method.ToString(), method.ToString(), string.Empty, string.Empty, icons[0], icons[1],
                                 HelpTopic.X20050_Raster_Ribbon, string.Empty, "", true);
                button.Tag = (int)method;
                button.CommandParameter = (int)method;
                button.Command = CommandAdapters.ViewToContractAdapter(viewModel.UnderviewInterpolationCommand);
                button.IsSelected = (viewModel.SelectedUnderviewInterpolationMethod == (int)method);
                count++;
            }
        }
        #endregion

        #region UnderviewInterpolation button visibility check
        /// <summary>
        /// Reloads the shared view model from the active raster table. Both PropertyChanged
        /// subscriptions are dropped first, so changes raised while loading do not reach
        /// PropertyChangeHandler and are not saved back. They are then re-added, once each.
        /// </summary>
        private void Instance_FrontWindowChangedEvent(object sender, IWindowInfo e)
        {
            _colorMenuViewModel.PropertyChanged -= ColorMenuViewModel_PropertyChanged;
            _colorMenuViewModel.RgbBandMappingVm.PropertyChanged -= ColorMenuViewModel_PropertyChanged;

            var activeTable = GetActiveTable();
            // With no active raster, the view model gets a null file name and a handler flag of
            // false.
            var isRasterHandlerUsed = (activeTable != null) ? activeTable.IsRasterHandlerUsed : false;
            _colorMenuViewModel.SetActiveRenderSettings(activeTable != null ? activeTable.ImageFileName : null, isRasterHandlerUsed);

            _colorMenuViewModel.PropertyChanged += ColorMenuViewModel_PropertyChanged;
            _colorMenuViewModel.RgbBandMappingVm.PropertyChanged += ColorMenuViewModel_PropertyChanged;
            _colorMenuViewModel.SelectedUnderviewInterpolationMethod = _colorMenuViewModel.SetDefaultUnderviewInterpolationMethod();
        }
        #endregion

        private void ColorMenuViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChangeHandler(_colorMenuViewModel, e);
        }

        /// <summary>
        /// Saves render settings only for changes that affect the current rendering. A display mode
        /// change always saves as DisplayMode. A pseudo band change saves as BandMapping unless the
        /// style is RGB, and a red, green or blue band change saves only when it is RGB. Changing
        /// GreenBandInfo in pseudocolor saves nothing.
        /// </summary>
        private void PropertyChangeHandler(ColorViewModel viewModel, PropertyChangedEventArgs e)
        {
            string[] pseudoBandProperties = { "SelectedPseudoBandInfo" };
            string[] rgbBandProperties = { "RedBandInfo", "GreenBandInfo", "BlueBandInfo" };

            if ((e.PropertyName.Equals("SelectedRenderStyleType")) ||
                (pseudoBandProperties.Contains(e.PropertyName) && !viewModel.SelectedRenderStyleType.Equals(RenderStyleType.RgbColor)) ||
                (rgbBandProperties.Contains(e.PropertyName) && viewModel.SelectedRenderStyleType.Equals(RenderStyleType.RgbColor)))
            {
                viewModel.SaveRenderSettings(e.PropertyName.Equals("SelectedRenderStyleType") ? ColorChangeType.DisplayMode : ColorChangeType.BandMapping);
            }

        }

        /// <summary>
        /// Decides from the active table's file name and handler flag; with no active table, a null
        /// name and false are passed on.
        /// </summary>
        private bool CanCustomizeTemplate()
        {
            var activetable = GetActiveTable();
            var activeFileName = (activetable != null) ? activetable.ImageFileName : null;

            var isRasterHandlerAvailable = (activetable != null) ? activetable.IsRasterHandlerUsed : false;
            return ColorViewModel.CanApplyColorSetting(activeFileName, ColorChangeOptions.MainMenu, isRasterHandlerAvailable, false);
        }

        /// <summary>
        /// Gates the color table and hill shade buttons. When the active file differs from the one
        /// the view model holds, it first runs the front window handler, so the view model is
        /// reloaded during this check.
        /// </summary>
        private bool CanExecuteColorTable()
        {
            var activetable = GetActiveTable();
            var activeFileName = activetable?.ImageFileName;
            var isRasterHandlerUsed = (activetable != null) ? activetable.IsRasterHandlerUsed : false;

            var isNoLUTRaster = false;
            if (activetable != null)
            {
                var item = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == activetable.ImageFileName);
                // The isNoLUTRaster flag is set when the raster's view model in the global list
                // has the driver id MI_MRD; it is passed on to CanApplyColorSetting.
                isNoLUTRaster = item is RasterViewModel && ((RasterViewModel)item).DriverId == "MI_MRD";
            }

            if ((_colorMenuViewModel != null) && (activeFileName != _colorMenuViewModel.ActiveFileName))
            {
                Instance_FrontWindowChangedEvent(null, null);
            }

            return ColorViewModel.CanApplyColorSetting(activeFileName, ColorChangeOptions.ColorTable, isRasterHandlerUsed, isNoLUTRaster);
        }

        /// <summary>
        /// Uses the same inputs as CanExecuteColorTable, checked for ColorChangeOptions.Dynamic,
        /// and does not reload the view model.
        /// </summary>
        private bool CanExecuteColorStretchWidget()
        {

            var activetable = GetActiveTable();
            var activeFileName = activetable?.ImageFileName;
            var isRasterHandlerUsed = (activetable != null) ? activetable.IsRasterHandlerUsed : false;

            var isNoLUTRaster = false;
            if (activetable != null)
            {
                var item = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == activetable.ImageFileName);
                isNoLUTRaster = item is RasterViewModel && ((RasterViewModel)item).DriverId == "MI_MRD";
            }
            return ColorViewModel.CanApplyColorSetting(activeFileName, ColorChangeOptions.Dynamic, isRasterHandlerUsed, isNoLUTRaster);
        }

        /// <summary>
        /// Enables the RGB band mapping arrow only for a handler-rendered raster not flagged
        /// isNoLUTRaster whose raster item is an Image with a Continuous, Thematic or RGB field.
        /// With no active table, activeFileName is null and the first condition returns false
        /// before activetable is used.
        /// </summary>
        private bool CanExecuteRgbSplitMenuCommand()
        {
            var activetable = GetActiveTable();
            string activeFileName = activetable?.ImageFileName;

            var isNoLUTRaster = false;
            if (activetable != null)
            {
                var item = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == activetable.ImageFileName);
                isNoLUTRaster = item is RasterViewModel && ((RasterViewModel)item).DriverId == "MI_MRD";
            }
            if ((string.IsNullOrEmpty(activeFileName) || isNoLUTRaster || !activetable.IsRasterHandlerUsed))
            {
                return false;
            }

            // Raster items are matched by full name against the active image file name; an item
            // without field types also yields false.
            var rasterItem = ViewModelBase.RasterItems.FirstOrDefault(x => x.RasterItemFullName == activeFileName);
            if (rasterItem?.GetRasterItemFieldTypes() != null)
            {
                if (rasterItem.RasterImageType.Equals(RasterItemType.Image))
                {
                    if (rasterItem.GetRasterItemFieldTypes().Any(x => x.Value.Equals(RasterFieldType.Continuous) || x.Value.Equals(RasterFieldType.Thematic) || x.Value.Equals(RasterFieldType.RGB)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        #endregion
        #region GetActiveFileName,GetActiveTable,GetActiveVectorFileName,GetDisplaySplitCaption,GetRasterFieldIcon

        /// <summary>
        /// Returns the image file of GetActiveTable, or an empty string instead of null when no
        /// raster is active.
        /// </summary>
        public static string GetActiveFileName()
        {
            var activeLayerTable = GetActiveTable();
            if (activeLayerTable != null)
            {
                return activeLayerTable.ImageFileName;
            }
            return "";
        }

        /// <summary>
        /// Picks the raster table for the active window. A raster among the window's selected
        /// layers wins, the first in the window's layer order; otherwise the window's first raster
        /// layer is used. Layers match tables by table alias. Returns null when the active window
        /// is not an IMiWindow, is missing from WindowList, or shows no raster.
        /// </summary>
        public static IMiTable GetActiveTable()
        {
            var activeWnd = MiUtility.Instance.CurrentActiveWindow as IMiWindow;
            if (activeWnd == null)
            {
                return null;
            }
            var activeMiWnd = MiUtility.Instance.WindowList.FirstOrDefault(v => v.WindowId == activeWnd.WindowId);
            if (activeMiWnd == null)
            {
                return null;
            }
            Tuple<int, List<int>> activeWndSelectedLayers = null;
            if (MiUtility.Instance.SelectedLayers != null)
            {
                activeWndSelectedLayers = MiUtility.Instance.SelectedLayers.FirstOrDefault(v => v.Item1 == activeWnd.WindowId);
            }
            if (activeWndSelectedLayers != null)
            {
                foreach (var item in activeMiWnd.AssociatedLayers.Where(v => activeWndSelectedLayers.Item2.Contains(v.LayerNumber)))
                {
                    var t = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == item.LayerName);

                    if (t != null && t.IsRasterImage)
                        return t;
                }
            }

            // The loop returns on its first element, acting as FirstOrDefault over the window's
            // raster tables.
            foreach (var cl in activeMiWnd.AssociatedLayers.Select(l => MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == l.LayerName)).Where(cl => cl != null && cl.IsRasterImage))
            {
                return cl;
            }
            return null;
        }

        /// <summary>
        /// Mirrors GetActiveTable for vector tables and returns the table file name, with an empty
        /// string instead of null in every not-found case.
        /// </summary>
        public static string GetActiveVectorFileName()
        {
            var activeWnd = MiUtility.Instance.CurrentActiveWindow as IMiWindow;
            if (activeWnd == null)
            {
                return "";
            }
            var activeMiWnd = MiUtility.Instance.WindowList.FirstOrDefault(v => v.WindowId == activeWnd.WindowId);
            if (activeMiWnd == null)
            {
                return "";
            }
            Tuple<int, List<int>> activeWndSelectedLayers = null;
            if (MiUtility.Instance.SelectedLayers != null)
            {
                activeWndSelectedLayers = MiUtility.Instance.SelectedLayers.FirstOrDefault(v => v.Item1 == activeWnd.WindowId);
            }
            if (activeWndSelectedLayers != null)
            {
                foreach (var item in activeMiWnd.AssociatedLayers.Where(v => activeWndSelectedLayers.Item2.Contains(v.LayerNumber)))
                {
                    var t = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == item.LayerName);

                    if (t != null && t.IsVectorTable)
                        return t.TableFileName;
                }
            }

            foreach (var cl in activeMiWnd.AssociatedLayers.Select(l => MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == l.LayerName)).Where(cl => cl != null && cl.IsVectorTable))
            {
                return cl.TableFileName;
            }
            return "";
        }

        /// <summary>
        /// Cuts a caption to six characters plus an ellipsis when longer: PseudoColor becomes
        /// Pseudo..., while Field stays Field. A null caption throws.
        /// </summary>
        public string GetDisplaySplitCaption(string caption)
        {
            var shortenedString = caption.Substring(0, caption.Length < 6 ? caption.Length : 6);
            if (caption != shortenedString)
            {
                {
                    shortenedString += "...";
                }
            }
            return shortenedString;
        }

        /// <summary>
        /// Returns the small icon first and the large one second; Thematic and Classified share the
        /// classified icons, and any other type yields two empty strings.
        /// </summary>
        private string[] GetRasterFieldIcon(RasterFieldType fieldType)
        {
            var bigIcon = string.Empty;
            var smallIcon = string.Empty;

            switch (fieldType)
            {
                case RasterFieldType.Continuous:
                    bigIcon = "continuousField_32x32.png";
                    smallIcon = "continuousField_16x16.png";
                    break;
                case RasterFieldType.Thematic:
                    bigIcon = "classifiedDisplay_32x32.png";
                    smallIcon = "classifiedDisplay_16x16.png";
                    break;
                case RasterFieldType.RGB:
                    bigIcon = "rgbDisplay_32x32.png";
                    smallIcon = "rgbDisplay_16x16.png";
                    break;
                case RasterFieldType.Classified:
                    bigIcon = "classifiedDisplay_32x32.png";
                    smallIcon = "classifiedDisplay_16x16.png";
                    break;
                default:
                    break;
            }
            return new string[] { smallIcon, bigIcon };

        }

        #endregion

        #region CreateBackStageRasterTab

        /// <summary>
        /// Inserts the about section at position 1 of the backstage information tab. When the
        /// registry allows it, also adds a preferences option that opens PreferencesDialog modally.
        /// Both controls are kept in fields so CleanUp can remove them.
        /// </summary>
        private void CreateBackStageRasterTab()
        {
            var backStageTab = MiApplication.MiApp.BackStage.GetBackStageTab(BackStageTabs.MiApplicationInformation);

            AddinAdvancedAboutSection = backStageTab.Controls.Insert(1, "AdvancedRasterAddInSection", "TeltaTro Pro Advanced Raster Addin",
                ControlType.CustomControl) as IRibbonCustomControl;
            if (AddinAdvancedAboutSection != null)
            {
                AddinAdvancedAboutSection.SetContent(new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(new AdvancedAboutSection())));
            }

            if (IsPreferenceEnabled)
            {
                var optionTab = MiApplication.MiApp.BackStage.GetBackStageOptionTab();

                if (optionTab != null)
                {
                    _addInOptionPreferences = optionTab.AddOption("AdvancedRasterPreferenceGroup", "AdvancedRasterPreferences",
                        Resources.Strings.ResourceManager.GetString("BackStage_RasterPreferences"), Resources.Strings.ResourceManager.GetString("BackStage_RasterOptions"), ControlType.Button) as IRibbonButtonControl;
                    if (_addInOptionPreferences != null)
                    {
                        _addInOptionPreferences.SmallIcon = Helper.GetImagePathUri("TeltatroRaster_16x16.png");
                        _addInOptionPreferences.LargeIcon = Helper.GetImagePathUri("TeltatroRaster_32x32.png");

                        _addInOptionPreferences.IsLarge = false;

                        _addInOptionPreferences.ToolTip = new TeltaTroRibbonToolTip
                        {
                            ToolTipDescription = Resources.Strings.ResourceManager.GetString("BackStage_RasterPreferences_TooltipDescription"),
                            ToolTipText = Resources.Strings.ResourceManager.GetString("BackStage_RasterPreferences_TooltipText"),
                            ToolTipDisabledText = Resources.Strings.ResourceManager.GetString("BackStage_RasterPreferences_TooltipText")
                        };

                        var id = new Tuple<string, int>("RasterHelp", (int)HelpTopic.X20052_Preference_Main);
                        _addInOptionPreferences.ContextHelpIdentifier = id;


                        ICommand command;
                        command = new RelayCommand(x =>
                        {
                            var dlg = new PreferencesDialog(y => Helper.InvokeHelp((int) y));
                            var hwnd = new WindowInteropHelper(dlg);
                            // The host main window is a native handle, so ownership is set through
                            // WindowInteropHelper, which keeps the dialog above the host window.
                            hwnd.Owner = MiApplication.MiApp.MainHwnd;
                            dlg.ShowDialog();

                            // After the dialog closes, a collect, a wait for pending finalizers
                            // and a second collect reclaim objects that became unreachable only
                            // once their finalizers ran.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        });
                       
                        _addInOptionPreferences.Command = CommandAdapters.ViewToContractAdapter(command);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the machine-wide EnablePreference value under the add-in's registry key on each
        /// access. A missing key or value counts as enabled; 0 disables and any other integer
        /// enables. The value is cast to int, so a non-integer value throws InvalidCastException.
        /// </summary>
        public static bool IsPreferenceEnabled
        {
            get
            {
                var enable = true;
                var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\TeltaTro\\TeltaTro\\Raster\\700", false);
                if (key != null)
                {
                    enable = (int)key.GetValue("EnablePreference", 1) != 0;
                }
                return enable;
            }
        }
        #endregion

        #region Localization Code

        /// <summary>
        /// Picks the resource locale from the current thread's UI culture: a culture named CN in
        /// any letter case maps to zh-CN, and every other name is passed through. Any exception is
        /// discarded, so AddRasterTab still goes on to hide the contextual group.
        /// </summary>
        private void InitLocalizationCall()
        {
            try
            {
                if (Dispatcher.CurrentDispatcher.Thread.CurrentUICulture.Name.Equals("CN", StringComparison.InvariantCultureIgnoreCase))
                {
                    RasterConfig.SetResourceLocale("zh-CN");
                }
                else
                {
                    RasterConfig.SetResourceLocale(Dispatcher.CurrentDispatcher.Thread.CurrentUICulture.Name);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
