using System.Windows.Input;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    /// <summary>
    /// Fills the IntelliSense context of an editor (the items and parameter lists to offer) for the
    /// word at the caret.
    /// </summary>
    internal interface IContextBuilder
    {
        /// <summary>Adds what this builder knows to <paramref name="iContext"/>.</summary>
        void BuildContext(RichSyntaxEditor editor, IntellisenseContext iContext);

        /// <summary>True when the builder runs on every interaction key, not only on Ctrl+Space.</summary>
        bool BuildAlways { get; }

        /// <summary>True when the last build filled the context, so later builders are skipped.</summary>
        bool Handled { get; }
    }

    /// <summary>
    /// A state of the editor's IntelliSense (default, list open, parameters shown) that handles keys and text.
    /// </summary>
    internal interface IIntellisenseEventHandler
    {
        /// <summary>Handles a key; true when the key is used up.</summary>
        bool PreviewKeyDown(object sender, KeyEventArgs args);

        /// <summary>Handles typed text; true when the text is used up.</summary>
        bool PreviewTextInput(object sender, TextCompositionEventArgs args);
    }

    /// <summary>
    /// How IntelliSense was asked for.
    /// </summary>
    public enum IntellisenseInteractionMode
    {
        /// <summary>By typing a key that ends or separates a word.</summary>
        InteractionKey,

        /// <summary>By pressing Ctrl+Space.</summary>
        CtrlSpace
    }

    /// <summary>
    /// The editor's own context menu items that a host can show or hide.
    /// </summary>
    public enum CustomMenuItem
    {
        RunCommand,
        ClearContent,
        SaveContent
    }
}
