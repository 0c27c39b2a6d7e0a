namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Describes different types of Html tokens.
    /// </summary>
    internal enum HtmlTokenType
    {
        /// <summary>
        /// Html opening tag.
        /// </summary>
        OpeningTagStart,

        /// <summary>
        /// Html closing tag,
        /// </summary>
        ClosingTagStart,

        /// <summary>
        /// Closing angle bracket.
        /// </summary>
        TagEnd,

        /// <summary>
        /// Empty tag ending - slash+angle bracket.
        /// </summary>
        EmptyTagEnd,

        /// <summary>
        /// Equal sign.
        /// </summary>
        EqualSign,

        /// <summary>
        /// Html name (could be attribute name or tag name etc).
        /// </summary>
        Name,

        /// <summary>
        /// Html atomic value.
        /// </summary>
        Atom,

        /// <summary>
        /// Any text between tags.
        /// </summary>
        Text,

        /// <summary>
        /// Html comment.
        /// </summary>
        Comment,

        /// <summary>
        /// No more tokens in Html string.
        /// </summary>
        EOF
    }
}
