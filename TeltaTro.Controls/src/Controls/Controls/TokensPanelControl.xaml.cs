/*
 * A resizable WPF panel that lists recent TextItem tokens and inserts a chosen token into a target
 * editor. It reads a SqlScriptBuilderViewModel from its DataContext and reads it again whenever
 * the context changes. When an item is picked with Space, Return or a left click, the panel looks
 * up the item's definition in the static lookup tables or in the view model's tables. It then
 * passes the text and that definition to EditorExtensionTables.SmartInsertText and bumps the view
 * model's click count. Dragging a thumb resizes the panel's height within fixed bounds, and a
 * command removes items from the view model's list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Controls;
using Syncfusion.Windows.Shared;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for TokensPanelControl.xaml
    /// </summary>
    public partial class TokensPanelControl : UserControl
    {
        /// <summary>
        /// Height bounds applied while the resize thumb is dragged.
        /// </summary>
        private const int MaxSize = 1000;
        private const int MinSize = 50;
        private SqlScriptBuilderViewModel _viewModel;
        /// <summary>
        /// Removes the TextItem passed as its parameter; any other parameter does nothing.
        /// </summary>
        public ICommand RemoveRecentItemCommand { get; }

        public TokensPanelControl()
        {
            RemoveRecentItemCommand = new DelegateCommand<object>(RemoveRecentItemExecuted, RemoveRecentItemCanExecute);
            InitializeComponent();
            // Picks up a DataContext that is already set at this point, or null if it is not the
            // expected view model; later changes are caught by OnDataContextChanged.
            _viewModel = DataContext as SqlScriptBuilderViewModel;
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _viewModel = DataContext as SqlScriptBuilderViewModel;
        }

        internal Control TargetEditor { get; set; }

        private void ThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            var thumb = sender as Thumb;
            if (thumb != null)
            {
                // Only thumbs whose cursor is SizeNS or SizeNWSE resize the panel, so a thumb's
                // cursor decides whether a drag changes the height.
                if (thumb.Cursor == Cursors.SizeNS || thumb.Cursor == Cursors.SizeNWSE)
                {
                    // Clamps the new height between MinSize and MaxSize. For example, ActualHeight
                    // 980 dragged down 40 gives 1020, which is capped at 1000. A height of 60
                    // dragged up 30 gives 30, which is raised to 50.
                    Height = Math.Min(MaxSize, Math.Max(ActualHeight + e.VerticalChange, MinSize));
                }
            }
        }

        private void ThumbDragStarted(object sender, DragStartedEventArgs e)
        {
        }

        private void ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Resolves a token's definition by group and name. It returns null when the group has no
        /// lookup here or when nothing matches.
        /// </summary>
        private object GetIntellisenseItem(IntellisenseItemGroup type, string name)
        {
            switch (type)
            {
                case IntellisenseItemGroup.Aggregators:
                    if (IntellisenseEditorModelBase.Aggregators.TryGetValue(name, out var v1))
                    {
                        return v1;
                    }
                    break;
                case IntellisenseItemGroup.Functions:
                    if (IntellisenseEditorModelBase.Functions.TryGetValue(name, out var v2))
                    {
                        return v2;
                    }
                    break;
                case IntellisenseItemGroup.Operators:
                    if (IntellisenseEditorModelBase.Operators.TryGetValue(name, out var v3))
                    {
                        return v3;
                    }
                    break;
                case IntellisenseItemGroup.SelectedTables:
                case IntellisenseItemGroup.AllTables:
                    // For Rdbms scripts, RdbTables is searched by alias, ignoring case. A non-null
                    // RdbTables list ends the search even when no alias matches; only a null list
                    // falls through to Tables.
                    if (_viewModel?.CurrentScript?.ScriptType == Types.ScriptType.Rdbms)
                    {
                        if (_viewModel?.RdbTables != null)
                        {
                            return _viewModel?.RdbTables.FirstOrDefault(x => string.Compare(x.Alias, name, StringComparison.OrdinalIgnoreCase) == 0);
                        }
                        // else fall through
                    }
                    if (_viewModel?.Tables != null)
                    {
                        return _viewModel?.Tables.FirstOrDefault(x => string.Compare(x.Alias, name, StringComparison.OrdinalIgnoreCase) == 0);
                    }
                    break;

                case IntellisenseItemGroup.Keywords:
                case IntellisenseItemGroup.SelectStmtKeywords:
                case IntellisenseItemGroup.UpdateStmtKeywords:
                case IntellisenseItemGroup.DeleteStmtKeywords:
                case IntellisenseItemGroup.InsertStmtKeywords:
                    // Statement-specific groups are tried before the general Keywords group, so a
                    // name missing from SelectStmtKeywords can still resolve as a general keyword.
                    // That fallback runs only when the requested group itself exists in
                    // KeywordGroup.
                    if (IntellisenseEditorModelBase.KeywordGroup.TryGetValue(type, out var list))
                    {
                        if (list.TryGetValue(name, out var v))
                        {
                            return v;
                        }

                        if (IntellisenseEditorModelBase.KeywordGroup.TryGetValue(IntellisenseItemGroup.Keywords, out list) && list.TryGetValue(name, out v))
                        {
                            return v;
                        }
                    }
                    break;
                // These groups have no lookup, so their tokens go to the editor with a null
                // definition.
                case IntellisenseItemGroup.Tables:
                case IntellisenseItemGroup.Columns:
                case IntellisenseItemGroup.AllTableColumns:
                case IntellisenseItemGroup.SelectedTableColumns:
                case IntellisenseItemGroup.ResultColumnAliases:
                case IntellisenseItemGroup.Unknown:
                default:
                    break;
            }

            return null;
        }

        private void OnItemSelected(bool setFocus)
        {
            // Nothing happens when no item is selected or when the selection is not a TextItem.
            if (ListViewRecentItems.SelectedItem is TextItem selectedItem)
            {
                var ii = GetIntellisenseItem(selectedItem.ItemType, selectedItem.Name);

                var editor = TargetEditor;
                if (editor != null)
                {
                    // The insert is skipped when TargetEditor is unset, but the column and
                    // click-count updates below still run.
                    EditorExtensionTables.SmartInsertText(editor, _viewModel, selectedItem.Value.ToString(), false, selectedItem.ItemType, ii, setFocus);
                }

                // Column tokens also copy their text into the view model's ValueExpression.
                if (selectedItem.ItemType == IntellisenseItemGroup.AllTableColumns || selectedItem.ItemType == IntellisenseItemGroup.SelectedTableColumns)
                {
                    _viewModel.ValueExpression = selectedItem.Value.ToString();
                }

                // Incremented for every selection, whether it came from the keyboard or the mouse.
                _viewModel.LastRecentTokensPanelClickCount += 1;
            }
        }

        private void ListViewRecentItems_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space || e.Key == Key.Return)
            {
                // Keyboard selection passes false for setFocus, while mouse selection passes true.
                OnItemSelected(false);
            }
        }

        private void ListViewRecentItems_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a click that lands inside a ListViewItem selects anything; clicks elsewhere in
            // the list are ignored.
            var obj = e.OriginalSource as Visual;
            var listViewItem = MiVisualTreeHelper.FindParent<ListViewItem>(obj);
            if (listViewItem != null)
            {
                OnItemSelected(true);
            }
        }

        private void RemoveRecentItemExecuted(object param)
        {
            var ti = param as TextItem;
            if (ti != null)
            {
                _viewModel.TextItems.Remove(ti);
            }
        }

        /// <summary>
        /// Always returns true, so the remove command is never disabled.
        /// </summary>
        private bool RemoveRecentItemCanExecute(object param)
        {
            return true;
        }
    }
}
