using TeltaTro.Controls.Controls.SyntaxEditorControl;
using TeltaTro.Controls.ViewModels;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Fills the autocomplete list with every item group on each request, whatever the editor's
    /// current position.
    /// </summary>
    internal class DefaultContextBuilder : IContextBuilder
    {
        private readonly IntellisenseEditorModelBase _provider;

        public DefaultContextBuilder(IntellisenseEditorModelBase provider, bool always = false)
        {
            _provider = provider;
            // BuildAlways is fixed at construction and defaults to false.
            BuildAlways = always;
        }

        /// <summary>
        /// Generates the context for the current Intellisense request.
        /// </summary>
        /// <param name="editor">Editor control requesting new context.</param>
        /// <param name="iContext">The new intellisense context generated.</param>
        public void BuildContext(RichSyntaxEditor editor, IntellisenseContext iContext)
        {

            // Reset first so a null context leaves Handled false.
            Handled = false;

            if (iContext == null)
            {
                return;
            }

            // Reset the Autocomplete list
            iContext.AutoCompleteItems.Clear();

            // The third argument differs per group, and aggregators and functions share the same
            // value.
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTables, iContext.AutoCompleteItems, 1);
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.AllTableColumns, iContext.AutoCompleteItems, 2);
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Keywords, iContext.AutoCompleteItems, 6);
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Operators, iContext.AutoCompleteItems, 5);
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Aggregators, iContext.AutoCompleteItems, 3);
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Functions, iContext.AutoCompleteItems, 3);
            _provider.AddGenericIntellisenseItems(IntellisenseItemGroup.Defines, iContext.AutoCompleteItems, 4);
            // Reached only if every group was added, so an exception leaves Handled false.
            Handled = true;

        }

        /// <summary>
        /// Access to the BuildAlways flag.
        /// </summary>
        public bool BuildAlways { get; }

        /// <summary>
        /// Will the ContextBuilder generate the context for this request. 
        /// </summary>
        public bool Handled
        {
            get;
            private set;
        }
    }
}
