using System.Collections.Generic;
using System.Windows.Controls;
using LANVARIO.Ogc.Ows;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// The record viewer every provider fills in: the record, its control and the values read
    /// from it. Records are not editable unless a provider says so.
    /// </summary>
    public abstract class SchemaViewerBase : IRecordViewer
    {
        private readonly List<IDistributionInfo> _distributionOptions = new List<IDistributionInfo>();

        protected SchemaViewerBase()
        {
            IsEditable = false;
        }

        public string RawValue { get; set; }

        public string ViewName { get; set; }

        public UserControl UserControl { get; set; }

        public string ID { get; set; }

        public bool IsEditable { get; set; }

        public string OutputSchema { get; set; }

        public string DetailOutputSchema { get; set; }

        public BoundingBox BoundingBox { get; set; }

        public ICatalogServer CatalogServer { get; set; }

        public ISchemaInfo SchemaInfo { get; set; }

        /// <summary>
        /// The list the provider adds the record's links to.
        /// </summary>
        public List<IDistributionInfo> DistributionOptionsInternal
        {
            get { return _distributionOptions; }
        }

        public IList<IDistributionInfo> DistributionOptions
        {
            get { return _distributionOptions.AsReadOnly(); }
        }
    }
}
