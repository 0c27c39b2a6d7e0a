// Stand-in for AvalonEdit (not served): highlighting definitions, their registry and the .xshd loader
// (reads the definition's name, colors and keyword lists).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>A syntax highlighting definition.</summary>
    public interface IHighlightingDefinition
    {
        string Name { get; }

        /// <summary>The named colors of the definition (name to foreground text).</summary>
        IDictionary<string, string> NamedColors { get; }

        /// <summary>The keywords of the definition, by the color they take.</summary>
        IDictionary<string, ISet<string>> Keywords { get; }
    }

    /// <summary>Resolves the definitions a definition refers to.</summary>
    public interface IHighlightingDefinitionReferenceResolver
    {
        IHighlightingDefinition GetDefinition(string name);
    }

    internal class HighlightingDefinition : IHighlightingDefinition
    {
        public string Name { get; set; }
        public IDictionary<string, string> NamedColors { get; } = new Dictionary<string, string>();
        public IDictionary<string, ISet<string>> Keywords { get; } = new Dictionary<string, ISet<string>>();
    }

    /// <summary>The registry of highlighting definitions.</summary>
    public class HighlightingManager : IHighlightingDefinitionReferenceResolver
    {
        private readonly Dictionary<string, IHighlightingDefinition> _byName = new Dictionary<string, IHighlightingDefinition>();
        private readonly Dictionary<string, IHighlightingDefinition> _byExtension = new Dictionary<string, IHighlightingDefinition>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The shared registry starts empty here, while AvalonEdit's Instance comes with its
        /// built-in definitions registered.
        /// </summary>
        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
            if (highlighting == null)
            {
                throw new ArgumentNullException(nameof(highlighting));
            }
            lock (_byName)
            {
                if (name != null)
                {
                    _byName[name] = highlighting;
                }
                foreach (var extension in extensions ?? new string[0])
                {
                    _byExtension[extension] = highlighting;
                }
            }
        }

        public IHighlightingDefinition GetDefinition(string name)
        {
            lock (_byName)
            {
                return name != null && _byName.TryGetValue(name, out var definition) ? definition : null;
            }
        }

        public IHighlightingDefinition GetDefinitionByExtension(string extension)
        {
            lock (_byName)
            {
                return extension != null && _byExtension.TryGetValue(extension, out var definition) ? definition : null;
            }
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    /// <summary>Loads .xshd highlighting definitions.</summary>
    public static class HighlightingLoader
    {
        /// <summary>
        /// The resolver is ignored and only the name, Color elements and Keywords words are read;
        /// rules, spans and imports are skipped and nothing is validated, where AvalonEdit builds
        /// the full rule set and throws on invalid definitions.
        /// </summary>
        public static IHighlightingDefinition Load(XmlReader reader, IHighlightingDefinitionReferenceResolver resolver)
        {
            var document = XDocument.Load(reader);
            var root = document.Root ?? throw new XmlException("Empty highlighting definition.");
            var definition = new HighlightingDefinition { Name = (string)root.Attribute("name") };
            foreach (var color in root.Descendants().Where(e => e.Name.LocalName == "Color"))
            {
                var name = (string)color.Attribute("name");
                if (name != null)
                {
                    definition.NamedColors[name] = (string)color.Attribute("foreground");
                }
            }
            foreach (var keywords in root.Descendants().Where(e => e.Name.LocalName == "Keywords"))
            {
                var colorName = (string)keywords.Attribute("color") ?? string.Empty;
                if (!definition.Keywords.TryGetValue(colorName, out var set))
                {
                    set = new HashSet<string>();
                    definition.Keywords[colorName] = set;
                }
                foreach (var word in keywords.Elements().Where(e => e.Name.LocalName == "Word"))
                {
                    set.Add(word.Value.Trim());
                }
            }
            return definition;
        }
    }
}
