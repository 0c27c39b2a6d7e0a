using System.Collections.Generic;
using System.Xml;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// The field names a search on a semantic (title, keyword, a date…) uses in one format.
    /// </summary>
    public interface ISearchSemanticsDefinition
    {
        /// <summary>
        /// The field names of all given semantics, in the order they were added, each once; empty
        /// when the format has none.
        /// </summary>
        IList<string> GetFieldNames(params SearchSemantic[] semantics);

        /// <summary>The prefixes the field names use.</summary>
        XmlNamespaceManager Namespaces { get; }
    }
}
