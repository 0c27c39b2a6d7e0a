/*
 * Works out, from the text before the caret in the current Run, which word is being completed and
 * which word comes before it, and stores both in an IntellisenseContext together with insertion
 * pointers and offsets. The editor's key handlers call it on Ctrl+Space, on typed text, and on
 * backspace or arrow keys, passing either the text that has not been inserted yet or the
 * "{BACKSPACE}" marker. Callers then hand the context to BuildContext or ShowIntellisense. The
 * context is overwritten in place, so a context kept by a popup is refreshed on each call.
 */
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    /// <summary>
    /// class to provide some common functionality for all intellisense related classes
    /// </summary>
    static class IntellisenseHelper
    {
        /// <summary>
        /// utility method to initialize intellisense context
        /// </summary>
        /// <param name="editor">editor exposing the intellisense</param>
        /// <param name="context">context to hold various interaction information</param>
        /// <param name="additionalText">additional text to refine context</param>
        /// <param name="isInteractionKeyCharInitialized">bool to check if editor context has parameter keys</param>
        public static void InitializeContext(RichSyntaxEditor editor, IntellisenseContext context, string additionalText = null, bool isInteractionKeyCharInitialized = false)
        {
            // Set only when no interaction key is found and no text comes before the caret's Run;
            // it then forces the completion word to start at the beginning of the run.
            var isLineEmpty = false;

            if (editor.TextBox.CaretPosition == null)
                return;

            var caret = editor.TextBox.CaretPosition;
            // A null context returns before anything is written; every other call resets the
            // fields below, so results from an earlier call never carry over.
            if (context == null) return;

            context.InsertionStartPointer = caret;
            context.InsertionEndPointer = caret;
            context.CompletionWord = string.Empty;
            context.ContextualWord = string.Empty;

            // For backspace the caret moves back one insertion position, so the character about to
            // be deleted drops out; the pointers set above still hold the original caret.
            if (!string.IsNullOrEmpty(additionalText) && additionalText.Equals("{BACKSPACE}"))
                caret = editor.TextBox.CaretPosition.GetNextInsertionPosition(LogicalDirection.Backward);

            if (null == caret) return;

            var offset = editor.TextBox.Document.ContentStart.GetOffsetToPosition(caret);
            context.InsertionStartOffset = offset;
            context.InsertionEndOffset = offset;

            var textBeforeCaret = caret.GetTextInRun(LogicalDirection.Backward);
            // Typed text has not reached the document during preview input, so it is appended
            // here; e.g. "foo.b" plus "a" gives "foo.ba".
            if (!string.IsNullOrEmpty(additionalText) && !additionalText.Equals("{BACKSPACE}"))
                textBeforeCaret += additionalText;
            // Null when the caret is not inside a Run; the insertion pointers and offsets then
            // keep the caret values set above.
            var parentRun = caret.Parent as Run;

            if (textBeforeCaret.Length > 0)
            {
                var interactionKey = '\n';
                var key = '\n';
                // With a preset interaction key, the scan looks only for that character; otherwise
                // it stops at the nearest character registered in IntellisenseContextBuilders, and
                // i ends at -1 when nothing matches.
                if (isInteractionKeyCharInitialized)
                    interactionKey = context.InteractionKeyChar;
                var i = 0;
                for (i = textBeforeCaret.Length - 1; i >= 0; i--)
                {
                    key = textBeforeCaret[i];
                    if (isInteractionKeyCharInitialized)
                    {
                        if (key != context.InteractionKeyChar)
                            continue;
                        break;
                    }
                    if (!editor.IntellisenseContextBuilders.Keys.Contains(key)) continue;
                    interactionKey = key;
                    break;
                }
                // special case, if we can't find a single word separator character and it's an empty line
                // don't query
                if (i == -1 && parentRun != null)
                {
                    // No key was found: if the range between the run start and the document start
                    // holds no text, the line is treated as empty, and the key becomes the same
                    // newline used as the default.
                    var sumOfTextBeforeParentRun = new TextRange(parentRun.ContentStart, editor.TextBox.Document.ContentStart);
                    var sumOfTextBeforeParentRunLength = sumOfTextBeforeParentRun.Text.Length;

                    // Look for beginning of line
                    if (sumOfTextBeforeParentRunLength <= 0)
                    {
                        var ascii = (char) 10;
                        key = ascii;
                        interactionKey = ascii;
                        // any word will fail to match the display intellisense criteria - fail as fast as possible
                        isLineEmpty = true;
                    }
                }
                // The completion word starts just after the key; for "foo.ba" with '.' registered,
                // i is 3 and startOffset is 4.
                var startOffset = i + 1;
                if (isLineEmpty) startOffset = 0;

                if (parentRun != null)
                {
                    context.InsertionStartPointer = parentRun.ContentStart.GetPositionAtOffset(startOffset, LogicalDirection.Forward);
                    // Without extra text the caret already ends the word, so pointer offsets are
                    // used; these count TextPointer symbols, including element boundaries, not
                    // only characters.
                    if (context.InsertionStartPointer != null && string.IsNullOrEmpty(additionalText))
                    {
                        context.InsertionEndPointer = caret;
                        context.InsertionStartOffset = editor.TextBox.Document.ContentStart.
                            GetOffsetToPosition(context.InsertionStartPointer);
                        context.InsertionEndOffset = editor.TextBox.Document.ContentStart.
                            GetOffsetToPosition(context.InsertionEndPointer);
                    }
                    else
                    {
                        // With extra text (typed characters or the backspace marker) the offsets
                        // are rebuilt from plain text lengths, and bTreatOffsetAsLength is set for
                        // later consumers; e.g. 10 characters before the run, startOffset 4 and a
                        // 6-character text give start 14 and end 16.
                        var sumOfTextBeforeParentRun = new TextRange(editor.TextBox.Document.ContentStart,
                                                                    parentRun.ContentStart);
                        var sumOfTextBeforeParentRunLength = sumOfTextBeforeParentRun.Text.Length;
                        context.InsertionStartOffset = sumOfTextBeforeParentRunLength + startOffset;
                        context.InsertionEndOffset = context.InsertionStartOffset + textBeforeCaret.Length - startOffset;
                        context.bTreatOffsetAsLength = true;
                    }
                }

                // Gives "ba" in the example above, or the whole text when no key was found.
                context.CompletionWord = textBeforeCaret.Remove(0, startOffset);

                if (!isInteractionKeyCharInitialized)
                context.InteractionKeyChar = interactionKey;

                if (i >= 0)
                {
                    // Text before the key; its last separator-delimited word becomes the
                    // contextual word, which is "foo" in the example.
                    var restOfText = textBeforeCaret.Remove(i);

                    if (!string.IsNullOrWhiteSpace(restOfText))
                    {
                        var words = restOfText.Split(editor.WordSeparationChars.ToArray());
                        if (words.Length > 0 && !string.IsNullOrWhiteSpace(words[words.Length - 1]))
                        {
                            context.ContextualWord = words[words.Length - 1];
                        }
                    }

                    // Fallback when nothing usable comes before the key in this run: a previous
                    // Run coloured differently from both the editor's Foreground and the literal
                    // syntax colour is treated as a highlighted token and used whole as the
                    // contextual word.
                    if ((string.IsNullOrWhiteSpace(restOfText) || string.IsNullOrEmpty(context.ContextualWord)) &&
                        parentRun != null && parentRun.PreviousInline is Run)
                    {
                        var prev = parentRun.PreviousInline as Run;
                        var srcColor = prev.Foreground as SolidColorBrush;
                        if (srcColor != null)
                        {
                            var editorBackgroundCOlor = editor.Foreground as SolidColorBrush;
                            if (editorBackgroundCOlor != null)
                            {
                                if (srcColor.Color != editorBackgroundCOlor.Color &&
                                    srcColor.Color != IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Literals))
                                {
                                    context.ContextualWord = prev.Text;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty text before the caret leaves both words empty.
                context.CompletionWord = "";
                context.ContextualWord = "";
            }
        }
    }
}
