/*
 * Works out SQL suggestions from the text before the caret, without relying on the key that was
 * just pressed. If that text ends in a comma inside an unclosed call, it walks back over
 * parentheses to find the function name and hands off to FnContextBuilder. Otherwise it classifies
 * the statement and picks a clause keyword present in the text, in a fixed priority order. It then
 * reruns KeywordContextBuilder with that keyword and a faked space key. A few positions inside an
 * open parenthesis are filled directly with column, function and operator groups, and
 * InteractionKeyChar is overwritten temporarily while delegating.
 */
using System;
using System.Linq;
using System.Windows.Documents;
using TeltaTro.Controls.ViewModels;
using ScriptType = TeltaTro.Types.ScriptType;

namespace TeltaTro.Controls.Controls
{
    using TeltaTro.Controls.Controls.SyntaxEditorControl;

    /// <summary>
    /// Builds the current context by working backwards from the last key pressed.
    /// </summary>
    internal class ReverseLookupContextBuilder : SyntaxEditorControl.IContextBuilder
    {
        private readonly SqlScriptBuilderViewModel _provider;

        public ReverseLookupContextBuilder(SqlScriptBuilderViewModel provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// Returns the word just before the last unclosed '(' in text, or null. If the last '(' is
        /// already closed by a later ')', lastIndex is set to that '(' so the caller can cut the
        /// text there and retry; in every other case lastIndex is 0. Example: "f(g(x)" yields null
        /// with lastIndex 3; retried on "f(g", it yields "f".
        /// </summary>
        private string GetLastFunctionName(string text, out int lastIndex)
        {
            string lastWord = null;
            lastIndex = 0;
            try
            {
                int idx = text.LastIndexOf('(');
                // A '(' at position 0 is skipped, which also keeps idx - 1 below from going
                // negative.
                if (idx > 0)
                {
                    if (text.LastIndexOf(')') < idx)
                    {
                        // The name starts just after the last separator before '(', or at the
                        // start of the text when there is none.
                        int idxOfFunc = text.LastIndexOfAny(RichTextExtension.DefaultWordSeparatorChars.ToArray(), idx - 1);
                        idxOfFunc = (idxOfFunc >= 0) ? idxOfFunc + 1 : 0;

                        lastWord = text.Substring(idxOfFunc, idx - idxOfFunc);
                    }
                    else
                        lastIndex = idx;
                }
            }
            catch
            {
                // Any failure is reported as no function name, with lastIndex left at whatever was
                // already set.
                lastWord = null;
            }
            return lastWord;
        }

        /// <summary>
        /// Unlike KeywordContextBuilder, this method checks neither InteractionKeyChar nor
        /// ContextualWord and derives the keyword itself. Nothing further happens when the text
        /// before the caret is blank.
        /// </summary>
        public void BuildContext(SyntaxEditorControl.RichSyntaxEditor editor, IntellisenseContext iContext)
        {
            if (iContext == null)
                return;

            // Cleared before any inspection, so a call that matches no clause leaves an empty
            // list.
            iContext.AutoCompleteItems.Clear();

            TextRange textRange = new TextRange(editor.TextBox.Document.ContentStart, editor.TextBox.CaretPosition);
            string selectedText = textRange.Text;
            if (!String.IsNullOrWhiteSpace(selectedText))
            {
                // TrimEnd with no characters trims whitespace, so "max(a, " counts as ending with
                // a comma.
                string tText = selectedText.TrimEnd(Array.Empty<char>());
                if (tText.Length > 0 && tText[tText.Length - 1] == ',')
                {
                    // if it is a comma, check out if it belongs to a function
                    try
                    {
                        // Example: "select max(a," becomes "select max(a", and the loop below then
                        // finds "max".
                        tText = tText.TrimEnd(',');
                        int lastIndex = tText.Length;
                        string lastFuncName = null;
                        // Each pass cuts the text at the last closed '(' and looks again. The new
                        // length is always smaller than the last, so the loop ends once a name is
                        // found or no usable '(' remains.
                        do
                        {
                            tText = tText.Substring(0, lastIndex);
                            lastFuncName = GetLastFunctionName(tText, out lastIndex);

                        } while (lastFuncName == null && lastIndex > 0);
                        if (!String.IsNullOrWhiteSpace(lastFuncName))
                        {
                            // The function builder is given a '(' key and the function name as the
                            // contextual word.
                            char originalKey = iContext.InteractionKeyChar;
                            iContext.InteractionKeyChar = '(';
                            iContext.ContextualWord = lastFuncName;

                            // Created with buildAlways set to true for this comma lookup.
                            FnContextBuilder iContextHandler = new FnContextBuilder(_provider, buildAlways: true);
                            iContextHandler.BuildContext(editor, iContext);
                            // Only a handled result returns here; otherwise, including after an
                            // exception, processing falls through to the clause keyword lookup.
                            if (iContextHandler.Handled)
                            {
                                Handled = iContextHandler.Handled;
                                iContext.InteractionKeyChar = originalKey;
                                return;
                            }
                        }
                    }
                    catch
                    {
                    }
                }


                int lastIndexEnd = selectedText.Length;
                // One keyword builder instance serves whichever branch runs, and its Handled is
                // copied at the end.
                KeywordContextBuilder iContextHandlerKw = new KeywordContextBuilder(_provider);
                char originalKey1 = iContext.InteractionKeyChar;
                // KeywordContextBuilder ignores every key except a space, so a space is faked for
                // the calls it receives.
                iContext.InteractionKeyChar = ' ';
                ScriptType scriptType = _provider.GetIntellisenseContext(selectedText);
                // Within each statement kind, the checks ask whether a keyword appears anywhere
                // before the caret, tried in a fixed order, rather than which one is nearest.
                // Example: "select a from t where b = 1 order by " matches ORDER BY first, so the
                // "by" list is built.
                if (scriptType == ScriptType.Select)
                {
                    int pos = 0;
                    if (selectedText.LastIndexOf("group by", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0 ||
                        selectedText.LastIndexOf("order by", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "by";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if ((pos = selectedText.LastIndexOf("where", lastIndexEnd, StringComparison.OrdinalIgnoreCase)) >= 0)
                    {
                            // If the last '(' comes after WHERE and no ')' follows it, the caret
                            // is inside an argument list. In that case columns, defines,
                            // functions, operators and keywords are added directly.
                            var idx1 = selectedText.LastIndexOf("(", lastIndexEnd);
                            bool isInsideParameter = selectedText.LastIndexOf(")", lastIndexEnd) < idx1 && idx1 > pos;
                            if (isInsideParameter)
                        {
                                _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, ScriptType.Select, null);
                                _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.GenericDefines, iContext.AutoCompleteItems, 4, ScriptType.Select, null);
                                _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                                _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, iContext.AutoCompleteItems, 5, ScriptType.Select, null);
                                _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        }
                        else
                        {
                            // Outside parentheses, the keyword builder re-reads the prefix and may
                            // add value suggestions after a trailing operator.
                            iContext.ContextualWord = "where";
                            iContextHandlerKw.BuildContext(editor, iContext);
                        }
                    }
                    else if (selectedText.LastIndexOf("from", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "from";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }

                    else if (selectedText.LastIndexOf("for", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "for";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if ( (pos = selectedText.LastIndexOf("select", lastIndexEnd, StringComparison.OrdinalIgnoreCase)) >= 0)
                    {
                        // The same argument-list test is used, measured from the last SELECT
                        // instead of WHERE.
                        var idx1 = selectedText.LastIndexOf("(", lastIndexEnd);
                        bool isInsideParameter = selectedText.LastIndexOf(")", lastIndexEnd) < idx1 && idx1 > pos;

                        if (isInsideParameter)
                            {
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.GenericDefines, iContext.AutoCompleteItems, 4, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, iContext.AutoCompleteItems, 5, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);

                        }
                        else
                        {
                            // Outside parentheses, the SELECT column list is built by the keyword
                            // builder.
                            iContext.ContextualWord = "select";
                            iContextHandlerKw.BuildContext(editor, iContext);
                        }
                    }
                }
                else if (scriptType == ScriptType.Update)
                {
                    // For UPDATE, DropIndex takes priority, then WHERE, SET and UPDATE.
                    if (selectedText.LastIndexOf("DropIndex", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "DropIndex";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("where", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "where";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("set", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "set";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("update", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "update";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                }
                else if (scriptType == ScriptType.Delete)
                {
                    // For DELETE, the order is DropIndex, WHERE, FROM and then DELETE.
                    if (selectedText.LastIndexOf("DropIndex", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "DropIndex";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("where", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "where";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("from", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "from";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("delete", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "delete";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                }
                else if (scriptType == ScriptType.Insert)
                {
                    // For INSERT, the later clauses are tried first: DropIndex, FROM, SELECT,
                    // VALUES, INTO, and then INSERT.
                    if (selectedText.LastIndexOf("DropIndex", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "DropIndex";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("from", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "from";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("select", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "select";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("values", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "values";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("into", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "into";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                    else if (selectedText.LastIndexOf("insert", lastIndexEnd, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        iContext.ContextualWord = "insert";
                        iContextHandlerKw.BuildContext(editor, iContext);
                    }
                }
                // Puts back the key value captured just before the keyword delegation.
                iContext.InteractionKeyChar = originalKey1;
                // Reports whatever the keyword builder decided on its last call.
                Handled = iContextHandlerKw.Handled;
            }
        }

        /// <summary>
        /// Fixed at false; nothing in the class changes it.
        /// </summary>
        public bool BuildAlways => false;

        /// <summary>
        /// Written only after a handled function delegation or at the end of the keyword lookup.
        /// </summary>
        public bool Handled { get; private set; }
    }
}
