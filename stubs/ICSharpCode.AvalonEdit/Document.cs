// Stand-in for AvalonEdit (not served): the text document, its lines and segments.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>A range of a document.</summary>
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
        int EndOffset { get; }
    }

    /// <summary>A plain segment.</summary>
    public class TextSegment : ISegment
    {
        public int StartOffset { get; set; }
        public int Length { get; set; }
        public int Offset => StartOffset;
        public int EndOffset
        {
            get => StartOffset + Length;
            set => Length = value - StartOffset;
        }
    }

    /// <summary>A line of a document (1-based number; offsets exclude the line break).</summary>
    public class DocumentLine : ISegment
    {
        internal DocumentLine(int lineNumber, int offset, int length, int delimiterLength)
        {
            LineNumber = lineNumber;
            Offset = offset;
            Length = length;
            DelimiterLength = delimiterLength;
        }

        public int LineNumber { get; }
        public int Offset { get; }
        public int Length { get; }
        public int EndOffset => Offset + Length;
        public int DelimiterLength { get; }
        public int TotalLength => Length + DelimiterLength;
    }

    /// <summary>The text of an editor.</summary>
    public class TextDocument
    {
        private string _text = string.Empty;
        private readonly ServiceContainer _services = new ServiceContainer();

        public TextDocument()
        {
            _services.AddService(typeof(IServiceContainer), _services);
            _services.AddService(typeof(TextDocument), this);
        }

        /// <summary>Raised after the text changed.</summary>
        public event EventHandler TextChanged;

        /// <summary>The services of the document; it offers an IServiceContainer.</summary>
        public IServiceProvider ServiceProvider => _services;

        public string Text
        {
            get => _text;
            set
            {
                // Null becomes empty text here, while AvalonEdit throws ArgumentNullException.
                value = value ?? string.Empty;
                if (_text != value)
                {
                    _text = value;
                    TextChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int TextLength => _text.Length;

        public int LineCount => Lines.Count;

        public IList<DocumentLine> Lines
        {
            get
            {
                // The lines are rebuilt from the whole text on each access, so LineCount,
                // GetLineByNumber and GetLineByOffset each scan the text instead of reading a kept
                // line tree as AvalonEdit does.
                var lines = new List<DocumentLine>();
                int start = 0, number = 1;
                for (int i = 0; i < _text.Length; i++)
                {
                    if (_text[i] == '\r' || _text[i] == '\n')
                    {
                        int delimiter = _text[i] == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n' ? 2 : 1;
                        lines.Add(new DocumentLine(number++, start, i - start, delimiter));
                        i += delimiter - 1;
                        start = i + 1;
                    }
                }
                lines.Add(new DocumentLine(number, start, _text.Length - start, 0));
                return lines;
            }
        }

        public DocumentLine GetLineByNumber(int number)
        {
            var lines = Lines;
            if (number < 1 || number > lines.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(number), number, "Value must be between 1 and " + lines.Count);
            }
            return lines[number - 1];
        }

        public DocumentLine GetLineByOffset(int offset)
        {
            if (offset < 0 || offset > _text.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }
            DocumentLine found = null;
            foreach (var line in Lines)
            {
                if (line.Offset <= offset)
                {
                    found = line;
                }
            }
            return found;
        }

        public string GetText(int offset, int length) => _text.Substring(offset, length);

        public string GetText(ISegment segment) => GetText(segment.Offset, segment.Length);

        public void Insert(int offset, string text) => Replace(offset, 0, text);

        public void Remove(int offset, int length) => Replace(offset, length, string.Empty);

        public void Replace(ISegment segment, string text) => Replace(segment.Offset, segment.Length, text);

        public void Replace(int offset, int length, string text)
        {
            if (offset < 0 || length < 0 || offset + length > _text.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }
            // Each edit rebuilds the whole string and raises only the plain TextChanged, with no
            // change arguments, undo entry or anchor updates as in AvalonEdit; null text is taken
            // as empty.
            Text = _text.Substring(0, offset) + (text ?? string.Empty) + _text.Substring(offset + length);
        }
    }
}
