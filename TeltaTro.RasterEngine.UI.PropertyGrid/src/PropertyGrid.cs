/*
 * Turns the selected object, or the DataContext when none is set, into a tree of PropertyGridItem
 * rows, runs the filter over it, and builds WPF rows from the visible items. Each row becomes one
 * of these: a registered CustomTypeEditor template, an implicit DataTemplate, an expander of
 * nested rows, or a built-in editor bound to the owner's property. Setting SelectedObject triggers
 * Invalidate. Invalidate carries the expanded state of the previous tree over by PropertyId. Tabs
 * share one grid cell with the rows, and removing the last tab shows the rows and rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Maps a property type to the template that edits it, and says how its row is laid out.
    /// </summary>
    public class CustomTypeEditor
    {
        /// <summary>
        /// Used as the ContentTemplate of a ContentControl whose Content is the property value.
        /// </summary>
        public DataTemplate EditorTemplate { get; set; }

        /// <summary>
        /// Matched with IsAssignableFrom against the property type, so an editor for a base type
        /// also serves derived types; the first matching entry in Editors wins.
        /// </summary>
        public Type ElementType { get; set; }

        /// <summary>
        /// ExpanderPanel wraps the editor in an open expander, Child shows it bare, StackPanel puts
        /// the label above it, and any other value puts the label on its left.
        /// </summary>
        public ItemDisplayPanelType PanelType { get; set; }
    }

    /// <summary>
    /// Shows the properties of <see cref="SelectedObject"/> as labelled rows grouped by category.
    /// Rows that <see cref="CustomFilter"/> hides are left out; <see cref="Invalidate"/> rebuilds
    /// them. Sub-panels opened by a row (<see cref="AddTab"/>) cover the rows until removed.
    /// </summary>
    public class PropertyGrid : UserControl
    {
        public static readonly DependencyProperty SelectedObjectProperty =
            DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid),
                new FrameworkPropertyMetadata(null, (d, e) => ((PropertyGrid)d).Invalidate()));

        /// <summary>
        /// A single-cell grid: the scroller and every tab added later overlap in the same cell, and
        /// later children draw on top.
        /// </summary>
        private readonly Grid _root = new Grid();
        private readonly StackPanel _rows = new StackPanel();
        private readonly ScrollViewer _scroller = new ScrollViewer();
        /// <summary>
        /// Kept in the order the tabs were added; RemoveTab indexes into this list and into nothing
        /// else.
        /// </summary>
        private readonly List<KeyValuePair<string, UIElement>> _tabs = new List<KeyValuePair<string, UIElement>>();
        /// <summary>
        /// The tree of the last rebuild, kept so the next Invalidate can copy its expansion state;
        /// null while nothing is selected.
        /// </summary>
        private RootPropertyGridItem _rootItem;

        public PropertyGrid()
        {
            Editors = new List<CustomTypeEditor>();
            _scroller.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            _scroller.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            _scroller.Content = _rows;
            _root.Children.Add(_scroller);
            Content = _root;
        }

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        public IDataFilter CustomFilter { get; set; }

        public List<CustomTypeEditor> Editors { get; private set; }

        public bool IsSplitterEnabled { get; set; }

        /// <summary>Top-level rows of the selected object.</summary>
        public IEnumerable<PropertyGridItem> ObjectProperties
        {
            get { return _rootItem == null ? Enumerable.Empty<PropertyGridItem>() : _rootItem.Children; }
        }

        /// <summary>
        /// Finds the outermost property grid above <paramref name="element"/> (the element itself
        /// included), walking visual and logical parents.
        /// </summary>
        public static PropertyGrid FindTopmostPropertyGridInVisualTree(DependencyObject element)
        {
            // Overwritten at each PropertyGrid met on the way up, so after the walk reaches the
            // top it holds the outermost one.
            PropertyGrid found = null;
            var current = element;
            while (current != null)
            {
                var grid = current as PropertyGrid;
                if (grid != null)
                    found = grid;

                DependencyObject parent = null;
                // The visual parent is tried first. The logical parent follows for elements
                // outside a visual tree, then Parent for content elements. The loop ends when all
                // three give null.
                if (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
                    parent = VisualTreeHelper.GetParent(current);
                if (parent == null)
                    parent = LogicalTreeHelper.GetParent(current);
                if (parent == null && current is FrameworkContentElement)
                    parent = ((FrameworkContentElement)current).Parent;
                current = parent;
            }

            return found;
        }

        /// <summary>
        /// Rebuilds the rows from the selected object, asking the filter which to hide.
        /// </summary>
        public void Invalidate()
        {
            // Cleared before the null check, so an empty selection leaves no stale rows behind.
            _rows.Children.Clear();
            var selected = SelectedObject ?? DataContext;
            if (selected == null)
            {
                _rootItem = null;
                return;
            }

            // Expansion is copied before any row is built because CreateRow reads
            // IsExpandedByDefault when it creates each expander.
            var previous = _rootItem;
            _rootItem = new RootPropertyGridItem(selected);
            if (previous != null)
                CopyExpansion(previous.Children, _rootItem.Children);
            PropertyGridItem.ApplyFilter(_rootItem.Children, CustomFilter);

            string category = null;
            // A header is added only when the category differs from the last header shown, so
            // categories A, A, B, A give headers A, B, A. Rows with no category get no header and
            // do not reset the current one.
            foreach (var item in _rootItem.Children.Where(i => !i.IsHidden))
            {
                if (!string.IsNullOrEmpty(item.PropertyCategory) && item.PropertyCategory != category)
                {
                    category = item.PropertyCategory;
                    _rows.Children.Add(new TextBlock
                    {
                        Text = category,
                        FontWeight = FontWeights.Bold,
                        Margin = new Thickness(2, 6, 2, 2)
                    });
                }

                _rows.Children.Add(CreateRow(item));
            }
        }

        /// <summary>
        /// Shows <paramref name="control"/> over the rows until <see cref="RemoveTab"/> takes it
        /// away.
        /// </summary>
        public void AddTab(string name, UIElement control, bool keepRowsVisible)
        {
            _tabs.Add(new KeyValuePair<string, UIElement>(name, control));
            _root.Children.Add(control);
            // The last call decides whether the rows stay visible under the tabs.
            _scroller.Visibility = keepRowsVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Removes the sub-panel at <paramref name="index"/>; the rows show again when none is
        /// left.
        /// </summary>
        public void RemoveTab(int index)
        {
            // An index out of range is ignored.
            if (index < 0 || index >= _tabs.Count)
                return;
            _root.Children.Remove(_tabs[index].Value);
            _tabs.RemoveAt(index);
            if (_tabs.Count == 0)
            {
                _scroller.Visibility = Visibility.Visible;
                // Rebuilding here lets the rows show values changed while a sub-panel covered
                // them.
                Invalidate();
            }
        }

        private static void CopyExpansion(IList<PropertyGridItem> from, IList<PropertyGridItem> to)
        {
            foreach (var item in to)
            {
                // Items are matched by PropertyId at each level, and the first match wins when ids
                // repeat. Only matched pairs are recursed into.
                var old = from.FirstOrDefault(x => x.PropertyId == item.PropertyId);
                if (old == null)
                    continue;
                // The new state is ORed with the old one, so a row open before the rebuild opens
                // again.
                item.IsExpandedByDefault = item.IsExpandedByDefault || old.IsExpandedByDefault;
                CopyExpansion(old.Children, item.Children);
            }
        }

        private UIElement CreateRow(PropertyGridItem item)
        {
            // The first registered editor whose type fits wins. If none fits, the checks that
            // follow run in order: implicit template, nested children, then a built-in editor.
            var editor = Editors.FirstOrDefault(e => e.ElementType != null && e.ElementType.IsAssignableFrom(item.PropertyType));
            var value = item.PropertyValue;

            if (editor != null)
            {
                // The value is read once when the row is built; the presenter is not bound to the
                // owner's property.
                var presenter = new ContentControl { Content = value, ContentTemplate = editor.EditorTemplate, Margin = new Thickness(2) };
                if (editor.PanelType == ItemDisplayPanelType.ExpanderPanel)
                    return new Expander { Header = item.PropertyName, Content = presenter, IsExpanded = true };
                if (editor.PanelType == ItemDisplayPanelType.Child)
                    return presenter;
                return Labelled(item, presenter, editor.PanelType == ItemDisplayPanelType.StackPanel);
            }

            // A view model with a template in the resources (DataType) shows through it.
            if (HasImplicitTemplate(value))
                return Labelled(item, new ContentControl { Content = value }, false);

            if (item.Children.Count > 0)
            {
                var panel = new StackPanel { Margin = new Thickness(12, 0, 0, 0) };
                foreach (var child in item.Children.Where(c => !c.IsHidden))
                    panel.Children.Add(CreateRow(child));
                var expander = new Expander { Header = item.PropertyName, Content = panel, IsExpanded = item.IsExpandedByDefault };
                // Writing the state back to the item lets the next Invalidate restore it through
                // CopyExpansion.
                expander.Expanded += (s, e) => item.IsExpandedByDefault = true;
                expander.Collapsed += (s, e) => item.IsExpandedByDefault = false;
                return expander;
            }

            return Labelled(item, CreateEditor(item, value), false);
        }

        private static DockPanel Labelled(PropertyGridItem item, UIElement editor, bool stacked)
        {
            // Tag keeps the DisplayName resource key. PropertyName, the translated text, goes into
            // the label.
            var row = new DockPanel { Tag = item.PropertyLabel, Margin = new Thickness(2), LastChildFill = true };
            var label = new TextBlock { Text = item.PropertyName, MinWidth = 140, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 6, 0) };
            // The editor is added last so LastChildFill lets it take the rest of the row.
            DockPanel.SetDock(label, stacked ? Dock.Top : Dock.Left);
            row.Children.Add(label);
            row.Children.Add(editor);
            return row;
        }

        private UIElement CreateEditor(PropertyGridItem item, object value)
        {
            var type = item.PropertyType;
            // The binding path is the descriptor name on the owner. It is two-way unless the
            // property is read-only, updates the source on each change, and surfaces
            // IDataErrorInfo errors.
            var binding = new Binding(item.Descriptor.Name)
            {
                Source = item.Owner,
                Mode = item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ValidatesOnDataErrors = true
            };

            // Only bool itself matches here; a nullable bool falls through to the text box.
            if (type == typeof(bool))
            {
                var check = new CheckBox { VerticalAlignment = VerticalAlignment.Center, IsEnabled = !item.IsReadOnly };
                check.SetBinding(ToggleButtonBase.IsCheckedProperty, binding);
                return check;
            }

            if (type.IsEnum)
            {
                // Offers every value of the enum and binds the chosen one to the property.
                var combo = new ComboBox { ItemsSource = Enum.GetValues(type), IsEnabled = !item.IsReadOnly };
                combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, binding);
                return combo;
            }

            // Selector view models: an ItemSource list with a SelectedIndex.
            var itemSource = value == null ? null : TypeDescriptor.GetProperties(value)["ItemSource"];
            var selectedIndex = value == null ? null : TypeDescriptor.GetProperties(value)["SelectedIndex"];
            if (itemSource != null && selectedIndex != null)
            {
                var combo = new ComboBox();
                // These bindings use the property value as their source, not the owner, so the
                // selector view model itself receives the chosen index.
                combo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemSource") { Source = value });
                combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty,
                    new Binding("SelectedIndex") { Source = value, Mode = BindingMode.TwoWay });
                // Takes the first generic argument of the list type. For example,
                // List<KeyValuePair<string, int>> gives KeyValuePair<string, int>, and the combo
                // shows each Key. Non-generic list types give null and display items as they are.
                var elementType = itemSource.PropertyType.IsGenericType ? itemSource.PropertyType.GetGenericArguments()[0] : null;
                if (elementType != null && elementType.IsGenericType && elementType.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
                    combo.DisplayMemberPath = "Key";
                return combo;
            }

            // An element value is hosted as it is instead of being edited.
            if (value is UIElement)
                return new ContentControl { Content = value };


            var text = new TextBox { IsReadOnly = item.IsReadOnly };
            text.SetBinding(TextBox.TextProperty, binding);
            return text;
        }

        private bool HasImplicitTemplate(object value)
        {
            // Strings and value types are excluded. A template keyed by the value's exact runtime
            // type is looked up through this control's resources and those above it.
            return value != null && !(value is string) && !value.GetType().IsValueType
                   && TryFindResource(new DataTemplateKey(value.GetType())) is DataTemplate;
        }

        /// <summary>
        /// Gives ToggleButton.IsCheckedProperty the short name that CreateEditor binds the check
        /// box through.
        /// </summary>
        private static class ToggleButtonBase
        {
            public static readonly DependencyProperty IsCheckedProperty = System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty;
        }
    }
}
