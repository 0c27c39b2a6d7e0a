using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace LANVARIO.Ogc.Ows
{
    /// <summary>
    /// Small XPath helpers shared by the response parsers.
    /// </summary>
    public static class XmlUtilities
    {
        /// <summary>
        /// The first node the path (for example "ows:Exception") selects below the node, or null.
        /// </summary>
        public static XPathNavigator FindChild(IXPathNavigable node, string path, XmlNamespaceManager namespaces)
        {
            if (node == null || string.IsNullOrEmpty(path))
                return null;
            XPathNavigator navigator = node.CreateNavigator();
            return namespaces == null ? navigator.SelectSingleNode(path) : navigator.SelectSingleNode(path, namespaces);
        }

        /// <summary>
        /// The value of the attribute (no namespace), or null when the element has none.
        /// </summary>
        public static string GetAttributeString(XPathNavigator navigator, string attributeName)
        {
            if (navigator == null)
                return null;
            XPathNavigator clone = navigator.Clone();
            if (clone.MoveToAttribute(attributeName, string.Empty))
                return clone.Value;
            return null;
        }

        /// <summary>
        /// The text of the first child element with the name and namespace, or null.
        /// </summary>
        public static string GetChildString(XPathNavigator navigator, string localName, string namespaceUri)
        {
            if (navigator == null)
                return null;
            XPathNodeIterator children = navigator.SelectChildren(localName, namespaceUri ?? string.Empty);
            if (children.MoveNext())
                return children.Current.Value;
            return null;
        }

        /// <summary>
        /// The texts of all child elements with the name and namespace; trimmed when trim is set,
        /// empty texts left out when skipEmpty is set.
        /// </summary>
        public static string[] GetChildStrings(XPathNavigator navigator, string localName, string namespaceUri, bool trim, bool skipEmpty)
        {
            List<string> values = new List<string>();
            if (navigator != null)
            {
                XPathNodeIterator children = navigator.SelectChildren(localName, namespaceUri ?? string.Empty);
                while (children.MoveNext())
                {
                    string value = children.Current.Value;
                    if (trim && value != null)
                        value = value.Trim();
                    if (skipEmpty && string.IsNullOrEmpty(value))
                        continue;
                    values.Add(value);
                }
            }
            return values.ToArray();
        }
    }
}
