using System.Collections.Generic;
using System.Windows.Controls;
using LANVARIO.Ogc.Ows;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// One metadata record as a provider understood it: its XML, the control that shows (or edits)
    /// it, and the values read from it.
    /// </summary>
    public interface IRecordViewer
    {
        /// <summary>The record's XML as it came from the catalogue.</summary>
        string RawValue { get; set; }

        /// <summary>The view the control shows: "full", "summary", "brief" or "edit".</summary>
        string ViewName { get; set; }

        /// <summary>The control that shows the record.</summary>
        UserControl UserControl { get; set; }

        /// <summary>The record's identifier, or null when the record has none.</summary>
        string ID { get; set; }

        bool IsEditable { get; set; }

        /// <summary>The schema (namespace) the record is written in.</summary>
        string OutputSchema { get; set; }

        /// <summary>The schema in which the catalogue is asked for the record's details.</summary>
        string DetailOutputSchema { get; set; }

        /// <summary>The record's extent, or null.</summary>
        BoundingBox BoundingBox { get; set; }

        ICatalogServer CatalogServer { get; set; }

        ISchemaInfo SchemaInfo { get; set; }

        /// <summary>The distribution links read from the record.</summary>
        IList<IDistributionInfo> DistributionOptions { get; }
    }
}
