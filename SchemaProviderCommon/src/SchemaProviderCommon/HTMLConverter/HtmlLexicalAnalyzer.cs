using System.Text;

namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Splits an HTML string into tokens. Between tags the caller reads content tokens (text, tag
    /// starts, comments); inside a tag it reads tag tokens (names, values, '=', tag ends).
    /// </summary>
    internal class HtmlLexicalAnalyzer
    {
        private readonly string _input;
        private int _position;

        private HtmlTokenType _nextTokenType;
        private string _nextToken;

        internal HtmlLexicalAnalyzer(string inputString)
        {
            _input = inputString ?? string.Empty;
            _position = 0;
            _nextTokenType = HtmlTokenType.Text;
            _nextToken = string.Empty;
        }

        internal HtmlTokenType NextTokenType
        {
            get { return _nextTokenType; }
        }

        /// <summary>
        /// The text of the last token: the text itself, a tag or attribute name (lower case), an
        /// attribute value without its quotes, or a comment's body.
        /// </summary>
        internal string NextToken
        {
            get { return _nextToken; }
        }

        private bool AtEnd
        {
            get { return _position >= _input.Length; }
        }

        private char Peek(int offset)
        {
            int i = _position + offset;
            return i < _input.Length ? _input[i] : '\0';
        }

        private bool StartsWith(string text)
        {
            return string.CompareOrdinal(_input, _position, text, 0, text.Length) == 0;
        }

        /// <summary>
        /// Reads text up to the next tag, or the next tag start or comment.
        /// </summary>
        internal void GetNextContentToken()
        {
            if (AtEnd)
            {
                SetToken(HtmlTokenType.EOF, string.Empty);
                return;
            }

            if (Peek(0) == '<')
            {
                if (StartsWith("<!--"))
                {
                    int end = _input.IndexOf("-->", _position + 4, System.StringComparison.Ordinal);
                    int stop = end < 0 ? _input.Length : end;
                    SetToken(HtmlTokenType.Comment, _input.Substring(_position + 4, stop - _position - 4));
                    _position = end < 0 ? _input.Length : end + 3;
                    return;
                }
                if (Peek(1) == '!' || Peek(1) == '?')
                {
                    // A declaration or processing instruction, such as <!DOCTYPE html>, is skipped
                    // like a comment.
                    int end = _input.IndexOf('>', _position);
                    int stop = end < 0 ? _input.Length : end;
                    SetToken(HtmlTokenType.Comment, _input.Substring(_position + 2, stop - _position - 2));
                    _position = end < 0 ? _input.Length : end + 1;
                    return;
                }
                if (Peek(1) == '/' && IsNameStart(Peek(2)))
                {
                    _position += 2;
                    SetToken(HtmlTokenType.ClosingTagStart, ReadName());
                    return;
                }
                if (IsNameStart(Peek(1)))
                {
                    _position += 1;
                    SetToken(HtmlTokenType.OpeningTagStart, ReadName());
                    return;
                }
            }

            // Text runs to the next '<' that starts a tag or comment; a lone '<' stays text.
            StringBuilder text = new StringBuilder();
            do
            {
                text.Append(_input[_position]);
                _position++;
            }
            while (!AtEnd && !(Peek(0) == '<' && (IsNameStart(Peek(1)) || Peek(1) == '/' || Peek(1) == '!' || Peek(1) == '?')));
            SetToken(HtmlTokenType.Text, System.Net.WebUtility.HtmlDecode(text.ToString()));
        }

        /// <summary>
        /// Reads the next token inside a tag: a name, '=', a value, '>' or '/>'.
        /// </summary>
        internal void GetNextTagToken()
        {
            while (!AtEnd && char.IsWhiteSpace(Peek(0)))
            {
                _position++;
            }

            if (AtEnd)
            {
                SetToken(HtmlTokenType.EOF, string.Empty);
                return;
            }

            char c = Peek(0);
            if (c == '>')
            {
                _position++;
                SetToken(HtmlTokenType.TagEnd, ">");
            }
            else if (c == '/' && Peek(1) == '>')
            {
                _position += 2;
                SetToken(HtmlTokenType.EmptyTagEnd, "/>");
            }
            else if (c == '=')
            {
                _position++;
                SetToken(HtmlTokenType.EqualSign, "=");
            }
            else if (c == '"' || c == '\'')
            {
                int end = _input.IndexOf(c, _position + 1);
                int stop = end < 0 ? _input.Length : end;
                SetToken(HtmlTokenType.Atom, System.Net.WebUtility.HtmlDecode(_input.Substring(_position + 1, stop - _position - 1)));
                _position = end < 0 ? _input.Length : end + 1;
            }
            else if (IsNameStart(c))
            {
                SetToken(HtmlTokenType.Name, ReadName());
            }
            else
            {
                // An unquoted value runs to the next white space or tag end.
                int start = _position;
                while (!AtEnd && !char.IsWhiteSpace(Peek(0)) && Peek(0) != '>' && !(Peek(0) == '/' && Peek(1) == '>'))
                {
                    _position++;
                }
                if (_position == start)
                {
                    _position++;
                }
                SetToken(HtmlTokenType.Atom, System.Net.WebUtility.HtmlDecode(_input.Substring(start, _position - start)));
            }
        }

        /// <summary>
        /// Skips raw content (of a script or style element) up to its closing tag.
        /// </summary>
        internal void SkipToClosingTag(string tagName)
        {
            int end = _input.IndexOf("</" + tagName, _position, System.StringComparison.OrdinalIgnoreCase);
            _position = end < 0 ? _input.Length : end;
        }

        private string ReadName()
        {
            int start = _position;
            while (!AtEnd && IsNameChar(Peek(0)))
            {
                _position++;
            }
            return _input.Substring(start, _position - start).ToLowerInvariant();
        }

        private void SetToken(HtmlTokenType type, string token)
        {
            _nextTokenType = type;
            _nextToken = token;
        }

        private static bool IsNameStart(char c)
        {
            return char.IsLetter(c) || c == '_';
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == ':' || c == '.';
        }
    }
}
