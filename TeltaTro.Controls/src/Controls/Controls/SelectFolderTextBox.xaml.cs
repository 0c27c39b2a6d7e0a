/*
 * Turns a text box into a folder path entry with an autocomplete popup of matching subdirectories.
 * Each text change lists the directories under the typed path's parent whose full paths start with
 * the typed text, fills the template's list box and opens the popup when any remain. Key and mouse
 * handlers move focus into the list, accept an entry, step into a folder or cancel, and push the
 * accepted text to the Text binding source. Template parts are looked up by name on each access,
 * so the handlers depend on the template having been applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace TeltaTro.Controls.Controls
{
	public partial class SelectFolderTextBox : TextBox
	{
        /// <summary>
        /// Set once the template is applied; OnTextChanged is skipped until then because the popup
        /// and list box parts do not exist yet.
        /// </summary>
        private bool _loaded = false;

        /// <summary>
        /// Each access searches the applied template by name; the result is null if the template
        /// has no part with that name.
        /// </summary>
        private Popup Popup { get { return Template.FindName("PART_Popup", this) as Popup; } }
        private ListBox ItemList { get { return Template.FindName("PART_ItemList", this) as ListBox; } }
        private Grid Root { get { return Template.FindName("root", this) as Grid; } }
        private ScrollViewer Host { get { return Template.FindName("PART_ContentHost", this) as ScrollViewer; } }

        private UIElement TextBoxView { get { foreach (var child in LogicalTreeHelper.GetChildren(Host)) return child as UIElement; return null; } }

        public SelectFolderTextBox()
        {
            InitializeComponent();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _loaded = true;

        }
        /// <summary>
        /// When suggestions exist and focus is still in the text box, arrow and page keys move
        /// focus into the list and select the first entry.
        /// </summary>
        private void AutoCompleteTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (ItemList.Items.Count > 0 && !(e.OriginalSource is ListBoxItem))
            {
                switch (e.Key)
                {
                    // Set focus on first item in list
                    case Key.Down: case Key.Up: case Key.PageDown: case Key.PageUp:
                        {
                            ItemList.Focus();
                            ItemList.SelectedIndex = 0;

                            var item = ItemList.ItemContainerGenerator.ContainerFromIndex(ItemList.SelectedIndex) as ListBoxItem;
                            item.Focus();
                            e.Handled = true;

                            break;
                        }
                }
            }
        }

        private string lastPath;
        /// <summary>
        /// Enter accepts the entry, Oem5 (the backslash key on a US layout) appends a separator so
        /// the next text change lists that folder's subdirectories, and Escape returns to the
        /// parent folder recorded by the last text change. Any other key is left unhandled so the
        /// list box processes it normally.
        /// </summary>
        private void ItemList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.OriginalSource is ListBoxItem)
            {
                var item = (e.OriginalSource as ListBoxItem);
                e.Handled = true;

                switch (e.Key)
                {
                    // Enter selects an item
                    case Key.Enter:
                        {
                            Text = (item.Content as String);
                            updateSource();

                            break;
                        }
                    case Key.Oem5:
                        {
                            Text = (item.Content as String) + '\\';
                            break;
                        }

                    case Key.Escape:
                        {
                            // Trimming and then appending ensures exactly one trailing backslash,
                            // so "C:\Data\" and "C:\Data" both give "C:\Data\".
                            Text = lastPath.TrimEnd('\\') + '\\';
                            break;
                        }
                    default:
                        {
                            e.Handled = false;

                            break;
                        }
                }
                // After a handled key, focus returns to the text box, the popup closes and the
                // caret moves to the end of the text.
                if (e.Handled)
                {
                    Keyboard.Focus(this);
                    Popup.IsOpen = false;
                    Select(Text.Length, 0);

                }
            }
        }



        private void AutoCompleteTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Popup.IsOpen = false;
                updateSource();
            }
        }

        /// <summary>
        /// Pushes Text to the binding source only when a Text binding exists, so an unbound
        /// instance is left alone.
        /// </summary>
        private void updateSource()
        {
            if (GetBindingExpression(TextBox.TextProperty) != null)
            {
                GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void ItemList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Only clicks that land on a TextBlock, the element showing an entry's text, are
                // taken as a choice.
                var originalSource = e.OriginalSource as TextBlock;

                if (originalSource != null)
                {

                    Text = originalSource.Text;
                    updateSource();
                    Popup.IsOpen = false;
                    e.Handled = true;
                }
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            if (_loaded)
            {
                try
                {
                    // Records the parent folder of the current text for the Escape key in
                    // ItemList_KeyDown.
                    lastPath = Path.GetDirectoryName(this.Text);

                    var results = Lookup(Text);

                    ItemList.Items.Clear();

                    foreach (var item in results)
                    {
                        // The entry equal to the typed text is left out, so a completed path does
                        // not offer itself as a suggestion.
                        if (!string.Equals(item, Text, StringComparison.CurrentCultureIgnoreCase))
                        {
                            ItemList.Items.Add(item);
                        }

                    }

                    // The popup closes when no suggestions remain.
                    Popup.IsOpen = ItemList.Items.Count > 0;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// For "C:\Pro", lists the subdirectories of "C:\" and keeps those whose full path starts
        /// with "C:\Pro", ignoring case. A missing parent or any failure gives an empty array.
        /// </summary>
        private string[] Lookup(string path)
        {
            try
            {
                if (Directory.Exists(Path.GetDirectoryName(path)))
                {
                    DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(path));

                    if (di != null)
                    {
                        IEnumerable<string> query = from item in di.GetDirectories() where item.FullName.StartsWith(path, StringComparison.CurrentCultureIgnoreCase) select item.FullName;

                        return query.ToArray();
                    }
                }
            }
            catch (Exception)
            {
            }

            return new string[] { };
        }
    }
}
