using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using TeltaTro.Controls.Controls;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls
{
    /// <summary>
    /// The SQL window's document: a syntax editor with its output, recent-items and message panels over the SQL script builder's view model.
    /// </summary>
    public class SqlQueryBuilder : UserControl
    {
        private readonly RichSyntaxEditor _editor = new RichSyntaxEditor();
        private readonly SqlScriptBuilderViewModel _model;

        /// <summary>
        /// The editor completes from the view model of the application's catalog (its open tables and their
        /// columns, keywords and functions); it starts on a new Select script, and Ctrl+Enter runs the script.
        /// </summary>
        public SqlQueryBuilder(ITeltaTroApplication application, ICatalog catalog)
        {
            // The SQL window's panels: the output bar (Execute, Map) above the editor, the recent items beside it and the messages below.
            var output = new QueryOutputControl();
            var tokens = new TokensPanelControl { TargetEditor = _editor, Width = 160 };
            var messages = new QueryMessagePanel { Height = 80 };
            DockPanel.SetDock(output, Dock.Top);
            DockPanel.SetDock(tokens, Dock.Right);
            DockPanel.SetDock(messages, Dock.Bottom);
            Content = new DockPanel { Children = { output, tokens, messages, _editor } };
            _model = new SqlScriptBuilderViewModel(application, catalog);
            DataContext = _model;

            var contextBuilder = new DefaultSQLContextBuilder(_model);
            foreach (var key in new[] { '\f', '\v', (char)0x85, '\t', '\r', '\n', ' ', ',' })
            {
                _editor.IntellisenseContextBuilders.Add(key, new List<IContextBuilder> { contextBuilder });
            }
            _editor.SetKeywordLookup(_model.LookupTable);

            _model.NewScriptCommand.Execute(_model.CurrentNewCommandParameter);
            _editor.TextBox.Document.Blocks.Clear();
            _editor.TextBox.AppendText(_model.CurrentScriptText ?? string.Empty);
            _editor.TextChanged += (s, e) => _model.CurrentScriptText = _editor.TextBox.Text();
            _editor.TextBox.PreviewKeyDown += Editor_PreviewKeyDown;
        }

        /// <summary>The RichTextBox of the editor.</summary>
        public RichTextBox TextBox => _editor.TextBox;

        private void Editor_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && (Keyboard.Modifiers & ModifierKeys.Control) != 0 && !_editor.HasOpenIntellisenseBox())
            {
                _model.CurrentScriptText = _editor.TextBox.Text();
                if (_model.ExecuteScriptCommand.CanExecute(null))
                {
                    _model.ExecuteScriptCommand.Execute(null);
                }
                e.Handled = true;
            }
        }

        /// <summary>Gives the editor the MapBasic window's font and text colour.</summary>
        public void SetFont(FontFamily fontFamily, double fontSize, FontStyle fontStyle, FontWeight fontWeight, Brush foreground)
        {
            if (fontFamily != null)
            {
                _editor.TextBox.FontFamily = fontFamily;
            }
            if (fontSize > 0)
            {
                _editor.TextBox.FontSize = fontSize;
            }
            _editor.TextBox.FontStyle = fontStyle;
            _editor.TextBox.FontWeight = fontWeight;
            if (foreground != null)
            {
                _editor.TextBox.Foreground = foreground;
            }
            _editor.InvalidateSyntax();
        }

        /// <summary>Applies the preferences again: the syntax colouring is redone.</summary>
        public void ApplyPreferences()
        {
            _editor.InvalidateSyntax();
        }
    }
}
