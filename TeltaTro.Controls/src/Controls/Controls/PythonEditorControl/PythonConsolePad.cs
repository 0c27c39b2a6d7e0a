/*
 * Builds a Python console editor on an AvalonEdit TextEditor and manages error marking on it. The
 * constructor configures the control, wraps it in a PythonTextEditor, attaches a PythonConsoleHost
 * for the given scope, installs a text marker service and loads syntax highlighting from an
 * embedded resource. HighlightError and RemoveErrorHighlights add and clear red squiggly markers
 * through that service. The static ParseError pulls a line and column out of a syntax or
 * indentation error message, and a caller can pass these to HighlightError.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Rendering;
using TeltaTro.Types;
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Xml;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    internal class PythonConsolePad : IDisposable
    {
        private IServiceContainer _services;
        private TeltaTro.Controls.Controls.PythonEditorControl.TextMarker.ITextMarkerService _textMarkerService;

        public PythonTextEditor PythonTextEditor { get; }

        public PythonConsoleHost Host { get; }

        public PythonConsolePad(TeltaTro.Types.ITeltaTroPythonScope scope, string fontFamily = "Consolas", int fontSize = 14)
        {
            Control = new TextEditor()
            {
                FontFamily = new FontFamily(fontFamily),
                FontSize = fontSize,
                ShowLineNumbers = true,
                WordWrap = true,
                Background = Brushes.Transparent
            };

            Control.Options.IndentationSize = 4;
            Control.Options.ConvertTabsToSpaces = true;

            // The host needs the wrapped editor, so PythonTextEditor must be created first.
            PythonTextEditor = new PythonTextEditor(Control);
            Host = new PythonConsoleHost(PythonTextEditor, scope);

            InitializeTextMarkerService();

            InitializeSyntaxHighliting();
        }

        public TextEditor Control { get; }

        private void InitializeSyntaxHighliting()
        {
            IHighlightingDefinition customHighlighting;

            // If the resource is missing this throws, which makes the constructor fail.
            using (Stream s = typeof(PythonConsolePad).Assembly.GetManifestResourceStream("TeltaTro.Controls.Resources.Python.xshd"))
            {
                if (s == null)
                {
                    throw new InvalidOperationException("Could not find embedded resource");
                }
                using (XmlTextReader reader = new XmlTextReader(s))
                {
                    customHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);
                }
            }

            // Registers on the shared HighlightingManager.Instance, so each new pad registers the
            // definition again under the same name.
            HighlightingManager.Instance.RegisterHighlighting("Python Highlighting", new string[] { ".cool" }, customHighlighting);

            Control.SyntaxHighlighting = customHighlighting;
        }

        private void InitializeTextMarkerService()
        {
            // The same service object both paints marker backgrounds and transforms line text, so
            // it is added to both TextView lists.
            var textMarkerService = new TeltaTro.Controls.Controls.PythonEditorControl.TextMarker.TextMarkerService(Control.Document);
            Control.TextArea.TextView.BackgroundRenderers.Add(textMarkerService);
            Control.TextArea.TextView.LineTransformers.Add(textMarkerService);
            // The service is published in the document's container only when one is returned.
            // _textMarkerService keeps a direct reference either way.
            _services = (IServiceContainer)Control.Document.ServiceProvider.GetService(typeof(IServiceContainer));
            if (_services != null)
            {
                _services.AddService(typeof(TeltaTro.Controls.Controls.PythonEditorControl.TextMarker.ITextMarkerService), textMarkerService);
            }

            _textMarkerService = textMarkerService;
        }

        /// <summary>
        /// If creating or configuring the marker throws, for example for an offset outside the
        /// document, every marker is removed instead and nothing reaches the caller.
        /// </summary>
        public void HighlightError(int startOffset, int length, string toolTip = null)
        {
            try
            {
                var textMarker = _textMarkerService.Create(startOffset, length);
                textMarker.MarkerTypes = TeltaTro.Controls.Controls.PythonEditorControl.TextMarker.TextMarkerTypes.SquigglyUnderline;
                textMarker.MarkerColor = Colors.Red;
                textMarker.ToolTip = toolTip;
            }
            catch
            {
                RemoveErrorHighlights();
            }
        }

        /// <summary>
        /// Line numbers are one-based, as with AvalonEdit's GetLineByNumber. A number outside the
        /// document throws there, which clears every marker.
        /// </summary>
        public void HighlightError(int lineNumer, string toolTip = null)
        {
            try
            {
                var line = Control.Document.GetLineByNumber(lineNumer);
                if (line != null)
                {
                    HighlightError(line.Offset, line.Length, toolTip);
                }
            }
            catch
            {
                RemoveErrorHighlights();
            }
        }

        public void RemoveErrorHighlights()
        {
            try
            {
                // The always-true predicate removes every marker the service holds.
                _textMarkerService.RemoveAll(m => true);
            }
            catch
            { }
        }

        public static void ParseError(string message, out int? lineNumber, out int? column)
        {
            lineNumber = null;
            column = null;
            try
            {
                // sometimes we see unexplained null messages, lets quietly return.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    // First look for syntax error or indendation error.
                    var regexMatch = Regex.Match(message, @"^(\w+)\s+:\s+(.+)$", RegexOptions.IgnoreCase);
                    if (regexMatch.Success)
                    {
                        string errorConstruct = regexMatch.Groups[1].ToString();
                        if (errorConstruct.Equals("SyntaxError", StringComparison.OrdinalIgnoreCase) ||
                            errorConstruct.Equals("IndentationError", StringComparison.OrdinalIgnoreCase))
                        {
                            string actualMessage = regexMatch.Groups[2].ToString();

                            if (!string.IsNullOrWhiteSpace(actualMessage))
                            {
                                var messageParts = actualMessage.Split(',');
                                if (messageParts.Length > 3)
                                {
                                    lineNumber = int.Parse(messageParts[2].Trim());
                                    column = int.Parse(messageParts[3].Trim());
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                lineNumber = null;
                column = null;
            }
        }

        #region IDisposable pattern

        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clears the markers and unregisters the marker service from the document's
                    // container before the host and editor are disposed.
                    RemoveErrorHighlights();

                    _services?.RemoveService(typeof(TeltaTro.Controls.Controls.PythonEditorControl.TextMarker.ITextMarkerService));
                    Host.Dispose();
                    PythonTextEditor.Dispose();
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
