/*
 * Checks the HTML converters by exact string comparison. The flag true yields a FlowDocument root
 * and false a Section root. Passing an assembly and a command path adds an rc namespace and a
 * Command binding to each hyperlink, and the reverse converter turns that XAML back into the
 * original HTML.
 */
using SchemaProviderCommon.HTMLConverter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The HTML converters behind HtmlStringToXamlObjectConverter, which the record views use for
    /// abstracts and descriptions (it loads the XAML with XamlReader, which needs WPF).
    /// </summary>
    public class HtmlToXamlConverterTests
    {
        /// <summary>
        /// The presentation namespace comes last among the attributes of every expected root.
        /// </summary>
        private const string Xmlns = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"";

        [Theory]
        [InlineData("<p>Roads of <b>Kent</b></p>",
            "<FlowDocument " + Xmlns + "><Paragraph><Run Text=\"Roads of \" /><Bold><Run Text=\"Kent\" /></Bold></Paragraph></FlowDocument>")]
        // Text outside a paragraph opens one; an unclosed inline ends with its block; entities decode.
        [InlineData("Roads &amp; <i>rails<p>Second<br>line",
            "<FlowDocument " + Xmlns + "><Paragraph><Run Text=\"Roads &amp; \" /><Italic><Run Text=\"rails\" /></Italic></Paragraph><Paragraph><Run Text=\"Second\" /><LineBreak /><Run Text=\"line\" /></Paragraph></FlowDocument>")]
        [InlineData("<ul><li>one<li><a href='http://127.0.0.1/a?x=1&amp;y=2'>two</a></ul><script>x<y</script>",
            "<FlowDocument " + Xmlns + "><List MarkerStyle=\"Disc\"><ListItem><Paragraph><Run Text=\"one\" /></Paragraph></ListItem><ListItem><Paragraph><Hyperlink NavigateUri=\"http://127.0.0.1/a?x=1&amp;y=2\"><Run Text=\"two\" /></Hyperlink></Paragraph></ListItem></List></FlowDocument>")]
        public void HtmlBecomesAFlowDocument(string html, string xaml)
        {
            // The two nulls leave out the command namespace and the hyperlink binding.
            Assert.Equal(xaml, HtmlToXamlConverter.ConvertHtmlToXaml(html, true, null, null));
        }

        [Fact]
        public void LinksRunTheRouteCommandAndXamlTurnsBackToHtml()
        {
            // The assembly name becomes xmlns:rc, the command path becomes the {x:Static
            // rc:Commands.LaunchUrl} binding, and the link target is repeated as CommandParameter.
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml("<p>See <a href=\"http://127.0.0.1/\">this</a></p>", false, "CatalogServicesUI", "CatalogServicesUI.Commands.LaunchUrl");

            Assert.Equal("<Section xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" xmlns:rc=\"clr-namespace:CatalogServicesUI;assembly=CatalogServicesUI\" " + Xmlns + ">" +
                "<Paragraph><Run Text=\"See \" /><Hyperlink NavigateUri=\"http://127.0.0.1/\" Command=\"{x:Static rc:Commands.LaunchUrl}\" CommandParameter=\"http://127.0.0.1/\"><Run Text=\"this\" /></Hyperlink></Paragraph></Section>", xaml);
            // Going back drops the Command attributes, and the result equals the input HTML.
            Assert.Equal("<p>See <a href=\"http://127.0.0.1/\">this</a></p>", HtmlFromXamlConverter.ConvertXamlToHtml(xaml));
        }
    }
}
