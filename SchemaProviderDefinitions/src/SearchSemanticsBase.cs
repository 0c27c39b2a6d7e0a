/*
 * Keeps one ordered list of field names per semantic and merges those lists on query. The base
 * constructor only creates an empty namespace manager and calls none of the abstract Set* methods,
 * so lookups find nothing until a derived class runs them.
 */
using System.Collections.Generic;
using System.Xml;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Collects the field names of each search semantic; a derived class fills them in through
    /// the Set* methods and binds the prefixes it uses in _namespaces.
    /// </summary>
    public abstract class SearchSemanticsBase : ISearchSemanticsDefinition
    {
        /// <summary>
        /// Protected and assignable, so a derived class may replace the manager; Namespaces returns
        /// whatever it holds at the time of the call.
        /// </summary>
        protected XmlNamespaceManager _namespaces;

        private readonly Dictionary<SearchSemantic, List<string>> _fieldNames = new Dictionary<SearchSemantic, List<string>>();

        protected SearchSemanticsBase()
        {
            _namespaces = new XmlNamespaceManager(new NameTable());
        }

        protected void AddFieldName(SearchSemantic semantic, string fieldName)
        {
            List<string> names;
            if (!_fieldNames.TryGetValue(semantic, out names))
            {
                names = new List<string>();
                _fieldNames.Add(semantic, names);
            }
            // A name already listed for this semantic is skipped, compared case-sensitively.
            if (!names.Contains(fieldName))
            {
                names.Add(fieldName);
            }
        }

        public IList<string> GetFieldNames(params SearchSemantic[] semantics)
        {
            List<string> result = new List<string>();
            // Aliases such as TITLE and Title share a value and so read the same list.
            foreach (SearchSemantic semantic in semantics)
            {
                List<string> names;
                if (_fieldNames.TryGetValue(semantic, out names))
                {
                    foreach (string name in names)
                    {
                        // Example: Title holds a,b and Abstract holds b,c; asking for (Title,
                        // Abstract) gives a,b,c.
                        if (!result.Contains(name))
                        {
                            result.Add(name);
                        }
                    }
                }
            }
            return result;
        }

        public XmlNamespaceManager Namespaces
        {
            get { return _namespaces; }
        }

        protected abstract void SetTitleFields();

        protected abstract void SetAbstractFields();

        protected abstract void SetKeywordFields();

        protected abstract void SetCreationDateFields();

        protected abstract void SetPublishedDateFields();

        protected abstract void SetModifiedDateFields();

        protected abstract void SetGeneralDateFields();

        protected abstract void SetNamespaces();
    }
}
