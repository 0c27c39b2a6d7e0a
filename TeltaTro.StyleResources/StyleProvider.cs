using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TeltaTro.StyleResources
{
    /// <summary>
    /// The program's named style values (colors of editors, headers and tabs). They are read from the
    /// style file, an XML file of &lt;Style Key="..." Value="..."/&gt; elements, and can be overridden one by one.
    /// </summary>
    public static class StyleProvider
    {
        private static readonly Dictionary<string, string> _styles = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>
        /// The style file used when no other file is chosen: Styles\MIPRO.xml beside this assembly.
        /// </summary>
        public static string DefaultStyleFile { get; } =
            Path.Combine(Path.GetDirectoryName(typeof(StyleProvider).Assembly.Location) ?? string.Empty, "Styles", "MIPRO.xml");

        /// <summary>The style file that <see cref="ResetStyles"/> reads.</summary>
        public static string StyleFile { get; set; } = DefaultStyleFile;

        static StyleProvider()
        {
            ResetStyles();
        }

        /// <summary>Forgets all values and overrides and reads the style file again (a missing file gives no values).</summary>
        public static void ResetStyles()
        {
            lock (_styles)
            {
                _styles.Clear();
                if (!string.IsNullOrEmpty(StyleFile) && File.Exists(StyleFile))
                {
                    foreach (var style in XDocument.Load(StyleFile).Descendants("Style"))
                    {
                        var key = (string)style.Attribute("Key");
                        if (!string.IsNullOrEmpty(key))
                        {
                            _styles[key] = (string)style.Attribute("Value");
                        }
                    }
                }
            }
        }

        /// <summary>The keys that hold a value.</summary>
        public static IEnumerable<string> StyleKeys()
        {
            lock (_styles)
            {
                return _styles.Keys.ToList();
            }
        }

        /// <summary>Sets the value of a style key.</summary>
        public static void SetStyleValue(string key, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            lock (_styles)
            {
                _styles[key] = value;
            }
        }

        /// <summary>The value of a style key, or null.</summary>
        public static string GetStyleValue(string key)
        {
            if (key == null)
            {
                return null;
            }
            lock (_styles)
            {
                return _styles.TryGetValue(key, out var value) ? value : null;
            }
        }
    }
}
