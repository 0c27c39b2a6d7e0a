using System.IO;
using System.Text;
using System.Xml;

namespace TeltaTro.Serialization
{
    /// <summary>
    /// Merges the binding-redirect configuration built by ProAppDomainManager into an
    /// application's own .config file, so the default domain keeps its settings and gains the
    /// redirects.
    /// </summary>
    public static class XMLConfigurationManager
    {
        /// <summary>
        /// Returns the file's configuration with every child of newConfig's
        /// configuration/runtime/assemblyBinding appended to its own assemblyBinding (created when
        /// missing). Without a file, newConfig is returned as it is.
        /// </summary>
        public static byte[] GetMergedConfigBytesFromFile(string configFile, string newConfig)
        {
            if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
            {
                return Encoding.UTF8.GetBytes(newConfig);
            }

            const string asmNs = "urn:schemas-microsoft-com:asm.v1";
            var target = new XmlDocument();
            target.Load(configFile);
            var source = new XmlDocument();
            source.LoadXml(newConfig);

            var ns = new XmlNamespaceManager(source.NameTable);
            ns.AddNamespace("asm", asmNs);
            var sourceBinding = source.SelectSingleNode("/configuration/runtime/asm:assemblyBinding", ns);

            var configuration = target.DocumentElement ?? target.AppendChild(target.CreateElement("configuration"));
            var runtime = configuration.SelectSingleNode("runtime") ?? configuration.AppendChild(target.CreateElement("runtime"));
            var targetNs = new XmlNamespaceManager(target.NameTable);
            targetNs.AddNamespace("asm", asmNs);
            var targetBinding = runtime.SelectSingleNode("asm:assemblyBinding", targetNs)
                                ?? runtime.AppendChild(target.CreateElement("assemblyBinding", asmNs));

            if (sourceBinding != null)
            {
                foreach (XmlNode child in sourceBinding.ChildNodes)
                {
                    targetBinding.AppendChild(target.ImportNode(child, true));
                }
            }

            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    target.Save(writer);
                }
                return stream.ToArray();
            }
        }
    }
}
