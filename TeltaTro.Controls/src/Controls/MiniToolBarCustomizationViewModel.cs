/*
 * Holds the state behind a screen that edits a two-row mini toolbar. That state is the command
 * groups to pick items from, the rows as MtbTreeItem roots with item children, and the named
 * customizations stored through MiniToolbarCustomizationSerializer. Subclasses fill the rows and
 * groups through the abstract members. Init must run first; it sets _loading so that selecting the
 * applied customization neither reloads rows nor marks changes. The row commands edit memory only
 * and set HasUserChanges; saving, applying and deleting go through the serializer, rereading the
 * stored customizations for CustomizationType each time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TeltaTro.Commands;
using TeltaTro.Controls.Properties;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Base of the mini toolbar customization screens (map and layout): the command groups to pick
    /// from, the two rows of the toolbar being edited, and the named customizations kept by
    /// <see cref="MiniToolbarCustomizationSerializer"/>.
    /// </summary>
    public abstract class MiniToolBarCustomizationViewModel : INotifyPropertyChanged
    {
        /// <summary>The entry that separates groups in the group list.</summary>
        public readonly string ComboItemSeperator = "----------";

        private ObservableCollection<MtbTreeItem> _selectedItemTreeItemsSource = new ObservableCollection<MtbTreeItem>();
        private ObservableCollection<string> _commandGroupsItemsSource = new ObservableCollection<string>();
        private ObservableCollection<MiniToolBarItem> _availableItems = new ObservableCollection<MiniToolBarItem>();
        private ObservableCollection<string> _customizationNames = new ObservableCollection<string>();
        private string _selectedGroup;
        private string _selectedCustomizationName;
        private string _customizationName;
        /// <summary>
        /// HasUserChanges is set by row edits and by choosing another customization, and cleared by
        /// Init and ApplyCustomization.
        /// </summary>
        private bool _hasUserChanges;
        /// <summary>
        /// While _loading is true, SelectedCustomizationName only records the name. Init and
        /// SaveCustomization can then select a customization without LoadCustomization replacing
        /// the rows on screen.
        /// </summary>
        private bool _loading;

        protected MiniToolBarCustomizationViewModel()
        {
            // The command parameter wins over SelectedAvailableItem, so a control bound inside a
            // list entry can pass its own item. The commands are disabled when both are null. The
            // second argument is the row: 0 or 1.
            AddToFirstRowCommand = new RelayCommand(o => AddItem(o as MiniToolBarItem ?? SelectedAvailableItem, 0), o => (o as MiniToolBarItem ?? SelectedAvailableItem) != null);
            AddToSecondRowCommand = new RelayCommand(o => AddItem(o as MiniToolBarItem ?? SelectedAvailableItem, 1), o => (o as MiniToolBarItem ?? SelectedAvailableItem) != null);
            // Root items are the rows themselves, so they can be neither removed nor moved.
            RemoveCommand = new RelayCommand(o => RemoveItem(SelectedTreeItem), o => SelectedTreeItem != null && !SelectedTreeItem.IsRoot);
            MoveUpCommand = new RelayCommand(o => MoveItem(SelectedTreeItem, -1), o => SelectedTreeItem != null && !SelectedTreeItem.IsRoot);
            MoveDownCommand = new RelayCommand(o => MoveItem(SelectedTreeItem, 1), o => SelectedTreeItem != null && !SelectedTreeItem.IsRoot);
            AddCustomizationCommand = new RelayCommand(o => SaveCustomization(CustomizationName), o => !string.IsNullOrWhiteSpace(CustomizationName));
            // The system default customization can't be overwritten or deleted through these
            // commands.
            UpdateCustomizationCommand = new RelayCommand(o => SaveCustomization(SelectedCustomizationName), o => !string.IsNullOrEmpty(SelectedCustomizationName) && SelectedCustomizationName != MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName);
            DeleteCustomizationCommand = new RelayCommand(o => DeleteCustomization(SelectedCustomizationName), o => !string.IsNullOrEmpty(SelectedCustomizationName) && SelectedCustomizationName != MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Properties

        public MiniToolBarCustomizationType CustomizationType { get; protected set; }

        private ITeltaTroApplication _teltaTroApplication;

        /// <summary>The running application (the one the shell hands in, else the global one); its context menus hold the mini toolbars.</summary>
        public ITeltaTroApplication TeltaTroApplication
        {
            // Until a value is set, each read falls back to the global instance; setting null
            // brings the fallback back.
            get => _teltaTroApplication ?? GartaTixApplication.ApplicationInstance;
            set => _teltaTroApplication = value;
        }

        /// <summary>The title of the screen.</summary>
        public virtual string MiniToolBarCustomizationHeader => Resources.MinitoolbarCustomization_WindowTitle;

        /// <summary>The two rows of the toolbar being edited.</summary>
        public ObservableCollection<MtbTreeItem> SelectedItemTreeItemsSource
        {
            get => _selectedItemTreeItemsSource;
            set
            {
                // Null is replaced by an empty collection, so SelectedTreeItem and the row lookups
                // always have something to enumerate.
                _selectedItemTreeItemsSource = value ?? new ObservableCollection<MtbTreeItem>();
                OnPropertyChanged();
            }
        }

        /// <summary>Where the next item added to the first row goes.</summary>
        public int FirstRowInsertIndex { get; set; }

        /// <summary>Where the next item added to the second row goes.</summary>
        public int SecondRowInsertIndex { get; set; }

        /// <summary>The items of each command group.</summary>
        public Dictionary<string, List<MiniToolBarItem>> GroupDictionary { get; } = new Dictionary<string, List<MiniToolBarItem>>();

        /// <summary>The names of the command groups (and separators) to choose from.</summary>
        public ObservableCollection<string> CommandGroupsItemsSource
        {
            get => _commandGroupsItemsSource;
            set
            {
                _commandGroupsItemsSource = value ?? new ObservableCollection<string>();
                OnPropertyChanged();
                // After the groups are replaced, the current group is kept if still listed.
                // Otherwise the selection moves to the first entry that isn't the separator. An
                // empty list gives a null group and no available items.
                if (SelectedGroup == null || !_commandGroupsItemsSource.Contains(SelectedGroup))
                {
                    SelectedGroup = _commandGroupsItemsSource.FirstOrDefault(g => g != ComboItemSeperator);
                }
            }
        }

        public string SelectedGroup
        {
            get => _selectedGroup;
            set
            {
                if (value == ComboItemSeperator)
                {
                    // Picking the separator is ignored, so the previous group and its items stay.
                    return;
                }
                _selectedGroup = value;
                OnPropertyChanged();
                // The group's list is copied into a new collection, so changes to AvailableItems
                // never reach GroupDictionary. An unknown or null group gives an empty collection.
                AvailableItems = new ObservableCollection<MiniToolBarItem>(
                    value != null && GroupDictionary.TryGetValue(value, out var items) ? items : new List<MiniToolBarItem>());
            }
        }

        /// <summary>The items of the chosen group.</summary>
        public ObservableCollection<MiniToolBarItem> AvailableItems
        {
            get => _availableItems;
            private set
            {
                _availableItems = value;
                OnPropertyChanged();
            }
        }

        public MiniToolBarItem SelectedAvailableItem { get; set; }

        /// <summary>
        /// Each read searches every row and then its children, in order, and returns the first
        /// IsSelected item. The value has no change notification, so command CanExecute reads it
        /// fresh.
        /// </summary>
        public MtbTreeItem SelectedTreeItem => SelectedItemTreeItemsSource.SelectMany(r => new[] { r }.Concat(r.Children)).FirstOrDefault(i => i.IsSelected);

        /// <summary>The saved customizations, the system default first.</summary>
        public ObservableCollection<string> CustomizationNames
        {
            get => _customizationNames;
            private set
            {
                _customizationNames = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The customization shown; choosing one loads its rows.</summary>
        public string SelectedCustomizationName
        {
            get => _selectedCustomizationName;
            set
            {
                // Choosing the name already shown does nothing, so the rows and any edits stay.
                if (_selectedCustomizationName == value)
                {
                    return;
                }
                _selectedCustomizationName = value;
                OnPropertyChanged();
                // Outside loading, choosing a customization replaces the rows and counts as an
                // unapplied change.
                if (!_loading && value != null)
                {
                    LoadCustomization(value);
                    HasUserChanges = true;
                }
            }
        }

        /// <summary>The name for a new customization.</summary>
        public string CustomizationName
        {
            get => _customizationName;
            set
            {
                _customizationName = value;
                OnPropertyChanged();
                // The name is checked again here only while an error is shown, so the message
                // clears as the user corrects the name.
                if (IsThereErrorInCustomizationName)
                {
                    EvaluateValidityOfCustomizationName();
                }
            }
        }

        public bool HasUserChanges
        {
            get => _hasUserChanges;
            protected set
            {
                _hasUserChanges = value;
                OnPropertyChanged();
            }
        }

        public bool IsThereErrorInCustomizationName { get; private set; }

        public string CustomizationNameValidationErrorMessage { get; private set; }

        public ICommand AddToFirstRowCommand { get; }
        public ICommand AddToSecondRowCommand { get; }
        public ICommand RemoveCommand { get; }
        public ICommand MoveUpCommand { get; }
        public ICommand MoveDownCommand { get; }
        public ICommand AddCustomizationCommand { get; }
        public ICommand UpdateCustomizationCommand { get; }
        public ICommand DeleteCustomizationCommand { get; }

        #endregion

        #region Abstract members

        /// <summary>Fills the rows with the toolbar's own (factory) items.</summary>
        protected abstract void GetDefaultMinToolbarItems();

        /// <summary>Fills the rows with what the toolbar shows now.</summary>
        protected abstract void GetPresentMiniToolbarItems();

        /// <summary>Fills the rows from a saved customization's item states file.</summary>
        protected abstract void GetMiniToolBarItemsFromCustomization(string fileName);

        /// <summary>The item states of the toolbar's own (factory) items.</summary>
        protected abstract MiniToolBarItemStates GetSystemDefaultMiniToolBarItemStates();

        /// <summary>Fills <see cref="GroupDictionary"/> and <see cref="CommandGroupsItemsSource"/>.</summary>
        protected abstract void CreateGroups();

        #endregion

        /// <summary>
        /// Loads the screen: the command groups, the saved customizations and the rows of the
        /// applied customization (or of the toolbar as it is).
        /// </summary>
        public void Init()
        {
            // The system default is stored first, so the lookups that follow can find it.
            // GroupDictionary is cleared so a second Init doesn't append the same items to the
            // groups again.
            _loading = true;
            try
            {
                var serializer = MiniToolbarCustomizationSerializer.Instance();
                StoreSystemDefaultCustomization();
                GroupDictionary.Clear();
                CreateGroups();
                RefreshCustomizationNames();
                var applied = serializer.GetAppliedCustomizationName(CustomizationType);
                var state = FindCustomization(applied);
                // A stored customization other than the system default is loaded from its file. An
                // empty or unknown applied name, or the default itself, shows the toolbar as it is
                // now rather than its factory items.
                if (state != null && applied != MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName)
                {
                    GetMiniToolBarItemsFromCustomization(state.FileName);
                }
                else
                {
                    GetPresentMiniToolbarItems();
                }
                // Because _loading is set, this only records the name. An empty applied name shows
                // as the system default.
                SelectedCustomizationName = string.IsNullOrEmpty(applied) ? MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName : applied;
                HasUserChanges = false;
            }
            finally
            {
                // _loading is reset even when a subclass member throws.
                _loading = false;
            }
        }

        /// <summary>
        /// Saves the toolbar's own items as the system default customization, once.
        /// </summary>
        private void StoreSystemDefaultCustomization()
        {
            var serializer = MiniToolbarCustomizationSerializer.Instance();
            var customizations = serializer.GetCustomizations(CustomizationType) ?? new MiniToolbarCustomizations();
            // If a system default state is already stored, nothing is written, so only the first
            // Init for a CustomizationType stores it.
            if (customizations.CustomizationStates != null &&
                customizations.CustomizationStates.IndexOfItem(MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName) > -1)
            {
                return;
            }
            var state = new MiniToolBarCustomizationState
            {
                CustomizationName = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName,
                FileName = MiniToolBarCustomizationState.GenerateFileName(CustomizationType)
            };
            // The item states file is written before its state joins the list.
            serializer.SaveMiniToolBarItemStates(CustomizationType, state, GetSystemDefaultMiniToolBarItemStates());
            if (customizations.CustomizationStates == null)
            {
                customizations.CustomizationStates = new MiniToolBarCustomizationStates();
            }
            customizations.CustomizationStates.Add(state);
            // An applied customization that is already recorded is kept; the default is only
            // filled in when none is set.
            if (string.IsNullOrEmpty(customizations.DefaultCustomization))
            {
                customizations.DefaultCustomization = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName;
            }
            serializer.Save(customizations, CustomizationType, false);
        }

        /// <summary>
        /// The groups of the program's commands: each command category with the commands of that
        /// category that may be offered (those not marked [ShowInMoreCommands(false)]).
        /// </summary>
        protected ObservableCollection<string> CreateBaseGroups()
        {
            var groups = new ObservableCollection<string>();
            // Every enum in the assembly that defines CommandAttribute is scanned, sorted by name.
            // Groups therefore appear in the order their categories are first met.
            var assembly = typeof(CommandAttribute).Assembly;
            foreach (var enumType in assembly.GetTypes().Where(t => t.IsEnum).OrderBy(t => t.Name))
            {
                var commandAttribute = enumType.GetCustomAttribute<CommandAttribute>();
                if (commandAttribute?.CommandsType == null)
                {
                    continue;
                }
                // Each enum member's name is looked up as a public static field of the same name
                // on CommandsType. Only fields holding a TeltaTroCommand become items.
                foreach (var field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var show = field.GetCustomAttribute<ShowInMoreCommandsAttribute>();
                    // A member without the attribute is offered.
                    if (show != null && !show.Show)
                    {
                        continue;
                    }
                    var member = commandAttribute.CommandsType.GetField(field.Name, BindingFlags.Public | BindingFlags.Static);
                    if (!(member?.GetValue(null) is TeltaTroCommand command))
                    {
                        continue;
                    }
                    // The category falls back to the commands type's name, and several enums can
                    // feed the same group.
                    var category = command.Category ?? commandAttribute.CommandsType.Name;
                    if (!GroupDictionary.TryGetValue(category, out var items))
                    {
                        items = new List<MiniToolBarItem>();
                        GroupDictionary.Add(category, items);
                        groups.Add(category);
                    }
                    var item = new MiniToolBarItem { Name = command.Name, Label = command.Text, Category = category, IconPath = command.SmallIcon };
                    if (!string.IsNullOrEmpty(command.SmallIcon))
                    {
                        // When the icon fails to load, SmallIcon stays null. IconPath still keeps
                        // the path, and GetCurrentItemStates falls back to it.
                        try
                        {
                            item.SmallIcon = new BitmapImage(new Uri(command.SmallIcon, UriKind.RelativeOrAbsolute));
                        }
                        catch (Exception)
                        {
                            item.SmallIcon = null;
                        }
                    }
                    items.Add(item);
                }
            }
            return groups;
        }

        /// <summary>
        /// Checks the name of a new customization: it must not be empty and must not be taken.
        /// </summary>
        public void EvaluateValidityOfCustomizationName()
        {
            // An empty or all-blank name is not an error.
            string name = CustomizationName?.Trim();
            if (string.IsNullOrEmpty(name))
            {
                // Nothing to name: the changes apply to the chosen customization.
                IsThereErrorInCustomizationName = false;
                CustomizationNameValidationErrorMessage = null;
            }
            else if (name == MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName ||
                     CustomizationNames.Any(n => string.Equals(n, name, StringComparison.CurrentCultureIgnoreCase)))
            {
                IsThereErrorInCustomizationName = true;
                CustomizationNameValidationErrorMessage = Resources.MinitoolbarCustomization_CustomizationExists_Error;
            }
            else
            {
                IsThereErrorInCustomizationName = false;
                CustomizationNameValidationErrorMessage = null;
            }
            // These properties have private setters that raise nothing, so the changes are
            // announced here.
            OnPropertyChanged(nameof(IsThereErrorInCustomizationName));
            OnPropertyChanged(nameof(CustomizationNameValidationErrorMessage));
        }

        /// <summary>
        /// Applies the screen: a new name saves the rows as a new customization, else the rows are
        /// saved into the chosen customization (the system default is switched to as it is); the
        /// customization becomes the applied one.
        /// </summary>
        public void ApplyCustomization()
        {
            // A typed name takes priority over the chosen customization and is trimmed before
            // saving.
            if (!string.IsNullOrWhiteSpace(CustomizationName))
            {
                SaveCustomization(CustomizationName.Trim());
            }
            else if (!string.IsNullOrEmpty(SelectedCustomizationName) && SelectedCustomizationName != MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName)
            {
                SaveCustomization(SelectedCustomizationName);
            }
            else
            {
                // For the system default, nothing is saved; the serializer only switches to it.
                MiniToolbarCustomizationSerializer.Instance().SwitchCustomization(MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName, CustomizationType);
            }
            HasUserChanges = false;
        }

        /// <summary>The item states of the rows as they are on the screen.</summary>
        public MiniToolBarItemStates GetCurrentItemStates()
        {
            var states = new MiniToolBarItemStates();
            foreach (var row in SelectedItemTreeItemsSource)
            {
                foreach (var child in row.Children)
                {
                    var item = child.CurrentItem;
                    if (item != null)
                    {
                        // The root's Index gives the row number. The icon is stored as the loaded
                        // image's string form, else IconPath, else an empty string.
                        states.Add(new MiniToolBarItemState(item.Name, item.Category, row.Index, item.Label, item.SmallIcon?.ToString() ?? item.IconPath ?? string.Empty));
                    }
                }
            }
            return states;
        }

        private void SaveCustomization(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }
            var serializer = MiniToolbarCustomizationSerializer.Instance();
            var customizations = serializer.GetCustomizations(CustomizationType) ?? new MiniToolbarCustomizations();
            if (customizations.CustomizationStates == null)
            {
                customizations.CustomizationStates = new MiniToolBarCustomizationStates();
            }
            // An existing name keeps its state and file, and a new name gets a generated file
            // name.
            var state = FindCustomization(name);
            if (state == null)
            {
                state = new MiniToolBarCustomizationState { CustomizationName = name, FileName = MiniToolBarCustomizationState.GenerateFileName(CustomizationType) };
                customizations.CustomizationStates.Add(state);
            }
            serializer.SaveMiniToolBarItemStates(CustomizationType, state, GetCurrentItemStates());
            // The saved customization becomes the applied one.
            customizations.DefaultCustomization = name;
            serializer.Save(customizations, CustomizationType, true);
            // Clearing the typed name also clears a shown name error, because the setter checks
            // the name again while an error is shown.
            CustomizationName = string.Empty;
            // The name is selected under _loading, so the rows just saved aren't reloaded from the
            // file.
            _loading = true;
            RefreshCustomizationNames();
            SelectedCustomizationName = name;
            _loading = false;
        }

        private void DeleteCustomization(string name)
        {
            var serializer = MiniToolbarCustomizationSerializer.Instance();
            var customizations = serializer.GetCustomizations(CustomizationType);
            var state = FindCustomization(name);
            // Nothing happens when the name isn't stored.
            if (customizations == null || state == null)
            {
                return;
            }
            serializer.DeleteMiniToolBarItemState(state.FileName);
            customizations.CustomizationStates.Remove(state);
            // Deleting the applied customization makes the system default the applied one.
            if (customizations.DefaultCustomization == name)
            {
                customizations.DefaultCustomization = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName;
            }
            serializer.Save(customizations, CustomizationType, true);
            RefreshCustomizationNames();
            // This selection runs outside _loading, so LoadCustomization fills the rows with
            // factory items and HasUserChanges becomes true.
            SelectedCustomizationName = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName;
        }

        private void LoadCustomization(string name)
        {
            var state = FindCustomization(name);
            // Choosing the system default here loads the factory items, whereas Init shows the
            // toolbar as it is now.
            if (state != null && name != MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName)
            {
                GetMiniToolBarItemsFromCustomization(state.FileName);
            }
            else
            {
                GetDefaultMinToolbarItems();
            }
        }

        private MiniToolBarCustomizationState FindCustomization(string name)
        {
            var customizations = MiniToolbarCustomizationSerializer.Instance().GetCustomizations(CustomizationType);
            // The match is exact and case-sensitive. The result is null when nothing is stored.
            return customizations?.CustomizationStates?.FirstOrDefault(s => s.CustomizationName == name);
        }

        private void RefreshCustomizationNames()
        {
            // The system default always comes first, followed by the stored names. The new
            // collection raises PropertyChanged once.
            var names = new ObservableCollection<string> { MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName };
            foreach (var name in MiniToolbarCustomizationSerializer.Instance().GetCustomizationNames(CustomizationType))
            {
                names.Add(name);
            }
            CustomizationNames = names;
        }

        private void AddItem(MiniToolBarItem item, int rowIndex)
        {
            var row = SelectedItemTreeItemsSource.FirstOrDefault(r => r.IsRoot && r.Index == rowIndex);
            // An item whose Name and Category are already in the row is not added twice.
            if (item == null || row == null || row.Children.Any(c => c.CurrentItem?.Name == item.Name && c.CurrentItem?.Category == item.Category))
            {
                return;
            }
            // The counter is incremented after use, so successive adds land one after another.
            // From 0, adding A then B puts A at 0 and B at 1, leaving the counter at 2. Clamping
            // to the child count turns index 5 with 3 children into 3, an append.
            int index = rowIndex == 0 ? FirstRowInsertIndex++ : SecondRowInsertIndex++;
            index = Math.Max(0, Math.Min(index, row.Children.Count));
            row.Children.Insert(index, new MtbTreeItem(item.Label, item)
            {
                IsRoot = false,
                Index = index,
                MenuItemHeader = rowIndex == 0 ? Resources.MinitoolbarCustomization_FirstRowMenuHeader : Resources.MinitoolbarCustomization_SecondRowMenuHeader
            });
            // Reindexing after the insert keeps every child's Index equal to its position.
            Reindex(row);
            HasUserChanges = true;
        }

        private void RemoveItem(MtbTreeItem item)
        {
            var row = SelectedItemTreeItemsSource.FirstOrDefault(r => r.Children.Contains(item));
            if (row == null)
            {
                return;
            }
            int index = row.Children.IndexOf(item);
            row.Children.Remove(item);
            // Removing a child before the insert point moves the point back by one, so the next
            // add lands after the same neighbour. For example, removing child 0 with the point at
            // 2 moves it to 1.
            if (row.Index == 0 && index < FirstRowInsertIndex)
            {
                FirstRowInsertIndex--;
            }
            else if (row.Index == 1 && index < SecondRowInsertIndex)
            {
                SecondRowInsertIndex--;
            }
            Reindex(row);
            HasUserChanges = true;
        }

        private void MoveItem(MtbTreeItem item, int offset)
        {
            var row = SelectedItemTreeItemsSource.FirstOrDefault(r => r.Children.Contains(item));
            if (row == null)
            {
                return;
            }
            int index = row.Children.IndexOf(item);
            int target = index + offset;
            // Moving the first item up or the last item down is ignored.
            if (target < 0 || target >= row.Children.Count)
            {
                return;
            }
            // Move raises a single move notification instead of a remove and an add.
            row.Children.Move(index, target);
            Reindex(row);
            HasUserChanges = true;
        }

        private static void Reindex(MtbTreeItem row)
        {
            for (int i = 0; i < row.Children.Count; i++)
            {
                row.Children[i].Index = i;
            }
        }
    }
}
