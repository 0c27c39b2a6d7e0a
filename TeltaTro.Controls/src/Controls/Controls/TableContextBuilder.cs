using System;
using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;
using static TeltaTro.Controls.ViewModels.IntellisenseEditorModelBase;

namespace TeltaTro.Controls.Controls
{
  /// <summary>
  /// The Default table context builder.
  /// </summary>
  internal class TableContextBuilder : IContextBuilder
  {
    private readonly IntellisenseEditorModelBase _provider;
    /// <summary>
    /// Initializes a new instance of the <see cref="TableContextBuilder"/> class.
    /// </summary>
    /// <param name="provider">The provider.</param>
    public TableContextBuilder(IntellisenseEditorModelBase provider)
    {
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
      // Column suggestions are built only after a dot was typed and there is a word before it to
      // match against an alias.
      if (iContext == null ||
          iContext.InteractionKeyChar != '.')
      {
        return;
      }
      if (string.IsNullOrWhiteSpace(iContext.ContextualWord))
      {
        return;
      }
      // Items are cleared before any alias matches, so a word that matches no table leaves the
      // list empty with Handled unchanged.
      iContext.AutoCompleteItems.Clear();
      foreach (TableDataContext tableDataContext in _provider.Tables)
      {
        // A table matches on either its query alias or its table alias, ignoring case, so "T1."
        // and "t1." give the same columns.
        if (string.Compare(tableDataContext.QueryAlias, iContext.ContextualWord, StringComparison.OrdinalIgnoreCase) == 0 ||
            string.Compare(tableDataContext.TableAlias, iContext.ContextualWord, StringComparison.OrdinalIgnoreCase) == 0)
        {
          foreach (var tableColumnDataContext in tableDataContext.Columns)
          {
            // The list shows the column alias but inserts the real column name.
            var didItem = new AutoCompleteItem
            {
              DisplayName = tableColumnDataContext.Alias,
              Template = tableColumnDataContext.Column.Name,
              CursorPosition = 0,
              Description = string.Format(Properties.Resources.QueryBuilder_Column_Intellisense_Description_Format, tableColumnDataContext.Column.Name, tableColumnDataContext.Column.Type, tableColumnDataContext.Column.Width, tableColumnDataContext.Column.Indexed),
              Token = 2,
              TokenColor = GetSyntaxColor(IntellisenseItemGroup.SelectedTableColumns),
            };
            iContext.AutoCompleteItems.Add(didItem);
          }
          Handled = true;
          // Only the first table whose alias matches contributes columns; later tables with the
          // same alias are ignored.
          return;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether [build always].
    /// </summary>
    /// <value><c>true</c> if [build always]; otherwise, <c>false</c>.</value>
    public bool BuildAlways
    {
      // Always true regardless of construction, unlike the other builders where it is a
      // constructor argument.
      get { return true; }
    }

    /// <summary>
    /// Gets the handled.
    /// </summary>
    /// <value>The handled.</value>
    public bool Handled { get; private set; }
    #endregion
  }
}
