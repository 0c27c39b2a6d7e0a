// Stand-in for AvalonEdit (not served): the editor control, its text area, caret and options, built on the
// standard WPF TextBox (plain text, no folding or rendering layers).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>Editor options.</summary>
    public class TextEditorOptions
    {
        public int IndentationSize { get; set; } = 4;

        public bool ConvertTabsToSpaces { get; set; }
    }

    /// <summary>The editor control: a text area over a document.</summary>
    public class TextEditor : ContentControl
    {
        private IHighlightingDefinition _syntaxHighlighting;

        public TextEditor()
        {
            // The content is a plain WPF TextBox rather than AvalonEdit's own rendered text view,
            // so there are no folding, margins or rendering layers.
            TextArea = new TextArea(new TextDocument()) { Options = Options };
            Content = TextArea.TextBox;
            Focusable = false;
        }

        public TextArea TextArea { get; }

        public TextDocument Document => TextArea.Document;

        public TextEditorOptions Options { get; } = new TextEditorOptions();

        /// <summary>
        /// Only stores the flag; no line number margin is shown, unlike AvalonEdit.
        /// </summary>
        public bool ShowLineNumbers { get; set; }

        public bool WordWrap
        {
            get => TextArea.TextBox.TextWrapping == TextWrapping.Wrap;
            set => TextArea.TextBox.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap;
        }

        public bool IsReadOnly
        {
            get => TextArea.TextBox.IsReadOnly;
            set => TextArea.TextBox.IsReadOnly = value;
        }

        /// <summary>
        /// The definition is only stored and never applied, so the text shows in one color, where
        /// AvalonEdit colors it by the definition's rules.
        /// </summary>
        public IHighlightingDefinition SyntaxHighlighting
        {
            get => _syntaxHighlighting;
            set => _syntaxHighlighting = value;
        }

        public string Text
        {
            get => Document.Text;
            set => Document.Text = value;
        }

        public string SelectedText => TextArea.TextBox.SelectedText;

        /// <summary>
        /// SelectionStart and SelectionLength are read-only here; in AvalonEdit both can be set.
        /// </summary>
        public int SelectionStart => TextArea.TextBox.SelectionStart;

        public int SelectionLength => TextArea.TextBox.SelectionLength;

        public int CaretOffset
        {
            get => TextArea.Caret.Offset;
            set => TextArea.Caret.Offset = value;
        }

        public int LineCount => Document.LineCount;

        public void SelectAll() => TextArea.TextBox.SelectAll();

        public void Select(int start, int length) => TextArea.TextBox.Select(start, length);

        public void ScrollToEnd() => TextArea.TextBox.ScrollToEnd();

        public void Clear() => Document.Text = string.Empty;

        public void AppendText(string text) => Document.Insert(Document.TextLength, text);
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>The caret of a text area.</summary>
    public class Caret
    {
        private readonly TextArea _textArea;

        internal Caret(TextArea textArea)
        {
            _textArea = textArea;
        }

        public int Offset
        {
            get => _textArea.TextBox.CaretIndex;
            set => _textArea.TextBox.CaretIndex = Math.Max(0, Math.Min(value, _textArea.Document.TextLength));
        }

        /// <summary>1-based line of the caret.</summary>
        public int Line => _textArea.Document.GetLineByOffset(Offset).LineNumber;

        /// <summary>1-based column of the caret.</summary>
        public int Column => Offset - _textArea.Document.GetLineByOffset(Offset).Offset + 1;
    }

    /// <summary>The editing surface: a text box kept in step with the document.</summary>
    public class TextArea
    {
        private bool _syncing;

        public TextArea(TextDocument document)
        {
            Document = document;
            Caret = new Caret(this);
            TextView = new Rendering.TextView(document);
            TextBox = new TextBox
            {
                AcceptsReturn = true,
                AcceptsTab = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            TextBox.TextChanged += (s, e) =>
            {
                if (_syncing) return;
                _syncing = true;
                Document.Text = TextBox.Text;
                _syncing = false;
            };
            Document.TextChanged += (s, e) =>
            {
                if (_syncing) return;
                _syncing = true;
                int caret = TextBox.CaretIndex;
                TextBox.Text = Document.Text;
                TextBox.CaretIndex = Math.Min(caret, TextBox.Text.Length);
                _syncing = false;
            };
            TextBox.PreviewTextInput += (s, e) =>
            {
                TextEntering?.Invoke(this, e);
                if (!e.Handled && Options != null && Options.ConvertTabsToSpaces && e.Text == "\t")
                {
                    e.Handled = true;
                    Document.Insert(Caret.Offset, new string(' ', Options.IndentationSize));
                }
            };
            TextBox.TextInput += (s, e) => TextEntered?.Invoke(this, e);
        }

        /// <summary>The WPF text box that shows and edits the text.</summary>
        public TextBox TextBox { get; }

        public TextDocument Document { get; }

        public Caret Caret { get; }

        public Rendering.TextView TextView { get; }

        public TextEditorOptions Options { get; set; }

        /// <summary>Raised before typed text goes in; setting Handled stops it.</summary>
        public event TextCompositionEventHandler TextEntering;

        /// <summary>Raised after typed text went in.</summary>
        public event TextCompositionEventHandler TextEntered;

        public string SelectedText => TextBox.SelectedText;

        public void Focus() => TextBox.Focus();
    }
}
