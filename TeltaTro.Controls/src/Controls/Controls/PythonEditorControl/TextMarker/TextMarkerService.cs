/*
 * Keeps markers over ranges of an AvalonEdit TextDocument in a plain list and tells listeners to
 * repaint through RedrawRequested. Markers are made only by Create, which checks the range against
 * the document's length at that moment. Each marker holds its service, so its setters and Delete
 * go back through the service, which raises RedrawRequested. A marker's offsets are fixed when it
 * is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace TeltaTro.Controls.Controls.PythonEditorControl.TextMarker
{
    /// <summary>
    /// How a marker is drawn.
    /// </summary>
    [Flags]
    public enum TextMarkerTypes
    {
        /// <summary>
        /// These are flag values that combine with |. A marker with None stays in the list but Draw
        /// skips it.
        /// </summary>
        None = 0x0000,
        SquigglyUnderline = 0x001,
        NormalUnderline = 0x002,
        DottedUnderline = 0x004
    }

    /// <summary>
    /// A marked range of the document (an error underline, with its tooltip).
    /// </summary>
    public interface ITextMarker : ISegment
    {
        /// <summary>
        /// The implementation returns the same value for this as for ISegment.Offset.
        /// </summary>
        int StartOffset { get; }

        TextMarkerTypes MarkerTypes { get; set; }

        Color MarkerColor { get; set; }

        object ToolTip { get; set; }

        /// <summary>
        /// Becomes true once the service removes the marker, through either Remove or Delete.
        /// </summary>
        bool IsDeleted { get; }

        void Delete();
    }

    /// <summary>
    /// Creates, finds and removes the markers of a document.
    /// </summary>
    public interface ITextMarkerService
    {
        ITextMarker Create(int startOffset, int length);

        IEnumerable<ITextMarker> TextMarkers { get; }

        IEnumerable<ITextMarker> GetMarkersAtOffset(int offset);

        void Remove(ITextMarker marker);

        void RemoveAll(Predicate<ITextMarker> predicate);
    }

    /// <summary>
    /// Keeps the markers of a document; as background renderer and line transformer of the text
    /// view it redraws the view when markers change.
    /// </summary>
    public sealed class TextMarkerService : ITextMarkerService, IBackgroundRenderer, IVisualLineTransformer
    {
        private readonly TextDocument _document;
        private readonly List<TextMarker> _markers = new List<TextMarker>();

        public TextMarkerService(TextDocument document)
        {
            // The document is used only by Create, which reads TextLength on each call.
            _document = document ?? throw new ArgumentNullException(nameof(document));
        }

        /// <summary>Raised when a marker is added, changed or removed.</summary>
        public event EventHandler RedrawRequested;

        /// <summary>
        /// ToList returns a snapshot, so a caller may delete markers while enumerating it.
        /// </summary>
        public IEnumerable<ITextMarker> TextMarkers => _markers.ToList();

        /// <summary>
        /// With a text length of 10: Create(8,2) is accepted and ends at 10; Create(8,3) throws on
        /// length; Create(10,0) gives an empty marker at the end.
        /// </summary>
        public ITextMarker Create(int startOffset, int length)
        {
            int textLength = _document.TextLength;
            if (startOffset < 0 || startOffset > textLength)
            {
                throw new ArgumentOutOfRangeException(nameof(startOffset), startOffset, "Value must be between 0 and " + textLength);
            }
            if (length < 0 || startOffset + length > textLength)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length, "length must not be negative and startOffset+length must not be after the end of the document");
            }
            // New markers start with MarkerTypes None and the default colour. The caller sets both
            // afterwards, and each setter raises its own redraw.
            var marker = new TextMarker(this, startOffset, length);
            _markers.Add(marker);
            Redraw();
            return marker;
        }

        public IEnumerable<ITextMarker> GetMarkersAtOffset(int offset)
        {
            // Both ends are inclusive. A marker at 4 with length 3 matches offsets 4 through 7,
            // and an empty marker matches its own offset.
            return _markers.Where(m => m.StartOffset <= offset && offset <= m.EndOffset).ToList();
        }

        public void Remove(ITextMarker marker)
        {
            // Remove only acts when the marker is still in this list, so a second Remove or Delete
            // on the same marker does nothing: no OnDeleted and no redraw.
            if (marker is TextMarker m && _markers.Remove(m))
            {
                m.OnDeleted();
                Redraw();
            }
        }

        public void RemoveAll(Predicate<ITextMarker> predicate)
        {
            if (predicate == null)
            {
                throw new ArgumentNullException(nameof(predicate));
            }
            // The matches are copied first because Remove changes _markers, and removing from a
            // List while enumerating it throws InvalidOperationException. Each removal raises its
            // own RedrawRequested.
            foreach (var marker in _markers.Where(m => predicate(m)).ToList())
            {
                Remove(marker);
            }
        }

        internal void Redraw()
        {
            RedrawRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// As a background renderer, this draws in the selection layer of the text view.
        /// </summary>
        public KnownLayer Layer => KnownLayer.Selection;

        public void Draw(TextView textView, DrawingContext drawingContext)
        {
            if (drawingContext == null)
            {
                return;
            }
            // Only markers with at least one underline flag set are drawn.
            foreach (var marker in _markers.Where(m => (m.MarkerTypes & (TextMarkerTypes.SquigglyUnderline | TextMarkerTypes.NormalUnderline | TextMarkerTypes.DottedUnderline)) != 0))
            {
                var pen = new Pen(new SolidColorBrush(marker.MarkerColor), 1);
                // Freezing makes the pen immutable, which lets WPF render it without tracking
                // changes.
                pen.Freeze();
                drawingContext.DrawLine(pen, new System.Windows.Point(marker.StartOffset, 0), new System.Windows.Point(marker.EndOffset, 0));
            }
        }

        public void Transform(TextView textView)
        {
        }

        /// <summary>
        /// The class is private, so markers exist only through Create and outside code sees them
        /// only as ITextMarker.
        /// </summary>
        private sealed class TextMarker : ITextMarker
        {
            private readonly TextMarkerService _service;
            private TextMarkerTypes _markerTypes;
            private Color _markerColor;

            public TextMarker(TextMarkerService service, int startOffset, int length)
            {
                _service = service;
                StartOffset = startOffset;
                Length = length;
                _markerTypes = TextMarkerTypes.None;
            }

            public int StartOffset { get; }

            public int Offset => StartOffset;

            public int Length { get; }

            public int EndOffset => StartOffset + Length;

            public bool IsDeleted { get; private set; }

            public TextMarkerTypes MarkerTypes
            {
                get => _markerTypes;
                set
                {
                    // Each setter compares before assigning, so setting the same value again
                    // raises no redraw.
                    if (_markerTypes != value)
                    {
                        _markerTypes = value;
                        _service.Redraw();
                    }
                }
            }

            public Color MarkerColor
            {
                get => _markerColor;
                set
                {
                    if (_markerColor != value)
                    {
                        _markerColor = value;
                        _service.Redraw();
                    }
                }
            }

            public object ToolTip { get; set; }

            public void Delete()
            {
                // Delete goes through the service, so removal from the list, IsDeleted and the
                // redraw always happen together.
                _service.Remove(this);
            }

            internal void OnDeleted()
            {
                IsDeleted = true;
            }
        }
    }
}
