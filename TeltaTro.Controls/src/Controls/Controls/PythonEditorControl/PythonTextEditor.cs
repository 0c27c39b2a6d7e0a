using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    /// <summary>
    /// Called with the description of a completion entry once it is known.
    /// </summary>
    public delegate void DescriptionUpdateDelegate(string description);

    /// <summary>
    /// Gives the completion entries of a Python line and the descriptions of entries.
    /// </summary>
    internal interface IPythonCompletionDataProvider
    {
        /// <summary>When set, no completion is offered after a call (a word holding ')').</summary>
        bool ExcludeCallables { get; set; }

        /// <summary>True while the scope is being asked for entries.</summary>
        bool AutoCompletionInProgress();

        /// <summary>The entries for the last word of <paramref name="line"/>, with the word's parent and the word itself.</summary>
        Tuple<ICompletionData[], string, string> GenerateCompletionData(string line);

        /// <summary>Works out the description of an entry and hands it to <paramref name="updateDescription"/>.</summary>
        void GenerateDescription(string stub, string item, DescriptionUpdateDelegate updateDescription, bool isInstance, string desc);
    }

    /// <summary>
    /// The Python console's editor: wraps the text editor, shows the completion window for the word
    /// at the caret and gives the caret's line.
    /// </summary>
    internal class PythonTextEditor : IDisposable
    {
        private readonly TextEditor _textEditor;

        public PythonTextEditor(TextEditor textEditor)
        {
            _textEditor = textEditor;
            _textEditor.TextArea.TextEntering += TextArea_TextEntering;
            _textEditor.PreviewKeyDown += TextEditor_PreviewKeyDown;
        }

        /// <summary>Raised before typed text goes into the editor.</summary>
        public event TextCompositionEventHandler TextEntering;

        /// <summary>Raised for the keys pressed in the editor, before the editor handles them.</summary>
        public event KeyEventHandler PreviewKeyDown;

        public IPythonCompletionDataProvider CompletionProvider { get; set; }

        /// <summary>The open completion window, or null.</summary>
        public CompletionWindow CompletionWindow { get; private set; }

        public TextEditor TextEditor => _textEditor;

        private void TextArea_TextEntering(object sender, TextCompositionEventArgs e)
        {
            TextEntering?.Invoke(this, e);
        }

        private void TextEditor_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            PreviewKeyDown?.Invoke(this, e);
            if (!e.Handled && e.Key == Key.F && Keyboard.Modifiers == ModifierKeys.Control)
            {
                OpenSearchPanel();
                e.Handled = true;
            }
        }

        /// <summary>The text of the line the caret is on.</summary>
        public string GetCaretLine()
        {
            var document = _textEditor.Document;
            var line = document.GetLineByOffset(_textEditor.CaretOffset);
            return document.GetText(line.Offset, line.Length);
        }

        /// <summary>The text of the caret's line up to the caret.</summary>
        public string GetTextBeforeCaret()
        {
            var document = _textEditor.Document;
            int caret = _textEditor.CaretOffset;
            var line = document.GetLineByOffset(caret);
            return document.GetText(line.Offset, caret - line.Offset);
        }

        /// <summary>
        /// Inserts the selected completion entry when a character that ends a word is typed while
        /// the completion window is open.
        /// </summary>
        public void RequestCompletioninsertion(TextCompositionEventArgs e)
        {
            CompletionWindow?.CompletionList.RequestInsertion(e);
        }

        /// <summary>
        /// Asks the completion provider for the entries of the word before the caret and shows them.
        /// </summary>
        public void ShowCompletionWindow()
        {
            if (CompletionProvider == null || CompletionProvider.AutoCompletionInProgress())
            {
                return;
            }

            // The dot (or space) that asked for completion is not in the text yet.
            string line = GetTextBeforeCaret();
            var dispatcher = Dispatcher.CurrentDispatcher;
            Task.Run(() => CompletionProvider.GenerateCompletionData(line)).ContinueWith(task =>
            {
                var result = task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? task.Result : null;
                dispatcher.BeginInvoke(new Action(() => ShowCompletions(result)));
            });
        }

        private void ShowCompletions(Tuple<ICompletionData[], string, string> result)
        {
            if (result == null || result.Item1 == null || result.Item1.Length == 0)
            {
                return;
            }

            CompletionWindow?.Close();
            var window = new CompletionWindow(_textEditor.TextArea);
            string word = result.Item3 ?? string.Empty;
            window.StartOffset = Math.Max(0, _textEditor.CaretOffset - word.Length);
            window.EndOffset = _textEditor.CaretOffset;
            foreach (var data in result.Item1.OrderBy(d => d.Text, StringComparer.OrdinalIgnoreCase))
            {
                window.CompletionList.CompletionData.Add(data);
            }
            window.CompletionList.ListBox.SelectionChanged += (s, e) =>
            {
                if (window.CompletionList.SelectedItem is PythonCompletionData item && item.Description == null)
                {
                    var dispatcher = Dispatcher.CurrentDispatcher;
                    Task.Run(() => CompletionProvider?.GenerateDescription(item.Stub, item.Text,
                        description => dispatcher.BeginInvoke(new Action(() => item.Description = description)),
                        item.IsInstance, null));
                }
            };
            window.Closed += (s, e) =>
            {
                if (CompletionWindow == window)
                {
                    CompletionWindow = null;
                }
            };
            CompletionWindow = window;
            window.CompletionList.SelectItem(word);
            window.Show();
        }

        /// <summary>
        /// Opens a search box over the editor; Enter selects the next occurrence of its text after the
        /// selection (wrapping to the start), Escape closes it.
        /// </summary>
        public void OpenSearchPanel()
        {
            if (_searchPopup == null)
            {
                var searchBox = new System.Windows.Controls.TextBox { MinWidth = 200 };
                _searchPopup = new System.Windows.Controls.Primitives.Popup
                {
                    Child = searchBox,
                    PlacementTarget = _textEditor,
                    Placement = System.Windows.Controls.Primitives.PlacementMode.Top,
                    StaysOpen = false
                };
                searchBox.KeyDown += (s, e) =>
                {
                    if (e.Key == Key.Enter)
                    {
                        FindNext(searchBox.Text);
                        e.Handled = true;
                    }
                    else if (e.Key == Key.Escape)
                    {
                        _searchPopup.IsOpen = false;
                        e.Handled = true;
                    }
                };
            }
            var box = (System.Windows.Controls.TextBox)_searchPopup.Child;
            if (!string.IsNullOrEmpty(_textEditor.SelectedText))
            {
                box.Text = _textEditor.SelectedText;
            }
            _searchPopup.IsOpen = true;
            box.Focus();
            box.SelectAll();
        }

        /// <summary>Selects the next occurrence of <paramref name="search"/> after the selection, wrapping to the start.</summary>
        public bool FindNext(string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return false;
            }
            string text = _textEditor.Text;
            int start = Math.Min(_textEditor.SelectionStart + _textEditor.SelectionLength, text.Length);
            int index = text.IndexOf(search, start, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                index = text.IndexOf(search, StringComparison.OrdinalIgnoreCase);
            }
            if (index < 0)
            {
                return false;
            }
            _textEditor.Select(index, search.Length);
            return true;
        }

        private System.Windows.Controls.Primitives.Popup _searchPopup;


        public void Dispose()
        {
            CompletionWindow?.Close();
            CompletionWindow = null;
            _textEditor.TextArea.TextEntering -= TextArea_TextEntering;
            _textEditor.PreviewKeyDown -= TextEditor_PreviewKeyDown;
        }
    }
}
