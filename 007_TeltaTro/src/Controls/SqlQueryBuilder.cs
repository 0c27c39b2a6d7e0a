using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using TeltaTro.Controls.Controls.SyntaxEditorControl;

namespace TeltaTro.Controls
{
    /// <summary>
    /// The SQL window's document: a syntax editor over the SQL script builder's view model.
    /// </summary>
    public class SqlQueryBuilder : UserControl
    {
        private readonly RichSyntaxEditor _editor = new RichSyntaxEditor();

        public SqlQueryBuilder()
        {
            Content = _editor;
        }

        /// <summary>The RichTextBox of the editor.</summary>
        public RichTextBox TextBox => _editor.TextBox;

        /// <summary>Gives the editor the MapBasic window's font and text colour.</summary>
        public void SetFont(FontFamily fontFamily, double fontSize, FontStyle fontStyle, FontWeight fontWeight, Brush foreground)
        {
            if (fontFamily != null)
            {
                _editor.TextBox.FontFamily = fontFamily;
            }
            if (fontSize > 0)
            {
                _editor.TextBox.FontSize = fontSize;
            }
            _editor.TextBox.FontStyle = fontStyle;
            _editor.TextBox.FontWeight = fontWeight;
            if (foreground != null)
            {
                _editor.TextBox.Foreground = foreground;
            }
            _editor.InvalidateSyntax();
        }

        /// <summary>Applies the preferences again: the syntax colouring is redone.</summary>
        public void ApplyPreferences()
        {
            _editor.InvalidateSyntax();
        }
    }
}
