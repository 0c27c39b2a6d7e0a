/*
 * Connects a PythonTextEditor to a Python scope for console-style editing. The constructor
 * installs a completion provider for that scope and subscribes to the editor's TextEntering event.
 * The handler opens the completion window after a dot or on Ctrl+Space, subject to two switches.
 * Disposing unsubscribes the handler and disposes the editor.
 */
using System;
using System.Windows.Input;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    internal class PythonConsoleHost : IDisposable
    {
        public PythonConsoleHost(PythonTextEditor textEditor, TeltaTro.Types.ITeltaTroPythonScope scope)
        {
            Editor = textEditor;
            // Field initializers run before the constructor body, so
            // disableAutocompletionForCallables is already true here, and the provider starts by
            // excluding callables.
            Editor.CompletionProvider = new PythonConsoleCompletionDataProvider(scope) { ExcludeCallables = disableAutocompletionForCallables };

            Editor.TextEntering += Editor_TextEntering;
        }

        public bool DisableAutocompletionForCallables
        {
            get
            {
                return disableAutocompletionForCallables;
            }
            set
            {
                // Pushes the new value to the current provider so the property and the provider's
                // ExcludeCallables stay in step.
                if (Editor.CompletionProvider != null)
                {
                    Editor.CompletionProvider.ExcludeCallables = value;
                }
                disableAutocompletionForCallables = value;
            }
        }

        private bool disableAutocompletionForCallables = true;

        public bool AllowFullAutocompletion { get; set; } = true;

        public bool AllowCtrlSpaceAutocompletion { get; set; } = true;

        private bool IsCurrentLineReadOnly
        {
            get
            {
                return false;
            }
        }

        private void Editor_TextEntering(object sender, TextCompositionEventArgs e)
        {
            if (e.Text.Length > 0)
            {
                // Any character other than a letter, digit or underscore is passed to
                // RequestCompletioninsertion.
                if (!char.IsLetterOrDigit(e.Text[0]) && e.Text[0] != '_')
                {
                    Editor.RequestCompletioninsertion(e);
                }
            }

            if (IsCurrentLineReadOnly)
            {
                e.Handled = true;
                return;
            }

            if (e.Text[0] == '.' && AllowFullAutocompletion)
            {
                Editor.ShowCompletionWindow();
            }
            // Modifiers must be exactly Control, so Ctrl+Shift+Space does not match. The event is
            // marked handled even when Ctrl+Space completion is disabled, so the space is never
            // inserted.
            if (e.Text[0] == ' ' && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                if (AllowCtrlSpaceAutocompletion)
                {
                    Editor.ShowCompletionWindow();
                }
            }
        }

        public PythonTextEditor Editor { get; }

        #region IDisposable pattern

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Unsubscribes before disposing the editor, so the handler is no longer called on it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Editor.TextEntering -= Editor_TextEntering;
                    Editor.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion IDisposable pattern
    }
}
