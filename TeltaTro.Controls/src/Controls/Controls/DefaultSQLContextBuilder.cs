/*
 * Fills an intellisense context's autocomplete list for SQL editing, choosing which item groups to
 * offer from the text before the caret. The provider classifies that text into a script type. Each
 * branch then asks the provider to add keyword, table, column, operator and function groups, in a
 * set order, into one de-duplicating set, which is then copied into the context. An empty or
 * whitespace-only editor gets only query keywords and variables. Handled reports whether the last
 * call finished a full pass, and BuildAlways simply returns the flag given at construction.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Controls.Properties;
using TeltaTro.Types;
using static TeltaTro.Controls.ViewModels.IntellisenseEditorModelBase;

namespace TeltaTro.Controls.Controls
{
  /// <summary>
  /// The default context builder.
  /// </summary>
  internal class DefaultSQLContextBuilder : IContextBuilder
  {
    /// <summary>
    /// All item lookups and the script-type classification go through this provider, so it must be
    /// set before BuildContext runs.
    /// </summary>
    private readonly IntellisenseEditorModelBase _provider;
    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultSQLContextBuilder"/> class.
    /// </summary>
    /// <param name="provider">The provider.</param>
    /// <param name="always">If set to <c>true</c> build always.</param>
    public DefaultSQLContextBuilder(IntellisenseEditorModelBase provider, bool always = false)
    {
      _provider = provider;
      // Defaults to false, unlike FnContextBuilder, whose buildAlways parameter defaults to true;
      // BuildContext itself never reads this value.
      BuildAlways = always;
    }

    #region IContextBuilder Members

    /// <summary>
    /// Builds the context.
    /// </summary>
    /// <param name="editor">The editor.</param>
    /// <param name="iContext">The i context.</param>
    public void BuildContext(RichSyntaxEditor editor, IntellisenseContext iContext)
    {
      // Reset first so that a null context leaves Handled false rather than carrying over true
      // from an earlier call.
      Handled = false;
      if (iContext == null)
      {
        return;
      }
      // Earlier suggestions are dropped on every call that has a context, in both the filled-text
      // and empty-text paths.
      iContext.AutoCompleteItems.Clear();
      if (!string.IsNullOrWhiteSpace(editor.TextBox.Text()))
      {
        // Only the text from the document start up to the caret is classified, so text after the
        // caret has no effect on which branch is taken.
        var textRange = new TextRange(editor.TextBox.Document.ContentStart, editor.TextBox.CaretPosition);
        var scriptType = _provider.GetIntellisenseContext(textRange.Text);
        // The set compares items with AutoCompleteItemEqualityComparer, and HashSet keeps the
        // first of any equal items, so the group added first in each branch wins over a later
        // duplicate.
        var items = new HashSet<AutoCompleteItem>(new AutoCompleteItemEqualityComparer());
        // Every group except AllTableColumns is added with ScriptType.None; only the column group
        // receives the classified type. The third argument stays paired with the group kind
        // throughout: 6 for statement keywords, 1 for tables, 2 for columns, 5 for operators, 3
        // for functions and aggregators, and 7 for variables.
        if (scriptType == ScriptType.Insert)
        {
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, items, 1, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, items, 2, scriptType);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, items, 5, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, items, 3, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Aggregators, items, 3, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.DeleteStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.UpdateStmtKeywords, items, 6, ScriptType.None);
        }
        else if (scriptType == ScriptType.Delete)
        {
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.DeleteStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, items, 1, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, items, 2, scriptType);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, items, 5, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, items, 3, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.UpdateStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, items, 6, ScriptType.None);
        }
        else if (scriptType == ScriptType.Update)
        {
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.UpdateStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, items, 1, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, items, 2, scriptType);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, items, 5, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, items, 3, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.DeleteStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, items, 6, ScriptType.None);
        }
        else if (scriptType == ScriptType.From)
        {
          // A From context gets only select keywords, tables and operators, with no columns,
          // functions or other statement keywords.
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, items, 1, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, items, 5, ScriptType.None);
        }
        else
        {
          // Reached for any classification other than Insert, Delete, Update or From, including
          // None; it offers the fullest set, with select keywords first.
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, items, 1, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, items, 2, scriptType);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, items, 5, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, items, 3, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Aggregators, items, 3, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.DeleteStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.InsertStmtKeywords, items, 6, ScriptType.None);
          _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.UpdateStmtKeywords, items, 6, ScriptType.None);
        }
        // Variables are added last in every non-empty case, after the branch-specific groups.
        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, items, 7, ScriptType.None);
        // Items are copied in the set's enumeration order, which HashSet does not guarantee to
        // match insertion order.
        iContext.AutoCompleteItems.AddRange(items);
      }
      else
      {
        // With empty or whitespace-only text nothing is classified, and items go straight into the
        // context's list without passing through the de-duplicating set.
        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.QueryKeywords, iContext.AutoCompleteItems, 6, ScriptType.None);
        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7, ScriptType.None);
      }
      // Set only after a full pass, so an exception from the provider leaves it false.
      Handled = true;
    }

    /// <summary>
    /// Gets a value indicating whether [build always].
    /// </summary>
    /// <value><c>true</c> if [build always]; otherwise, <c>false</c>.</value>
    public bool BuildAlways { get; }

    /// <summary>
    /// Gets the handled.
    /// </summary>
    /// <value>The handled.</value>
    public bool Handled { get; private set; }
    #endregion
  }
}
