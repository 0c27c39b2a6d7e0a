using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using System.Windows.Threading;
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
        private readonly DispatcherTimer _syntaxTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };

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

            // As the MapBasic window: '.' completes a table's columns, '(' gives function help, and the editor colours the
            // aliases and column names of the open tables.
            var contextBuilder = new DefaultSQLContextBuilder(_model);
            foreach (var key in new[] { '\f', '\v', (char)0x85, '\t', '\r', '\n', ' ', ',' })
            {
                _editor.IntellisenseContextBuilders.Add(key, new List<IContextBuilder> { contextBuilder });
            }
            _editor.IntellisenseContextBuilders.Add('.', new List<IContextBuilder> { new TableContextBuilder(_model) });
            _editor.IntellisenseContextBuilders.Add('(', new List<IContextBuilder> { new FnContextBuilder(_model, false) });
            _editor.SetKeywordLookup(_model.LookupTable);
            _editor.FollowTables(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _model.Tables.ToList()));
            _model.Tables.CollectionChanged += (s, e) => _editor.FollowTables(e);

            // The view model's notices: a new script's caret place (counted from its end), the focus, and a parse to come.
            _syntaxTimer.Tick += SyntaxTimer_Tick;
            _model.CaretEndPositionChanged += Model_CaretEndPositionChanged;
            _model.PropertyChanged += Model_PropertyChanged;
            _model.NewScriptCommand.Execute(_model.CurrentNewCommandParameter);
            _editor.TextChanged += (s, e) =>
            {
                _model.CurrentScriptText = _editor.TextBox.Text();
                RestartSyntaxTimer();
            };
            _editor.TextBox.PreviewKeyDown += Editor_PreviewKeyDown;
        }

        /// <summary>A new script: the editor shows its text, with the caret where the view model places it.</summary>
        private void Model_CaretEndPositionChanged(object sender, int caretPositionFromEnd)
        {
            _editor.TextBox.Document.Blocks.Clear();
            _editor.TextBox.AppendText(_model.CurrentScriptText ?? string.Empty);
            _editor.TextBox.CaretPosition = _editor.TextBox.Document.ContentEnd;
            _editor.TextBox.SetCaretPositionFromEnd(caretPositionFromEnd);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StartSyntaxTimer")
            {
                RestartSyntaxTimer();
            }
            else if (e.PropertyName == "SetFocusToTextBox")
            {
                _editor.TextBox.Focus();
            }
        }

        private void RestartSyntaxTimer()
        {
            _syntaxTimer.Stop();
            _syntaxTimer.Start();
        }

        /// <summary>The text rested: the view model parses it, so the script's type and the tables it names follow the text.</summary>
        private void SyntaxTimer_Tick(object sender, EventArgs e)
        {
            _syntaxTimer.Stop();
            _model.SetParsedSql(_model.ParseSql(_model.CurrentScriptText));
            _editor.InvalidateSyntax();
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
