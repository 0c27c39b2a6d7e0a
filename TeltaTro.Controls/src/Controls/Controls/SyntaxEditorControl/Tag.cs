/*
 * Describes one word in a flow document: where it starts and ends as text pointers, the text
 * itself, a brush to paint it, and a keyword tuple shaped like KeywordLookup's entries.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using Syncfusion.Windows.Edit;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl;

internal class Tag
{
    public Tag()
    {
        // Each tag gets its own brush instance, so changing one tag's brush colour does not affect
        // other tags.
        Foreground = new SolidColorBrush(Colors.Black);
    }

    public TextPointer StartPosition { get; set; }

    public TextPointer EndPosition { get; set; }

    public string Word { get; set; }

    public SolidColorBrush Foreground { get; set; }

    public Tuple<string, Color, string, int> Keyword { get; set; }
}
