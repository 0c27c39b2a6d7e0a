/*
 * Code-behind for a WPF editor of a MimdSchema: setting Tag makes the schema the DataContext so
 * the XAML bindings edit it, any field losing focus reruns Validate, and Enter or the delete
 * buttons change the keyword and category lists directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MimdSchemaProvider
{
    /// <summary>
    /// Edits the MimdSchema held in Tag; the messages of values that cannot be stored show under
    /// the fields once a field loses focus.
    /// </summary>
    public partial class MimdEditFull : UserControl
    {
        public MimdEditFull()
        {
            InitializeComponent();
            // handledEventsToo is true so validation still runs when a child control has already
            // marked its LostFocus as handled.
            AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(OnFieldLostFocus), true);
        }

        private MimdSchema Schema
        {
            get { return Tag as MimdSchema; }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == TagProperty)
            {
                // A Tag that is not a schema still becomes the DataContext, but Schema then reads
                // null and the handlers do nothing.
                DataContext = e.NewValue;
            }
        }

        private void OnFieldLostFocus(object sender, RoutedEventArgs e)
        {
            if (Schema != null)
            {
                // One message per line; an empty list clears the text.
                _errors.Text = String.Join(Environment.NewLine, Schema.Validate());
            }
        }

        private void OnNewKeywordKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with non-blank text adds; the trimmed text goes in even if the list
            // already holds it, and Handled stops the key from going further.
            if (e.Key == Key.Enter && Schema != null && _newKeyword.Text.Trim().Length > 0)
            {
                Schema.Keywords.Add(_newKeyword.Text.Trim());
                _newKeyword.Clear();
                e.Handled = true;
            }
        }

        private void OnDeleteKeyword(object sender, RoutedEventArgs e)
        {
            if (Schema != null && _keywords.SelectedItem != null)
            {
                // The collection's Remove drops only the first entry equal to the selection.
                Schema.Keywords.Remove((string)_keywords.SelectedItem);
            }
        }

        private void OnNewCategoryKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && Schema != null && _newCategory.Text.Trim().Length > 0)
            {
                Schema.Categories.Add(_newCategory.Text.Trim());
                _newCategory.Clear();
                e.Handled = true;
            }
        }

        private void OnDeleteCategory(object sender, RoutedEventArgs e)
        {
            if (Schema != null && _categories.SelectedItem != null)
            {
                Schema.Categories.Remove((string)_categories.SelectedItem);
            }
        }
    }
}
