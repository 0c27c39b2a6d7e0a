/*
 * Offers SQL autocomplete suggestions when a space follows a recognised keyword such as SELECT,
 * FROM, WHERE, SET or INTO. BuildContext reads all text from the start of the document to the
 * caret and asks the view model which kind of statement it is. It then fills the context's
 * AutoCompleteItems by calling AddGenericIntellisenseItems for the groups that fit the keyword and
 * statement kind. Handled is reset on every call and set true at the end of each matched branch,
 * so a caller can tell whether anything applied. The WHERE branch also parses the condition being
 * typed to suggest literal values for the column being compared.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using ScriptType = TeltaTro.Types.ScriptType;

namespace TeltaTro.Controls.Controls
{
    internal class KeywordContextBuilder : SyntaxEditorControl.IContextBuilder
    {
        /// <summary>
        /// View model that classifies the statement and supplies every suggestion group; all item
        /// lists except a few fixed keyword items come from it.
        /// </summary>
        private readonly SqlScriptBuilderViewModel _provider;

        public KeywordContextBuilder(SqlScriptBuilderViewModel provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// Expects InteractionKeyChar to be a space and ContextualWord to hold the word just before
        /// it; any other key returns at once with Handled false. The number passed to
        /// AddGenericIntellisenseItems is the same for a given group in every branch: 1 for tables,
        /// 2 for columns, 3 for functions and aggregators, 5 for operators, 6 for keywords and 7
        /// for variables.
        /// </summary>
        public void BuildContext(SyntaxEditorControl.RichSyntaxEditor editor, IntellisenseContext iContext)
        {
            // Reset first so that an early return or an unmatched keyword reports not handled,
            // even if an earlier call on this instance succeeded.
            Handled = false;
            if (iContext == null || iContext.InteractionKeyChar != ' ')
                return;

            if (String.IsNullOrWhiteSpace(iContext.ContextualWord))
                return;

            // Cleared only after both guards pass, so an ignored keystroke leaves whatever list
            // was already there.
            iContext.AutoCompleteItems.Clear();

            // Covers everything from the document start up to the caret, not just the current
            // line; the statement classification and the WHERE parsing both read this whole
            // prefix.
            TextRange textRange = new TextRange(editor.TextBox.Document.ContentStart, editor.TextBox.CaretPosition);
            string selectedText = textRange.Text;
            // The classification of the whole prefix decides which groups apply, for example
            // SELECT versus INSERT under the same keyword.
            ScriptType scriptType = _provider.GetIntellisenseContext(selectedText);

                // ORDER BY and GROUP BY arrive here as the word "by" and share the SELECT list,
                // trimmed by handleBySelect. Under any statement kind other than Select or Insert,
                // nothing is added and Handled stays false.
                if (iContext.ContextualWord.Equals("select", StringComparison.OrdinalIgnoreCase) || iContext.ContextualWord.Equals("by", StringComparison.OrdinalIgnoreCase))
                {
                    if (scriptType == ScriptType.Select)
                    {
                        // After BY, the "*" item, the all-columns fallback, aggregators and
                        // functions are all left out.
                        bool handleBySelect = iContext.ContextualWord.Equals("by", StringComparison.OrdinalIgnoreCase);
                        var selectedTables = _provider.SelectedTables;
                        int tokenColumn = 2; // SELECT COL FROM
                        if (!handleBySelect)
                            iContext.AutoCompleteItems.Add(new SyntaxEditorControl.AutoCompleteItem { DisplayName = @"AllColumns", Template = @"*", Token = tokenColumn, TokenColor = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Keywords) });
                        // Columns of the tables already chosen take priority. With none chosen,
                        // every table's columns are offered instead, except after BY, where no
                        // column group is added at all.
                        if (selectedTables.Count > 0)
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, tokenColumn, scriptType, null);
                        else if (!handleBySelect)
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, iContext.AutoCompleteItems, tokenColumn, scriptType, null);
                        // Table names follow the columns in both the SELECT and the BY lists.
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                        if (!handleBySelect)
                        {
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Aggregators, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                        }
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);

                        Handled = true;
                    }
                    else if (scriptType == ScriptType.Insert)
                    {
                        // Inside an INSERT, the columns of all tables are listed using the Insert
                        // script type, followed by INSERT keywords and variables.
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, iContext.AutoCompleteItems, 2, scriptType, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;
                    }
                }
                else if (iContext.ContextualWord.Equals("*", StringComparison.OrdinalIgnoreCase))
                {
                    // After "*", only SELECT keywords and variables are offered, and this happens
                    // whatever the statement kind is.
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                    Handled = true;                    
                }
                else if (iContext.ContextualWord.Equals("from", StringComparison.OrdinalIgnoreCase))
                {
                        // The FROM of a SELECT leaves out tables that are already chosen. Any
                        // other statement kind gets all tables together with DELETE keywords
                        // instead.
                        if (scriptType == ScriptType.Select)
                        {
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTablesExcludingSelected, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        }
                        else
                        {
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.DeleteStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        }
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;
                    
                }
                else if (iContext.ContextualWord.Equals("for", StringComparison.OrdinalIgnoreCase))
                {
                    // FOR lists the AllQueryTables group rather than the plain table group.
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllQueryTables, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                    Handled = true;
                }
                else if (iContext.ContextualWord.Equals("where", StringComparison.OrdinalIgnoreCase))
                {
                        // Under SELECT, value suggestions are added ahead of the generic groups
                        // that follow.
                        if (scriptType == ScriptType.Select)
                        {
                            // Any exception while parsing the prefix is swallowed, so the generic
                            // groups below are still added.
                            try
                            {
                                if (!String.IsNullOrWhiteSpace(selectedText))
                                {
                                    int lastIndexEnd = selectedText.Length;
                                    // Finds the last WHERE in the prefix; the text after it is the
                                    // condition being typed.
                                    int lastIndex = selectedText.LastIndexOf("where", lastIndexEnd, StringComparison.OrdinalIgnoreCase);
                                    if (lastIndex >= 0)
                                    {
                                        lastIndex += @"where".Length;
                                        var text = selectedText.Substring(lastIndex, lastIndexEnd - lastIndex).Trim();
                                        if (!String.IsNullOrWhiteSpace(text))
                                        {
                                            int length = text.Length;
                                            if (length > 0)
                                            {
                                                // Value suggestions are made only when the condition
                                                // ends in a single character that equals an
                                                // Operators key; a key longer than one character can
                                                // never match this one-character string.
                                                string opr = text[length - 1].ToString();
                                                if (IntellisenseEditorModelBase.Operators.Select(x => x.Key).FirstOrDefault(x => x.Equals(opr)) != null)
                                                {
                                                    // Drops the operator to leave the left-hand side.
                                                    // Example: the prefix "select * from T where a = 1
                                                    // and Name =" gives text "a = 1 and Name =", then
                                                    // selectedText1 "a = 1 and Name ", and after the AND
                                                    // split, selectedText2 " Name ".
                                                    string selectedText1 = text.Substring(0, length - 1);
                                                    string selectedText2 = selectedText1;

                                                    // Whichever of " or" and " and" occurs later marks
                                                    // the start of the current comparison. With neither
                                                    // present, the whole condition is used.
                                                    int indexOfOr = selectedText1.LastIndexOf(" or", StringComparison.OrdinalIgnoreCase);
                                                    int indexOfAnd = selectedText1.LastIndexOf(" and", StringComparison.OrdinalIgnoreCase);
                                                            // If the WHERE clause contains an OR or and AND condition
                                                            // need to extract the expression leaving the or or and as indicated by the lastIndexOf
                                                            if (indexOfOr >= 0 || indexOfAnd >= 0)
                                                            {
                                                                if (indexOfOr > indexOfAnd)
                                                                {
                                                                    selectedText2 = selectedText1.Substring(indexOfOr + " or".Length);
                                                                }
                                                                else
                                                                {
                                                                    selectedText2 = selectedText1.Substring(indexOfAnd + " and".Length);
                                                                }
                                                            }

                                                    int typeIdx = 0;
                                                    // The view model resolves the expression against the
                                                    // selected tables and returns candidate values, plus
                                                    // a column type index through typeIdx; a null result
                                                    // adds nothing.
                                                    var exprValues = _provider.GetExprValueBasedOnSelectedTables(selectedText2, out typeIdx);
                                                    if (exprValues != null)
                                                    {
                                                        foreach (var exprValue in exprValues)
                                                        {
                                                            // Values of character columns get a template wrapped
                                                            // in double quotes, while others are inserted
                                                            // verbatim; DisplayName always shows the bare value.
                                                            var item = new SyntaxEditorControl.AutoCompleteItem { DisplayName = exprValue, Template = ColumnHelper.IsCharacter((TeltaTro.Types.Data.ColumnType)typeIdx) ? "\"" + exprValue + "\"" : exprValue };

                                                            iContext.AutoCompleteItems.Add(item);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // These groups are added even when the value parsing found nothing or
                            // threw.
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.JoinSuggestion, iContext.AutoCompleteItems, 0, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTables, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, iContext.AutoCompleteItems, 5, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        }
                        else
                        {
                            // added this specific token to allow DELETE WHERE Rowid x
                            iContext.AutoCompleteItems.Add(new SyntaxEditorControl.AutoCompleteItem { DisplayName = @"Rowid", Description = @"Rowid", CursorPosition = 0, Template = @"Rowid ", Token = 6, TokenColor = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Keywords) });
                            // A WHERE outside SELECT gets the selected tables' columns for the
                            // detected script type, with operators and functions but no SELECT
                            // keywords.
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, scriptType, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, iContext.AutoCompleteItems, 5, ScriptType.Select, null);
                            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                        }
                        // Variables are appended for every statement kind in the WHERE branch.
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;
                }
                else if (iContext.ContextualWord.Equals("update", StringComparison.OrdinalIgnoreCase))
                {
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.UpdateStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;
                    
                }
                else if (iContext.ContextualWord.Equals("set", StringComparison.OrdinalIgnoreCase))
                {
                        // SET offers the selected tables' columns, then a literal "= " assignment
                        // item coloured as an operator.
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, scriptType, null);

                        iContext.AutoCompleteItems.Add(new SyntaxEditorControl.AutoCompleteItem { DisplayName = @"=", Description = @"=", CursorPosition = 0, Template = @"= ", Token = 5, TokenColor = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Operators) });

                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.UpdateStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;
                    
                }
                else if (iContext.ContextualWord.Equals("DropIndex", StringComparison.OrdinalIgnoreCase))
                {
                    // Three fixed keyword items, each template ending in a space, come before the
                    // QueryKeywords group.
                    iContext.AutoCompleteItems.Add(new SyntaxEditorControl.AutoCompleteItem { DisplayName = @"Auto", Description = @"Auto", CursorPosition = 0, Template = @"Auto ", Token = 6, TokenColor = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Keywords) });
                    iContext.AutoCompleteItems.Add(new SyntaxEditorControl.AutoCompleteItem { DisplayName = @"On", Description = @"On", CursorPosition = 0, Template = @"On ", Token = 6, TokenColor = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Keywords) });
                    iContext.AutoCompleteItems.Add(new SyntaxEditorControl.AutoCompleteItem { DisplayName = @"Off", Description = @"Off", CursorPosition = 0, Template = @"Off ", Token = 6, TokenColor = IntellisenseEditorModelBase.GetSyntaxColor(IntellisenseItemGroup.Keywords) });
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.QueryKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                    Handled = true;
                }
                else if (iContext.ContextualWord.Equals("delete", StringComparison.OrdinalIgnoreCase))
                {
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.DeleteStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;                    
                }
                else if (iContext.ContextualWord.Equals("into", StringComparison.OrdinalIgnoreCase))
                {
                    // INTO produces suggestions only inside an INSERT; otherwise the list stays
                    // cleared and Handled stays false.
                    if (scriptType == ScriptType.Insert)
                    {
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, iContext.AutoCompleteItems, 1, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, scriptType, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        // Both INSERT and SELECT keywords are offered after INTO, each with token
                        // 6.
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                        Handled = true;
                    }
                }
                else if (iContext.ContextualWord.Equals("values", StringComparison.OrdinalIgnoreCase))
                {
                    // VALUES lists functions, INSERT keywords and variables, but no columns or
                    // tables.
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                    Handled = true;
                }
                else if (iContext.ContextualWord.Equals("insert", StringComparison.OrdinalIgnoreCase))
                {
                    // After INSERT, only INSERT keywords and variables are offered.
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, iContext.AutoCompleteItems, 6, ScriptType.Select, null);
                    _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.Select, null);
                    Handled = true;
                }
        }

        /// <summary>
        /// Fixed at false; nothing in the class changes it.
        /// </summary>
        public bool BuildAlways => false;

        /// <summary>
        /// Written only by BuildContext: false on entry, and true at the end of each matched
        /// branch.
        /// </summary>
        public bool Handled { get; private set; }
    }
}
