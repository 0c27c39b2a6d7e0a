/*
 * Builds OGC filter trees from small objects and writes them as XML. Each node implements WriteXml
 * and writes only its own element and children. Utilities.WriteFilter wraps a tree in ogc:Filter,
 * and ToXmlString runs that into a string without an XML declaration. Comparison and like
 * operators write a PropertyName and then a Literal, logic operators write a list of child
 * filters, and BBox writes a property followed by a gml:Envelope. Nodes keep their constructor
 * values, except MatchCase and the child list of a logic operator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace LANVARIO.Ogc.Filter
{
    /// <summary>
    /// A piece of an OGC filter (Filter Encoding 1.1) that writes itself as XML.
    /// </summary>
    public interface IFilter
    {
        /// <summary>Writes the filter's element (without the enclosing ogc:Filter).</summary>
        void WriteXml(XmlWriter writer);
    }

    /// <summary>
    /// Namespace of the filter elements and helpers to build and write filters.
    /// </summary>
    public static class Utilities
    {
        public const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
        public const string GML_NAMESPACE_URI = "http://www.opengis.net/gml";
        public const string OGC_PREFIX = "ogc";

        /// <summary>
        /// A filter that matches records whose property equals the value; the prefix, when given,
        /// qualifies the property name (for example "dc" gives dc:identifier).
        /// </summary>
        public static IFilter CreatePropertyIsEqualToFilter(string value, string propertyName, string prefix)
        {
            // The namespace URI is null, so no xmlns declaration is written. For value "x", name
            // "identifier" and prefix "dc" this gives ogc:PropertyIsEqualTo holding PropertyName
            // "dc:identifier" and Literal "x", with no matchCase attribute because the constructor
            // sets MatchCase.
            return new PropertyIsEqualTo(new PropertyName(prefix, propertyName, null), new Literal(value));
        }

        /// <summary>
        /// Writes the filter wrapped in ogc:Filter.
        /// </summary>
        public static void WriteFilter(XmlWriter writer, IFilter filter)
        {
            writer.WriteStartElement(OGC_PREFIX, "Filter", OGC_NAMESPACE_URI);
            // A null filter still produces an ogc:Filter element, left empty.
            if (filter != null)
                filter.WriteXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The filter wrapped in ogc:Filter as XML text (for GET requests).
        /// </summary>
        public static string ToXmlString(IFilter filter)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            // Disposing the writer at the end of the using block flushes its buffered output into
            // sb, so sb is read only after that block.
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                WriteFilter(writer, filter);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// ogc:PropertyName: the (optionally prefixed) name of a queryable.
    /// </summary>
    public class PropertyName : IFilter
    {
        public PropertyName(string prefix, string name, string namespaceUri)
        {
            Prefix = prefix;
            Name = name;
            NamespaceUri = namespaceUri;
        }

        public string Prefix { get; private set; }

        public string Name { get; private set; }

        public string NamespaceUri { get; private set; }

        public string QualifiedName
        {
            // Prefix "dc" and Name "identifier" give "dc:identifier"; a null or empty prefix gives
            // the bare Name.
            get { return string.IsNullOrEmpty(Prefix) ? Name : Prefix + ":" + Name; }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Utilities.OGC_PREFIX, "PropertyName", Utilities.OGC_NAMESPACE_URI);
            // The prefix is declared only when both it and a namespace URI are set; otherwise it
            // appears only inside the element text, undeclared.
            if (!string.IsNullOrEmpty(Prefix) && !string.IsNullOrEmpty(NamespaceUri))
                writer.WriteAttributeString("xmlns", Prefix, null, NamespaceUri);
            writer.WriteString(QualifiedName);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// ogc:Literal: a value compared against a property.
    /// </summary>
    public class Literal : IFilter
    {
        public Literal(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public void WriteXml(XmlWriter writer)
        {
            // A null value becomes empty text, so the Literal element is always written.
            writer.WriteElementString(Utilities.OGC_PREFIX, "Literal", Utilities.OGC_NAMESPACE_URI, Value ?? string.Empty);
        }
    }

    /// <summary>
    /// A binary comparison (property against literal) such as ogc:PropertyIsEqualTo.
    /// </summary>
    public abstract class BinaryComparisonOperator : IFilter
    {
        protected BinaryComparisonOperator(string elementName, PropertyName propertyName, Literal literal)
        {
            ElementName = elementName;
            PropertyName = propertyName;
            Literal = literal;
        }

        public string ElementName { get; private set; }

        public PropertyName PropertyName { get; private set; }

        public Literal Literal { get; private set; }

        public bool MatchCase { get; set; }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Utilities.OGC_PREFIX, ElementName, Utilities.OGC_NAMESPACE_URI);
            // The attribute is written only when MatchCase is false. Since each subclass
            // constructor sets MatchCase to true, the attribute appears only if a caller clears
            // the property afterwards.
            if (!MatchCase)
                writer.WriteAttributeString("matchCase", "false");
            // PropertyName and Literal are written in that order, and both must be non-null or
            // this throws.
            PropertyName.WriteXml(writer);
            Literal.WriteXml(writer);
            writer.WriteEndElement();
        }
    }

    public class PropertyIsEqualTo : BinaryComparisonOperator
    {
        public PropertyIsEqualTo(PropertyName propertyName, Literal literal)
            : base("PropertyIsEqualTo", propertyName, literal)
        {
            // Starting as true keeps the matchCase attribute off the output unless a caller
            // changes it.
            MatchCase = true;
        }
    }

    public class PropertyIsGreaterThanOrEqualTo : BinaryComparisonOperator
    {
        public PropertyIsGreaterThanOrEqualTo(PropertyName propertyName, Literal literal)
            : base("PropertyIsGreaterThanOrEqualTo", propertyName, literal)
        {
            MatchCase = true;
        }
    }

    public class PropertyIsLessThanOrEqualTo : BinaryComparisonOperator
    {
        public PropertyIsLessThanOrEqualTo(PropertyName propertyName, Literal literal)
            : base("PropertyIsLessThanOrEqualTo", propertyName, literal)
        {
            MatchCase = true;
        }
    }

    /// <summary>
    /// ogc:PropertyIsLike with its wildcard, single-character and escape characters.
    /// </summary>
    public class PropertyIsLike : IFilter
    {
        public PropertyIsLike(string wildCard, string singleChar, string escapeChar, PropertyName propertyName, Literal literal)
        {
            WildCard = wildCard;
            SingleChar = singleChar;
            EscapeChar = escapeChar;
            PropertyName = propertyName;
            Literal = literal;
        }

        public string WildCard { get; private set; }

        public string SingleChar { get; private set; }

        public string EscapeChar { get; private set; }

        public PropertyName PropertyName { get; private set; }

        public Literal Literal { get; private set; }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Utilities.OGC_PREFIX, "PropertyIsLike", Utilities.OGC_NAMESPACE_URI);
            // The wildcard, single-character and escape strings are written exactly as passed,
            // with no defaults filled in.
            writer.WriteAttributeString("wildCard", WildCard);
            writer.WriteAttributeString("singleChar", SingleChar);
            writer.WriteAttributeString("escapeChar", EscapeChar);
            PropertyName.WriteXml(writer);
            Literal.WriteXml(writer);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// ogc:And / ogc:Or over two or more filters.
    /// </summary>
    public abstract class BinaryLogicOperator : IFilter
    {
        private readonly List<IFilter> _filters = new List<IFilter>();

        protected BinaryLogicOperator(string elementName, IEnumerable<IFilter> filters)
        {
            ElementName = elementName;
            // A null sequence leaves the list empty; WriteXml then writes an empty And or Or
            // element, because a count of zero does not take the single-filter shortcut.
            if (filters != null)
                _filters.AddRange(filters);
        }

        public string ElementName { get; private set; }

        /// <summary>
        /// This returns the live list, so filters added after construction are written too.
        /// </summary>
        public IList<IFilter> Filters { get { return _filters; } }

        public void WriteXml(XmlWriter writer)
        {
            // A logic operator over a single filter is written as that filter.
            if (_filters.Count == 1)
            {
                // For example, new And(f) writes only f's own element, with no ogc:And around it.
                _filters[0].WriteXml(writer);
                return;
            }
            writer.WriteStartElement(Utilities.OGC_PREFIX, ElementName, Utilities.OGC_NAMESPACE_URI);
            foreach (IFilter f in _filters)
                f.WriteXml(writer);
            writer.WriteEndElement();
        }
    }

    public class And : BinaryLogicOperator
    {
        /// <summary>
        /// The params form lets callers pass filters inline; the IEnumerable form takes a ready
        /// sequence. Both copy the filters into the base list.
        /// </summary>
        public And(params IFilter[] filters) : base("And", filters) { }
        public And(IEnumerable<IFilter> filters) : base("And", filters) { }
    }

    public class Or : BinaryLogicOperator
    {
        public Or(params IFilter[] filters) : base("Or", filters) { }
        public Or(IEnumerable<IFilter> filters) : base("Or", filters) { }
    }

    /// <summary>
    /// ogc:BBOX on a geometry property, with the envelope written in gml.
    /// </summary>
    public class BBox : IFilter
    {
        public BBox(PropertyName propertyName, double minX, double minY, double maxX, double maxY, string srsName)
        {
            PropertyName = propertyName;
            MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY;
            SrsName = srsName;
        }

        public PropertyName PropertyName { get; private set; }
        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }
        public string SrsName { get; private set; }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Utilities.OGC_PREFIX, "BBOX", Utilities.OGC_NAMESPACE_URI);
            PropertyName.WriteXml(writer);
            writer.WriteStartElement("gml", "Envelope", Utilities.GML_NAMESPACE_URI);
            // srsName is left out when null or empty, so the envelope then carries no reference
            // system.
            if (!string.IsNullOrEmpty(SrsName))
                writer.WriteAttributeString("srsName", SrsName);
            // Invariant culture keeps '.' as the decimal separator, so MinX 8.5 and MinY 47.25
            // give "8.5 47.25" whatever the current culture is. The corners are written as given,
            // with no check that min is below max.
            writer.WriteElementString("gml", "lowerCorner", Utilities.GML_NAMESPACE_URI,
                MinX.ToString(CultureInfo.InvariantCulture) + " " + MinY.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("gml", "upperCorner", Utilities.GML_NAMESPACE_URI,
                MaxX.ToString(CultureInfo.InvariantCulture) + " " + MaxY.ToString(CultureInfo.InvariantCulture));
            // This closes gml:Envelope; the next line closes ogc:BBOX.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
