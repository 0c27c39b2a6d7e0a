namespace SchemaProviderDefinitions
{
    /// <summary>
    /// A plug-in that recognises one metadata format. Each call returns null for a record that is
    /// not in the provider's format, so the caller can try the next provider.
    /// </summary>
    public interface ISchemaViewerProvider
    {
        IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo);

        IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo);

        bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo);
    }
}
