/*
 * Converts HTML to a XAML FlowDocument or Section in one forward pass. ConvertHtmlToXaml pulls
 * tokens from HtmlLexicalAnalyzer and gathers each opening tag's attributes with ReadAttributes.
 * It then hands text, opening tags and closing tags to a Builder. The Builder keeps a stack that
 * pairs each open HTML tag with the XAML element it produced, so later content is appended under
 * the stack's top. It also opens implied paragraphs, lists and list items and closes them again
 * when a block starts. Missing or misnested closing tags are tolerated, and the result is the
 * OuterXml of the root element.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Turns simple HTML (paragraphs, headings, lists, bold, italic, underline, links, line
    /// breaks) into a XAML FlowDocument or Section. Style attributes are dropped; unknown
    /// elements keep only their content.
    /// </summary>
    public static class HtmlToXamlConverter
    {
        /// <summary>
        /// Every element is created in this namespace, so in the output only the root carries the
        /// xmlns declaration.
        /// </summary>
        public const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        /// <summary>
        /// Declared on the root only when a route command is set, because the Command attribute
        /// uses the x:Static markup extension.
        /// </summary>
        public const string XamlXNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        /// <summary>
        /// Prefix of the clr-namespace declaration that the Command attribute's type reference goes
        /// through.
        /// </summary>
        private const string RouteCommandPrefix = "rc";

        /// <summary>
        /// These are never pushed on the Builder's stack, since they have no content. A stray
        /// closing tag such as &lt;/br&gt; therefore finds nothing and is ignored.
        /// </summary>
        private static readonly HashSet<string> VoidElements = new HashSet<string> { "br", "hr", "img", "meta", "link", "input", "col", "area", "base", "param", "wbr" };
        /// <summary>
        /// The tag and everything up to its closing tag are dropped, so script or style text never
        /// becomes a Run.
        /// </summary>
        private static readonly HashSet<string> SkippedElements = new HashSet<string> { "script", "style", "head", "title" };
        /// <summary>
        /// These add no XAML element and are not pushed, so their content lands in whatever
        /// container is open. td and th are not in this set; they become Sections.
        /// </summary>
        private static readonly HashSet<string> IgnoredElements = new HashSet<string> { "html", "body", "tbody", "thead", "tfoot", "table", "tr" };

        /// <summary>
        /// Converts the HTML text to a XAML string. With asFlowDocument the root is a FlowDocument,
        /// otherwise a Section. When both assemblyName and routeCommand ("Namespace.Type.Member",
        /// a static command) are given, links run that command with their address as parameter.
        /// </summary>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument, string assemblyName, string routeCommand)
        {
            Builder builder = new Builder(asFlowDocument ? "FlowDocument" : "Section", assemblyName, routeCommand);
            HtmlLexicalAnalyzer lexer = new HtmlLexicalAnalyzer(htmlString);

            // Reads the first token. Each loop pass handles NextTokenType and reads the next
            // content token at its end, until EOF.
            lexer.GetNextContentToken();
            while (lexer.NextTokenType != HtmlTokenType.EOF)
            {
                switch (lexer.NextTokenType)
                {
                    case HtmlTokenType.Text:
                        builder.AddText(lexer.NextToken);
                        break;

                    case HtmlTokenType.OpeningTagStart:
                        {
                            string tagName = lexer.NextToken;
                            // ReadAttributes stops on the tag's end token, so NextTokenType now
                            // tells whether the tag closed with "/>".
                            Dictionary<string, string> attributes = ReadAttributes(lexer);
                            bool isEmpty = lexer.NextTokenType == HtmlTokenType.EmptyTagEnd;
                            if (SkippedElements.Contains(tagName))
                            {
                                if (!isEmpty)
                                {
                                    // A self-closed <script/> has no body, so skipping happens
                                    // only for the open form.
                                    lexer.SkipToClosingTag(tagName);
                                }
                            }
                            else
                            {
                                // Void elements count as empty even without "/>", so <br> and
                                // <br/> behave alike.
                                builder.OpenElement(tagName, attributes, isEmpty || VoidElements.Contains(tagName));
                            }
                        }
                        break;

                    case HtmlTokenType.ClosingTagStart:
                        {
                            string tagName = lexer.NextToken;
                            // Anything up to the '>' of the closing tag is ignored.
                            do
                            {
                                lexer.GetNextTagToken();
                            }
                            while (lexer.NextTokenType != HtmlTokenType.TagEnd && lexer.NextTokenType != HtmlTokenType.EmptyTagEnd && lexer.NextTokenType != HtmlTokenType.EOF);
                            // CloseElement ignores a name that matches no open entry. Names are
                            // compared exactly as the lexer returns them.
                            builder.CloseElement(tagName);
                        }
                        break;
                }
                lexer.GetNextContentToken();
            }

            return builder.Root.OuterXml;
        }

        /// <summary>
        /// Reads name[=value] pairs until the tag ends or the input runs out. A name without "=" or
        /// without a value gets an empty string, a repeated name keeps its last value, and any
        /// other token is skipped. For example, the tokens of target=_blank disabled give {target:
        /// "_blank", disabled: ""}.
        /// </summary>
        private static Dictionary<string, string> ReadAttributes(HtmlLexicalAnalyzer lexer)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            lexer.GetNextTagToken();
            while (lexer.NextTokenType != HtmlTokenType.TagEnd && lexer.NextTokenType != HtmlTokenType.EmptyTagEnd && lexer.NextTokenType != HtmlTokenType.EOF)
            {
                if (lexer.NextTokenType == HtmlTokenType.Name)
                {
                    string name = lexer.NextToken;
                    string value = string.Empty;
                    lexer.GetNextTagToken();
                    if (lexer.NextTokenType == HtmlTokenType.EqualSign)
                    {
                        lexer.GetNextTagToken();
                        if (lexer.NextTokenType == HtmlTokenType.Atom || lexer.NextTokenType == HtmlTokenType.Name)
                        {
                            value = lexer.NextToken;
                            lexer.GetNextTagToken();
                        }
                    }
                    attributes[name] = value;
                }
                else
                {
                    lexer.GetNextTagToken();
                }
            }
            return attributes;
        }

        /// <summary>
        /// Builds the XAML tree while the HTML is read; the stack holds the open HTML elements with
        /// the XAML element each one became.
        /// </summary>
        private class Builder
        {
            /// <summary>
            /// Owns every node the Builder creates, so all of them can be appended into the one
            /// tree under Root.
            /// </summary>
            private readonly XmlDocument _document = new XmlDocument();
            /// <summary>
            /// Key is the HTML tag name: "ul" and "li" for implied lists and items, and an empty
            /// string for implied paragraphs, which no closing tag can therefore match. Value is
            /// the XAML element. An empty stack means Root is the top.
            /// </summary>
            private readonly List<KeyValuePair<string, XmlElement>> _stack = new List<KeyValuePair<string, XmlElement>>();
            /// <summary>
            /// Stays null unless both an assembly name and a dotted command path were given;
            /// otherwise it holds the prefixed "Type.Member" reference.
            /// </summary>
            private readonly string _routeCommand;
            /// <summary>
            /// Number of "pre" entries on the stack. Every path that pushes or pops such an entry
            /// adjusts it. While it is above zero, white space is kept and line ends become
            /// LineBreaks.
            /// </summary>
            private int _preformatted;

            internal Builder(string rootName, string assemblyName, string routeCommand)
            {
                Root = _document.CreateElement(rootName, XamlNamespace);
                _document.AppendChild(Root);

                // Example: "App.UI.Commands.Open" gives lastDot 15, typeDot 6, CLR namespace
                // "App.UI" and command "rc:Commands.Open". "Commands.Open" gives typeDot -1, an
                // empty namespace and the same command. "Open" or ".Open" has lastDot -1 or 0, so
                // no command is set.
                int lastDot = routeCommand == null ? -1 : routeCommand.LastIndexOf('.');
                int typeDot = lastDot <= 0 ? -1 : routeCommand.LastIndexOf('.', lastDot - 1);
                if (!string.IsNullOrEmpty(assemblyName) && lastDot > 0)
                {
                    string clrNamespace = typeDot > 0 ? routeCommand.Substring(0, typeDot) : string.Empty;
                    Root.SetAttribute("xmlns:x", XamlXNamespace);
                    Root.SetAttribute("xmlns:" + RouteCommandPrefix, "clr-namespace:" + clrNamespace + ";assembly=" + assemblyName);
                    _routeCommand = RouteCommandPrefix + ":" + routeCommand.Substring(typeDot + 1);
                }
            }

            internal XmlElement Root { get; private set; }

            private XmlElement Top
            {
                // Where new content goes: the innermost open element, or Root once everything is
                // closed.
                get { return _stack.Count == 0 ? Root : _stack[_stack.Count - 1].Value; }
            }

            internal void AddText(string text)
            {
                // Outside pre, runs of white space collapse to one space. Whitespace-only text is
                // then dropped between blocks, such as the newline between </p> and <p> with a
                // Section or Root on top. Inside a Paragraph or inline it is kept as " ".
                if (_preformatted == 0)
                {
                    text = CollapseWhiteSpace(text);
                    // White space between blocks is dropped; inside a paragraph it separates words.
                    if (text.Trim().Length == 0 && !IsInline(Top.LocalName) && Top.LocalName != "Paragraph")
                    {
                        return;
                    }
                }
                // Empty text adds nothing. This covers an empty token that passed the test above
                // because a Paragraph was on top.
                if (text.Length == 0)
                {
                    return;
                }
                // May first open an implied paragraph, and inside a List an implied list item,
                // before the Runs are added.
                XmlElement container = InlineContainer();
                // Preformatted line ends become line breaks, since attribute values lose them.
                string[] lines = _preformatted == 0 ? new string[] { text } : text.Replace("\r\n", "\n").Split('\n');
                // Example in pre: "a\r\nb\n" splits into "a", "b", "", giving Run a, LineBreak,
                // Run b, LineBreak. Empty pieces add no Run but still produce their break.
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0)
                    {
                        container.AppendChild(Create("LineBreak"));
                    }
                    if (lines[i].Length > 0)
                    {
                        XmlElement run = Create("Run");
                        run.SetAttribute("Text", lines[i]);
                        container.AppendChild(run);
                    }
                }
            }

            /// <summary>
            /// Maps one HTML opening tag to XAML. Cases that add nothing, or whose element cannot
            /// hold content, return early. The rest leave their new element in element, which is
            /// pushed under the tag name unless the tag is empty.
            /// </summary>
            internal void OpenElement(string tagName, Dictionary<string, string> attributes, bool isEmpty)
            {
                XmlElement element;
                switch (tagName)
                {
                    case "br":
                        // A LineBreak is never pushed. With no paragraph open, one is implied
                        // first.
                        InlineContainer().AppendChild(Create("LineBreak"));
                        return;

                    case "hr":
                        // Only closes the open inline and paragraph entries; the rule itself
                        // produces no XAML element.
                        CloseToBlockContainer();
                        return;

                    case "p":
                    case "pre":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                        // Closing first makes a block met inside an open paragraph its sibling, so
                        // <p>a<p>b gives two Paragraphs.
                        CloseToBlockContainer();
                        element = Create("Paragraph");
                        // Of this group only headings start with 'h', and their second character
                        // is the level digit, so h2 gets FontSize 20 from HeadingSize.
                        if (tagName[0] == 'h')
                        {
                            element.SetAttribute("FontWeight", "Bold");
                            element.SetAttribute("FontSize", HeadingSize(tagName[1]));
                        }
                        else if (tagName == "pre")
                        {
                            element.SetAttribute("FontFamily", "Courier New");
                        }
                        Top.AppendChild(element);
                        break;

                    case "div":
                    case "blockquote":
                    case "center":
                    // td and th become Sections one after another, so table cells end up stacked
                    // with no grid layout.
                    case "td":
                    case "th":
                        CloseToBlockContainer();
                        element = Create("Section");
                        if (tagName == "blockquote")
                        {
                            // Thickness order is left, top, right, bottom, so a blockquote is
                            // indented by 16 on the left only.
                            element.SetAttribute("Margin", "16,0,0,0");
                        }
                        Top.AppendChild(element);
                        break;

                    case "ul":
                    case "ol":
                    case "dl":
                        CloseToBlockContainer();
                        element = Create("List");
                        // Only ol is numbered; ul and dl both get Disc.
                        element.SetAttribute("MarkerStyle", tagName == "ol" ? "Decimal" : "Disc");
                        Top.AppendChild(element);
                        break;

                    case "li":
                    case "dt":
                    case "dd":
                        {
                            // FindLast matches the XAML name, so an implied List counts as well as
                            // one from ul, ol or dl.
                            int list = FindLast("List");
                            if (list < 0)
                            {
                                // No list is open, so one is implied. It is pushed as "ul", so a
                                // later </ul> closes it.
                                CloseToBlockContainer();
                                XmlElement newList = Create("List");
                                Top.AppendChild(newList);
                                _stack.Add(new KeyValuePair<string, XmlElement>("ul", newList));
                            }
                            else
                            {
                                // Cutting back to just above the List closes the previous item and
                                // everything still open in it. This lets unclosed items work:
                                // <ul><li>a<li>b gives two ListItems.
                                _stack.RemoveRange(list + 1, _stack.Count - list - 1);
                            }
                            element = Create("ListItem");
                            // In both branches the List is now on top.
                            Top.AppendChild(element);
                        }
                        break;

                    case "b":
                    case "strong":
                        element = AppendInline("Bold");
                        break;

                    case "i":
                    case "em":
                    case "cite":
                        element = AppendInline("Italic");
                        break;

                    case "u":
                    case "ins":
                        element = AppendInline("Underline");
                        break;

                    case "a":
                        element = AppendInline("Hyperlink");
                        string href;
                        // An empty or missing href leaves a Hyperlink with no address and no
                        // command.
                        if (attributes.TryGetValue("href", out href) && href.Length > 0)
                        {
                            element.SetAttribute("NavigateUri", href);
                            if (_routeCommand != null)
                            {
                                // The command is referenced through the markup extension
                                // "{x:Static rc:Type.Member}", and the link's href goes along as
                                // CommandParameter.
                                element.SetAttribute("Command", "{x:Static " + _routeCommand + "}");
                                element.SetAttribute("CommandParameter", href);
                            }
                        }
                        break;

                    case "code":
                    case "tt":
                    case "kbd":
                        element = AppendInline("Span");
                        element.SetAttribute("FontFamily", "Courier New");
                        break;

                    default:
                        // Ignored wrappers and empty unknown tags such as <img> add nothing and
                        // are not pushed.
                        if (IgnoredElements.Contains(tagName) || isEmpty)
                        {
                            return;
                        }
                        // Other inline markup (span, font, sub, abbr…) keeps its content only.
                        element = AppendInline("Span");
                        break;
                }

                // An empty element stays appended but is not pushed, so later content goes to the
                // enclosing element.
                if (!isEmpty)
                {
                    _stack.Add(new KeyValuePair<string, XmlElement>(tagName, element));
                    if (tagName == "pre")
                    {
                        // Counted only when pushed, matching the decrement made when the entry is
                        // popped.
                        _preformatted++;
                    }
                }
            }

            internal void CloseElement(string tagName)
            {
                // Searches from the innermost entry, then pops the match and everything above it:
                // a stack of [p, b, i] with </b> leaves [p]. An implied paragraph's empty key is
                // never matched.
                for (int i = _stack.Count - 1; i >= 0; i--)
                {
                    if (_stack[i].Key == tagName)
                    {
                        for (int j = _stack.Count - 1; j >= i; j--)
                        {
                            // Each "pre" removed lowers the count, so preformatted mode ends with
                            // its element.
                            if (_stack[j].Key == "pre")
                            {
                                _preformatted--;
                            }
                        }
                        _stack.RemoveRange(i, _stack.Count - i);
                        return;
                    }
                }
                // A closing tag with no open element is ignored.
            }

            private XmlElement AppendInline(string name)
            {
                XmlElement element = Create(name);
                // Going through InlineContainer gives an inline tag outside any paragraph an
                // implied one.
                InlineContainer().AppendChild(element);
                return element;
            }

            /// <summary>
            /// The element inline content goes into; text outside any paragraph opens one.
            /// </summary>
            private XmlElement InlineContainer()
            {
                XmlElement top = Top;
                if (top.LocalName == "Paragraph" || IsInline(top.LocalName))
                {
                    return top;
                }
                if (top.LocalName == "List")
                {
                    // Text or inlines placed directly in a List get an implied ListItem keyed
                    // "li", which a later <li> or </li> closes. For example, <ul>text gives List,
                    // ListItem, Paragraph, Run.
                    XmlElement item = Create("ListItem");
                    top.AppendChild(item);
                    _stack.Add(new KeyValuePair<string, XmlElement>("li", item));
                    top = item;
                }
                XmlElement paragraph = Create("Paragraph");
                top.AppendChild(paragraph);
                // An implied paragraph ends with the next block.
                _stack.Add(new KeyValuePair<string, XmlElement>(string.Empty, paragraph));
                return paragraph;
            }

            /// <summary>
            /// Closes open paragraphs and inlines so a block can be added.
            /// </summary>
            private void CloseToBlockContainer()
            {
                // Pops every entry that is not a Section or ListItem, including Lists and implied
                // paragraphs, until one of those or Root is on top. For example, [div, ul, li, b]
                // becomes [div, ul, li], while [ul] becomes empty and leaves Root on top.
                while (_stack.Count > 0)
                {
                    string name = Top.LocalName;
                    if (name == "Section" || name == "ListItem")
                    {
                        return;
                    }
                    // Keeps _preformatted in step when a pre paragraph is closed by a new block.
                    if (_stack[_stack.Count - 1].Key == "pre")
                    {
                        _preformatted--;
                    }
                    _stack.RemoveAt(_stack.Count - 1);
                }
            }

            private int FindLast(string xamlName)
            {
                for (int i = _stack.Count - 1; i >= 0; i--)
                {
                    // Compares XAML names, not HTML tag names.
                    if (_stack[i].Value.LocalName == xamlName)
                    {
                        return i;
                    }
                }
                return -1;
            }

            private XmlElement Create(string name)
            {
                return _document.CreateElement(name, XamlNamespace);
            }

            private static bool IsInline(string xamlName)
            {
                // Paragraph, Run and LineBreak are not counted. Run and LineBreak are never on the
                // stack.
                return xamlName == "Bold" || xamlName == "Italic" || xamlName == "Underline" || xamlName == "Hyperlink" || xamlName == "Span";
            }

            private static string HeadingSize(char level)
            {
                // h4, h5, h6 and any other character all get size 14.
                switch (level)
                {
                    case '1': return "24";
                    case '2': return "20";
                    case '3': return "17";
                    default: return "14";
                }
            }

            private static string CollapseWhiteSpace(string text)
            {
                StringBuilder result = new StringBuilder(text.Length);
                bool lastWasSpace = false;
                foreach (char c in text)
                {
                    // Every white-space character except the no-break space U+00A0 counts. The
                    // no-break space is copied unchanged.
                    if (char.IsWhiteSpace(c) && c != '\u00A0')
                    {
                        if (!lastWasSpace)
                        {
                            // Leading and trailing runs become one space rather than being
                            // removed, so "  a\n\n b " gives " a b ".
                            result.Append(' ');
                        }
                        lastWasSpace = true;
                    }
                    else
                    {
                        result.Append(c);
                        lastWasSpace = false;
                    }
                }
                return result.ToString();
            }
        }
    }
}
