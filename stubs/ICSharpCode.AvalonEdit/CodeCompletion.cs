// Stand-in for AvalonEdit (not served): the completion data contract, list and window (a popup list
// under the caret that inserts the chosen item into the document).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    /// <summary>An entry of a completion list.</summary>
    public interface ICompletionData
    {
        ImageSource Image { get; }

        string Text { get; }

        object Content { get; }

        object Description { get; }

        double Priority { get; }

        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    /// <summary>The list of a completion window.</summary>
    public class CompletionList
    {
        /// <summary>
        /// The constructor is internal here, so only CompletionWindow creates a list, whereas
        /// AvalonEdit's CompletionList has a public constructor.
        /// </summary>
        internal CompletionList()
        {
            ListBox = new ListBox { DisplayMemberPath = "Content", MaxHeight = 200, MinWidth = 150 };
            ListBox.ItemsSource = CompletionData;
        }

        public ListBox ListBox { get; }

        public ObservableCollection<ICompletionData> CompletionData { get; } = new ObservableCollection<ICompletionData>();

        public ICompletionData SelectedItem
        {
            get => ListBox.SelectedItem as ICompletionData;
            set => ListBox.SelectedItem = value;
        }

        /// <summary>Raised when the user asks to insert the selected item.</summary>
        public event EventHandler InsertionRequested;

        /// <summary>Moves the selection on arrow and page keys; Enter and Tab ask to insert.</summary>
        public void HandleKey(KeyEventArgs e)
        {
            int count = ListBox.Items.Count;
            if (count == 0)
            {
                return;
            }
            switch (e.Key)
            {
                case Key.Down:
                    e.Handled = true;
                    ListBox.SelectedIndex = Math.Min(count - 1, ListBox.SelectedIndex + 1);
                    break;
                case Key.Up:
                    e.Handled = true;
                    ListBox.SelectedIndex = Math.Max(0, ListBox.SelectedIndex - 1);
                    break;
                // A page is a fixed ten entries here, where AvalonEdit pages by the number of
                // visible items.
                case Key.PageDown:
                    e.Handled = true;
                    ListBox.SelectedIndex = Math.Min(count - 1, ListBox.SelectedIndex + 10);
                    break;
                case Key.PageUp:
                    e.Handled = true;
                    ListBox.SelectedIndex = Math.Max(0, ListBox.SelectedIndex - 10);
                    break;
                case Key.Home:
                    e.Handled = true;
                    ListBox.SelectedIndex = 0;
                    break;
                case Key.End:
                    e.Handled = true;
                    ListBox.SelectedIndex = count - 1;
                    break;
                case Key.Enter:
                case Key.Tab:
                    e.Handled = true;
                    RequestInsertion(e);
                    break;
            }
            if (ListBox.SelectedItem != null)
            {
                ListBox.ScrollIntoView(ListBox.SelectedItem);
            }
        }

        public void RequestInsertion(EventArgs e)
        {
            InsertionRequested?.Invoke(this, e);
        }

        /// <summary>Selects the first entry starting with <paramref name="text"/>.</summary>
        public void SelectItem(string text)
        {
            // Only the selection moves to the first prefix match; AvalonEdit with filtering on
            // also narrows the list to matching entries, while this stub keeps every entry shown.
            var match = CompletionData.FirstOrDefault(d => d.Text.StartsWith(text ?? string.Empty, StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                ListBox.SelectedItem = match;
                ListBox.ScrollIntoView(match);
            }
        }
    }

    /// <summary>A popup completion list for a text area; inserts the chosen entry over StartOffset..EndOffset.</summary>
    public class CompletionWindow
    {
        private readonly Popup _popup;

        /// <summary>
        /// Built on a WPF Popup, where AvalonEdit's CompletionWindow is a Window;
        /// CloseAutomatically is stored but never read here, so the list closes whenever the caret
        /// moves before StartOffset.
        /// </summary>
        public CompletionWindow(TextArea textArea)
        {
            TextArea = textArea;
            StartOffset = EndOffset = textArea.Caret.Offset;
            CompletionList = new CompletionList();
            CompletionList.InsertionRequested += (s, e) => Complete(e);
            CompletionList.ListBox.MouseDoubleClick += (s, e) => Complete(e);
            _popup = new Popup
            {
                Child = new Border { BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Background = Brushes.White, Child = CompletionList.ListBox },
                PlacementTarget = textArea.TextBox,
                Placement = PlacementMode.Relative,
                StaysOpen = false
            };
            EventHandler textChanged = (s, e) =>
            {
                // The typed word grows the range the entry replaces; moving before it closes the list.
                int caret = TextArea.Caret.Offset;
                if (caret < StartOffset)
                {
                    Close();
                }
                else
                {
                    EndOffset = caret;
                }
            };
            TextChangedEventHandler onTextChanged = (s, e) => textChanged(s, e);
            TextArea.TextBox.TextChanged += onTextChanged;
            _popup.Closed += (s, e) =>
            {
                TextArea.TextBox.TextChanged -= onTextChanged;
                Closed?.Invoke(this, EventArgs.Empty);
            };
        }

        public TextArea TextArea { get; }

        public CompletionList CompletionList { get; }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }

        public bool CloseAutomatically { get; set; } = true;

        public event EventHandler Closed;

        public void Show()
        {
            var rect = TextArea.TextBox.GetRectFromCharacterIndex(Math.Min(StartOffset, TextArea.Document.TextLength));
            _popup.HorizontalOffset = rect.Left;
            _popup.VerticalOffset = rect.Bottom;
            if (CompletionList.SelectedItem == null && CompletionList.CompletionData.Count > 0)
            {
                CompletionList.SelectedItem = CompletionList.CompletionData[0];
            }
            _popup.IsOpen = true;
        }

        public void Close()
        {
            _popup.IsOpen = false;
        }

        private void Complete(EventArgs e)
        {
            var item = CompletionList.SelectedItem;
            if (item != null)
            {
                int end = Math.Max(StartOffset, Math.Min(EndOffset, TextArea.Document.TextLength));
                item.Complete(TextArea, new TextSegment { StartOffset = StartOffset, Length = end - StartOffset }, e);
            }
            Close();
        }
    }
}
