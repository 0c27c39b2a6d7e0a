/*
 * Keeps what MapBasic programs and add-ins build through ITeltaTroExtensibility: button pads sit
 * in a case-insensitive map keyed by tab and pad name, and menus sit in lists keyed by menu id
 * plus one menu bar list. Ribbon tabs and contextual tab groups go straight onto the main window's
 * ribbon instead. Each one made is also entered in a control map the caller supplies, which
 * ClearRibbon and ClearObjectsInMap later walk to take those objects off again. Controls and
 * background tasks are read and set through their public properties by reflection, and a control
 * can be found from a colon-separated name path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.MelsaNex;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>
    /// How MapBasic programs and add-ins extend the shell (ITeltaTroExtensibility): button pads
    /// and menus they create are kept by name and id; ribbon tabs and controls are made on the
    /// main ribbon; controls' properties are read by reflection.
    /// </summary>
    internal class ShellExtensibility : ITeltaTroExtensibility
    {
        /// <summary>
        /// Pads are keyed by Key(tab, name), so the same pad name may exist once per tab, and
        /// lookups ignore case.
        /// </summary>
        private readonly Dictionary<string, ButtonPadParam> _buttonPads = new Dictionary<string, ButtonPadParam>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keys of pads hidden through AlterButtonPadShow; a hidden pad stays in _buttonPads.
        /// </summary>
        private readonly HashSet<string> _hiddenPads = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Menu items per menu id; CreateMenu replaces a whole list, while AlterMenuAdd appends to
        /// it.
        /// </summary>
        private readonly Dictionary<int, List<ContextMenuStruct>> _menus = new Dictionary<int, List<ContextMenuStruct>>();
        /// <summary>
        /// Ids given to CreateDefaultButtonPad, each mapped to itself; GetButtonPadId checks this
        /// map before it searches the pads' buttons.
        /// </summary>
        private readonly Dictionary<int, int> _buttonPadIds = new Dictionary<int, int>();
        private List<ContextMenuStruct> _menuBar = new List<ContextMenuStruct>();
        private bool _menuBarShown;

        /// <summary>
        /// Builds the map key from tab and pad name: tab "Home" and pad "Tools" give "Home/Tools",
        /// and a null tab gives "/Tools".
        /// </summary>
        private static string Key(string tabName, string name) => (tabName ?? string.Empty) + "/" + name;

        public bool CreateButtonPad(UIntPtr handle, ButtonPadParam btnPad)
        {
            // A pad without a name is not stored; a pad with the same tab and name replaces the
            // one stored before.
            if (string.IsNullOrEmpty(btnPad.name))
                return false;
            _buttonPads[Key(btnPad.tabName, btnPad.name)] = btnPad;
            return true;
        }

        public bool CreateDefaultButtonPad(string name, int id, bool bResetAll, string tabName)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            // With bResetAll an existing pad under this key is replaced by an empty one and loses
            // its buttons; otherwise an existing pad is kept as it is.
            if (bResetAll || !_buttonPads.ContainsKey(Key(tabName, name)))
            {
                _buttonPads[Key(tabName, name)] = new ButtonPadParam { name = name, tabName = tabName, buttons = new ButtonDefinition[0] };
            }
            // The id is recorded even when the pad already existed.
            _buttonPadIds[id] = id;
            return true;
        }

        public void AlterButtonPadShow(string tabName, string name, bool bShow)
        {
            // Adding or removing a key twice has no further effect, so repeated show or hide calls
            // are idempotent.
            if (bShow)
                _hiddenPads.Remove(Key(tabName, name));
            else
                _hiddenPads.Add(Key(tabName, name));
        }

        public void AlterButtonPadModify(string tabName, string name, string caption)
        {
            ButtonPadParam pad;
            // Renaming moves the pad to a new key made from the same tab and the caption; an
            // unknown pad is ignored, and a pad already under the new key is overwritten.
            if (_buttonPads.TryGetValue(Key(tabName, name), out pad))
            {
                _buttonPads.Remove(Key(tabName, name));
                pad.name = caption;
                _buttonPads[Key(tabName, caption)] = pad;
            }
        }

        public bool AlterButtonPadDestroy(string tabName, string name)
        {
            return _buttonPads.Remove(Key(tabName, name));
        }

        public void AlterButtonPadAdd(UIntPtr handle, string tabName, string name, ButtonDefinition btn)
        {
            ButtonPadParam pad;
            if (_buttonPads.TryGetValue(Key(tabName, name), out pad))
            {
                // The new button goes to the end, and a null button array counts as empty; the
                // changed pad is stored back under its key.
                pad.buttons = (pad.buttons ?? new ButtonDefinition[0]).Concat(new[] { btn }).ToArray();
                _buttonPads[Key(tabName, name)] = pad;
            }
        }

        public void AlterButtonPadRemove(string tabName, string name, int id)
        {
            ButtonPadParam pad;
            // Removes every button with that id; an unknown pad or a pad without buttons is left
            // alone.
            if (_buttonPads.TryGetValue(Key(tabName, name), out pad) && pad.buttons != null)
            {
                pad.buttons = pad.buttons.Where(b => b.id != id).ToArray();
                _buttonPads[Key(tabName, name)] = pad;
            }
        }

        public void CreateMenuBar(List<ContextMenuStruct> menuBar)
        {
            // A null list becomes an empty one, so later searches over _menuBar need no null
            // check.
            _menuBar = menuBar ?? new List<ContextMenuStruct>();
        }

        public bool AlterMenuAdd(int menuId, int mode, ContextMenuStruct menu)
        {
            List<ContextMenuStruct> items;
            // The first item added under an unknown menu id creates that menu's list.
            if (!_menus.TryGetValue(menuId, out items))
            {
                _menus[menuId] = items = new List<ContextMenuStruct>();
            }
            items.Add(menu);
            return true;
        }

        public bool AlterMenuRemove(int fromMenuId, int mode, int whichId)
        {
            List<ContextMenuStruct> items;
            // True only when the menu exists and at least one item was removed; every item with
            // that id goes.
            return _menus.TryGetValue(fromMenuId, out items) && items.RemoveAll(m => m.id == whichId) > 0;
        }

        public void AlterMenuItemCaption(int id, bool isUser, string newCaption)
        {
            ChangeItem(id, m => { m.caption = newCaption; return m; });
        }

        public void AlterMenuItemCommand(int id, bool isUser, string newCommand)
        {
            ChangeItem(id, m => { m.command = newCommand; return m; });
        }

        public void CreateMenu(int menuId, int mode, List<ContextMenuStruct> menu)
        {
            _menus[menuId] = menu ?? new List<ContextMenuStruct>();
        }

        public void MenuBarCommand(bool bShow)
        {
            _menuBarShown = bShow;
        }

        public bool MenuItemInfo(int id, ref ContextMenuStruct menuInfo)
        {
            // Searches all menus first, in dictionary order, then the menu bar, and returns the
            // first item with the id.
            foreach (var item in _menus.Values.SelectMany(m => m).Concat(_menuBar))
            {
                if (item.id == id)
                {
                    menuInfo = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The id of the button pad that a button id belongs to; the id itself when it names a pad; -1 when none.</summary>
        public int GetButtonPadId(int id)
        {
            int padId;
            // An id given to CreateDefaultButtonPad returns itself; otherwise a button id found in
            // the second pad enumerated returns 1, the pad's position in the map's enumeration,
            // and an id found nowhere returns -1.
            if (_buttonPadIds.TryGetValue(id, out padId))
                return padId;
            var index = 0;
            foreach (var pad in _buttonPads.Values)
            {
                if (pad.buttons != null && pad.buttons.Any(b => b.id == id))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>Adds (or removes) a ribbon tab named by the dictionary's "Name" (caption "Caption") on the main ribbon.</summary>
        public bool CreateRibbonTab(IDictionary<string, object> ribbon, bool create, IDictionary<string, Tuple<object, object>> controlMap)
        {
            // Returns false without a main ribbon or without a string "Name" entry.
            var ribbonControl = MainRibbon;
            var name = Value(ribbon, "Name");
            if (ribbonControl == null || string.IsNullOrEmpty(name))
                return false;
            // Tabs are matched on Name against the name exactly as the dictionary gives it.
            var existing = ribbonControl.Items.OfType<RibbonTab>().FirstOrDefault(t => t.Name == name);
            // With create false the call removes: it returns true only when a tab was found and
            // removed, and it also drops the name from the control map.
            if (!create)
            {
                if (existing != null)
                {
                    ribbonControl.Items.Remove(existing);
                    controlMap?.Remove(name);
                }
                return existing != null;
            }
            if (existing == null)
            {
                // The caption falls back to the name when the dictionary has no string "Caption";
                // the control's Name goes through GetControlValidName.
                existing = new RibbonTab { Name = TeltaTro.Application.TeltaTroExtensibilityImpl.GetControlValidName(name), Caption = Value(ribbon, "Caption") ?? name };
                ribbonControl.Items.Add(existing);
            }
            if (controlMap != null)
                controlMap[name] = Tuple.Create<object, object>(existing, null);
            return true;
        }

        public bool CreateRibbonContextualTabGroup(IDictionary<string, object> dictionary, bool create, IDictionary<string, Tuple<object, object>> controlMap)
        {
            var ribbonControl = MainRibbon;
            var name = Value(dictionary, "Name");
            if (ribbonControl == null || string.IsNullOrEmpty(name))
                return false;
            // Follows the same steps as CreateRibbonTab, but on the ribbon's contextual tab
            // groups, with the caption going to Label.
            var existing = ribbonControl.ContextTabGroups.FirstOrDefault(g => g.Name == name);
            if (!create)
            {
                if (existing != null)
                {
                    ribbonControl.ContextTabGroups.Remove(existing);
                    controlMap?.Remove(name);
                }
                return existing != null;
            }
            if (existing == null)
            {
                existing = new ContextTabGroup { Name = TeltaTro.Application.TeltaTroExtensibilityImpl.GetControlValidName(name), Label = Value(dictionary, "Caption") ?? name };
                ribbonControl.ContextTabGroups.Add(existing);
            }
            if (controlMap != null)
                controlMap[name] = Tuple.Create<object, object>(existing, null);
            return true;
        }

        /// <summary>Sets the control's properties named in the dictionary (by reflection).</summary>
        public bool SetRibbonControl(object control, IDictionary<string, object> controlDictionary, IDictionary<string, Tuple<object, object>> controlMap)
        {
            if (control == null || controlDictionary == null)
                return false;
            var allSet = true;
            // Every entry is tried even after a failure; the result is false if any property was
            // missing, read-only, failed to convert or threw when set.
            foreach (var pair in controlDictionary)
            {
                var property = control.GetType().GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                {
                    allSet = false;
                    continue;
                }
                try
                {
                    var value = pair.Value;
                    // A value that already fits the property type is set as it is; otherwise the
                    // type's converter turns it using the invariant culture, for example the
                    // string "True" into a bool. A null value is set without conversion.
                    if (value != null && !property.PropertyType.IsInstanceOfType(value))
                        value = System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType).ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, value);
                    property.SetValue(control, value);
                }
                catch (Exception)
                {
                    allSet = false;
                }
            }
            return allSet;
        }

        public bool GetRibbonControlProperty(string name, object control, string property, out object result)
        {
            result = null;
            // A passed control is used before the name; when neither yields a target, or the
            // property is not a public instance one, the result is false with null.
            var target = control ?? GetQualifiedNameControl(name);
            var info = target?.GetType().GetProperty(property ?? string.Empty, BindingFlags.Public | BindingFlags.Instance);
            if (info == null)
                return false;
            result = info.GetValue(target);
            return true;
        }

        public bool GetRibbonControlItemProperty(object control, string collection, string property, object indexer, out object result)
        {
            result = null;
            object items;
            // First reads the collection property, such as Items, from the control.
            if (!GetRibbonControlProperty(null, control, collection, out items))
                return false;
            object item = null;
            var list = items as System.Collections.IList;
            // An int indexer picks by position when in range, a string indexer picks the first
            // FrameworkElement with that Name, and any other indexer finds nothing.
            if (list != null && indexer is int index && index >= 0 && index < list.Count)
                item = list[index];
            else if (items is System.Collections.IEnumerable enumerable && indexer is string itemName)
                item = enumerable.OfType<FrameworkElement>().FirstOrDefault(e => e.Name == itemName);
            return item != null && GetRibbonControlProperty(null, item, property, out result);
        }

        /// <summary>Removes the tabs and groups a MapBasic program added (those in its control map).</summary>
        public bool ClearRibbon(IDictionary<string, object> ribbonDict, IDictionary<string, Tuple<object, object>> controlMap)
        {
            // The ribbon dictionary is not used; removal rests only on the control map.
            return ClearObjectsInMap(controlMap);
        }

        /// <summary>Puts the shell's built-in ribbon controls (by name) into the program's control map.</summary>
        public void InitBuiltInControls(IDictionary<string, object> controlMap, int windowId = -1)
        {
            var ribbonControl = MainRibbon;
            // Only tabs with a non-empty Name are added, each overwriting a map entry of the same
            // name.
            if (controlMap == null || ribbonControl == null)
                return;
            foreach (var tab in ribbonControl.Items.OfType<RibbonTab>().Where(t => !string.IsNullOrEmpty(t.Name)))
            {
                controlMap[tab.Name] = tab;
            }
        }

        public bool ClearObjectsInMap(IDictionary<string, Tuple<object, object>> map)
        {
            if (map == null)
                return false;
            var ribbonControl = MainRibbon;
            // Reads the entries into a list before removing objects, then empties the whole map,
            // including entries that were neither a tab nor a group, which stay on the ribbon.
            foreach (var entry in map.Values.ToList())
            {
                if (entry?.Item1 is RibbonTab tab)
                    ribbonControl?.Items.Remove(tab);
                else if (entry?.Item1 is ContextTabGroup group)
                    ribbonControl?.ContextTabGroups.Remove(group);
            }
            map.Clear();
            return true;
        }

        /// <summary>A property of a background task (by its place in the task list).</summary>
        public bool GetTaskProperty(int taskId, string property, out object result)
        {
            result = null;
            // taskId is a position in the task collection; a negative or too large one gives null
            // and so false.
            var task = TeltaTroTasks.InternalTaskCollection.ElementAtOrDefault(taskId);
            // No binding flags are given, so any public property, instance or static, is found.
            var info = task?.GetType().GetProperty(property ?? string.Empty);
            if (info == null)
                return false;
            result = info.GetValue(task);
            return true;
        }

        public bool ExecuteTaskOperation(int taskId, string operation)
        {
            var task = TeltaTroTasks.InternalTaskCollection.ElementAtOrDefault(taskId);
            if (task == null)
                return false;
            // Operation names ignore case; anything other than Cancel or Start returns false
            // without touching the task.
            if (string.Equals(operation, "Cancel", StringComparison.OrdinalIgnoreCase))
            {
                task.Cancel();
                return true;
            }
            if (string.Equals(operation, "Start", StringComparison.OrdinalIgnoreCase))
            {
                task.Start();
                return true;
            }
            return false;
        }

        /// <summary>The ribbon control named by a path such as "MainRibbon:TabHome:HomeFile"; null when a part is not found.</summary>
        public object GetQualifiedNameControl(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
                return null;
            // For "MainRibbon:TabHome:HomeFile" the first part is skipped when it equals the
            // ribbon's Name, then TabHome is found under the ribbon and HomeFile under TabHome;
            // otherwise every part, the first included, is searched from the ribbon down.
            var parts = fullName.Split(':');
            object current = MainRibbon;
            foreach (var part in parts.Skip(parts[0] == MainRibbon?.Name ? 1 : 0))
            {
                var element = current as DependencyObject;
                // Each part is searched under the element found for the part before, first with
                // FindChild and then in the logical tree; a part not found, or a result that is
                // not a DependencyObject, ends the search with null.
                current = element == null ? null : element.FindChild<FrameworkElement>(part) ?? LogicalTreeHelper.FindLogicalNode(element, part);
                if (current == null)
                    return null;
            }
            return current;
        }

        /// <summary>Runs the control's command (or click) as the program asked.</summary>
        public bool ExecuteRibbonControlHandler(object control, IDictionary<string, object> controlDictionary)
        {
            // A command on the control goes before a click; the command's own CanExecute decides,
            // and false is returned when it refuses.
            if (control is System.Windows.Input.ICommandSource source && source.Command != null)
            {
                var routed = source.Command as System.Windows.Input.RoutedCommand;
                if (routed != null)
                {
                    // A routed command is routed from a target; the control itself is used when it
                    // sets no CommandTarget.
                    if (!routed.CanExecute(source.CommandParameter, source.CommandTarget ?? control as IInputElement))
                        return false;
                    routed.Execute(source.CommandParameter, source.CommandTarget ?? control as IInputElement);
                    return true;
                }
                if (!source.Command.CanExecute(source.CommandParameter))
                    return false;
                source.Command.Execute(source.CommandParameter);
                return true;
            }
            if (control is System.Windows.Controls.Primitives.ButtonBase button)
            {
                // A button without a command gets a raised Click event, which runs its Click
                // handlers but no command.
                button.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looked up anew on each use from the application's main window; null when there is no
        /// application or the main window is of another type.
        /// </summary>
        private static Ribbon MainRibbon => (System.Windows.Application.Current?.MainWindow as MainWindow)?.MainRibbon;

        private static string Value(IDictionary<string, object> dictionary, string key)
        {
            object value;
            // A missing key or a value that is not a string gives null.
            return dictionary != null && dictionary.TryGetValue(key, out value) ? value as string : null;
        }

        private void ChangeItem(int id, Func<ContextMenuStruct, ContextMenuStruct> change)
        {
            // Changes every matching item in all menus and the menu bar, not just the first, and
            // stores each changed item back at its index.
            foreach (var list in _menus.Values.Concat(new[] { _menuBar }))
            {
                for (var i = 0; i < list.Count; i++)
                {
                    if (list[i].id == id)
                        list[i] = change(list[i]);
                }
            }
        }
    }
}
