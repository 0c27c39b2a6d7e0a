/*
 * Represents one entry in an AvalonEdit completion list. The symbol name is both what the list
 * shows and what gets inserted. The stub and instance flag travel with it, along with a
 * description that code in this assembly can set after construction.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows.Media;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    [Serializable]
    public class PythonCompletionData : ICompletionData
    {

        public PythonCompletionData(string text, string stub, bool isInstance)
        {
            Text = text;
            Stub = stub;
            IsInstance = isInstance;
        }

        public ImageSource Image
        {
            get { return null; }
        }

        public string Text
        {
            get;
            private set;
        }

        public string Stub
        {
            get;
            private set;
        }

        public bool IsInstance
        {
            get;
            private set;
        }

        public object Content
        {
            get { return Text; }
        }

        /// <summary>
        /// Has an internal setter so the completion provider can attach a description it receives
        /// from the scope when it builds the item.
        /// </summary>
        public object Description
        {
            get;
            internal set;
        }

        public double Priority { get { return 0; } }

        /// <summary>
        /// Overwrites the whole segment that AvalonEdit reports as being completed, so the partly
        /// typed word is replaced by the full name instead of having text appended to it.
        /// </summary>
        public void Complete(TextArea textArea, ISegment completionSegment,
            EventArgs insertionRequestEventArgs)
        {
            textArea.Document.Replace(completionSegment, Text);
        }
    }

}
