/*
 * Keeps two sets of named mini toolbar customizations, one for the Mapper toolbar and one for the
 * Layout toolbar, each stored as XML in its own per-culture file under the local app-data folder.
 * A single instance, created lazily through Instance(), loads both files in its constructor and
 * caches the results. Save and Delete replace or clear those cached objects, so the properties
 * reflect the last write. Each named customization points to a separate item-state file, which is
 * read and written through MiniToolBarItemStatesSerializer and cached by file name.
 * StoreDefaultCustomizationIfNotPresent builds the system default item states from the toolbar's
 * built-in controls and registers them under SystemDefaultCustomizationName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using TeltaTro.Constants;
using TeltaTro.Controls.Properties;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Contains logic to load or save minitoolbar customization settings.
    /// Implements the singleton pattern.Atlease six Mapper item should be there for MiniToolbarCustomizations class for save and load
    /// </summary>
    public class MiniToolbarCustomizationSerializer
    {
        #region Private Members

        /// <summary>
        /// Full path of the Mapper customization file. It is fixed at construction, so a later
        /// change of UI culture does not switch files.
        /// </summary>
        private readonly string _mapperfilePath;
        private readonly string _layoutfilePath;
        /// <summary>
        /// The only instance, created on the first call to Instance().
        /// </summary>
        private static MiniToolbarCustomizationSerializer _instance;
        /// <summary>
        /// Cached Mapper customizations. It is null when no file existed, when the file could not
        /// be read, or after Delete, and it is replaced by the object passed to Save.
        /// </summary>
        private MiniToolbarCustomizations _mapperminiToolBarCustomizations;
        private MiniToolbarCustomizations _layoutminiToolBarCustomizations;
        /// <summary>
        /// These row sizes are used only when splitting the Layout toolbar's controls. Their sum,
        /// 12, is the exact control count the Layout default builder requires.
        /// </summary>
        private const int Row1ControlsCount = 6;
        private const int Row2ControlsCount = 6;
        #endregion

        #region Events
        /// <summary>
        /// Raised by Save when notification is requested, and by DeleteFile when a file was
        /// actually removed. It carries only the customization type.
        /// </summary>
        public event EventHandler<MiniToolBarEventArgs> StateChanged;
        /// <summary>
        /// Raised only by Save with notification. It carries the applied name and the named
        /// customizations other than the system default.
        /// </summary>
        public event EventHandler<CustomizationUpdatedEventArgs> CustomizationUpdated;

        #endregion
        #region Public Members

        /// <summary>
        /// Contains one entry for each customization file with file name as key and Mini toolbar selections as value
        /// </summary>
        private Dictionary<string, MiniToolBarItemStates> _miniToolBarItemStates = new Dictionary<string, MiniToolBarItemStates>();

        /// <summary>
        /// System default customization name. Returned when only system default customization is available to apply
        /// </summary>
        public static readonly string SystemDefaultCustomizationName = Resources.MinitoolbarCustomization_DefaultCustomization_Label;

        #endregion

        #region Instance

        private MiniToolbarCustomizationSerializer()
        {
            // The culture name becomes part of both file names, so each UI culture keeps its own
            // customizations. For example, "en-US" gives MiniToolBar.MapperState.en-US.xml.
            var cultureName = Thread.CurrentThread.CurrentUICulture.Name;
            var mapperminitoobarfileName = $"MiniToolBar.MapperState.{cultureName}.xml";
            var layoutminitoolbarfileName = $"MiniToolBar.LayoutState.{cultureName}.xml";

            _mapperfilePath = Path.Combine(TeltaTroConstants.TeltaTroLocalAppDataFolder, mapperminitoobarfileName);
            _layoutfilePath = Path.Combine(TeltaTroConstants.TeltaTroLocalAppDataFolder, layoutminitoolbarfileName);

            // The paths must be assigned before these calls because Load picks its file from them.
            // Either result may be null.
            _mapperminiToolBarCustomizations = Load(MiniToolBarCustomizationType.Mapper);
            _layoutminiToolBarCustomizations = Load(MiniToolBarCustomizationType.Layout);
        }

        /// <summary>
        /// Returns an instance of <see cref="MiniToolbarCustomizations"/>.
        /// </summary>
        /// <returns></returns>
        public MiniToolbarCustomizations MapperMiniToolBarCustomizations
        {
            get { return _mapperminiToolBarCustomizations; }
        }

        public MiniToolbarCustomizations LayoutMiniToolBarCustomizations
        {
            get { return _layoutminiToolBarCustomizations; }
        }

        /// <summary>
        /// Returns true if minitoolbar customization is available. False otherwise
        /// </summary>
        public bool HasMapperMiniToolBarItems
        {
            // True whenever a file was loaded, even if it holds no named states.
            // HasNamedMapperCustomizations checks for actual entries.
            get { return _mapperminiToolBarCustomizations != null; }
        }


        /// <summary>
        /// Returns true if at least one named customization is available. False otherwise
        /// </summary>
        public bool HasNamedMapperCustomizations
        {
            get
            {
                return _mapperminiToolBarCustomizations != null &&
                       _mapperminiToolBarCustomizations.CustomizationStates != null &&
                       _mapperminiToolBarCustomizations.CustomizationStates.Count > 0;
            }
        }


        /// <summary>
        /// Same check as HasNamedMapperCustomizations, applied to the Layout set. A set holding
        /// only the system default entry still counts as having named customizations.
        /// </summary>
        public bool HasNamedLayoutCustomizations
        {
            get
            {
                return _layoutminiToolBarCustomizations != null &&
                       _layoutminiToolBarCustomizations.CustomizationStates != null &&
                       _layoutminiToolBarCustomizations.CustomizationStates.Count > 0;
            }
        }

        /// <summary>
        /// Returns true if layout toolbar customization is available. False otherwise
        /// </summary>
        public bool HasLayoutMiniToolBarItems
        {
            get { return _layoutminiToolBarCustomizations != null; }
        }

        /// <summary>
        /// Provides access to methods and properties of <see cref="MiniToolbarCustomizationSerializer"/>.
        /// </summary>
        /// <returns></returns>
        public static MiniToolbarCustomizationSerializer Instance()
        {
            // Creates the instance on first use, which also reads both customization files from
            // disk.
            return _instance ?? (_instance = new MiniToolbarCustomizationSerializer());
        }

        public static bool HasCustomization(MiniToolBarCustomizationType customizationType)
        {
            // This static shortcut goes through Instance(), so calling it can trigger the first
            // load. Any type other than Mapper is treated as Layout.
            return customizationType == MiniToolBarCustomizationType.Mapper ? HasMapperCustomizations : HasLayoutCustomizations;
        }

        public MiniToolbarCustomizations GetCustomizations(MiniToolBarCustomizationType customizationType)
        {
            // Same rule as HasCustomization: any type other than Mapper returns the Layout set.
            return customizationType == MiniToolBarCustomizationType.Mapper ? MapperMiniToolBarCustomizations : LayoutMiniToolBarCustomizations;
        }

        public static bool HasMapperCustomizations
        {
            get {
                return Instance().HasMapperMiniToolBarItems;
            }
        }

        public static bool HasLayoutCustomizations
        {
            get { return Instance().HasLayoutMiniToolBarItems; }
        }

        #endregion 
        
        #region MiniToolbar customization

        public List<string> GetCustomizationNames(MiniToolBarCustomizationType customizationType)
        {
            // Always returns a list, which is empty when nothing is loaded or the states list is
            // null.
            var retVal = new List<string>();
            var custStates = GetCustomizations(customizationType);
            if (custStates != null && custStates.CustomizationStates != null)
            {
                foreach (var customization in custStates.CustomizationStates)
                {
                    // The system default entry is excluded, so callers see only user-named
                    // customizations. The comparison is ordinal and case-sensitive, so a copy of
                    // the name with different casing would be kept.
                    if (customization.CustomizationName != SystemDefaultCustomizationName)
                    {
                        retVal.Add(customization.CustomizationName);
                    }
                }
            }
            return retVal;
        }   

        /// <summary>
        /// Returns the name of applied customization. 
        /// If customization is not available or initialized then system default name is returned 
        /// </summary>
        public string GetAppliedCustomizationName(MiniToolBarCustomizationType customizationType)
        {
            // Returns an empty string when no customizations are loaded for the type. Otherwise it
            // returns whatever DefaultCustomization holds, which may be null if the file never set
            // it.
            var retVal = string.Empty;
            var custStates = GetCustomizations(customizationType);
            if (custStates != null)
            {
                retVal =  custStates.DefaultCustomization;
            }
            return retVal;
        }

        /// <summary>
        /// switch to another customization
        /// </summary>
        public void SwitchCustomization(string customizationName, MiniToolBarCustomizationType customizationType)
        {
            var custStates = GetCustomizations(customizationType);
            if (custStates != null && custStates.CustomizationStates != null)
            {
                // This list omits the system default, so asking for SystemDefaultCustomizationName
                // takes the else branch, which gives the same result. Unknown names also fall back
                // to the system default, for example a name removed since the caller read the
                // list.
                var customizationNames = GetCustomizationNames(customizationType);
                //if the customization name is not null and the customizations contain the sent in customization name, then return it 
                if (customizationNames.Contains(customizationName))
                {
                    custStates.DefaultCustomization = customizationName;
                }
                else
                {
                    //else (customization specified is not found)  assign system default to it..
                    custStates.DefaultCustomization = SystemDefaultCustomizationName;
                }
                // Persists the change and raises both events. When no customizations or no states
                // list are loaded, nothing happens at all.
                Save(custStates, customizationType, true);
            }
        }

        public bool IsSystemDefaultCustomizedApplied(MiniToolBarCustomizationType customizationType)
        {
            // Reads the loaded set directly, so the customizations for this type must have been
            // loaded or stored before this is called.
            return customizationType == MiniToolBarCustomizationType.Mapper
                ? MapperMiniToolBarCustomizations.DefaultCustomization == SystemDefaultCustomizationName
                : LayoutMiniToolBarCustomizations.DefaultCustomization == SystemDefaultCustomizationName;
        }

        #endregion

        #region Load / Save search library

        /// <summary>
        /// Deletes the existing file and saves the <see cref="MiniToolbarCustomizations"/> to file system.
        /// </summary>
        /// <remarks>
        /// Does not handle any exception.
        /// </remarks>
        /// <param name="states"></param>
        public void Save(MiniToolbarCustomizations states, MiniToolBarCustomizationType customizationType,
            bool raiseNotification = true)
        {
            // Delete also sets the cached set for this type to null, and the assignment below
            // restores it. If serialization throws, the old file is already gone and the cached
            // value stays null.
            Delete(customizationType);
            var xmlSerializer = new XmlSerializer(typeof(MiniToolbarCustomizations));
            // The file at the type's path is created or overwritten. The writer is disposed before
            // the cache and events are updated.
            using (TextWriter writer = new StreamWriter(customizationType == MiniToolBarCustomizationType.Mapper ? _mapperfilePath : _layoutfilePath))
            {
                xmlSerializer.Serialize(writer, states);
            }

            switch (customizationType)
            {
                case MiniToolBarCustomizationType.Mapper:
                    // The caller's object itself becomes the cache, so later edits to it are
                    // visible through the properties without another Save.
                    _mapperminiToolBarCustomizations = states;
                    if (raiseNotification)
                    {
                        RaiseStateChanged(customizationType);
                        // The names are computed after the cache update, so listeners get the list
                        // from the object just saved.
                        RaiseCustomizationUpdated(customizationType, _mapperminiToolBarCustomizations?.DefaultCustomization, GetCustomizationNames(customizationType));
                    }
                    break;
                case MiniToolBarCustomizationType.Layout:
                    _layoutminiToolBarCustomizations = states;
                    if (raiseNotification)
                    {
                        RaiseStateChanged(customizationType);
                        RaiseCustomizationUpdated(customizationType, _layoutminiToolBarCustomizations.DefaultCustomization, GetCustomizationNames(customizationType));
                    }
                    break;
            }
        }

        /// <summary>
        /// Save the sent in MiniToolBarItemStates to its the corresponding file
        /// </summary>
        /// <param name="customizationType"></param>
        /// <param name="customizationState"></param>
        /// <param name="miniToolBarItemStates"></param>
        public void SaveMiniToolBarItemStates(MiniToolBarCustomizationType customizationType,
            MiniToolBarCustomizationState customizationState, MiniToolBarItemStates miniToolBarItemStates)
        {
            // The cache is updated before the write, so GetMiniToolBarSelections returns the new
            // states even if the write then fails.
            _miniToolBarItemStates[customizationState.FileName] = miniToolBarItemStates;
            MiniToolBarItemStatesSerializer selectionSerializer = new MiniToolBarItemStatesSerializer(customizationState.FileName);
            selectionSerializer.Save(miniToolBarItemStates, customizationType);
        }

        /// <summary>
        /// Delete the MINiToolbar Item State file
        /// </summary>
        /// <param name="fileName">File which needs to be deleted</param>
        public void DeleteMiniToolBarItemState(string fileName)
        {
            MiniToolBarItemStatesSerializer selectionSerializer = new MiniToolBarItemStatesSerializer(fileName);
            var isFileDeleted = selectionSerializer.Delete();
            // The cache entry is kept when the serializer reports that nothing was deleted.
            if (isFileDeleted && _miniToolBarItemStates.ContainsKey(fileName))
            {
                _miniToolBarItemStates.Remove(fileName);
            }
        }

        /// <summary>
        /// Returns MiniToolBar selections from given file name
        /// </summary>
        /// <param name="fileName">File name of minitoolbar customization file</param>
        /// <returns>MiniToolBar Selections</returns>
        public MiniToolBarItemStates GetMiniToolBarSelections(string fileName)
        {
            MiniToolBarItemStates miniToolBarItemStates;
            // Cached states take priority over the disk. Once a file is cached, changes made to it
            // outside this class are not re-read.
            if (_miniToolBarItemStates.ContainsKey(fileName))
            {
                miniToolBarItemStates = _miniToolBarItemStates[fileName];
            }
            else
            {
                MiniToolBarItemStatesSerializer selectionSerializer = new MiniToolBarItemStatesSerializer(fileName);
                miniToolBarItemStates = selectionSerializer.Load();

                // Null results are not cached, so a missing or unreadable file is tried again on
                // the next call.
                if (miniToolBarItemStates != null)
                {
                    _miniToolBarItemStates[fileName] = miniToolBarItemStates;
                }
            }
            return miniToolBarItemStates;
        }

        /// <summary>
        /// Deserializes the state from disk and returns the same.
        /// </summary>
        /// <returns></returns>
        private MiniToolbarCustomizations Load(MiniToolBarCustomizationType customizationType)
        {
            StreamReader reader = null;
            try
            {
                var filePath = customizationType == MiniToolBarCustomizationType.Mapper ? _mapperfilePath : _layoutfilePath;

                // A missing file is not an error: the method falls through and returns null.
                if (File.Exists(filePath))
                {
                    var xmlSerializer = new XmlSerializer(typeof(MiniToolbarCustomizations));
                    reader = new StreamReader(filePath);
                    var customizations = (MiniToolbarCustomizations)xmlSerializer.Deserialize(reader);
                    // The reader is closed here on success, and the catch closes it on failure.
                    // Any exception, including malformed XML, is swallowed and treated as having
                    // no customization.
                    reader.Close();
                     return customizations;
                }
            }
            catch (Exception)
            {
                if (reader != null) reader.Close();
                //No customisation so return null;
            }
            return null;
        }

        public void DeleteFile(MiniToolBarCustomizationType customizationType)
        {
            // StateChanged fires only if a file existed. CustomizationUpdated is not raised on
            // this path.
            if (Delete(customizationType))
            {
                RaiseStateChanged(customizationType);
            }
        }

        public void RaiseStateChanged(MiniToolBarCustomizationType customizationType)
        {
            StateChanged?.Invoke(this, new MiniToolBarEventArgs(customizationType));
        }

        public void RaiseCustomizationUpdated(MiniToolBarCustomizationType customizationType,string appliedCustomization, List<string> availableCustomizations)
        {
            CustomizationUpdated?.Invoke(this, new CustomizationUpdatedEventArgs(customizationType,appliedCustomization, availableCustomizations));
        }
        /// <summary>
        /// Deletes the state file
        /// </summary>
        /// <returns>True if deleted, false if not</returns>
        private bool Delete(MiniToolBarCustomizationType customizationType)
        {
            var filePath = customizationType == MiniToolBarCustomizationType.Mapper ? _mapperfilePath : _layoutfilePath;
            // Returns false and leaves the cache untouched when no file exists.
            if (!File.Exists(filePath))
                return false;
            File.Delete(filePath);
            // Clearing the cache makes the Has*MiniToolBarItems properties report false until the
            // next Save.
            if (customizationType == MiniToolBarCustomizationType.Mapper)
                _mapperminiToolBarCustomizations = null;
            else
                _layoutminiToolBarCustomizations = null;
            return true;
        }
        #endregion



        /// <summary>
        /// Returns the MiniToolbarState corresponding to default MiniToolbar items
        /// </summary>
        /// <returns>MiniToolbarState corresponding to default MiniToolbar items</returns>
        private MiniToolBarItemStates GetSystemDefaultControls(MiniToolBarCustomizationType customizatonType, ITeltaTroApplication teltatroApplication)
        {
            // Any type other than Layout builds the Mapper defaults.
            if (customizatonType == MiniToolBarCustomizationType.Layout)
                return GetSystemDefaultControlsOfLayoutMinitoolBar(teltatroApplication);
            return GetSystemDefaultControlsOfMapperMinitoolBar(teltatroApplication);
        }

        /// <summary>
        /// Store Default customization if its not present with the customization type
        /// </summary>
        /// <param name="customizatonType"></param>
        public void StoreDefaultCustomizationIfNotPresent(MiniToolBarCustomizationType customizatonType, ITeltaTroApplication teltatroApplication)
        {
            // Starts as an empty set for the case where no file is loaded for the type. If a set
            // is loaded, it replaces this one, so the existing set is extended rather than
            // overwritten.
            var customization = new MiniToolbarCustomizations();
            //Check Minitoolbar Customization
            if (HasCustomization(customizatonType))
            {
                var defaultCustomization = Instance().GetCustomizations(customizatonType);
                // Nothing is done when IndexOfItem finds an entry under the system default name in
                // the loaded states.
                if (defaultCustomization != null && defaultCustomization.CustomizationStates != null && defaultCustomization.CustomizationStates.IndexOfItem(SystemDefaultCustomizationName) > -1)
                {
                    return;
                }
                customization = defaultCustomization;
            }
            //Store for Mini toolbar
            var mapperMinitoolbarDefaultSelections = GetSystemDefaultControls(customizatonType, teltatroApplication);
            // A new item-state file name is generated on each call. The states file is written
            // before the customization list that refers to it.
            var customizationState = new MiniToolBarCustomizationState {CustomizationName = SystemDefaultCustomizationName, FileName = MiniToolBarCustomizationState.GenerateFileName(customizatonType)};
            Instance().SaveMiniToolBarItemStates(customizatonType, customizationState, mapperMinitoolbarDefaultSelections);
            // This fires when no customization file existed, or the file had no states list. An
            // unset DefaultCustomization is then pointed at the system default.
            if (customization.CustomizationStates == null)
            {
                customization.CustomizationStates = new MiniToolBarCustomizationStates();
                customization.DefaultCustomization = customization.DefaultCustomization ?? SystemDefaultCustomizationName;
            }
            // The entry is appended even when the loaded list already has other entries, and an
            // existing set's DefaultCustomization is left as it is.
            customization.CustomizationStates.Add(customizationState);

            // Saved without raising events, so StateChanged and CustomizationUpdated listeners are
            // not told about this change.
            Instance().Save(customization, customizatonType, false);
        }


        private MiniToolBarItemStates GetSystemDefaultControlsOfMapperMinitoolBar(ITeltaTroApplication teltatroApplication)
        {
            var miniToolBarItemStates = new MiniToolBarItemStates();
            var treeItem = new System.Collections.ObjectModel.ObservableCollection<MtbTreeItem>();
            var defaultMiniToolBarInstanceProvider = new DefaultMiniToolBarInstanceProvider();
            // The result is cast to MapperMiniToolbarLayout below, so the provider must return
            // that type for Mapper.
            var mapperMinitoolbar = defaultMiniToolBarInstanceProvider.GetInstance(MiniToolBarCustomizationType.Mapper, teltatroApplication);

            MtbTreeItem defaultTreeItemrow1 = new MtbTreeItem(Resources.MinitoolbarCustomization_FirstRow_Header, null) { Index = 0, IsRoot = true, IsExpanded = true };
            MtbTreeItem defaultTreeItemRow2 = new MtbTreeItem(Resources.MinitoolbarCustomization_SecondRow_Header, null) { Index = 1, IsRoot = true, IsExpanded = true };

            var row1Count = 0;
            var row2Count = 0;
            // GetDefaultControls returns groups of controls. Group 0 fills the first row, and
            // every later group goes to the second row with a continuing index. For example,
            // groups of 2, 3 and 1 controls give first-row indices 0 to 1 and second-row indices 0
            // to 3.
            var defaultControls = ((MapperMiniToolbarLayout)mapperMinitoolbar).GetDefaultControls();
            for (var i =0; i < defaultControls.Count; i++)
            {
                var items = defaultControls[i];
                for (var j = 0; j < items.Count; j++)
                {
                    if (i == 0)
                        defaultTreeItemrow1.Children.Add(new MtbTreeItem(items[j].Label, items[j])
                        {
                            IsRoot = false,
                            Index = row1Count++,
                            MenuItemHeader = Resources.MinitoolbarCustomization_FirstRowMenuHeader
                        });
                    else
                        defaultTreeItemRow2.Children.Add(new MtbTreeItem(items[j].Label, items[j])
                        {
                            IsRoot = false,
                            Index = row2Count++,
                            MenuItemHeader = Resources.MinitoolbarCustomization_SecondRowMenuHeader
                        });
                }
            }
            treeItem.Add(defaultTreeItemrow1); 
            treeItem.Add(defaultTreeItemRow2);
            // The tree is used only to flatten the controls into states. Each state records its
            // row through node.Index (0 or 1), and the order within a row is the insertion order.
            // Add-in controls are left out, so the defaults hold only built-in controls.
            foreach (var node in treeItem)
            {
                foreach (var child in node.Children)
                {
                    if (!child.CurrentItem.IsAddedByAddIn)
                    {
                        var miniToolBarItemState = new MiniToolBarItemState(child.CurrentItem.Name, child.CurrentItem.Category, node.Index, child.CurrentItem.Label, child.CurrentItem.SmallIcon?.ToString()?? string.Empty);
                        miniToolBarItemStates.Add(miniToolBarItemState);
                    }
                }
            }
            return miniToolBarItemStates;

        }

        private MiniToolBarItemStates GetSystemDefaultControlsOfLayoutMinitoolBar(ITeltaTroApplication teltatroApplication)
        {
            var miniToolBarItemStates = new MiniToolBarItemStates();
            var treeItem = new System.Collections.ObjectModel.ObservableCollection<MtbTreeItem>();
            var defaultMiniToolBarInstanceProvider = new DefaultMiniToolBarInstanceProvider();
            var layoutMiniToolBar = defaultMiniToolBarInstanceProvider.GetInstance(MiniToolBarCustomizationType.Layout, teltatroApplication);
            var lots = layoutMiniToolBar?.GetAllControls();
            // Exactly 12 controls are required, six per row. Any other count, or a null toolbar,
            // returns an empty states list, which StoreDefaultCustomizationIfNotPresent still
            // stores as the system default.
            if (lots == null || lots.Count != 12)
            {
                return miniToolBarItemStates;
            }
            MtbTreeItem defaultTreeItem = new MtbTreeItem(Resources.MinitoolbarCustomization_FirstRow_Header, null) { Index = 0, IsRoot = true, IsExpanded = true };
            MtbTreeItem defaultTreeItemRow2 = new MtbTreeItem(Resources.MinitoolbarCustomization_SecondRow_Header, null) { Index = 1, IsRoot = true, IsExpanded = true };
            for (var i = 0; i < Row1ControlsCount; i++)
            {
                var item = lots[i];
                // The tree item is built through its initializer instead of the label and item
                // constructor used by the Mapper builder. Index is the position within the first
                // row.
                var childItem = new MtbTreeItem
                {
                    Name = item.Label,
                    CurrentItem = item,
                    IsRoot = false,
                    Index = i,
                    MenuItemHeader = Resources.MinitoolbarCustomization_FirstRowMenuHeader
                };
                defaultTreeItem.Children.Add(childItem);
            }
            // Second-row indices are rebased to start at 0. For example, control 8 gets Index 2 in
            // the second row.
            for (var i = Row1ControlsCount; i < Row1ControlsCount + Row2ControlsCount; i++)
            {
                var item = lots[i];
                var childItem = new MtbTreeItem
                {
                    Name = item.Label,
                    CurrentItem = item,
                    IsRoot = false,
                    Index = i - Row1ControlsCount,
                    MenuItemHeader = Resources.MinitoolbarCustomization_SecondRowMenuHeader
                };
                defaultTreeItemRow2.Children.Add(childItem);
            }
            treeItem.Add(defaultTreeItem);
            treeItem.Add(defaultTreeItemRow2);
            // Same flattening as the Mapper builder: the row comes from node.Index and add-in
            // controls are skipped.
            foreach (var node in treeItem)
            {
                foreach (var child in node.Children)
                {
                    if (!child.CurrentItem.IsAddedByAddIn)
                    {
                        var miniToolBarItemState = new MiniToolBarItemState(child.CurrentItem.Name, child.CurrentItem.Category, node.Index, child.CurrentItem.Label, child.CurrentItem.SmallIcon?.ToString()?? string.Empty);
                        miniToolBarItemStates.Add(miniToolBarItemState);
                    }
                }
            }
            return miniToolBarItemStates;

        }
    }

    /// <summary>
    /// Root object written to and read from each customization XML file by XmlSerializer.
    /// XmlSerializer needs the public parameterless constructor and the public read-write
    /// properties.
    /// </summary>
    public class MiniToolbarCustomizations
    {

        public MiniToolbarCustomizations()
        {
        }

        /// <summary>
        /// Name of the applied customization. Comparing it with SystemDefaultCustomizationName
        /// tells whether the default is active.
        /// </summary>
        public string DefaultCustomization { get; set; }

        /// <summary>
        /// List of named customizations, each linking a name to its item-state file. It may be null
        /// after deserialization when the file has no such element.
        /// </summary>
        public MiniToolBarCustomizationStates CustomizationStates { get; set; }

        public MiniToolBarItemStates MiniToolBarItems { get; set; }
    }


}
