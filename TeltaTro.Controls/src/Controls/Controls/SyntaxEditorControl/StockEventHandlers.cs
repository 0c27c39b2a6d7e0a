using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Input;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    /// <summary>
    /// This class is used to handle "Default" state of the editor
    /// Whenever interaction keys are detected, editor is switched to InteractionKeyHandlerState and control is delegated to the same class
    /// Whenever Escape, or Ctrl + Space is pressed, editor is switched to EditorFocusWithPopupInteractionStateHandler state and its keydown handlers are installed for handling user interaction
    /// </summary>
    class DefaultStateEventHandler : IIntellisenseEventHandler
    {
        public bool PreviewKeyDown(object sender, KeyEventArgs args)
        {
            var editor = sender as RichSyntaxEditor;
            if (editor == null) return false;

            // Ctrl+Space asks for suggestions at the caret even when no interaction key was typed.
            if (args.Key == Key.Space && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var context = new IntellisenseContext { InteractionMode = IntellisenseInteractionMode.CtrlSpace };
                IntellisenseHelper.InitializeContext(editor, context, null);
                editor.BuildContext(context);
                editor.ShowIntellisense(context);
                args.Handled = true;
                return true;
            }

            // Escape is consumed here so it does not reach the text box as input.
            if (args.Key == Key.Escape)
            {
                editor.HideIntellisense();
                args.Handled = true;
                return true;
            }

            // Every other key is left for the text box to handle.
            return false;
        }

        /// <summary>
        /// preview textinput event handler
        /// looks for any InteractionKeyEvent and if so, builds the context
        /// Not building context always will overwrite intellisense context in editor used in some other handlers
        /// </summary>
        /// <param name="sender">syntax editor</param>
        /// <param name="args">event args</param>
        /// <returns>keyboard event handling state</returns>
        public bool PreviewTextInput(object sender, TextCompositionEventArgs args)
        {
            var editor = sender as RichSyntaxEditor;
            if (null == editor)
                return false;
            // bail out if the char is not interaction key
            if (args.Text.Length <= 0)
                return false;
            var key = args.Text[0];
            var builders = editor.IntellisenseContextBuilders;

            // Only characters with registered builders start a context; other typing leaves the
            // current context alone.
            if (!builders.TryGetValue(key, out var intellisenseItemSubscribers))
                return false;
            // check if any builder wants to build always
            if (!intellisenseItemSubscribers.Any(builder => builder.BuildAlways))
                return false;
            var context = new IntellisenseContext
                              {
                                  InteractionKeyChar = args.Text[0],
                                  InteractionMode = IntellisenseInteractionMode.InteractionKey
                              };
            // The typed character has not reached the document yet, so it is passed in to be
            // counted as text.
            IntellisenseHelper.InitializeContext(editor, context, args.Text);
            editor.BuildContext(context);
            editor.ShowIntellisense(context);
            // Returns false so the typed character is still inserted.
            return false;
        }
    }
    /// <summary>
    /// This class is used to handle "EditorFocusWithPopupInteractionState" state of the editor
    /// Whenever Intellisense popup is dismissed, editor is switched to "Default" state
    /// This class is responsible for handling all interactions with Intellisense popup
    /// </summary>
    class EditorFocusWithPopupEventHandler : IIntellisenseEventHandler
    {
        /// <summary>
        /// KeyDown event handler - managing list box and other interactions with the help of IntellisenseContext
        /// </summary>
        /// <param name="sender">syntax editor</param>
        /// <param name="args">event args</param>
        /// <returns></returns>
        public bool PreviewKeyDown(object sender, KeyEventArgs args)
        {
            var editor = sender as RichSyntaxEditor;
            if (editor == null) return false;
            // The open popup carries its context in Tag; without one these keys go to the editor
            // as usual.
            var context = editor.IntellisensePopup.Tag as IntellisenseContext;
            if (context != null)
            {
                if (args.Key == Key.Up)
                {
                    // Up from the first item, or with none selected, wraps to the last.
                    if (editor.IntellisenseBox.SelectedIndex <= 0)
                        editor.IntellisenseBox.SelectedIndex = editor.IntellisenseBox.Items.Count - 1;
                    else editor.IntellisenseBox.SelectedIndex--;
                    editor.IntellisenseBox.ScrollIntoView(editor.IntellisenseBox.Items[editor.IntellisenseBox.SelectedIndex]);
                    args.Handled = true;
                    return true;
                }
                else if (args.Key == Key.Down)
                {
                    // Down from the last item wraps to the first.
                    if (editor.IntellisenseBox.SelectedIndex >= (editor.IntellisenseBox.Items.Count - 1))
                        editor.IntellisenseBox.SelectedIndex = 0;
                    else editor.IntellisenseBox.SelectedIndex++;
                    editor.IntellisenseBox.ScrollIntoView(editor.IntellisenseBox.Items[editor.IntellisenseBox.SelectedIndex]);
                    args.Handled = true;
                    return true;
                }
                else if (args.Key == Key.PageUp)
                {
                    ListBoxExtensions.LogicalPageUp(editor.IntellisenseBox);
                    args.Handled = true;
                    return true;
                }
                else if (args.Key == Key.PageDown)
                {
                    ListBoxExtensions.LogicalPageDown(editor.IntellisenseBox);
                    args.Handled = true;
                    return true;
                }
                else if ((args.Key == Key.Enter) || (args.Key == Key.Tab) || (args.Key == Key.Space))
                {
                    // With nothing selected the key falls through and is typed normally.
                    if (editor.IntellisenseBox.SelectedIndex < 0)
                        return false;
                    if (editor.IntellisenseBox.SelectedItem is AutoCompleteItem item)
                    {
                        // Replaces the typed word with the item's template over the range computed
                        // by InitializeContext and puts the caret at the item's CursorPosition.
                        editor.TextBox.ReplaceText(item.Template, context.InsertionStartOffset,
                            context.InsertionEndOffset, context.bTreatOffsetAsLength, item.CursorPosition, true);
                        editor.OnIntellisenseItemSelected(item);
                        args.Handled = true;
                    }
                    editor.HideIntellisense();
                    // Handled only when an item was inserted, so a non-item selection still lets
                    // the key through while the popup closes.
                    return args.Handled;
                }
                else if (args.Key == Key.Escape)
                {
                    editor.HideIntellisense();
                    args.Handled = true;
                    return true;
                }
                else
                {
                    var strKey = RichTextExtension.AsString(args.Key);
                    // Keys that map to more than one character or to a non alphanumeric one close
                    // the list, except Backspace and Shift, which still edit the word.
                    if ((strKey.Length > 1) || (!RichTextExtension.IsAlphaNumericWithSpace(strKey)))
                    {
                        if ((args.Key != Key.Back) && (args.Key != Key.LeftShift) && (args.Key != Key.RightShift))
                        {
                            editor.HideIntellisense();
                            // Left unhandled so the key still reaches the text box after the list
                            // closes.
                            args.Handled = false;
                            return false;
                        }
                    }
                    if (args.Key == Key.Back)
                    {
                        // Backspace has not been applied yet, so the context is rebuilt as if one
                        // character were already deleted and the list refreshed.
                        IntellisenseHelper.InitializeContext(editor, context, "{BACKSPACE}", true);
                        editor.ShowIntellisense(context);
                    }
                }
            }
            return false;
        }

        public bool PreviewTextInput(object sender, TextCompositionEventArgs args)
        {
            var editor = sender as RichSyntaxEditor;
            if (editor == null) return false;
            var context = editor.IntellisensePopup.Tag as IntellisenseContext;
            if (context != null)
            {
                // Refreshes the filter with the typed character before it reaches the document;
                // the interaction key already set is kept.
                IntellisenseHelper.InitializeContext(editor, context, args.Text, true);
                editor.ShowIntellisense(context);
            }
            return false;
        }
    }

    /// <summary>
    /// class to handle method parameters interactions
    /// </summary>
    class ParametersPopupEventHandler : IIntellisenseEventHandler
    {
        /// <summary>
        /// event handler for key down events when parameters popup is active / visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool PreviewKeyDown(object sender, KeyEventArgs args)
        {
            var editor = sender as RichSyntaxEditor;
            if (editor == null) return false;
            var context = editor.ParametersPopup.Tag as IntellisenseContext;
            if (context != null)
            {
                if (args.Key == Key.Up)
                {
                    if (editor.ParametersBox.SelectedIndex <= 0)
                        editor.ParametersBox.SelectedIndex = editor.ParametersBox.Items.Count - 1;
                    else editor.ParametersBox.SelectedIndex--;
                    editor.ParametersBox.ScrollIntoView(editor.ParametersBox.Items[editor.ParametersBox.SelectedIndex]);
                    args.Handled = true;
                    editor.ShowIntellisense(context);
                    return true;
                }
                if (args.Key == Key.Down)
                {
                    if (editor.ParametersBox.SelectedIndex >= (editor.ParametersBox.Items.Count - 1))
                        editor.ParametersBox.SelectedIndex = 0;
                    else editor.ParametersBox.SelectedIndex++;
                    editor.ParametersBox.ScrollIntoView(editor.ParametersBox.Items[editor.ParametersBox.SelectedIndex]);
                    args.Handled = true;
                    editor.ShowIntellisense(context);
                    return true;
                }
                if ((args.Key == Key.Left) || (args.Key == Key.Right))
                {
                    // Left is treated like a backspace; Right adds the next character, so the
                    // context follows the caret's new place.
                    var gesture = "{BACKSPACE}";
                    if (args.Key == Key.Right)
                    {
                        var next = RichTextExtension.GetAdjacentChar(editor.TextBox, LogicalDirection.Forward);
                        gesture = next.ToString();
                    }
                    IntellisenseHelper.InitializeContext(editor, context, gesture, true);
                    editor.ShowIntellisense(context);
                    // Arrows are not marked handled, so the caret still moves after the context is
                    // rebuilt.
                    return true;
                }
                var strKey = RichTextExtension.AsString(args.Key);
                if ((strKey.Length > 1) || (!IsChar(strKey)))
                {
                    // Comma stays allowed because it moves to the next parameter instead of
                    // closing the hint.
                    if ((args.Key != Key.Back) && (args.Key != Key.LeftShift) && 
                        (args.Key != Key.RightShift) && (args.Key != Key.OemComma))
                    {
                        editor.HideParametersBox();
                        return false;
                    }
                }
                if (args.Key == Key.Back)
                {
                    var caret = RichTextExtension.GetAdjacentChar(editor.TextBox, LogicalDirection.Backward);
                    {
                        // Deleting the interaction character that opened the hint, such as the
                        // opening bracket, closes it.
                        if (caret == context.InteractionKeyChar)
                        {
                            editor.HideParametersBox();
                            return false;
                        }
                        IntellisenseHelper.InitializeContext(editor, context, "{BACKSPACE}", true);
                        editor.ShowIntellisense(context);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// utility method check is text is valid for parameter or not
        /// valid text means alphanumeric strings with spaces and comma
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        private static bool IsChar(string strToCheck)
        {
            // Matches alphanumerics, white space and commas only; an empty string also matches.
            var rStr = new Regex("^[a-zA-Z0-9\\s,]*$");
            return rStr.IsMatch(strToCheck);
        }

        /// <summary>
        /// event handler for textinput events when parameters popup is active / visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool PreviewTextInput(object sender, TextCompositionEventArgs args)
        {
            var editor = sender as RichSyntaxEditor;
            if (editor == null) return false;
            // Typing the closing bracket ends the call, so the hint closes and the character is
            // still inserted.
            if (args.Text.Equals(")"))
            {
                editor.HideParametersBox();
                return false;
            }
            var context = editor.ParametersPopup.Tag as IntellisenseContext;
            if (context != null)
            {
                IntellisenseHelper.InitializeContext(editor, context, args.Text, true);
                char[] charSeparators = new[] {','};
                // The number of commas in the typed arguments gives the current parameter.
                // Example: "a, b" splits into 2 tokens, so index 1 is highlighted.
                var tokens = context.CompletionWord.Split(charSeparators);

                var index = editor.ParametersBox.SelectedIndex;
                // With no selection the first overload is used.
                if (index < 0)
                    index = 0;
                // More arguments than the selected overload has parameters, or no overloads at
                // all, closes the hint.
                if ((context.ParameterListItems.Count <= 0) ||
                    (tokens.Length > context.ParameterListItems[index].Parameters.Count))
                {
                    editor.HideParametersBox();
                    return false;
                }
                // Clears the highlight on every overload so only the selected one shows a current
                // parameter.
                foreach (var item in context.ParameterListItems)
                    item.CurrentParameterIndex = -1;

                context.ParameterListItems[index].CurrentParameterIndex = tokens.Length - 1;
                editor.ShowIntellisense(context);
            }
            return false;
        }
    }
}
