/*
 * Hosts a Python console editor inside a WPF user control and connects it to a Python scope named
 * "PythonConsole" that the application supplies. The constructor creates the editor pad, its
 * context menu and its key handler only when that scope exists. Ctrl+Enter or the Run menu item
 * sends the selection, or the whole text, to the application for execution. Plain Enter on a line
 * starting with "import" runs that line through the scope, and Shift+Enter runs any line that way.
 * A failed run doubles the quotes in the error message, highlights the line when it can be parsed
 * from the message, and prints the message through a MapBasic Print command. Dispose unhooks the
 * key handler and disposes the pad and the scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.Types;
using Microsoft.Win32;
using MIStyle = System.Windows.Controls.Image;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    /// <summary>
    /// Python Console control
    /// </summary>
    internal partial class PythonConsoleUserControl : IDisposable
    {
        #region Program Logic
        
        #region Instance Variables
        /// <summary>
        /// Editor wrapper that holds the text control and the Python text editor; it stays null
        /// when no scope was returned, and Dispose sets it back to null.
        /// </summary>
        private PythonConsolePad _pad;
        /// <summary>
        /// Application instance used for whole-script runs, MapBasic output and docking-window
        /// activation.
        /// </summary>
        private IGartaTix _application;
        /// <summary>
        /// Scope used only for the line-based runs in the key handler; whole-script runs go through
        /// the application instead.
        /// </summary>
        private ITeltaTroPythonScope _scope;        
        #endregion

        #region Public Properties
        /// <summary>
        /// Identifies this console to the docking manager; while it is null, a mouse press does not
        /// change the active window. Dispose clears it.
        /// </summary>
        public IWindowInfo WindowInfo { get; internal set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public PythonConsoleUserControl()
        {
            // Must run first because it creates the grid that the pad's control is added to below.
            InitializeComponent();
            _application = GartaTixApplication.Instance;
            // A null scope leaves the control without an editor, a context menu or a key handler.
            _scope = _application.GetPythonScope("PythonConsole");
            if (_scope != null)
            {
                _pad = new PythonConsolePad(_scope, "Consolas", 14);
                grid.Children.Add(_pad.Control);
                _pad.Control.ToolTip = TeltaTro.Controls.Properties.Resources.PythonConsole_ToolTip;
                InitContextMenu();
                // PreviewKeyDown lets the handler see Enter before the editor inserts a newline;
                // Dispose removes this subscription.
                _pad.PythonTextEditor.PreviewKeyDown += PythonTextEditor_PreviewKeyDown;
            }
        }
        #endregion

        #region Private Methods         
        /// <summary>
        /// Initializes the Context Menu
        /// </summary>
        private void InitContextMenu()
        {
            // The command bindings route the menu items and commands to the handlers below, and
            // they are set on the pad's control, so its Run, Search, Help and Save As items only
            // reach these handlers from inside that control.
            if (_pad.Control != null)
            {
                // Add Command Bindings
                _pad.Control.CommandBindings.Add(new CommandBinding(CustomCommands.CmdRun, new ExecutedRoutedEventHandler(CmdRun)));
                _pad.Control.CommandBindings.Add(new CommandBinding(CustomCommands.CmdSearch, new ExecutedRoutedEventHandler(CmdSearch)));
                _pad.Control.CommandBindings.Add(new CommandBinding(CustomCommands.CmdExtensibilityReference, new ExecutedRoutedEventHandler(CmdExtensibilityReference)));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs, new ExecutedRoutedEventHandler(CmdSaveAs)));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo));
                _pad.Control.CommandBindings.Add(new CommandBinding(ApplicationCommands.SelectAll));                

                // Add the context menu
                var contextMenu = new ContextMenu();
                // InputGestureText only shows "Ctrl+Enter" in the menu; the key combination itself
                // is handled in PythonTextEditor_PreviewKeyDown.
                contextMenu.Items.Add(new MenuItem { Command = CustomCommands.CmdRun, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_RunCommand_Menu_Header, InputGestureText = "Ctrl+Enter", Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Window/python_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.SaveAs, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_SaveAsCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/saveTable_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new Separator());
                // If building the help item throws, for example while creating its image, this
                // block adds neither the item nor its separator, and the rest of the menu is still
                // built.
                try
                {
                    contextMenu.Items.Add(new MenuItem { Command = CustomCommands.CmdExtensibilityReference, Icon = new MIStyle { Source = new BitmapImage(new Uri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images\Application\help_32x32.png", UriKind.RelativeOrAbsolute)) }, Header = TeltaTro.Controls.Properties.Resources.QueryBuilder_Help_ExtensibilityReference_Text });
                    contextMenu.Items.Add(new Separator()); 
                }
                catch 
                { 
                }
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Cut, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_CutCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/cut_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Copy, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_CopyCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/copy_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Paste, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_PasteCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/paste_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new Separator());
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Undo, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_UndoCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/undo_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Redo, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_RedoCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/redo_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.SelectAll, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_SelectAllCommand_Menu_Header, Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Thematics/themeCustomize_16x16.png", UriKind.RelativeOrAbsolute)) } });
                contextMenu.Items.Add(new Separator());
                // As with Run, "Ctrl+F" here is display text only and binds no key.
                contextMenu.Items.Add(new MenuItem { Command = CustomCommands.CmdSearch, Header = TeltaTro.Controls.Properties.Resources.PythonConsole_SearchCommand_Menu_Header, InputGestureText = "Ctrl+F", Icon = new MIStyle { Source = new BitmapImage(new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/find_16x16.png", UriKind.RelativeOrAbsolute)) } });              
                _pad.Control.ContextMenu = contextMenu;
            }
        }

        /// <summary>
        /// Opens the editor's own search panel over the console text.
        /// </summary>
        private void CmdSearch(object sender, ExecutedRoutedEventArgs e)
        {
            _pad.PythonTextEditor.OpenSearchPanel();
        }

        private void CmdExtensibilityReference(object sender, ExecutedRoutedEventArgs e)
        {
            const string extensibilityReferenceHelpRelativePath = @"Documentation\ExtensibilityReferenceHelp.exe";
            // The help executable path is built from the application base directory; if that
            // directory is null, the relative path is passed on unchanged.
            ViewModels.SqlScriptBuilderViewModel.LaunchFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory ?? string.Empty, extensibilityReferenceHelpRelativePath));
        }

        /// <summary>
        /// Run the Command(s)
        /// </summary>
        private void CmdRun(object sender, ExecutedRoutedEventArgs e)
        {
            // A non-empty selection runs alone; otherwise the whole text runs, and text that is
            // empty or whitespace runs nothing.
            var cmd = _pad.Control.SelectionLength > 0 ? _pad.Control.SelectedText : _pad.Control.Text;
            if (!string.IsNullOrWhiteSpace(cmd))
                RunScript(cmd);
        }

        private void CmdSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            // Save As always writes the full text, even when there is a selection, and shows no
            // dialog for blank text.
            string scriptText = _pad.Control.Text;
            if (!string.IsNullOrWhiteSpace(scriptText))
            {
                Microsoft.Win32.SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = TeltaTro.Controls.Properties.Resources.PythonConsole_SaveAs_Dialog_Title;
                saveDialog.Filter = "Python (.py)|*.py";
                saveDialog.OverwritePrompt = true;
                // ShowDialog returns a nullable bool, so a cancel (false) and a null result both
                // skip writing.
                if (saveDialog.ShowDialog() == true)
                {
                    try
                    {
                        // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark.
                        System.IO.File.WriteAllText(saveDialog.FileName, scriptText, Encoding.Unicode);
                    }
                    catch (System.Exception ex)
                    {
                        // A write failure, such as a read-only target, is shown in an error box
                        // titled like the dialog and is not rethrown.
                        MessageBox.Show(ex.Message, saveDialog.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Runs code through the application with a wait cursor; the cursor override in place
        /// before the call is saved and then restored in finally.
        /// </summary>
        private void RunScript(string cmd)
        {
            Cursor prevCursor = Mouse.OverrideCursor;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                _application.ExecutePythonCode(cmd, null);                                   
            }
            catch (System.Exception e)
            {
               // Doubling the quotes lets the message sit inside the MapBasic string literal built
               // below, and the doubled text is also what gets parsed and shown in the highlight.
               var error = e.Message.Replace("\"", "\"\"");
                int? lineNumber, column;
                ParseError(error, out lineNumber, out column);
                // Only the line number is used for highlighting; the column is parsed but ignored
                // here.
                if (lineNumber.HasValue)
                    _pad.HighlightError(lineNumber.Value, error);
                // Run the Map Basic TeltaTro Command.
                // This ensures the exception gets written to the F10 Message window.
                // We can only write text that is valid and does not include the double quotation mark character
                _application.RunMapBasicCommand("Print \"" + error + "\"", false);
            }
            finally
            {
                // Logging in finally records one usage event for every run, whether it succeeds or
                // fails.
                UsageLogger.LogGenericEvent("PYTHON_CONSOLE_EXECUTE", new Dictionary<string, string>
                {
                    {"ScriptRun", "true"}
                });
                
                Mouse.OverrideCursor = prevCursor;
            }
        }

        /// <summary>
        /// Handle any PreviewKeyDown events from the editor
        /// In order to catch most Python syntax error we deal with the key events and not the exceptions thrown.
        /// If we did not preview the key events, we would lose vital information about the Syntax Error.
        /// This way we can parse the exception info ourselves and use a red squiggly to highlight Python syntax errors.
        /// </summary>
        private void PythonTextEditor_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Every key press clears earlier error squiggles before any branch, so a highlight
            // lasts only until the next key.
            _pad.RemoveErrorHighlights();
            if (e.Key == Key.Return)
            {
                // Ctrl+Enter marks the key handled only when something ran, so on blank text the
                // editor still gets the Enter.
                if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl))
                {
                    var cmd = _pad.Control.SelectionLength > 0 ? _pad.Control.SelectedText : _pad.Control.Text;
                    if (!string.IsNullOrWhiteSpace(cmd))
                    {
                        RunScript(cmd);
                        e.Handled = true;
                    }
                }
                else
                {
                    try
                    {
                        // Handle the Shift+Enter (line based only processing)
                        bool shiftKeyDown = e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift);
                        // Uses the selection when there is one; otherwise it uses the line under
                        // the caret.
                        var line = _pad.Control.SelectionLength > 0 ? _pad.Control.SelectedText : _pad.PythonTextEditor.GetCaretLine();
                        // Example: plain Enter on "import os" runs the line and, since Handled
                        // stays false, the editor still inserts the newline; Shift+Enter on "x =
                        // 1" runs it and suppresses the newline.
                        if (!string.IsNullOrWhiteSpace(line) && (line.StartsWith("import",StringComparison.OrdinalIgnoreCase) || shiftKeyDown))
                        {                            
                            // Line runs go straight to the scope, so unlike RunScript they show no
                            // wait cursor and log no usage event.
                            _scope.ExecutePythonCode(line, null);                            
                            // Prevent the tilting sound of text entry
                            if (shiftKeyDown)
                                e.Handled = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Same error path as RunScript: the quote-doubled text is parsed and
                        // highlighted, and the Print command doubles the raw message again on its
                        // own.
                        var error = ex.Message.Replace("\"", "\"\"");
                        int? lineNumber, column;
                        ParseError(error, out lineNumber, out column);
                        if (lineNumber.HasValue)
                            _pad.HighlightError(lineNumber.Value, error);
                        // Run the Map Basic TeltaTro Command.
                        // This ensures the exception gets written to the F10 Message window.
                        // We can only write text that is valid and does not include the double quotation mark character
                        _application.RunMapBasicCommand("Print \"" + ex.Message.Replace("\"", "\"\"") + "\"", false);
                    }                    
                }
            }

            // If the completion window is visible and using Up/Down allow those keys to scroll the completion window list
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                // While a completion popup is open, Up and Down move through its list instead of
                // the caret.
                if (_pad.PythonTextEditor.CompletionWindow != null)
                {
                    _pad.PythonTextEditor.CompletionWindow.CompletionList.HandleKey(e);
                }
                else
                {
                    // Without a popup, the key is left to the editor for normal caret movement.
                    e.Handled = false; // Let the editor handle the key
                }
            }
        }

        /// <summary>
        /// Observe a mouse down event
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // A mouse press makes this console the docking manager's active window, but only when
            // no window is active or a window with a different id is.
            if (this.WindowInfo != null) // Will only be null when used by CustomTab
            {
                var currActiveWindowInfo = _application.DockingManager.ActiveWindow;
                if (currActiveWindowInfo != null)
                {
                    if (currActiveWindowInfo.WindowId != this.WindowInfo.WindowId)
                        _application.DockingManager.ActiveWindow = this.WindowInfo;
                }
                else
                {
                    _application.DockingManager.ActiveWindow = WindowInfo;
                }
            }
        }

        /// <summary>
        /// Replaces the whole editor text; it needs the pad to have been created.
        /// </summary>
        internal void SetText(string text)
        {
            _pad.Control.Text = text;
        }

        /// <summary>
        /// Parse the error message to find the line number and column number to determine the offset off the syntax error
        /// </summary>
        public static void ParseError(string message, out int? lineNumber, out int? column)
        {
            // Both outputs start null, and every path that fails to match or parse leaves them
            // null.
            lineNumber = null;
            column = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(message))
                {
                    // Expects "Name : details", with whitespace on both sides of the colon and the
                    // rest of the message as group 2.
                    var match = Regex.Match(message, @"^(\w+)\s+:\s+(.+)$", RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        string exceptionName = match.Groups[1].ToString();
                        // Only these two Python exception names carry a line and a column; any
                        // other name returns nulls.
                        if (exceptionName.Equals("SyntaxError", StringComparison.OrdinalIgnoreCase) || exceptionName.Equals("IndentationError", StringComparison.OrdinalIgnoreCase))
                        {
                            var fileInfo = match.Groups[2].ToString();
                            if (!string.IsNullOrWhiteSpace(fileInfo))
                            {
                                string[] tokens = fileInfo.Split(',');
                                // At least four comma-separated tokens are required; the third and
                                // fourth, once trimmed, are taken as line and column.
                                if (tokens.Length > 3)
                                {
                                    lineNumber = int.Parse(tokens[2].Trim());
                                    column = int.Parse(tokens[3].Trim());
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // int.Parse throws on non-numeric tokens, and this resets both outputs so the
                // caller sees no position.
                lineNumber = null;
                column = null;
            }
        }
        #endregion        
        #endregion

        #region IDisposable Support

        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Managed cleanup runs only when disposing is true; the fields are cleared on both paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_pad != null)
                    {
                        // Removing the handler first stops key events from reaching a pad that is
                        // being disposed.
                        _pad.PythonTextEditor.PreviewKeyDown -= PythonTextEditor_PreviewKeyDown;
                        _pad.Dispose();
                    }

                    ((IDisposable)_scope)?.Dispose();
                }

                // Nulling these fields releases the references even when disposing is false.
                WindowInfo = null;
                _pad = null;
                _scope = null;

                disposedValue = true;
            }
        }

        /// <summary>
        /// Public entry point that runs the full managed cleanup once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
