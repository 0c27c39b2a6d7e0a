/*
 * Turns a XAML text into HTML by loading it into an XmlDocument and walking the tree recursively.
 * WriteChildren visits each child node and hands elements to WriteElement, which picks an HTML tag
 * from the element's local name; WriteWrapped writes that tag around the element's children by
 * calling WriteChildren again. All output goes into one StringBuilder passed down the calls, so
 * the HTML nests exactly as the XML does. Text is HTML-encoded wherever it is written, and only
 * the MarkerStyle, FontWeight, NavigateUri and Text attributes are read.
 */
using System.Net;
using System.Text;
using System.Xml;

namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Turns XAML flow content (FlowDocument, Section, Paragraph, List, Run, Bold, Italic,
    /// Underline, Hyperlink, LineBreak, Span) back into simple HTML.
    /// </summary>
    public static class HtmlFromXamlConverter
    {
        /// <summary>
        /// Converts a XAML string to HTML; the root element (FlowDocument or Section) adds no
        /// markup of its own. Text that is not XML comes back HTML-encoded.
        /// </summary>
        public static string ConvertXamlToHtml(string xamlString)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(xamlString);
            }
            catch (XmlException)
            {
                // Input that is not well-formed XML is treated as plain text, so "a < b" comes
                // back as "a &lt; b".
                return WebUtility.HtmlEncode(xamlString);
            }

            StringBuilder html = new StringBuilder();
            // Starting at the root's children is what keeps FlowDocument or Section from adding
            // markup of its own.
            WriteChildren(document.DocumentElement, html);
            return html.ToString();
        }

        private static void WriteElement(XmlElement element, StringBuilder html)
        {
            // Only the local name is compared, so namespace and prefix are ignored. The match is
            // case-sensitive, so "paragraph" falls to the default case.
            switch (element.LocalName)
            {
                case "Paragraph":
                    WriteWrapped("p", element, html);
                    break;
                case "Section":
                    WriteWrapped("div", element, html);
                    break;
                case "List":
                    // GetAttribute returns an empty string when the attribute is absent, so a List
                    // without MarkerStyle, or with any value other than exactly "Decimal", becomes
                    // ul.
                    WriteWrapped(element.GetAttribute("MarkerStyle") == "Decimal" ? "ol" : "ul", element, html);
                    break;
                case "ListItem":
                    WriteWrapped("li", element, html);
                    break;
                case "Bold":
                    WriteWrapped("b", element, html);
                    break;
                case "Italic":
                    WriteWrapped("i", element, html);
                    break;
                case "Underline":
                    WriteWrapped("u", element, html);
                    break;
                case "Span":
                    // Only the exact value "Bold" gives b. Other Span attributes such as
                    // FontFamily are not read, so a Span that only sets a font becomes a plain
                    // span.
                    if (element.GetAttribute("FontWeight") == "Bold")
                    {
                        WriteWrapped("b", element, html);
                    }
                    else
                    {
                        WriteWrapped("span", element, html);
                    }
                    break;
                case "Hyperlink":
                    // A Hyperlink without NavigateUri gets href="". Command and CommandParameter
                    // are not carried over.
                    html.Append("<a href=\"").Append(WebUtility.HtmlEncode(element.GetAttribute("NavigateUri"))).Append("\">");
                    WriteChildren(element, html);
                    html.Append("</a>");
                    break;
                case "LineBreak":
                    html.Append("<br />");
                    break;
                case "Run":
                    // When the Text attribute is present it wins, and any child content of the Run
                    // is not written.
                    if (element.HasAttribute("Text"))
                    {
                        html.Append(WebUtility.HtmlEncode(element.GetAttribute("Text")));
                    }
                    else
                    {
                        // InnerText joins the text of all descendants, including text inside
                        // property elements of the Run.
                        html.Append(WebUtility.HtmlEncode(element.InnerText));
                    }
                    break;
                default:
                    // FlowDocument and other containers add no markup of their own.
                    WriteChildren(element, html);
                    break;
            }
        }

        private static void WriteWrapped(string tag, XmlElement element, StringBuilder html)
        {
            html.Append('<').Append(tag).Append('>');
            WriteChildren(element, html);
            html.Append("</").Append(tag).Append('>');
        }

        /// <summary>
        /// Comments, processing instructions and plain whitespace nodes match none of the branches
        /// and are dropped.
        /// </summary>
        private static void WriteChildren(XmlElement element, StringBuilder html)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    // Property elements such as <Paragraph.Inlines> hold content; others
                    // (<Run.Foreground>) are skipped.
                    if (child.LocalName.Contains("."))
                    {
                        // Only the suffix is checked, so Section.Blocks, List.ListItems and
                        // Paragraph.Inlines are unwrapped the same way whatever their owner name.
                        if (child.LocalName.EndsWith(".Inlines") || child.LocalName.EndsWith(".Blocks") || child.LocalName.EndsWith(".ListItems"))
                        {
                            WriteChildren((XmlElement)child, html);
                        }
                    }
                    else
                    {
                        WriteElement((XmlElement)child, html);
                    }
                }
                else if (child is XmlText || child is XmlSignificantWhitespace || child is XmlCDataSection)
                {
                    // A CDATA section is encoded like ordinary text, so any markup inside it shows
                    // as literal characters.
                    html.Append(WebUtility.HtmlEncode(child.Value));
                }
            }
        }
    }
}
