// Stand-in for AvalonEdit (not served): the text view and its renderer/transformer lists.
using System.Collections.Generic;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Rendering
{
    /// <summary>Layers of the text view.</summary>
    public enum KnownLayer
    {
        Background,
        Selection,
        Text,
        Caret
    }

    /// <summary>Draws behind the text of a view.</summary>
    public interface IBackgroundRenderer
    {
        KnownLayer Layer { get; }

        void Draw(TextView textView, DrawingContext drawingContext);
    }

    /// <summary>Changes how the lines of a view look.</summary>
    public interface IVisualLineTransformer
    {
        void Transform(TextView textView);
    }

    /// <summary>The view of a document; holds its renderers and transformers.</summary>
    public class TextView
    {
        public TextView(TextDocument document)
        {
            Document = document;
        }

        public TextDocument Document { get; }

        public IList<IBackgroundRenderer> BackgroundRenderers { get; } = new List<IBackgroundRenderer>();

        public IList<IVisualLineTransformer> LineTransformers { get; } = new List<IVisualLineTransformer>();

        /// <summary>Asks the transformers and renderers to apply again.</summary>
        public void Redraw()
        {
            foreach (var transformer in LineTransformers)
            {
                transformer.Transform(this);
            }
        }

        public void Redraw(ISegment segment)
        {
            Redraw();
        }
    }
}
