/*
 * Builds parameter hints and suggestions when '(' is typed after a word. The word is looked up
 * among functions first, then among aggregators. On a match, one parameter-list entry is built
 * from the item's name, details, return type, parameters and defaults, and Handled becomes true.
 * Once both guards pass, the text before the caret is classified by the provider, and columns,
 * tables or defines, variables, functions and operators are added to the autocomplete list whether
 * or not anything matched.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Types;
using static TeltaTro.Controls.ViewModels.IntellisenseEditorModelBase;

namespace TeltaTro.Controls.Controls
{
  /// <summary>
  /// THe Default function intellisense builder.
  /// </summary>
  internal class FnContextBuilder : IContextBuilder
  {
    private readonly IntellisenseEditorModelBase _provider;

    /// <summary>
    /// Initializes a new instance of the <see cref="FnContextBuilder"/> class.
    /// </summary>
    /// <param name="provider">The provider.</param>
    /// <param name="buildAlways">if set to <c>true</c> [build always].</param>
    public FnContextBuilder(IntellisenseEditorModelBase provider, bool buildAlways = true)
    {
      BuildAlways = buildAlways;
      _provider = provider;
    }

    #region IContextBuilder Members

    /// <summary>
    /// Builds the context.
    /// </summary>
    /// <param name="editor">The editor.</param>
    /// <param name="iContext">The i context.</param>
    public void BuildContext(RichSyntaxEditor editor, IntellisenseContext iContext)
    {
      // Returns without touching Handled or either list, so Handled keeps its value from the
      // previous call.
      if (iContext == null ||
          iContext.InteractionKeyChar != '(')
      {
        return;
      }
      if (string.IsNullOrWhiteSpace(iContext.ContextualWord))
      {
        return;
      }
      // Reset only after both guards have passed.
      Handled = false;
      iContext.AutoCompleteItems.Clear();
      var doContinue = true;
      Dictionary<string, IntellisenseItem> dict;
      IntellisenseItem item = null;
      // A Functions hit skips the Aggregators lookup, so a name found in both groups resolves to
      // the function entry.
      if (KeywordGroup.TryGetValue(IntellisenseItemGroup.Functions, out dict))
      {
        if (dict.TryGetValue(iContext.ContextualWord, out item))
        {
          doContinue = false;
        }
      }
      if (doContinue)
      {
        if (KeywordGroup.TryGetValue(IntellisenseItemGroup.Aggregators, out dict))
        {
          if (!dict.TryGetValue(iContext.ContextualWord, out item))
          {
            item = null;
          }
        }
      }
      string[] defineFilters = null;
      if (item != null)
      {
        // Kept so that the Defines group below is offered only for a matched item that carries
        // filters.
        defineFilters = item.DefineFilters;
        var pli = new ParameterListItem
        {
          MethodName = item.Name,
          Description = item.Details,
          ParamatersOpeningChar = '(',
          ParamatersClosingChar = ')',
          ReturnType = item.ReturnType.ToString()
        };
        // Types and defaults are used only when their counts equal NumParameter; any mismatch
        // drops that whole source rather than using part of it.
        var hasTypes = item.ParameterTypes != null &&
                       item.NumParameter == item.ParameterTypes.Count;
        var hasDefaultValues = item.DefaultParameterValues != null &&
                               item.NumParameter == item.DefaultParameterValues.Length;
        // Parameters are numbered from 1 for the placeholder name. Example: NumParameter 2,
        // defaults {"10", "{NULL}"} and types {A, B} give "10:A", "p2:B", then "...". A null
        // default or "{NULL}" falls back to the pN placeholder.
        for (var i = 1; i <= item.NumParameter; i++)
        {
          var defValue = string.Format("p{0}", i);
          if (hasDefaultValues && item.DefaultParameterValues[i - 1] != null &&
              item.DefaultParameterValues[i - 1] != "{NULL}")
          {
            defValue = item.DefaultParameterValues[i - 1];
          }
          pli.Parameters.Add(!hasTypes ? defValue ?? "" : string.Format("{0}:{1}", defValue, item.ParameterTypes[i - 1]));
        }
        // An ellipsis is appended to every parameter list, even for a function with no parameters.
        pli.Parameters.Add("...");
        // ParameterListItems is not cleared in this method, unlike AutoCompleteItems.
        iContext.ParameterListItems.Add(pli);
        Handled = true;
      }
      // The additions below run whether or not a function matched, but Handled stays false when
      // none did.
      var textRange = new TextRange(editor.TextBox.Document.ContentStart, editor.TextBox.CaretPosition);
      var scriptType = _provider.GetIntellisenseContext(textRange.Text);
      _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTableColumns, iContext.AutoCompleteItems, 2, scriptType);
      // With no classified statement, selected tables are offered alongside the selected columns;
      // otherwise all table columns for that statement type are added.
      if (scriptType == ScriptType.None)
      {
        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.SelectedTables, iContext.AutoCompleteItems, 1, scriptType);
      }
      else
      {
        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, iContext.AutoCompleteItems, 2, scriptType);
      }
      if (defineFilters != null)
      {
        _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Defines, iContext.AutoCompleteItems, 4, scriptType, defineFilters);
      }
      // These calls omit the script-type argument and rely on the provider's default for it.
      _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Variables, iContext.AutoCompleteItems, 7);
      _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.GenericDefines, iContext.AutoCompleteItems, 4);
      _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3);
      _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, iContext.AutoCompleteItems, 5);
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
